namespace LinkWareData
{
    /// <summary>
    /// The action returned by the file copy callback.
    /// </summary>
    public enum CopyFileCallbackAction
    {
        /// <summary>
        /// The value returned from each callback tells the copy whether to go on.
        /// </summary>
        Continue = 0,
        Cancel = 1,
        Stop = 2,
        Quiet = 3,
    }
}
