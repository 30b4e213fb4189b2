/*
 * Holds the PDF creation options with their defaults, which stand until Load finds a stored value.
 * ReadValues and WriteValues list the same keys, each equal to its property name. A key spelt
 * differently on the two sides would be saved but never read back, so that member would keep its
 * default after every Load. DocumentTitle and DocumentSubject appear in neither list.
 */
using Welvitor.PdfCommon.Net.Enums.Creator;

namespace Welvitor.OfficeAddin.Net.Common.PDFSettings
{
    /// <summary>
    /// The PDF creation settings of the add-in.
    /// </summary>
    public class SettingsCreatePDF : SettingsBase
    {
        public SettingsCreatePDF(ISettingsStorage storage)
            : base(storage)
        {
        }

        /// <summary>
        /// The initializers run before any Load, so a fresh or missing settings file gives these
        /// values.
        /// </summary>
        public bool PromptForFilename { get; set; } = true;

        public bool OpenPDFFileAfterCreation { get; set; } = true;

        public bool CreationSecure { get; set; }

        public bool CreationPDFA { get; set; }

        public bool CreationTaggedPDF { get; set; }

        public bool ConvertDocumentSummary { get; set; } = true;

        /// <summary>
        /// Unlike title and subject, the author is in both lists and so is saved.
        /// </summary>
        public string DocumentAuthor { get; set; } = string.Empty;

        /// <summary>Set by each conversion before it is read; not saved.</summary>
        public string DocumentTitle { get; set; } = string.Empty;

        /// <summary>Set by each conversion before it is read; not saved.</summary>
        public string DocumentSubject { get; set; } = string.Empty;

        /// <summary>
        /// Enum defaults come from the creator's enumerations and are stored by member name.
        /// </summary>
        public Optimization DocumentOptimization { get; set; } = Optimization.Web;

        public bool ColorToGrayscale { get; set; }

        /// <summary>
        /// Color, grayscale and monochrome images each have their own downsampling and compression
        /// keys.
        /// </summary>
        public DpiDownsample DownsampleDpiColor { get; set; } = DpiDownsample.DpiTo600;

        public CompressionAlgorithm ColorCompression { get; set; } = CompressionAlgorithm.Automatic;

        public JpgQuality ColorJpgQuality { get; set; } = JpgQuality.High;

        public bool GrayscaleToMonochrome { get; set; }

        public DpiDownsample DownsampleDpiGrayscale { get; set; } = DpiDownsample.DpiTo600;

        public CompressionAlgorithm GrayscaleCompression { get; set; } = CompressionAlgorithm.Automatic;

        public JpgQuality GrayscaleJpgQuality { get; set; } = JpgQuality.High;

        public DpiDownsample DownsampleDpiMonochrome { get; set; } = DpiDownsample.DpiTo600;

        public CompressionAlgorithm MonochromeCompression { get; set; } = CompressionAlgorithm.Automatic;

        public bool SubsetFonts { get; set; }

        public bool EmbedAllFonts { get; set; }

        /// <summary>
        /// EmbedAllFonts and NotEmbedFonts are separate stored flags, each read and written on its
        /// own.
        /// </summary>
        public bool NotEmbedFonts { get; set; } = true;

        public FontEmbeddingFail OnEmbedFontsFails { get; set; } = FontEmbeddingFail.Cancel;

        public bool EmbedBaseFonts { get; set; }

        public OpenPageMode DocumentDisplay { get; set; } = OpenPageMode.PageOnly;

        public PageLayout DocumentLayout { get; set; } = PageLayout.SinglePage;

        public PageZoom DocumentZoom { get; set; } = PageZoom.FitPage;

        /// <summary>
        /// Read as a uint: a stored negative or non-numeric value leaves 1 in place, and zero is
        /// accepted as stored.
        /// </summary>
        public uint OpenPageNumber { get; set; } = 1;

        public bool CenterWindowOnScreen { get; set; }

        /// <summary>
        /// Each line passes the member's present value as the fallback, so the member keeps it when
        /// the key is absent or does not parse. SettingsOutlook calls this first and then reads its
        /// own keys.
        /// </summary>
        protected override void ReadValues()
        {
            // A bool is taken from "True" or "false" in any case; "yes" or "1" keeps the current
            // value.
            PromptForFilename = Read("PromptForFilename", PromptForFilename);
            OpenPDFFileAfterCreation = Read("OpenPDFFileAfterCreation", OpenPDFFileAfterCreation);
            CreationSecure = Read("CreationSecure", CreationSecure);
            CreationPDFA = Read("CreationPDFA", CreationPDFA);
            CreationTaggedPDF = Read("CreationTaggedPDF", CreationTaggedPDF);
            ConvertDocumentSummary = Read("ConvertDocumentSummary", ConvertDocumentSummary);
            // A present key with an empty value yields an empty author, not the fallback.
            DocumentAuthor = Read("DocumentAuthor", DocumentAuthor);
            // Enum reads ignore case and accept a numeric string as well.
            DocumentOptimization = ReadEnum("DocumentOptimization", DocumentOptimization);
            ColorToGrayscale = Read("ColorToGrayscale", ColorToGrayscale);
            DownsampleDpiColor = ReadEnum("DownsampleDpiColor", DownsampleDpiColor);
            ColorCompression = ReadEnum("ColorCompression", ColorCompression);
            ColorJpgQuality = ReadEnum("ColorJpgQuality", ColorJpgQuality);
            GrayscaleToMonochrome = Read("GrayscaleToMonochrome", GrayscaleToMonochrome);
            DownsampleDpiGrayscale = ReadEnum("DownsampleDpiGrayscale", DownsampleDpiGrayscale);
            GrayscaleCompression = ReadEnum("GrayscaleCompression", GrayscaleCompression);
            GrayscaleJpgQuality = ReadEnum("GrayscaleJpgQuality", GrayscaleJpgQuality);
            DownsampleDpiMonochrome = ReadEnum("DownsampleDpiMonochrome", DownsampleDpiMonochrome);
            MonochromeCompression = ReadEnum("MonochromeCompression", MonochromeCompression);
            SubsetFonts = Read("SubsetFonts", SubsetFonts);
            EmbedAllFonts = Read("EmbedAllFonts", EmbedAllFonts);
            NotEmbedFonts = Read("NotEmbedFonts", NotEmbedFonts);
            OnEmbedFontsFails = ReadEnum("OnEmbedFontsFails", OnEmbedFontsFails);
            EmbedBaseFonts = Read("EmbedBaseFonts", EmbedBaseFonts);
            DocumentDisplay = ReadEnum("DocumentDisplay", DocumentDisplay);
            DocumentLayout = ReadEnum("DocumentLayout", DocumentLayout);
            DocumentZoom = ReadEnum("DocumentZoom", DocumentZoom);
            OpenPageNumber = Read("OpenPageNumber", OpenPageNumber);
            CenterWindowOnScreen = Read("CenterWindowOnScreen", CenterWindowOnScreen);
        }

        /// <summary>
        /// Writes every key that ReadValues reads, in the same order. The values stay in memory
        /// until SettingsBase.Save calls the storage's Save.
        /// </summary>
        protected override void WriteValues()
        {
            Write("PromptForFilename", PromptForFilename);
            Write("OpenPDFFileAfterCreation", OpenPDFFileAfterCreation);
            Write("CreationSecure", CreationSecure);
            Write("CreationPDFA", CreationPDFA);
            Write("CreationTaggedPDF", CreationTaggedPDF);
            Write("ConvertDocumentSummary", ConvertDocumentSummary);
            Write("DocumentAuthor", DocumentAuthor);
            // Written through Convert.ToString, so the file holds the enum's name, which ReadEnum
            // parses back.
            Write("DocumentOptimization", DocumentOptimization);
            Write("ColorToGrayscale", ColorToGrayscale);
            Write("DownsampleDpiColor", DownsampleDpiColor);
            Write("ColorCompression", ColorCompression);
            Write("ColorJpgQuality", ColorJpgQuality);
            Write("GrayscaleToMonochrome", GrayscaleToMonochrome);
            Write("DownsampleDpiGrayscale", DownsampleDpiGrayscale);
            Write("GrayscaleCompression", GrayscaleCompression);
            Write("GrayscaleJpgQuality", GrayscaleJpgQuality);
            Write("DownsampleDpiMonochrome", DownsampleDpiMonochrome);
            Write("MonochromeCompression", MonochromeCompression);
            Write("SubsetFonts", SubsetFonts);
            Write("EmbedAllFonts", EmbedAllFonts);
            Write("NotEmbedFonts", NotEmbedFonts);
            Write("OnEmbedFontsFails", OnEmbedFontsFails);
            Write("EmbedBaseFonts", EmbedBaseFonts);
            Write("DocumentDisplay", DocumentDisplay);
            Write("DocumentLayout", DocumentLayout);
            Write("DocumentZoom", DocumentZoom);
            Write("OpenPageNumber", OpenPageNumber);
            // SettingsOutlook's WriteValues calls this before writing its own four keys.
            Write("CenterWindowOnScreen", CenterWindowOnScreen);
        }
    }
}
