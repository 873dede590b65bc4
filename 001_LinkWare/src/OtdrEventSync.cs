using System;
using System.Windows.Forms;

namespace LinkWare
{
    /// <summary>
    /// Shared by the OTDR tabs of one detail dialog: a view that selects an event tells the others
    /// where it lies, and a view opened later starts at the last selected location.
    /// </summary>
    public class OtdrEventSync
    {
        public delegate void SelectDelegate(double location, Form form);

        /// <summary>
        /// Raised with the location of the selected event and the form that selected it
        /// </summary>
        public event SelectDelegate EventSelected;

        private double m_selectLocation = double.NaN;

        /// <summary>
        /// Location of the last selected event, NaN while none is selected
        /// </summary>
        public double SelectLocation
        {
            get { return m_selectLocation; }
        }

        public void SelectEvent(double location, Form form)
        {
            m_selectLocation = location;
            if (EventSelected != null)
                EventSelected(location, form);
        }
    }
}
