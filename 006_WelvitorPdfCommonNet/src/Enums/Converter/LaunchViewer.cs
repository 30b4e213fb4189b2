namespace Welvitor.PdfCommon.Net.Enums.Converter
{
	/// <summary>
	/// Defines if the resultant document should be launched in viewer after conversion.
	/// </summary>
	public enum LaunchViewer
	{
		/// <summary>
		/// Don't launch.
		/// </summary>
		No = 0,
		
		/// <summary>
		/// Launch only first output.
		/// </summary>
		Yes = 1,
		
		/// <summary>
		/// Launch all outputs.
		/// </summary>
		Multiple = 2,
	}
}
