/*
 * Subclasses the office creator base and supplies its two overridable steps: engine creation and
 * the creation-success hook.
 */
using Welvitor.PdfCommon.Net.Api.Creator;
using Welvitor.PdfCommon.Net.Enums;
using Welvitor.PdfCommon.Net.Interfaces.Creator;

namespace Welvitor.PdfCreator.Smart
{
	public class WelvitorPdfSmartCreator : OfficeCreatorBase
	{
		public WelvitorPdfSmartCreator(string logFilePath) : base(logFilePath)
		{
		}

		protected override EngineState CreateEngine(string fileName, ref CreatorHandle handle)
		{
			// Passed on by ref, so any handle the accessor assigns reaches this method's caller.
			return CreatorAccessors.CreateSmart(Identification, fileName, ref handle);
		}

		protected override EngineState RaiseKissEventCreationSuccess()
		{
			return EngineState.Success;
		}
	}
}
