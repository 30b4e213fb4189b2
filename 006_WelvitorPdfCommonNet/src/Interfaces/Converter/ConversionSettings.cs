/*
 * Keeps the converter's settings in fields with defaults and checks enum and page values as they
 * are set. ProvideOptionsToEngine later pushes each setting, one by one, through the abstract
 * SetOption. Subclasses supply Identification, SetOption and the Convert overloads, so this class
 * only gathers the values and decides the order in which they are sent. A rejected value is logged
 * under the subclass's module and then thrown, and the stored value stays as it was.
 */
using Welvitor.PdfCommon.Net.Api;
using Welvitor.PdfCommon.Net.Constants;
using Welvitor.PdfCommon.Net.Constants.Converter;
using Welvitor.PdfCommon.Net.Enums;
using Welvitor.PdfCommon.Net.Enums.Converter;
using System.IO;

namespace Welvitor.PdfCommon.Net.Interfaces.Converter
{
    public abstract class ConversionSettings : IConversionSettings, IConverter
    {
        /// <summary>
        /// These fields have no initializer, so they hold null, 0 or the enum value 0 until a
        /// setter runs. The page fields therefore start at 0, even though their setters refuse
        /// anything below 1, and that 0 is what gets sent if they are never set.
        /// </summary>
        string _cmapDataDir;
        TargetFormat _documentFormat;
        DocumentLayout _documentLayout;
        string _documentPassword;
        uint _endPage;
        HeaderAndFooter _headerAndFooterRecovery;
        LaunchViewer _launchViewer;
        PageRange _pageRange;
        PromptForPassword _promptForPassword;
        uint _startPage;

        /// <summary>
        /// Every validating setter passes this to Validator, so a rejected value is logged under
        /// the subclass's module.
        /// </summary>
        public abstract ModuleIdentification Identification { get; }

        #region Document Handling

        /// <summary>
        /// Implemented by subclasses. The engine result is the return value, and the status is
        /// handed back through the out parameter.
        /// </summary>
        public abstract EngineState Convert(string sourceFile, out uint fileStatus);

        public abstract EngineState Convert(string sourceFile, string destinationFile, out uint fileStatus);

        public abstract EngineState Convert(string[] sourceFiles, out uint[] filesStatus);

        public abstract EngineState Convert(string[] sourceFiles, string[] destinationFiles,
                                            out uint[] filesStatus);

        public abstract EngineState ResetOptions();

        /// <summary>
        /// This is the single route by which ProvideOptionToEngine reaches the engine. The
        /// implementation decides how each boxed value (enum, bool, uint, int or string) is turned
        /// into a native option.
        /// </summary>
        public abstract EngineState SetOption(NativeConstant<string> name, object value);

        #endregion

        #region Preprocessing and Document Conversion

        /// <summary>
        /// Stored as given. It is sent only if, when options are provided, it is non-empty and
        /// names an existing directory.
        /// </summary>
        public string CMapDataDir
        {
            get { return _cmapDataDir; }
            set { _cmapDataDir = value; }
        }


        /// <summary>
        /// Table detection is on unless turned off.
        /// </summary>
        private bool _detectTables = true;

        public bool DetectTables
        {
            get { return _detectTables; }
            set { _detectTables = value; }
        }


        /// <summary>
        /// An undefined value is logged and then thrown as ArgumentOutOfRangeException, and the
        /// field keeps its old value. For example, (TargetFormat)999 is refused unless 999 is a
        /// declared member.
        /// </summary>
        public TargetFormat DocumentFormat
        {
            get { return _documentFormat; }
            set { _documentFormat = Validator.CheckEnumValue(value, Identification); }
        }

        public DocumentLayout DocumentLayout
        {
            get { return _documentLayout; }
            set { _documentLayout = Validator.CheckEnumValue(value, Identification); }
        }

        /// <summary>
        /// Not validated. It is sent to the engine as it is, even when null.
        /// </summary>
        public string DocumentPassword
        {
            get { return _documentPassword; }
            set { _documentPassword = value; }
        }

        /// <summary>
        /// Only the lower bound is checked: 0 throws and 1 or more is stored. Nothing here compares
        /// it with StartPage.
        /// </summary>
        public uint EndPage
        {
            get { return _endPage; }
            set { _endPage = Validator.CheckGreaterOrEquals(value, 1, Identification); }
        }

        public HeaderAndFooter HeaderAndFooterRecovery
        {
            get { return _headerAndFooterRecovery; }
            set { _headerAndFooterRecovery = Validator.CheckEnumValue(value, Identification); }
        }


        /// <summary>
        /// Defaults to AnchoringAuto. Like the other enum setters, this one refuses undeclared
        /// values.
        /// </summary>
        private ImagesProcessing _imagesRecovery = ImagesProcessing.AnchoringAuto;

        public ImagesProcessing ImagesRecovery
        {
            get { return _imagesRecovery; }
            set { _imagesRecovery = Validator.CheckEnumValue(value, Identification); }
        }


        private bool _keepCharacterSpacing = true;

        public bool KeepCharacterSpacing
        {
            get { return _keepCharacterSpacing; }
            set { _keepCharacterSpacing = value; }
        }

        public LaunchViewer LaunchViewer
        {
            get { return _launchViewer; }
            set { _launchViewer = Validator.CheckEnumValue(value, Identification); }
        }


        /// <summary>
        /// Defaults to 9. The setter accepts any int without checking it.
        /// </summary>
        private int _ocrLanguage = 9;

        public int OcrLanguage
        {
            get { return _ocrLanguage; }
            set { _ocrLanguage = value; }
        }


        private bool _pageAutorotation = true;

        public bool PageAutorotation
        {
            get { return _pageAutorotation; }
            set { _pageAutorotation = value; }
        }

        public PageRange PageRange
        {
            get { return _pageRange; }
            set { _pageRange = Validator.CheckEnumValue(value, Identification); }
        }


        /// <summary>
        /// Defaults to CloseOnExit.
        /// </summary>
        private ProgressAppearance _progressAppearance = ProgressAppearance.CloseOnExit;

        public ProgressAppearance ProgressAppearance
        {
            get { return _progressAppearance; }
            set { _progressAppearance = Validator.CheckEnumValue(value, Identification); }
        }

        public PromptForPassword PromptForPassword
        {
            get { return _promptForPassword; }
            set { _promptForPassword = Validator.CheckEnumValue(value, Identification); }
        }


        /// <summary>
        /// Defaults to Automatic.
        /// </summary>
        private UseOcrForNseOption _recoverNse = UseOcrForNseOption.Automatic;

        public UseOcrForNseOption RecoverNse
        {
            get { return _recoverNse; }
            set { _recoverNse = Validator.CheckEnumValue(value, Identification); }
        }


        /// <summary>
        /// The spool file is removed by default.
        /// </summary>
        private RemoveSpoolFile _removeSpoolFile = RemoveSpoolFile.Yes;

        public RemoveSpoolFile RemoveSpoolFile
        {
            get { return _removeSpoolFile; }
            set { _removeSpoolFile = Validator.CheckEnumValue(value, Identification); }
        }


        /// <summary>
        /// Existing output is overwritten by default.
        /// </summary>
        private ReplaceAction _replaceAction = ReplaceAction.Overwrite;

        public ReplaceAction ReplaceAction
        {
            get { return _replaceAction; }
            set { _replaceAction = Validator.CheckEnumValue(value, Identification); }
        }

        /// <summary>
        /// Same rule as EndPage: 0 is refused and 1 or more is kept.
        /// </summary>
        public uint StartPage
        {
            get { return _startPage; }
            set { _startPage = Validator.CheckGreaterOrEquals(value, 1, Identification); }
        }

        /// <summary>
        /// Starts as the value of Options.SameAsSource. The setter accepts any string, null
        /// included.
        /// </summary>
        private string _targetPath = Options.SameAsSource.Value;

        public string TargetPath
        {
            get { return _targetPath; }
            set { _targetPath = value; }
        }


        private UseTextRecovery _useTextRecovery = UseTextRecovery.Yes;

        public UseTextRecovery UseTextRecovery
        {
            get { return _useTextRecovery; }
            set { _useTextRecovery = Validator.CheckEnumValue(value, Identification); }
        }

        #endregion

        /// <summary>
        /// Forwards to SetOption and throws away the returned EngineState. An option the engine
        /// refuses therefore does not stop the options sent after it.
        /// </summary>
        public void ProvideOptionToEngine(NativeConstant<string> name, object value)
        {
            SetOption(name, value);
        }

        /// <summary>
        /// Sends every setting in a fixed order. Subclasses that override this should call the base
        /// first and then add their own options.
        /// </summary>
        public virtual void ProvideOptionsToEngine()
        {
            // The CMap option is skipped entirely when the path is empty or the directory does not
            // exist at this moment.
            if (!string.IsNullOrEmpty(_cmapDataDir) && Directory.Exists(_cmapDataDir))
            {
                ProvideOptionToEngine(Options.CMapDirKey, _cmapDataDir);
            }

            // PageRange goes out under the PromptForPages key. Start and end pages are sent after
            // it whatever the range mode is.
            ProvideOptionToEngine(Options.PromptForPages, _pageRange);
            ProvideOptionToEngine(Options.StartPage, _startPage);
            ProvideOptionToEngine(Options.EndPage, _endPage);
            ProvideOptionToEngine(Options.PromptForPassword, _promptForPassword);
            ProvideOptionToEngine(Options.Password, _documentPassword);
            ProvideOptionToEngine(Options.DocumentLayout, _documentLayout);
            ProvideOptionToEngine(Options.CharacterSpacing, _keepCharacterSpacing);
            ProvideOptionToEngine(Options.PageAutorotation, _pageAutorotation);
            ProvideOptionToEngine(Options.OutputFormat, _documentFormat);
            // TargetPath becomes the engine's output path.
            ProvideOptionToEngine(Options.OutputPath, _targetPath);
            ProvideOptionToEngine(Options.ReplaceAction, _replaceAction);
            ProvideOptionToEngine(Options.ProgressAppearance, _progressAppearance);
            ProvideOptionToEngine(Options.LaunchViewer, _launchViewer);
            ProvideOptionToEngine(Options.ImagesAnchoring, _imagesRecovery);
            ProvideOptionToEngine(Options.DetectTables, _detectTables);
            ProvideOptionToEngine(Options.HeadersAndFooters, _headerAndFooterRecovery);
            ProvideOptionToEngine(Options.UseOcrForNse, _recoverNse);
            ProvideOptionToEngine(Options.LanguageOcr, _ocrLanguage);
            ProvideOptionToEngine(Options.UseTextRecovery, _useTextRecovery);
            ProvideOptionToEngine(Options.RemoveSpoolFile, _removeSpoolFile);
        }
    }
}
