/*
 * Holds every PDF output setting a creator sends to the native engine, and pushes them all through
 * one abstract hook. Each property is a plain store over a backing field or an auto-property. Only
 * FontSubsetPercent changes the value it is given. ProvideOptionsToEngine walks eleven groups in a
 * fixed sequence. Each group hands name and value pairs to ProvideOptionToEngine, which forwards
 * them to the derived class's SetOption. In CreatorBase, SetOption talks to the engine through its
 * handle, so the push is meant to run after an engine exists; CreatorBase.Create does this between
 * CreateEngine and Print.
 */
namespace Welvitor.PdfCommon.Net.Interfaces.Creator
{
    using Welvitor.PdfCommon.Net.Constants.Creator;
    using Welvitor.PdfCommon.Net.Enums;
    using Welvitor.PdfCommon.Net.Enums.Creator;
    using Welvitor.PdfCommon.Net.Constants;

    /// <summary>
    /// Abstract because it has no way to reach the engine itself; a subclass supplies SetOption.
    /// The settings are read only when ProvideOptionsToEngine runs, so the engine sees whatever the
    /// properties hold at that moment.
    /// </summary>
    public abstract class CommonSettings : ICommonSettings
    {

        #region Settings variables

        /// <summary>
        /// Fields with no initializer start at their type's default value. Strings start as empty
        /// rather than null, though any setter can still store null, which is then passed on
        /// unchanged.
        /// </summary>
        private NativeVariantBoolean _attachOriginal;
        private NativeVariantBoolean _centerWindow;
        private CompressionAlgorithm _colorCompression = CompressionAlgorithm.Automatic;
        private JpgQuality _colorJpgQuality = JpgQuality.High;
        private NativeVariantBoolean _colorToGrayscale;
        private string _documentAuthor = string.Empty;
        private OpenPageMode _documentDisplay;
        private EncryptionLevel _documentEncryption;
        private string _documentKeywords = string.Empty;
        private PageLayout _documentLayout = PageLayout.SinglePage;
        private Optimization _documentOptimization = Optimization.Web;
        private string _documentProducer = string.Empty;
        private string _documentSubject = string.Empty;
        private string _documentTitle = string.Empty;
        private PageZoom _documentZoom = PageZoom.FitPage;
        private DpiDownsample _downsampleDpiColor = DpiDownsample.DpiTo600;
        private DpiDownsample _downsampleDpiGrayscale = DpiDownsample.DpiTo600;
        private DpiDownsample _downsampleDpiMonochrome = DpiDownsample.DpiTo600;
        private NativeVariantBoolean _embedAllFonts;
        /// <summary>
        /// Zero until set; the FontSubsetPercent setter keeps the stored value within 0 to 100.
        /// </summary>
        private uint _fontSubsetPercent = 0;
        private NativeVariantBoolean _fullWindow;
        private CompressionAlgorithm _grayscaleCompression = CompressionAlgorithm.Automatic;
        private JpgQuality _grayscaleJpgQuality = JpgQuality.High;
        private NativeVariantBoolean _grayscaleToMonochrome;
        /// <summary>
        /// These three start as True while the matching DownsampleDpi fields start at DpiTo600.
        /// This class does not tie them together, and both values of each pair are sent to the
        /// engine.
        /// </summary>
        private NativeVariantBoolean _keepOriginalDpiColor = NativeVariantBoolean.True;
        private NativeVariantBoolean _keepOriginalDpiGrayscale = NativeVariantBoolean.True;
        private NativeVariantBoolean _keepOriginalDpiMonochrome = NativeVariantBoolean.True;
        private CompressionAlgorithm _monochromeCompression = CompressionAlgorithm.Automatic;
        /// <summary>
        /// Starts as True, unlike EmbedAllFonts, SubsetFonts and EmbedBaseFonts. The class never
        /// reconciles these flags; each goes to the engine as its own option.
        /// </summary>
        private NativeVariantBoolean _notEmbedFonts = NativeVariantBoolean.True;
        private FontEmbeddingFail _onEmbedFontsFails = FontEmbeddingFail.Cancel;
        private PdfACreationAction _onPdfACreationError;
        /// <summary>
        /// The page number starts at 1, and the setter accepts any uint, 0 included, without
        /// checking it.
        /// </summary>
        private uint _openPageNumber = 1;
        private string _ownerPassword = string.Empty;
        /// <summary>
        /// Signed, unlike the uint margins; it starts at 1 and goes to the engine unchanged as a
        /// boxed int.
        /// </summary>
        private int _pageSizeId = 1;
        private PageOrientation _pagesOrientation;
        /// <summary>
        /// Starts as AllowAllPermissions; ProvideSecurityOptions sends this field together with the
        /// passwords and the encryption level.
        /// </summary>
        private Restrictions _permissionsBits = Restrictions.AllowAllPermissions;
        private NativeVariantBoolean _requireOwnerPassword;
        private NativeVariantBoolean _requireUserPassword;
        private NativeVariantBoolean _subsetFonts;
        private NativeVariantBoolean _embedBaseFonts;
        private string _targetPath = string.Empty;
        private SaveAsType _targetType;
        private string _userPassword = string.Empty;

        #endregion

        /// <summary>
        /// TargetFileAction is an auto-property, so its Overwrite default is assigned here. The
        /// margin auto-properties and TaggedPDF keep their type's default, so the margins start at
        /// 0.
        /// </summary>
        public CommonSettings()
        {
            TargetFileAction = FileActionType.Overwrite;
        }

        /// <seealso cref="ICommonSettings.AttachOriginal"/>
        public NativeVariantBoolean AttachOriginal
        {
            get { return _attachOriginal; }
            set { _attachOriginal = value; }
        }

        /// <seealso cref="ICommonSettings.CenterWindow"/>
        public NativeVariantBoolean CenterWindow
        {
            get { return _centerWindow; }
            set { _centerWindow = value; }
        }

        /// <seealso cref="ICommonSettings.ColorCompression"/>
        public CompressionAlgorithm ColorCompression
        {
            get { return _colorCompression; }
            set { _colorCompression = value; }
        }

        /// <seealso cref="ICommonSettings.ColorJpgQuality"/>
        public JpgQuality ColorJpgQuality
        {
            get { return _colorJpgQuality; }
            set { _colorJpgQuality = value; }
        }

        /// <seealso cref="ICommonSettings.ColorToGrayscale"/>
        public NativeVariantBoolean ColorToGrayscale
        {
            get { return _colorToGrayscale; }
            set { _colorToGrayscale = value; }
        }

        /// <seealso cref="ICommonSettings.DocumentAuthor"/>
        public string DocumentAuthor
        {
            get { return _documentAuthor; }
            set { _documentAuthor = value; }
        }

        /// <seealso cref="ICommonSettings.DocumentDisplay"/>
        public OpenPageMode DocumentDisplay
        {
            get { return _documentDisplay; }
            set { _documentDisplay = value; }
        }

        /// <seealso cref="ICommonSettings.DocumentEncryption"/>
        public EncryptionLevel DocumentEncryption
        {
            get { return _documentEncryption; }
            set { _documentEncryption = value; }
        }

        /// <seealso cref="ICommonSettings.DocumentKeywords"/>
        public string DocumentKeywords
        {
            get { return _documentKeywords; }
            set { _documentKeywords = value; }
        }

        /// <seealso cref="ICommonSettings.DocumentLayout"/>
        public PageLayout DocumentLayout
        {
            get { return _documentLayout; }
            set { _documentLayout = value; }
        }

        /// <seealso cref="ICommonSettings.DocumentOptimization"/>
        public Optimization DocumentOptimization
        {
            get { return _documentOptimization; }
            set { _documentOptimization = value; }
        }

        /// <seealso cref="ICommonSettings.DocumentProducer"/>
        public string DocumentProducer
        {
            get { return _documentProducer; }
            set { _documentProducer = value; }
        }

        /// <seealso cref="ICommonSettings.DocumentSubject"/>
        public string DocumentSubject
        {
            get { return _documentSubject; }
            set { _documentSubject = value; }
        }

        /// <seealso cref="ICommonSettings.DocumentTitle"/>
        public string DocumentTitle
        {
            get { return _documentTitle; }
            set { _documentTitle = value; }
        }

        /// <seealso cref="ICommonSettings.DocumentZoom"/>
        public PageZoom DocumentZoom
        {
            get { return _documentZoom; }
            set { _documentZoom = value; }
        }

        /// <seealso cref="ICommonSettings.DownsampleDpiColor"/>
        public DpiDownsample DownsampleDpiColor
        {
            get { return _downsampleDpiColor; }
            set { _downsampleDpiColor = value; }
        }

        /// <seealso cref="ICommonSettings.DownsampleDpiGrayscale"/>
        public DpiDownsample DownsampleDpiGrayscale
        {
            get { return _downsampleDpiGrayscale; }
            set { _downsampleDpiGrayscale = value; }
        }

        /// <seealso cref="ICommonSettings.DownsampleDpiMonochrome"/>
        public DpiDownsample DownsampleDpiMonochrome
        {
            get { return _downsampleDpiMonochrome; }
            set { _downsampleDpiMonochrome = value; }
        }

        /// <seealso cref="ICommonSettings.EmbedAllFonts"/>
        public NativeVariantBoolean EmbedAllFonts
        {
            get { return _embedAllFonts; }
            set { _embedAllFonts = value; }
        }

        /// <seealso cref="ICommonSettings.FontSubsetPercent"/>
        public uint FontSubsetPercent
        {
            get { return _fontSubsetPercent; }
            // Clamps instead of throwing. For example, 150 is stored as 100 and 40 is stored as
            // 40. Since uint rules out negatives, the stored value is always between 0 and 100.
            set { _fontSubsetPercent = value > 100 ? 100 : value; }
        }

        /// <seealso cref="ICommonSettings.FullWindow"/>
        public NativeVariantBoolean FullWindow
        {
            get { return _fullWindow; }
            set { _fullWindow = value; }
        }

        /// <seealso cref="ICommonSettings.GrayscaleCompression"/>
        public CompressionAlgorithm GrayscaleCompression
        {
            get { return _grayscaleCompression; }
            set { _grayscaleCompression = value; }
        }

        /// <seealso cref="ICommonSettings.GrayscaleJpgQuality"/>
        public JpgQuality GrayscaleJpgQuality
        {
            get { return _grayscaleJpgQuality; }
            set { _grayscaleJpgQuality = value; }
        }

        /// <seealso cref="ICommonSettings.GrayscaleToMonochrome"/>
        public NativeVariantBoolean GrayscaleToMonochrome
        {
            get { return _grayscaleToMonochrome; }
            set { _grayscaleToMonochrome = value; }
        }

        /// <seealso cref="ICommonSettings.KeepOriginalDpiColor"/>
		public NativeVariantBoolean KeepOriginalDpiColor
		{
			get { return _keepOriginalDpiColor; }
			set { _keepOriginalDpiColor = value; }
		}

        /// <seealso cref="ICommonSettings.KeepOriginalDpiGrayscale"/>
		public NativeVariantBoolean KeepOriginalDpiGrayscale
		{
			get { return _keepOriginalDpiGrayscale; }
			set { _keepOriginalDpiGrayscale = value; }
		}

        /// <seealso cref="ICommonSettings.KeepOriginalDpiMonochrome"/>
		public NativeVariantBoolean KeepOriginalDpiMonochrome
		{
			get { return _keepOriginalDpiMonochrome; }
			set { _keepOriginalDpiMonochrome = value; }
		}

        /// <seealso cref="ICommonSettings.MonochromeCompression"/>
		public CompressionAlgorithm MonochromeCompression
		{
			get { return _monochromeCompression; }
			set { _monochromeCompression = value; }
		}

        /// <seealso cref="ICommonSettings.NotEmbedFonts"/>
        public NativeVariantBoolean NotEmbedFonts
        {
            get { return _notEmbedFonts; }
            set { _notEmbedFonts = value; }
        }

        /// <seealso cref="ICommonSettings.OnEmbedFontsFails"/>
        public FontEmbeddingFail OnEmbedFontsFails
        {
            get { return _onEmbedFontsFails; }
            set { _onEmbedFontsFails = value; }
        }

        /// <seealso cref="ICommonSettings.OnPdfACreationError"/>
        public PdfACreationAction OnPdfACreationError
        {
            get { return _onPdfACreationError; }
            set { _onPdfACreationError = value; }
        }

        /// <seealso cref="ICommonSettings.OpenPageNumber"/>
        public uint OpenPageNumber
        {
            get { return _openPageNumber; }
            set { _openPageNumber = value; }
        }

        /// <seealso cref="ICommonSettings.OwnerPassword"/>
        public string OwnerPassword
        {
            get { return _ownerPassword; }
            set { _ownerPassword = value; }
        }

        /// <seealso cref="ICommonSettings.PageMarginBottom"/>
        public uint PageMarginBottom { get; set; }

        /// <seealso cref="ICommonSettings.PageMarginLeft"/>
        public uint PageMarginLeft { get; set; }

        /// <seealso cref="ICommonSettings.PageMarginRight"/>
        public uint PageMarginRight { get; set; }

        /// <seealso cref="ICommonSettings.PageMarginTop"/>
        public uint PageMarginTop { get; set; }

        /// <seealso cref="ICommonSettings.PageSizeId"/>
        public int PageSizeId
        {
            get { return _pageSizeId; }
            set { _pageSizeId = value; }
        }

        /// <seealso cref="ICommonSettings.PagesOrientation"/>
        public PageOrientation PagesOrientation
        {
            get { return _pagesOrientation; }
            set { _pagesOrientation = value; }
        }

        /// <seealso cref="ICommonSettings.PermissionsBits"/>
        public Restrictions PermissionsBits
        {
            get { return _permissionsBits; }
            set { _permissionsBits = value; }
        }

        /// <seealso cref="ICommonSettings.RequireOwnerPassword"/>
        public NativeVariantBoolean RequireOwnerPassword
        {
            get { return _requireOwnerPassword; }
            set { _requireOwnerPassword = value; }
        }

        /// <seealso cref="ICommonSettings.RequireUserPassword"/>
        public NativeVariantBoolean RequireUserPassword
        {
            get { return _requireUserPassword; }
            set { _requireUserPassword = value; }
        }

        /// <seealso cref="ICommonSettings.SubsetFonts"/>
        public NativeVariantBoolean SubsetFonts
        {
            get { return _subsetFonts; }
            set { _subsetFonts = value; }
        }

        /// <seealso cref="ICommonSettings.EmbedBaseFonts"/>
		public NativeVariantBoolean EmbedBaseFonts
		{
			get { return _embedBaseFonts; }
			set { _embedBaseFonts = value; }
		}

        /// <seealso cref="ICommonSettings.TargetPath"/>
        public string TargetPath
        {
            get { return _targetPath; }
            set { _targetPath = value; }
        }

        /// <seealso cref="ICommonSettings.TargetType"/>
        public SaveAsType TargetType
        {
            get { return _targetType; }
            set { _targetType = value; }
        }

        /// <seealso cref="ICommonSettings.TargetFileAction"/>
        public FileActionType TargetFileAction { get; set; }

        /// <seealso cref="ICommonSettings.TaggedPDF"/>
		public NativeVariantBoolean TaggedPDF { get; set; }

        /// <seealso cref="ICommonSettings.UserPassword"/>
        public string UserPassword
        {
            get { return _userPassword; }
            set { _userPassword = value; }
        }

        /// <summary>
        /// Sends one named option to the engine and returns the engine's state. CreatorBase
        /// implements it by passing the name's Value, the value and its engine handle to the native
        /// accessor.
        /// </summary>
        public abstract EngineState SetOption(NativeConstant<string> name, object value);

        /// <summary>
        /// Drops the EngineState that SetOption returns, so a rejected option does not stop the
        /// remaining Provide methods. Code that needs the state has to call SetOption directly.
        /// </summary>
        public void ProvideOptionToEngine(NativeConstant<string> name, object value)
        {
            SetOption(name, value);
        }

        /// <summary>
        /// Virtual, so a derived creator can replace the whole sequence, or call this base version
        /// and add its own options. The groups go out with common options first and viewer options
        /// last, and every option is sent on every run, whether or not it was changed.
        /// </summary>
        public virtual void ProvideOptionsToEngine()
        {
            ProvideCommonOptions();
            ProvideColorImageOptions();
            ProvideDocumentInformationOptions();
            ProvideFontsOptions();
            ProvideGrayImageOptions();
            ProvideMonochromeImageOptions();
            ProvideOptimizationOptions();
            ProvidePageOptions();
            ProvidePdfAOptions();
            ProvideSecurityOptions();
            ProvideViewerOptions();
        }

        /// <summary>
        /// Five color image options, each read through its public getter when this runs.
        /// </summary>
        protected void ProvideColorImageOptions()
        {
            ProvideOptionToEngine(ColorImageOptions.ColorCompression, ColorCompression);
            ProvideOptionToEngine(ColorImageOptions.ColorJpgQuality, ColorJpgQuality);
            // ColorToGrayscale here and GrayscaleToMonochrome in the gray group are separate
            // flags, and each is sent on its own.
            ProvideOptionToEngine(ColorImageOptions.ColorToGrayscale, ColorToGrayscale);
            ProvideOptionToEngine(ColorImageOptions.DownsampleDpiColor, DownsampleDpiColor);
            ProvideOptionToEngine(ColorImageOptions.KeepOriginalDpiColor, KeepOriginalDpiColor);
        }

        protected void ProvideCommonOptions()
        {
            // TargetPath is sent as the file name option. It is separate from the fileName
            // argument that CreatorBase.Create hands to CreateEngine.
            ProvideOptionToEngine(Constants.Creator.Options.FileName, TargetPath);
            ProvideOptionToEngine(Constants.Creator.Options.SaveAs, TargetType);
            ProvideOptionToEngine(Constants.Creator.Options.FileAction, TargetFileAction);
            ProvideOptionToEngine(Constants.Creator.Options.AttachOriginal, AttachOriginal);
            ProvideOptionToEngine(Constants.Creator.Options.CreateTags, TaggedPDF);
        }

        protected void ProvideDocumentInformationOptions()
        {
            // Metadata strings are passed exactly as stored, so the empty default, or a null
            // someone set, reaches the engine as is.
            ProvideOptionToEngine(DocumentInformationOptions.DocumentTitle, DocumentTitle);
            ProvideOptionToEngine(DocumentInformationOptions.DocumentSubject, DocumentSubject);
            ProvideOptionToEngine(DocumentInformationOptions.DocumentProducer, DocumentProducer);
            ProvideOptionToEngine(DocumentInformationOptions.DocumentKeywords, DocumentKeywords);
            ProvideOptionToEngine(DocumentInformationOptions.DocumentAuthor, DocumentAuthor);
        }

        protected void ProvideFontsOptions()
        {
            ProvideOptionToEngine(FontsOptions.EmbedAllFonts, EmbedAllFonts);
            // Already clamped to 0 to 100 by the setter before it is sent.
            ProvideOptionToEngine(FontsOptions.FontSubsetPercent, FontSubsetPercent);
            ProvideOptionToEngine(FontsOptions.NotEmbedFonts, NotEmbedFonts);
            ProvideOptionToEngine(FontsOptions.OnEmbedFontsFails, OnEmbedFontsFails);
            ProvideOptionToEngine(FontsOptions.SubsetFonts, SubsetFonts);
            ProvideOptionToEngine(FontsOptions.EmbedBaseFonts, EmbedBaseFonts);
        }

        protected void ProvideGrayImageOptions()
        {
            ProvideOptionToEngine(GrayImageOptions.DownsampleDpiGrayscale, DownsampleDpiGrayscale);
            ProvideOptionToEngine(GrayImageOptions.GrayscaleCompression, GrayscaleCompression);
            ProvideOptionToEngine(GrayImageOptions.GrayscaleJpgQuality, GrayscaleJpgQuality);
            ProvideOptionToEngine(GrayImageOptions.GrayscaleToMonochrome, GrayscaleToMonochrome);
            ProvideOptionToEngine(GrayImageOptions.KeepOriginalDpiGrayscale, KeepOriginalDpiGrayscale);
        }

        protected void ProvideMonochromeImageOptions()
        {
            // Monochrome has no JPG quality and no conversion flag, so this group sends three
            // options instead of the five sent for color and gray.
            ProvideOptionToEngine(MonochromeImageOptions.MonochromeCompression, MonochromeCompression);
            ProvideOptionToEngine(MonochromeImageOptions.KeepOriginalDpiMonochrome, KeepOriginalDpiMonochrome);
            ProvideOptionToEngine(MonochromeImageOptions.DownsampleDpiMonochrome, DownsampleDpiMonochrome);
        }

        protected void ProvideOptimizationOptions()
        {
            ProvideOptionToEngine(OptimizationOptions.DocumentOptimization, DocumentOptimization);
        }

        protected void ProvidePageOptions()
        {
            // The values are boxed in their declared types: PageSizeId as an int and the margins
            // as uint. The margins go out in the order top, right, left, bottom.
            ProvideOptionToEngine(PageOptions.PagesOrientation, PagesOrientation);
            ProvideOptionToEngine(PageOptions.PageSizeId, PageSizeId);
            ProvideOptionToEngine(PageOptions.PageMarginTop, PageMarginTop);
            ProvideOptionToEngine(PageOptions.PageMarginRight, PageMarginRight);
            ProvideOptionToEngine(PageOptions.PageMarginLeft, PageMarginLeft);
            ProvideOptionToEngine(PageOptions.PageMarginBottom, PageMarginBottom);
        }

        protected void ProvidePdfAOptions()
        {
            ProvideOptionToEngine(PdfAOptions.OnPdfACreationError, OnPdfACreationError);
        }

        /// <summary>
        /// Sends both passwords, both require flags, the permission bits and the encryption level
        /// every time. Empty password strings are still sent when the require flags are not set.
        /// </summary>
        protected void ProvideSecurityOptions()
        {
            ProvideOptionToEngine(SecurityOptions.UserPassword, _userPassword); // setting _userPassword explicitly is not a missprint
            ProvideOptionToEngine(SecurityOptions.OwnerPassword, OwnerPassword);
            ProvideOptionToEngine(SecurityOptions.RequireUserPassword, _requireUserPassword); // setting _requireUserPassword explicitly is not a missprint
            ProvideOptionToEngine(SecurityOptions.RequireOwnerPassword, _requireOwnerPassword); // setting _requireOwnerPassword explicitly is not a missprint
            ProvideOptionToEngine(SecurityOptions.PermissionsBits, _permissionsBits);
            ProvideOptionToEngine(SecurityOptions.DocumentEncryption, DocumentEncryption);
        }

        protected void ProvideViewerOptions()
        {
            // Reads the backing fields directly. Since these getters add nothing, the values are
            // the same as the public properties.
            ProvideOptionToEngine(ViewerOptions.OpenPageNumber, _openPageNumber);
            ProvideOptionToEngine(ViewerOptions.FullWindow, _fullWindow);
            ProvideOptionToEngine(ViewerOptions.DocumentZoom, _documentZoom);
            ProvideOptionToEngine(ViewerOptions.DocumentLayout, _documentLayout);
            ProvideOptionToEngine(ViewerOptions.DocumentDisplay, _documentDisplay);
            ProvideOptionToEngine(ViewerOptions.CenterWindow, _centerWindow);
        }
    }
}
