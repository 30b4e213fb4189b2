using System.IO;

namespace Welvitor.OfficeAddin.Net.Common.Utils
{
    /// <summary>
    /// Folders of the add-in.
    /// </summary>
    public static class WelvitorAppData
    {
        private const string ResourcesFolder = "Resources";

        /// <summary>
        /// The add-in's resources: the "Resources" folder beside this assembly.
        /// </summary>
        public static string ApplicationResourcesPath
        {
            get
            {
                string assemblyFolder = Path.GetDirectoryName(typeof(WelvitorAppData).Assembly.Location);
                return Path.Combine(assemblyFolder, ResourcesFolder);
            }
        }
    }
}
