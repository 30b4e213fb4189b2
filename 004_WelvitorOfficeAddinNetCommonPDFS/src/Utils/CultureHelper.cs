using System.Globalization;
using System.Threading;

namespace Welvitor.OfficeAddin.Net.Common.Utils
{
    /// <summary>
    /// The user interface culture of the add-in.
    /// </summary>
    public static class CultureHelper
    {
        private const string DefaultCultureName = "en-US";

        /// <summary>
        /// Two-letter language name of the current UI culture, e.g. "en" (also for the invariant culture).
        /// </summary>
        public static string CurrentCultureShortName
        {
            get { return UserCulture(Thread.CurrentThread.CurrentUICulture).TwoLetterISOLanguageName; }
        }

        /// <summary>
        /// Sets the UI culture of the current thread to the user's UI culture;
        /// English when that culture is the invariant one (no language set).
        /// </summary>
        public static void InitializeCulture()
        {
            Thread.CurrentThread.CurrentUICulture = UserCulture(CultureInfo.CurrentUICulture);
        }

        private static CultureInfo UserCulture(CultureInfo culture)
        {
            return culture.Equals(CultureInfo.InvariantCulture) ? new CultureInfo(DefaultCultureName) : culture;
        }
    }
}
