namespace Welvitor.PdfCommon.Net.Constants.Creator
{
    /// <summary>
    /// Document security options
    /// </summary>
    public static class SecurityOptions
    {
        /// <summary>
        /// Set the document protection level
        /// </summary>
        public static readonly NativeConstant<string> DocumentEncryption = new NativeConstant<string>("PDFC_OPTIONS_ENCRYPTIONLEVEL");

        /// <summary>
        /// Document owner password
        /// </summary>
        public static readonly NativeConstant<string> OwnerPassword = new NativeConstant<string>("PDFC_OPTIONS_OWNERPASSWORD");

        /// <summary>
        /// Permission bits that apply to a password opens
        /// </summary>
        public static readonly NativeConstant<string> PermissionsBits = new NativeConstant<string>("PDFC_OPTIONS_PDFPERMISSIONBITS");

        /// <summary>
        /// Require a owner password to open
        /// </summary>
        public static readonly NativeConstant<string> RequireOwnerPassword = new NativeConstant<string>("PDFC_OPTIONS_REQUIREOWNERPASSWORD");

        /// <summary>
        /// Require a user password to open the document
        /// </summary>
        public static readonly NativeConstant<string> RequireUserPassword = new NativeConstant<string>("PDFC_OPTIONS_REQUIREUSERPASSWORD");

        /// <summary>
        /// Document user password
        /// </summary>
        public static readonly NativeConstant<string> UserPassword = new NativeConstant<string>("PDFC_OPTIONS_USERPASSWORD");
    }
}
