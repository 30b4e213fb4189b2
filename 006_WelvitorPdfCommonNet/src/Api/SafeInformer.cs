using Welvitor.PdfCommon.Net.Api.Creator;
using Welvitor.PdfCommon.Net.Api.Converter;
using System;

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
        }

        /// <summary>
        /// Writes a message into the log without exceptions
        /// </summary>
        /// <param name="identification">A module identification</param>
        /// <param name="message">A message</param>
        /// <param name="arguments">Arguments for formating message</param>
        public static void LogInfoMessage(ModuleIdentification identification, string message, params object[] arguments)
        {
        }

        /// <summary>
        /// Writes a message into the log without exceptions
        /// </summary>
        /// <param name="identification">A module identification</param>
        /// <param name="message">A message</param>
        /// <param name="arguments">Arguments for formating message</param>
        public static void LogVerboseMessage(ModuleIdentification identification, string message, params object[] arguments)
        {
        }
    }
}
