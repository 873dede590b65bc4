/*
 * Base for report elements that draw themselves: it passes the text measurer and unit converters
 * to ReportElement and leaves Draw, which receives the graphics target, to subclasses.
 */
namespace LinkWare
{
	public abstract class ReportCustomElement : ReportElement
	{
		#region Data members
		#endregion Data members

		#region Construction
        public ReportCustomElement(ReportWriter.TextMeasurer measureText,
                                   ReportWriter.ConvertToReportUnits convertX,
                                   ReportWriter.ConvertToReportUnits convertY) :
                                   base(measureText, convertX, convertY)
        {
        }
		#endregion Construction
		
		#region Methods
		public abstract void Draw(IGraphics graphics);
		#endregion Methods

		#region Utilities
		#endregion Utilities
	}
}
