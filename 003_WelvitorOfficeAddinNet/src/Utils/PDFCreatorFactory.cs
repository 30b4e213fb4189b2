/*
 * Picks a PDF creator by the runtime type of the add-in manager. Word, Excel and PowerPoint
 * managers each get their own creator, and every creator is built with a null argument.
 */
namespace Welvitor.OfficeAddin.Net.Utils
{
    using Welvitor.OfficeAddin.Net.AddinManager;
    using Welvitor.PdfCommon.Net.Interfaces.Creator;
    using Welvitor.PdfCreator.Excel;
    using Welvitor.PdfCreator.PowerPoint;
    using Welvitor.PdfCreator.Smart;
    using Welvitor.PdfCreator.Word;

    public class PDFCreatorFactory
    {
        public static OfficeCreatorBase MakePDFCreator(AddinManagerBase addinManager)
        {
            if (addinManager is AddinManagerWord)
            {
                return new WelvitorPdfWordCreator(null);
            }

            if (addinManager is AddinManagerExcel)
            {
                return new WelvitorPdfExcelCreator(null);
            }

            if (addinManager is AddinManagerPowerPoint)
            {
                return new WelvitorPdfPowerPointCreator(null);
            }
            else
            {
                // Reached for a null manager or any type not tested above, because "is" is false
                // for null.
                return new WelvitorPdfSmartCreator(null);
            }
        }
    }
}
