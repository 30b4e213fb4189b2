namespace Welvitor.OfficeAddin.Net.Common.PDFSettings
{
    /// <summary>
    /// A store of named string values that settings are loaded from and saved to.
    /// </summary>
    public interface ISettingsStorage
    {
        /// <summary>
        /// Reads the stored values from their place (file), replacing those held in memory.
        /// </summary>
        void Load();

        /// <summary>
        /// Writes the values held in memory to their place (file).
        /// </summary>
        void Save();

        /// <summary>
        /// Gets a value; false when there is no value of this name.
        /// </summary>
        bool TryGetValue(string name, out string value);

        /// <summary>
        /// Sets a value in memory; Save keeps it.
        /// </summary>
        void SetValue(string name, string value);
    }
}
