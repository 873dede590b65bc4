namespace LinkWareData
{
    /// <summary>
    /// Interface to the UI module for the Import function.  The UI module implements the actual controls.
    /// The engine module calls these method to update the controls during import.
    /// </summary>
    public interface IImportUI
    {
        /// <summary>
        /// The engine calls these during import; they update controls and return without running
        /// the import.
        /// </summary>
        void ShowmessageBox(string cableID);
        void DisplayCounts(int imported, int skipped, int failures, int recCount);
        /// <summary>
        /// The UI's answer decides whether records already present are skipped during import.
        /// </summary>
        bool SkipDuplicates();

        /// <summary>
        /// Give the UI a chance to repaint controls.
        /// </summary>
        void ProcessUIEvents();

        /// <summary>
        /// Major and minor bars each take a position out of maxValue plus a caption.
        /// </summary>
        void UpdateMajorProgress(int progress, int maxValue, string info);
        void UpdateMinorProgress(int progress, int maxValue, string info);
    }
}
