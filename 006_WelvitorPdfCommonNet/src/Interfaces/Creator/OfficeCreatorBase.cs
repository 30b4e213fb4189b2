/*
 * Adds bookmark-creation and link-detection settings to the creator base. Both start as True. They
 * are sent after everything the base sends, through the same ProvideOptionToEngine path.
 */
using Welvitor.PdfCommon.Net.Api;
using Welvitor.PdfCommon.Net.Api.Creator;
using Welvitor.PdfCommon.Net.Constants.Creator;
using Welvitor.PdfCommon.Net.Constants.Creator.Preprocessing;
using Welvitor.PdfCommon.Net.Enums;

namespace Welvitor.PdfCommon.Net.Interfaces.Creator
{
    public abstract class OfficeCreatorBase : CreatorBase, IOfficeSettings
    {
        NativeVariantBoolean _createBookmarks = NativeVariantBoolean.True;
        NativeVariantBoolean _detectLinks = NativeVariantBoolean.True;

        /// <summary>
        /// Uses the printer name from PrinterOptions and a new CreatorIdentification, so only the
        /// log file path is left to the caller.
        /// </summary>
        protected OfficeCreatorBase(string logFilePath) : base(PrinterOptions.WelvitorPrinterName.Value, new CreatorIdentification(), logFilePath)
        {
        }

        protected OfficeCreatorBase(string printerName, ModuleIdentification identification, string logFilePath) : base(printerName, identification, logFilePath)
        {
        }

        public NativeVariantBoolean CreateBookmarks
        {
            get { return _createBookmarks; }
            set { _createBookmarks = value; }
        }

        public NativeVariantBoolean DetectLinks
        {
            get { return _detectLinks; }
            set { _detectLinks = value; }
        }

        /// <summary>
        /// Sends the two office options in order: bookmarks first, then links.
        /// </summary>
        public void ProvideCommonOfficeOptions()
        {
            ProvideOptionToEngine(CommonOptions.CreateBookmarks, _createBookmarks);
            ProvideOptionToEngine(CommonOptions.DetectLinks, _detectLinks);
        }

        /// <summary>
        /// The base options go first and the office options are added after them. An override of
        /// this method should keep calling base so the base settings are still sent.
        /// </summary>
        public override void ProvideOptionsToEngine()
        {
            base.ProvideOptionsToEngine();
            ProvideCommonOfficeOptions();
        }
    }
}
