// Library example: creates a PDF from the file named on the command line.
// Usage: CreatePdf.exe <source file> [target.pdf] [title] [log file]
// A .msg source goes through the Outlook creator, anything else through the smart creator.
using System;
using System.IO;
using Welvitor.PdfCommon.Net.Interfaces.Creator;
using Welvitor.PdfCreator.Outlook;
using Welvitor.PdfCreator.Smart;

internal static class Program
{
    private static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.WriteLine("Usage: CreatePdf <source file> [target.pdf] [title] [log file]");
            return 2;
        }

        string source = Path.GetFullPath(args[0]);
        string logFile = args.Length > 3 ? Path.GetFullPath(args[3]) : string.Empty;
        using (OfficeCreatorBase creator = ".msg".Equals(Path.GetExtension(source), StringComparison.OrdinalIgnoreCase)
            ? (OfficeCreatorBase)new WelvitorPdfOutlookCreator(logFile)
            : new WelvitorPdfSmartCreator(logFile))
        {
            creator.TargetPath = args.Length > 1 ? Path.GetFullPath(args[1]) : Path.ChangeExtension(source, ".pdf");
            creator.DocumentTitle = args.Length > 2 ? args[2] : Path.GetFileName(source);
            creator.DocumentAuthor = Environment.UserName;
            creator.ProgressChanged += (sender, e) => Console.WriteLine("Progress {0}/{1}: {2}", e.Progress, e.ProgressMax, e.StatusText);

            var result = creator.Create(source);
            Console.WriteLine("Result: {0} {1}", result, creator.LastErrorDescription);
            Console.WriteLine("PDF: {0}", creator.TargetPath);
            return result == Welvitor.PdfCommon.Net.Enums.Creator.CreationResult.Success ? 0 : 1;
        }
    }
}
