namespace Welvitor.PdfCommon.Net.Interfaces.Converter
{
    using Welvitor.PdfCommon.Net.Enums.Converter;
    using HeaderAndFooter = Welvitor.PdfCommon.Net.Enums.Converter.HeaderAndFooter;

    /// <summary>
    /// Settings of a PDF conversion.
    /// </summary>
    public interface IConversionSettings
    {
        string CMapDataDir { get; set; }

        bool DetectTables { get; set; }

        TargetFormat DocumentFormat { get; set; }

        DocumentLayout DocumentLayout { get; set; }

        string DocumentPassword { get; set; }

        uint EndPage { get; set; }

        HeaderAndFooter HeaderAndFooterRecovery { get; set; }

        ImagesProcessing ImagesRecovery { get; set; }

        bool KeepCharacterSpacing { get; set; }

        LaunchViewer LaunchViewer { get; set; }

        int OcrLanguage { get; set; }

        bool PageAutorotation { get; set; }

        PageRange PageRange { get; set; }

        ProgressAppearance ProgressAppearance { get; set; }

        PromptForPassword PromptForPassword { get; set; }

        UseOcrForNseOption RecoverNse { get; set; }

        RemoveSpoolFile RemoveSpoolFile { get; set; }

        ReplaceAction ReplaceAction { get; set; }

        uint StartPage { get; set; }

        string TargetPath { get; set; }

        UseTextRecovery UseTextRecovery { get; set; }
    }
}
