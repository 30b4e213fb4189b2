namespace Welvitor.PdfCommon.Net.Constants.Converter
{
    using System.Diagnostics.CodeAnalysis;

    using Welvitor.PdfCommon.Net.Enums;

	/// <summary>
	/// Common options for pdfConverter.
	/// </summary>
	public static class Options
	{
		/// <summary>
		/// Currently used CMap directory.
		/// </summary>
		public static readonly NativeConstant<string> CMapDirKey = new NativeConstant<string>("cmapdata");

		/// <summary>
		/// Amount of characters which should be considered white space (Int32. Default: 6).
		/// </summary>
		public static readonly NativeConstant<string> CharacterSpacing = new NativeConstant<string>("//ToolOptions/FilterOptions/CharSpacing");

		/// <summary>
		/// Table extraction mode. Applies only to Text DocumentLayout (Int32; Default: NoTables).
		/// </summary>
		public static readonly NativeConstant<string> DetectTables = new NativeConstant<string>("//ToolOptions/FilterOptions/DetectTables");

		/// <summary>
		/// Preservation mode for document layout (Int32; Default: Flowing).
		/// </summary>
		public static readonly NativeConstant<string> DocumentLayout = new NativeConstant<string>("//ToolOptions/FilterOptions/FormatingMode");

		/// <summary>
		/// End page (Int32; Default: 1).
		/// </summary>
		public static readonly NativeConstant<string> EndPage = new NativeConstant<string>("//ToolOptions/FilterOptions/EndPage");

		/// <summary>
		/// Detect headers/footers (Int32; Default: Detect).
		/// </summary>
		public static readonly NativeConstant<string> HeadersAndFooters = new NativeConstant<string>("//ToolOptions/FilterOptions/HeadersAndFooters");

		/// <summary>
		/// Image anchoring (Int32; Default: ImageAnchoringAuto).
		/// </summary>
		public static readonly NativeConstant<string> ImagesAnchoring = new NativeConstant<string>("//ToolOptions/FilterOptions/ImagesProcessing");

		/// <summary>
		/// OCR language (Int32; Default: Welvitor specific).
		/// </summary>
		public static readonly NativeConstant<string> LanguageOcr = new NativeConstant<string>("//ToolOptions/OCROptions/OCRLang");

		/// <summary>
		/// Launch viewer after conversion (Int32; Default: No).
		/// </summary>
		public static readonly NativeConstant<string> LaunchViewer = new NativeConstant<string>("//ToolOptions/ProgramOptions/LaunchViewer");

		/// <summary>
		/// Output format (Int32; Default: .doc).
		/// </summary>
		public static readonly NativeConstant<string> OutputFormat = new NativeConstant<string>("//ToolOptions/ProgramOptions/TargetFormat");

		/// <summary>
		/// Output location (String; Default: User My Documents)
		/// </summary>
		public static readonly NativeConstant<string> OutputPath = new NativeConstant<string>("//ToolOptions/ProgramOptions/TargetPath");

		/// <summary>
		/// Page rotatation (String; Default: User control panel page rotation Setting).
		/// </summary>
		public static readonly NativeConstant<string> PageAutorotation = new NativeConstant<string>("//ToolOptions/FilterOptions/PageAutoRotation");

		/// <summary>
		/// Master password (String).
		/// </summary>
		public static readonly NativeConstant<string> Password = new NativeConstant<string>("//ToolOptions/FilterOptions/Pwd");

		/// <summary>
		/// Progress dialog behavior (Int32; Default: Show).
		/// </summary>
		public static readonly NativeConstant<string> ProgressAppearance = new NativeConstant<string>("//ToolOptions/ProgramOptions/CloseProgressDlg");

		/// <summary>
		/// Prompt for document pages to convert when background processing is disabled (Int32; Default: All).
		/// </summary>
		public static readonly NativeConstant<string> PromptForPages = new NativeConstant<string>("//ToolOptions/FilterOptions/PromptForPages");

		/// <summary>
		/// Prompt for password if necessary (Int32; Default: Prompt).
		/// </summary>
		public static readonly NativeConstant<string> PromptForPassword = new NativeConstant<string>("//ToolOptions/FilterOptions/PromptForPwd");

		/// <summary>
		/// Removes the spool files after converting to the specified output path (Int32; Default: Yes).
		/// </summary>
		public static readonly NativeConstant<string> RemoveSpoolFile = new NativeConstant<string>("//ToolOptions/HidedSection/RemoveSpoolFile");

		/// <summary>
		/// Replace action (Int32; Default: Overwite).
		/// </summary>
		public static readonly NativeConstant<string> ReplaceAction = new NativeConstant<string>("//ToolOptions/ProgramOptions/ReplaceAction");

		/// <summary>
		/// Constant for designating output of converted document to the same folder as the source document.
		/// Constant is used for <see cref="OutputPath"/> option value.
		/// </summary>
		public static readonly NativeConstant<string> SameAsSource = new NativeConstant<string>("<SourceFolder>");

		/// <summary>
		/// Start page (Int32; Default: 1).
		/// </summary>
		public static readonly NativeConstant<string> StartPage = new NativeConstant<string>("//ToolOptions/FilterOptions/StartPage");

		/// <summary>
		/// Force OCR (Int32; Default: Automatic).
		/// </summary>
		public static readonly NativeConstant<string> UseOcrForNse = new NativeConstant<string>("//ToolOptions/OCROptions/UseOCRforNSE");

		/// <summary>
		/// Should none selectable text be turned into selectable text (Int32; Default: No. Supported by: FF, GIF and viewer; UNSUPPORTED by all document suites and tools).
		/// </summary>
		public static readonly NativeConstant<string> UseTextRecovery = new NativeConstant<string>("//ToolOptions/OCROptions/UseTextRecovery");

		/// <summary>
		/// Hidden option for having OCR enabled/disabled for all conversions.
		/// </summary>
		[SuppressMessage(
			"Microsoft.Performance",
			"CA1823:AvoidUnusedPrivateFields",
			Justification = "Hidden option, for future use.")]
		private static readonly NativeConstant<string> _useOcr = new NativeConstant<string>("//ToolOptions/OCROptions/UseOCR");
	}
}
