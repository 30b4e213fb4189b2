/*
 * Holds the encryption, password and permission options of a secure PDF, read and written through
 * SettingsBase like the creation settings.
 */
using Welvitor.PdfCommon.Net.Enums.Creator;

namespace Welvitor.OfficeAddin.Net.Common.PDFSettings
{
    /// <summary>
    /// The security settings of a secure PDF. Passwords are kept as they are.
    /// </summary>
    public class SettingsSecurePDF : SettingsBase
    {
        public SettingsSecurePDF(ISettingsStorage storage)
            : base(storage)
        {
        }

        /// <summary>
        /// With no stored keys these defaults stay: both Require flags false and both passwords
        /// empty.
        /// </summary>
        public EncryptionLevel DocumentEncryption { get; set; } = EncryptionLevel.None;

        public bool RequireUserPassword { get; set; }

        public string UserPassword { get; set; } = string.Empty;

        public bool RequireOwnerPassword { get; set; }

        public string OwnerPassword { get; set; } = string.Empty;

        /// <summary>
        /// ReadEnum parses this value and also accepts a comma-separated list of names or a number.
        /// </summary>
        public Restrictions PermissionsBits { get; set; } = Restrictions.AllowAllPermissions;

        protected override void ReadValues()
        {
            DocumentEncryption = ReadEnum("DocumentEncryption", DocumentEncryption);
            RequireUserPassword = Read("RequireUserPassword", RequireUserPassword);
            // An empty stored password reads back as empty, not as the fallback, because only a
            // missing key keeps the current value.
            UserPassword = Read("UserPassword", UserPassword);
            RequireOwnerPassword = Read("RequireOwnerPassword", RequireOwnerPassword);
            OwnerPassword = Read("OwnerPassword", OwnerPassword);
            PermissionsBits = ReadEnum("PermissionsBits", PermissionsBits);
        }

        protected override void WriteValues()
        {
            Write("DocumentEncryption", DocumentEncryption);
            Write("RequireUserPassword", RequireUserPassword);
            Write("UserPassword", UserPassword);
            Write("RequireOwnerPassword", RequireOwnerPassword);
            Write("OwnerPassword", OwnerPassword);
            Write("PermissionsBits", PermissionsBits);
        }
    }
}
