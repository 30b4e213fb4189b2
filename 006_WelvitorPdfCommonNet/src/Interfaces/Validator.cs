/*
 * Guards the settings setters. An invalid value is logged through SafeInformer and then thrown, so
 * every rejection leaves a trace line before the caller sees the exception.
 */
using Welvitor.PdfCommon.Net.Api;
using System;
using System.Globalization;

namespace Welvitor.PdfCommon.Net.Interfaces
{
    static class Validator
    {
        /// <summary>
        /// Uses Enum.IsDefined, so only declared members pass. A flags combination that is not
        /// itself a declared member is refused as well.
        /// </summary>
        public static T CheckEnumValue<T>(T enumValue, ModuleIdentification identification)
        {
            if (!Enum.IsDefined(typeof(T), enumValue))
            {
                ArgumentOutOfRangeException exception = new ArgumentOutOfRangeException(string.Format(CultureInfo.InvariantCulture, "{0} is out of range of the enum {1}", enumValue, typeof(T)));
                SafeInformer.LogException(identification, exception);
                throw exception;
            }
            return enumValue;
        }

        /// <summary>
        /// Returns the input when it is at or above the minimum. For example, (5, 1) returns 5 and
        /// (0, 1) throws.
        /// </summary>
        public static uint CheckGreaterOrEquals(uint input, uint minimum, ModuleIdentification identification)
        {
            if (input < minimum)
            {
                ArgumentOutOfRangeException exception = new ArgumentOutOfRangeException(string.Format(CultureInfo.InvariantCulture, "{0} must be greater or equal to {1}", input, minimum));
                SafeInformer.LogException(identification, exception);
                throw exception;
            }
            return input;
        }
    }
}
