/*
 * Builds a PDF creator whose engine comes from the smart accessor, passing an empty string to the
 * base constructor.
 */
using System;
using Welvitor.PdfCommon.Net;
using Welvitor.PdfCommon.Net.Api.Creator;
using Welvitor.PdfCommon.Net.Enums;
using Welvitor.PdfCommon.Net.Interfaces.Creator;

namespace Welvitor.PdfCreatorSmart.Net
{
	public class WelvitorPdfSmartCreator : OfficeCreatorBase
	{
		public WelvitorPdfSmartCreator() : base(string.Empty)
		{
		}

		protected override EngineState CreateEngine(String fileName, ref CreatorHandle handle)
		{
			// Passes the inherited Identification with the file name; the handle may be updated
			// through ref.
			return CreatorAccessors.CreateSmart(Identification, fileName, ref handle);
		}
	}
}
