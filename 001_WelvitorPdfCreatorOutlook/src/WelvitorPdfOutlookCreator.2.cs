using System;
using Welvitor.PdfCommon.Net.Api.Creator;
using Welvitor.PdfCommon.Net.Enums;
using Welvitor.PdfCommon.Net.Interfaces.Creator;
using Welvitor.PdfCommon.Net.Interfaces.Creator.Options.Office;

namespace Welvitor.PdfCreator.Outlook
{
    public class WelvitorPdfOutlookCreator : OfficeCreatorBase
    {
        public WelvitorPdfOutlookCreator(String logFilePath) : base(logFilePath)
        {
        }

        /// <summary>
        /// ProvideOutlookOptions are specific for outlook creator and therefore saved in CreatorHandle.
        /// </summary>
        public override void ProvideOptionsToEngine()
        {
            base.ProvideOptionsToEngine();

            ProvideCommonOfficeOptions();
            ProvideOutlookOptions();
        }

        public void ProvideOutlookOptions()
        {
            // Currently no creator specific options
        }

        protected override EngineState CreateEngine(String fileName, ref CreatorHandle handle)
        {
			
			// throws exception if Outlook is not installed
			Type excelInstallationTest = Type.GetTypeFromProgID("Outlook.Application", false);
			Activator.CreateInstance(excelInstallationTest);
			
            return CreatorAccessors.CreateOutlook(Identification, fileName, ref handle);
        }

        protected override EngineState RaiseKissEventCreationSuccess()
        {
            return CreatorAccessors.RaiseKissEventByName(Identification, "ProOutlookAddinPDFCreated");
        }

        public EngineState CreateEngine(object wordDocument)
        {
            CreatorHandle tmpHandle = Handle;
            EngineState engineState = CreatorAccessors.CreateOutlookFromObject(Identification, wordDocument, ref tmpHandle);
            Handle = tmpHandle;
            return engineState;
        }
    }
}
