namespace Welvitor.PdfCommon.Net.Constants.Creator
{
	/// <summary>
	/// Most common options for pdfCreator.
	/// </summary>
	public static class Options
	{
		/// <summary>
		/// Attach a copy of the original file/document to the generated PDF file (available in the PDF reader as "Attachments") (Boolean; Default: No).
		/// </summary>
		public static readonly NativeConstant<string> AttachOriginal = new NativeConstant<string>("PDFC_OPTIONS_ATTACHORIGINALFILE");

		/// <summary>
		/// File name as used for saving (without extension).
		/// </summary>
		public static readonly NativeConstant<string> FileName = new NativeConstant<string>("PDFC_OPTIONS_FILENAME");

		/// <summary>
		/// Save as selection (apply profile if file name has matching extension). If this option is set FILENAME is ignored-
		/// </summary>
		public static readonly NativeConstant<string> SaveAs = new NativeConstant<string>("PDFC_OPTIONS_SAVEAS");

		/// <summary>
		/// This action is carried out when the file already exists (string; Default: "overwrite"):
		/// </summary>
		public static readonly NativeConstant<string> FileAction = new NativeConstant<string>("PDFC_OPTIONS_FILE_ACTION");

		/// <summary>
		/// Determines whether tags should be generated (Boolean; Default: No).
		/// </summary>
		public static readonly NativeConstant<string> CreateTags = new NativeConstant<string>("PDFC_OPTIONS_CREATE_TAGS");
	}
}
