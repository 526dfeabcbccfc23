/*
 * DowloadFileAsync copies the expected length from DownloadInfo.fileSize and hands the work to a
 * background thread. There, Download runs HTTP attempts that share the byte counters and the
 * stopwatch, and ReportProgress turns those counters into event arguments. Both events go through
 * Raise, which runs handlers on SynchronizingObject's thread, so that object must be set before a
 * download starts. Failed attempts are counted in DownloaderForm.Instance.ErrorCount, which lives
 * outside this class.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;

namespace Launcher
{
    /// <summary>
    /// The game of the current run and the configured size of the file being fetched.
    /// </summary>
    public static class DownloadInfo
    {
        public static int gameIndex;
        public static long fileSize;
    }

    public class FileDownloadProgressChangedEventArgs : EventArgs
    {
        public long BytesReceived { get; set; }
        /// <summary>
        /// Length of the partial file found when Download starts. BytesReceived includes these
        /// bytes, so a resumed 100000-byte file reports 100000 before any new byte arrives.
        /// </summary>
        public long BytesAlreadyReceived { get; set; }
        public long TotalBytesToReceive { get; set; }
        public long DownloadSpeedBytesPerSec { get; set; }
    }

    public class FileDownloadCompletedEventArgs : EventArgs
    {
        public string ErrorMessage { get; set; }
        public bool Cancelled { get; set; }
    }

    /// <summary>
    /// Fetches one file over HTTP on a background thread. A partial file is continued from its
    /// length with a Range request and appended to; a failed attempt is tried again from where it
    /// stopped until DownloaderForm.MAX_ERROR_COUNT attempts have failed.
    /// </summary>
    public class DownloadFileAsync
    {
        /// <summary>
        /// Milliseconds between progress reports, compared with the stopwatch. A property left at
        /// its default of 0 lets every chunk report.
        /// </summary>
        public enum UpdateFrequency { Second = 1000 }

        public event EventHandler<FileDownloadProgressChangedEventArgs> DownloadProgressChanged;
        public event EventHandler<FileDownloadCompletedEventArgs> DownloadCompleted;
        public ISynchronizeInvoke SynchronizingObject { get; set; }
        public UpdateFrequency ProgressUpdateFrequency { get; set; }

        private long totalBytes;
        private long alreadyReceived;
        private long received;
        private long lastReceived;
        private Stopwatch watch;

        public void DowloadFileAsync(string url, string fileName, object userState)
        {
            // Read once, before the thread starts, so a later change to DownloadInfo.fileSize does
            // not alter a download already running.
            totalBytes = DownloadInfo.fileSize;
            Thread thread = new Thread(() => Download(url, fileName));
            thread.IsBackground = true;
            thread.Start();
        }

        private void Download(string url, string fileName)
        {
            FileInfo f = new FileInfo(fileName);
            // All three counters start at the existing file's length. When the file is already at
            // least totalBytes long, the loop is skipped and only the final report and completion
            // are raised.
            alreadyReceived = received = lastReceived = f.Exists ? f.Length : 0;
            watch = Stopwatch.StartNew();
            string error = null;

            while (received < totalBytes && error == null)
            {
                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    if (received > 0)
                        request.AddRange(received);
                    using (WebResponse response = request.GetResponse())
                    using (Stream input = response.GetResponseStream())
                    using (FileStream output = new FileStream(fileName, FileMode.Append))
                    {
                        byte[] buffer = new byte[8192];
                        int count;
                        while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            output.Write(buffer, 0, count);
                            received += count;
                            // The whole file is reported once, after the loop.
                            if (received < totalBytes && watch.ElapsedMilliseconds >= (int)ProgressUpdateFrequency)
                                ReportProgress();
                        }
                    }
                    // A stream that ends early without an exception is turned into one, so it
                    // counts as a failed attempt and the next pass resumes from received.
                    if (received < totalBytes)
                        throw new IOException("Connection closed after " + received + " of " + totalBytes + " bytes");
                }
                catch (Exception ex)
                {
                    // Below the limit, the error is dropped and the loop retries at once from the
                    // current offset. Reaching the limit resets the shared count to 0 and ends the
                    // loop with this message.
                    DownloaderForm.Instance.ErrorCount++;
                    if (DownloaderForm.Instance.ErrorCount >= DownloaderForm.MAX_ERROR_COUNT)
                    {
                        DownloaderForm.Instance.ErrorCount = 0;
                        error = ex.Message;
                    }
                }
            }

            // ErrorMessage stays null on success, which is how handlers tell success from failure.
            if (error == null)
                ReportProgress();
            Raise(DownloadCompleted, new FileDownloadCompletedEventArgs { ErrorMessage = error });
        }

        private void ReportProgress()
        {
            long elapsed = watch.ElapsedMilliseconds;
            // Speed covers only the interval since the last report: 512000 new bytes over 1000 ms
            // gives 512000 bytes a second, and 0 elapsed ms gives 0 instead of dividing by zero.
            FileDownloadProgressChangedEventArgs e = new FileDownloadProgressChangedEventArgs
            {
                BytesReceived = received,
                BytesAlreadyReceived = alreadyReceived,
                TotalBytesToReceive = totalBytes,
                DownloadSpeedBytesPerSec = elapsed == 0 ? 0 : (received - lastReceived) * 1000 / elapsed
            };
            lastReceived = received;
            watch.Restart();
            Raise(DownloadProgressChanged, e);
        }

        private void Raise<T>(EventHandler<T> handler, T e)
        {
            // ISynchronizeInvoke.Invoke waits for the handler to return, so the download thread
            // pauses while each event is handled.
            if (handler != null)
                SynchronizingObject.Invoke(handler, new object[] { this, e });
        }
    }
}
