/*
 * Brackets a native creator batch: construction starts it and Dispose closes it, so wrap batch
 * work in a using block.
 */
using System;

namespace Welvitor.PdfCommon.Net.Api.Creator
{
    public class CreatorBatch : IDisposable
    {
        public CreatorBatch()
        {
            NativeMethods.PDFCreatorStartBatch();
        }

        public void Dispose()
        {
            NativeMethods.PDFCreatorCloseBatch();
        }
    }
}
