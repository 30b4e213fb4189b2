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
        /// Two-letter language name of the current UI culture, e.g. "en".
        /// </summary>
        public static string CurrentCultureShortName
        {
            get { return Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName; }
        }

        /// <summary>
        /// Sets the UI culture of the current thread to the user's UI culture;
        /// English when that culture is the invariant one (no language set).
        /// </summary>
        public static void InitializeCulture()
        {
            CultureInfo culture = CultureInfo.CurrentUICulture;
            if (culture.Equals(CultureInfo.InvariantCulture))
            {
                culture = new CultureInfo(DefaultCultureName);
            }

            Thread.CurrentThread.CurrentUICulture = culture;
        }
    }
}
