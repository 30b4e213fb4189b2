/*
 * Holds the printer name that OfficeCreatorBase's one-argument constructor passes on.
 */
namespace Welvitor.PdfCommon.Net.Constants.Creator
{
    public static class PrinterOptions
    {
        public static readonly NativeConstant<string> WelvitorPrinterName = new NativeConstant<string>("Welvitor PDF Creator (Pro 9)");
    }
}
