namespace Welvitor.PdfCommon.Net.Enums.Creator
{
	using System;

	/// <summary>
	/// Output format.
	/// </summary>
	public enum SaveAsType
	{
		ciPDF = 0,
		ciPDFA = 1
	}

	/// <summary>
	/// What the engine does when the target file already exists.
	/// </summary>
	public enum FileActionType
	{
		Overwrite = 0,
		ciOverwrite = Overwrite,
		ciAppend = 1
	}

	public enum JpgQuality
	{
		Minimum = 0,
		Low,
		Medium,
		High,
		Maximum
	}

	/// <summary>
	/// What the viewer shows when the document opens.
	/// </summary>
	public enum OpenPageMode
	{
		PageOnly = 0,
		Bookmarks,
		Thumbnails,
		FullScreen
	}

	public enum EncryptionLevel
	{
		None = 0,
		Rc40Bit,
		Rc128Bit,
		Aes128Bit,
		Aes256Bit
	}

	public enum PageLayout
	{
		SinglePage = 0,
		OneColumn,
		TwoColumnLeft,
		TwoColumnRight
	}

	public enum Optimization
	{
		None = 0,
		Web,
		Print,
		Prepress
	}

	public enum PageZoom
	{
		Default = 0,
		FitPage,
		FitWidth,
		FitHeight,
		ActualSize
	}

	public enum FontEmbeddingFail
	{
		Cancel = 0,
		Ignore,
		Warn
	}

	public enum PdfACreationAction
	{
		Continue = 0,
		Cancel
	}

	public enum PageOrientation
	{
		Portrait = 0,
		Landscape
	}

	/// <summary>
	/// PDF permission bits.
	/// </summary>
	[Flags]
	public enum Restrictions
	{
		NoPermissions = 0,
		AllowPrinting = 4,
		AllowModifyContents = 8,
		AllowCopy = 16,
		AllowModifyAnnotations = 32,
		AllowFillIn = 256,
		AllowScreenReaders = 512,
		AllowAssembly = 1024,
		AllowDegradedPrinting = 2048,
		AllowAllPermissions = AllowPrinting | AllowModifyContents | AllowCopy | AllowModifyAnnotations | AllowFillIn | AllowScreenReaders | AllowAssembly | AllowDegradedPrinting
	}
}
