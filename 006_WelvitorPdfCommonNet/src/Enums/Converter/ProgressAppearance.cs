namespace Welvitor.PdfCommon.Net.Enums.Converter
{
	/// <summary>
	/// Determines how the conversion progress is displayed to the user.
	/// </summary>
	public enum ProgressAppearance
	{
		/// <summary>
		/// Progress bar is shown to the user.
		/// </summary>
		Show = 0,
		
		/// <summary>
		/// Progress bar is not shown to the user.
		/// </summary>
		CloseOnExit = 1,
		
		/// <summary>
		/// Progress bar is not shown to the user, while viewer is not displayed.
		/// </summary>
		Hide = 2,
		
		/// <summary>
		/// Progress bar is not shown to the user.
		/// </summary>
		CloseOnExitForCmdLine = 3,
	}
}
