namespace Welvitor.PdfCommon.Net.Enums.Creator.Preprocessing
{
	/// <summary>
	/// Word's built-in heading styles used as bookmark levels.
	/// </summary>
	public enum DefaultHeadingsId
	{
		Heading1 = -2,
		Heading2 = -3,
		Heading3 = -4,
		Heading4 = -5,
		Heading5 = -6,
		Heading6 = -7,
		Heading7 = -8,
		Heading8 = -9,
		Heading9 = -10
	}

	/// <summary>
	/// How a bookmark level names its style.
	/// </summary>
	public enum BookmarkLevelType
	{
		Default,
		Int,
		String
	}
}
