using Welvitor.PdfCommon.Net.Api.Creator;
using Welvitor.PdfCommon.Net.Api.Converter;
using System;
using System.Diagnostics;
using System.Globalization;

namespace Welvitor.PdfCommon.Net.Api
{
    /// <summary>
    /// Provide methods for safe logging
    /// </summary>
    public static class SafeInformer
    {
        /// <summary>
        /// Writes a message into a log without exceptions
        /// </summary>
        /// <param name="identification">A module identification</param>
        /// <param name="exception">An exception</param>
        public static void LogException(ModuleIdentification identification, Exception exception)
        {
            Write(identification, "Exception", "{0}", new object[] { exception });
        }

        /// <summary>
        /// Writes a message into the log without exceptions
        /// </summary>
        /// <param name="identification">A module identification</param>
        /// <param name="message">A message</param>
        /// <param name="arguments">Arguments for formating message</param>
        public static void LogInfoMessage(ModuleIdentification identification, string message, params object[] arguments)
        {
            Write(identification, "Info", message, arguments);
        }

        /// <summary>
        /// Writes a message into the log without exceptions
        /// </summary>
        /// <param name="identification">A module identification</param>
        /// <param name="message">A message</param>
        /// <param name="arguments">Arguments for formating message</param>
        public static void LogVerboseMessage(ModuleIdentification identification, string message, params object[] arguments)
        {
            Write(identification, "Verbose", message, arguments);
        }

        private static void Write(ModuleIdentification identification, string level, string message, object[] arguments)
        {
            try
            {
                string text = arguments == null || arguments.Length == 0 ? message : string.Format(CultureInfo.InvariantCulture, message, arguments);
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} [{1}] {2}", identification, level, text));
            }
            catch (Exception)
            {
            }
        }
    }
}
