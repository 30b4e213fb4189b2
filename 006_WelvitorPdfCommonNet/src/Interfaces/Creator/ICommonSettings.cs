/*
 * Declares the full set of PDF output options that a creator passes to the engine. Every option is
 * a read-write property, so each implementation decides its own storage and defaults. On/off
 * switches use NativeVariantBoolean rather than bool, and choices use the Creator enums, such as
 * PageZoom, EncryptionLevel and the Restrictions permission flags. Image handling has three groups
 * of settings, for colour, grayscale and monochrome. Each group has its own compression setting,
 * downsampling DPI and keep-original-DPI switch, and colour and grayscale also have a JPEG
 * quality.
 */
namespace Welvitor.PdfCommon.Net.Interfaces.Creator
{
    using Welvitor.PdfCommon.Net.Enums;
    using Welvitor.PdfCommon.Net.Enums.Creator;

    /// <summary>
    /// PDF output settings that a creator sends to the engine.
    /// </summary>
    public interface ICommonSettings
    {
        NativeVariantBoolean AttachOriginal { get; set; }

        NativeVariantBoolean CenterWindow { get; set; }

        CompressionAlgorithm ColorCompression { get; set; }

        JpgQuality ColorJpgQuality { get; set; }

        NativeVariantBoolean ColorToGrayscale { get; set; }

        string DocumentAuthor { get; set; }

        OpenPageMode DocumentDisplay { get; set; }

        EncryptionLevel DocumentEncryption { get; set; }

        string DocumentKeywords { get; set; }

        PageLayout DocumentLayout { get; set; }

        Optimization DocumentOptimization { get; set; }

        string DocumentProducer { get; set; }

        string DocumentSubject { get; set; }

        string DocumentTitle { get; set; }

        PageZoom DocumentZoom { get; set; }

        DpiDownsample DownsampleDpiColor { get; set; }

        DpiDownsample DownsampleDpiGrayscale { get; set; }

        DpiDownsample DownsampleDpiMonochrome { get; set; }

        NativeVariantBoolean EmbedAllFonts { get; set; }

        uint FontSubsetPercent { get; set; }

        NativeVariantBoolean FullWindow { get; set; }

        CompressionAlgorithm GrayscaleCompression { get; set; }

        JpgQuality GrayscaleJpgQuality { get; set; }

        NativeVariantBoolean GrayscaleToMonochrome { get; set; }

        NativeVariantBoolean KeepOriginalDpiColor { get; set; }

        NativeVariantBoolean KeepOriginalDpiGrayscale { get; set; }

        NativeVariantBoolean KeepOriginalDpiMonochrome { get; set; }

        CompressionAlgorithm MonochromeCompression { get; set; }

        NativeVariantBoolean NotEmbedFonts { get; set; }

        FontEmbeddingFail OnEmbedFontsFails { get; set; }

        PdfACreationAction OnPdfACreationError { get; set; }

        /// <summary>
        /// This is unsigned, so it can never hold a negative page number.
        /// </summary>
        uint OpenPageNumber { get; set; }

        string OwnerPassword { get; set; }

        uint PageMarginBottom { get; set; }

        uint PageMarginLeft { get; set; }

        uint PageMarginRight { get; set; }

        uint PageMarginTop { get; set; }

        int PageSizeId { get; set; }

        PageOrientation PagesOrientation { get; set; }

        /// <summary>
        /// This is a combination of Restrictions flags. NoPermissions is 0, and AllowAllPermissions
        /// sets every defined bit, from 4 up to 2048.
        /// </summary>
        Restrictions PermissionsBits { get; set; }

        NativeVariantBoolean RequireOwnerPassword { get; set; }

        NativeVariantBoolean RequireUserPassword { get; set; }

        NativeVariantBoolean SubsetFonts { get; set; }

        NativeVariantBoolean EmbedBaseFonts { get; set; }

        string TargetPath { get; set; }

        SaveAsType TargetType { get; set; }

        /// <summary>
        /// Overwrite and ciOverwrite share the value 0, so either name selects the same action.
        /// ciAppend is 1.
        /// </summary>
        FileActionType TargetFileAction { get; set; }

        NativeVariantBoolean TaggedPDF { get; set; }

        string UserPassword { get; set; }
    }
}
