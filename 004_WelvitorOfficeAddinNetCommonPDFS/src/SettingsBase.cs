/*
 * Subclasses map each member to a named string in an ISettingsStorage. Load refreshes the storage
 * and then ReadValues pulls members through the Read helpers. Save pushes members with Write
 * before the storage persists them, so the order inside both methods matters.
 */
using System;
using System.Globalization;

namespace Welvitor.OfficeAddin.Net.Common.PDFSettings
{
    /// <summary>
    /// Settings kept in an ISettingsStorage. Load reads every member back; a missing or unreadable
    /// value keeps what the member holds, so defaults set before Load stay.
    /// </summary>
    public abstract class SettingsBase
    {
        private readonly ISettingsStorage storage;

        protected SettingsBase(ISettingsStorage storage)
        {
            this.storage = storage;
        }

        public void Load()
        {
            storage.Load();
            ReadValues();
        }

        public void Save()
        {
            WriteValues();
            storage.Save();
        }

        protected abstract void ReadValues();

        protected abstract void WriteValues();

        protected string Read(string name, string current)
        {
            string value;
            return storage.TryGetValue(name, out value) ? value : current;
        }

        protected bool Read(string name, bool current)
        {
            string value;
            bool result;
            return storage.TryGetValue(name, out value) && bool.TryParse(value, out result) ? result : current;
        }

        protected uint Read(string name, uint current)
        {
            string value;
            uint result;
            // Parsing uses the invariant culture: "42" gives 42, while "-1" or "4294967296" does
            // not fit a uint and keeps current.
            return storage.TryGetValue(name, out value) && uint.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : current;
        }

        protected T ReadEnum<T>(string name, T current) where T : struct
        {
            string value;
            T result;
            // Names are matched ignoring case.
            return storage.TryGetValue(name, out value) && Enum.TryParse(value, true, out result) ? result : current;
        }

        protected void Write(string name, object value)
        {
            // Invariant conversion writes bools as True or False and enums as their name, which
            // the Read helpers parse back.
            storage.SetValue(name, Convert.ToString(value, CultureInfo.InvariantCulture));
        }
    }
}
