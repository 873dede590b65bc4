/*
 * Passes a selected tab index, and the form that changed it, to every handler attached to one
 * shared delegate.
 */
namespace LinkWare
{
    public class EndImageMPOFormSync
    {
        public delegate void ImageOrDefectTabChangeDelegate(int indexSelected, System.Windows.Forms.Form formTriggeringEvent);

        public ImageOrDefectTabChangeDelegate ImageOrDefectTabChanged;

        public void OnImageOrDefectTabChanged(int index, System.Windows.Forms.Form triggeringForm)
        {
            // With no handler attached, the call does nothing instead of throwing.
            this.ImageOrDefectTabChanged?.Invoke(index, triggeringForm);
        }
    }
}
