namespace LinkWareData
{
	/// <summary>
	/// The callback function for the file copy method.
	/// </summary>
	public delegate CopyFileCallbackAction CopyFileCallback(
		System.IO.FileInfo source,
		System.IO.FileInfo destination,
		object state,
		long totalFileSize,
		long totalBytesTransferred);
}
