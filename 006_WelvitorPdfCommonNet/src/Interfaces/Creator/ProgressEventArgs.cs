using System;

namespace Welvitor.PdfCommon.Net.Interfaces.Creator
{
    /// <summary>
    /// Containes information about progress
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        private readonly int _progress;
        private readonly int _progressMax;
        private readonly int _statusCode;
        private readonly string _statusText;

        /// <summary>
        /// Constructs an instance
        /// </summary>
        /// <param name="progress">A progress position</param>
        /// <param name="progressMax">A progress max</param>
        /// <param name="statusCode">A status code</param>
        /// <param name="statusText">A status text</param>
        public ProgressEventArgs(int progress, int progressMax, int statusCode, string statusText)
        {
            _progress = progress;
            _progressMax = progressMax;
            _statusCode = statusCode;
            _statusText = statusText;
        }

        /// <summary>
        /// Current progress
        /// </summary>
        public int Progress
        {
            get { return _progress; }
        }

        /// <summary>
        /// Progress maximum
        /// </summary>
        public int ProgressMax
        {
            get { return _progressMax; }
        }

        /// <summary>
        /// Status code
        /// </summary>
        public int StatusCode
        {
            get { return _statusCode; }
        }

        /// <summary>
        /// Status of execution
        /// </summary>
        public string StatusText
        {
            get { return _statusText; }
        }

        /// <summary>
        /// Indicates is neccessary to stop progress or not
        /// True - stop progress, False - don't stop progress
        /// </summary>
        public bool StopProgress { get; set; }
    }
}
