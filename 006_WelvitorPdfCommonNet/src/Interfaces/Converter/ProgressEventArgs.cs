/*
 * Carries one progress report: a position, a maximum, a status code and a text, all fixed when it
 * is built. It also has StopProgress, its only settable member, which starts false and can be set
 * by a handler. It has the same shape as the ProgressEventArgs in the Creator namespace.
 */
using System;

namespace Welvitor.PdfCommon.Net.Interfaces.Converter
{
    public class ProgressEventArgs : EventArgs
    {
        private readonly int _progress;
        private readonly int _progressMax;
        private readonly int _statusCode;
        private readonly string _statusText;

        public ProgressEventArgs(int progress, int progressMax, int statusCode, string statusText)
        {
            _progress = progress;
            _progressMax = progressMax;
            _statusCode = statusCode;
            _statusText = statusText;
        }

        public int Progress
        {
            get { return _progress; }
        }

        public int ProgressMax
        {
            get { return _progressMax; }
        }

        public int StatusCode
        {
            get { return _statusCode; }
        }

        public string StatusText
        {
            get { return _statusText; }
        }

        /// <summary>
        /// Auto-property that is false until a handler sets it.
        /// </summary>
        public bool StopProgress { get; set; }
    }
}
