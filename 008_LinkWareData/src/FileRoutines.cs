using System;
using System.IO;

namespace LinkWareData
{
    /// <summary>
    /// File copy with progress callback. A failed or cancelled copy throws, as File.Copy does.
    /// </summary>
    public static class FileRoutines
    {
        public static void CopyFile(FileInfo source, FileInfo destination)
        {
            CopyFile(source, destination, CopyFileOptions.None, null);
        }

        /// <summary>
        /// Copies in blocks and reports each block to the callback. Cancel stops the copy and
        /// deletes the destination, Stop stops it and keeps what was copied, Quiet goes on without
        /// further calls. Restartable and AllowDecryptedDestination have no meaning here.
        /// </summary>
        public static void CopyFile(FileInfo source, FileInfo destination, CopyFileOptions options, CopyFileCallback callback)
        {
            FileMode mode = (options & CopyFileOptions.FailIfDestinationExists) != 0 ? FileMode.CreateNew : FileMode.Create;
            long total = source.Length;
            long copied = 0;
            CopyFileCallbackAction action = CopyFileCallbackAction.Continue;
            byte[] buffer = new byte[64 * 1024];

            using (FileStream from = source.OpenRead())
            using (FileStream to = new FileStream(destination.FullName, mode, FileAccess.Write))
            {
                int read;
                while ((read = from.Read(buffer, 0, buffer.Length)) > 0)
                {
                    to.Write(buffer, 0, read);
                    copied += read;
                    if (callback != null && action != CopyFileCallbackAction.Quiet)
                    {
                        action = callback(source, destination, null, total, copied);
                        if (action == CopyFileCallbackAction.Cancel || action == CopyFileCallbackAction.Stop)
                            break;
                    }
                }
            }

            if (action == CopyFileCallbackAction.Cancel)
                destination.Delete();
            destination.Refresh();
            if (action == CopyFileCallbackAction.Cancel || action == CopyFileCallbackAction.Stop)
                throw new OperationCanceledException("File copy cancelled: " + source.FullName);
        }
    }
}
