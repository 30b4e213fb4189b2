/*
 * Starts the smart conversion engine for one source file when the office creator base asks for an
 * engine, returning its start-up state.
 */
using System;
using Welvitor.PdfCommon.Net.Api.Creator;
using Welvitor.PdfCommon.Net.Enums;
using Welvitor.PdfCommon.Net.Interfaces.Creator;

namespace Welvitor.PdfCreator.Smart
{
    public class WelvitorPdfSmartCreator : OfficeCreatorBase
    {
        protected override EngineState CreateEngine(String fileName, ref CreatorHandle handle)
        {
            // Because the handle is passed by ref, CreateSmart can assign the caller's handle
            // directly.
            return CreatorAccessors.CreateSmart(Identification, fileName, ref handle);
        }
    }
}
