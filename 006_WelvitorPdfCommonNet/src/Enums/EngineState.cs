namespace Welvitor.PdfCommon.Net.Enums
{
	/// <summary>
	/// Engine state enum.
	/// </summary>
	public enum EngineState
	{
		/// <summary>
		/// Operation successfully completed.
		/// </summary>
		Success = 0,

		/// <summary>
		/// An error occurred while processing the request.
		/// </summary>
		Fail = -1,

		/// <summary>
		/// Resource has already been loaded.
		/// </summary>
		AlreadyLoaded = -2,

		/// <summary>
		/// A user error occurred (e.g. parsing header ok, body damaged).
		/// </summary>
		BadData = -3,

		/// <summary>
		/// Solaris, Windows and UNIX I/O errors.
		/// </summary>
		IOError = -4,

		/// <summary>
		/// Password is incorrect.
		/// </summary>
		WrongPassword = -5,

		/// <summary>
		/// Document doesn't expect an owner or user password.
		/// </summary>
		NoUserNoOwner = -6,

		/// <summary>
		/// Document doesn't expect a user password, password supplied was an owner password.
		/// </summary>
		NoUserOwner = -7,

		/// <summary>
		/// Document doesn't expect a owner password, password supplied was an user password.
		/// </summary>
		UserNoOwner = -8,

		/// <summary>
		/// Document expects a user password and owner password.
		/// </summary>
		UserOwner = -9,

		/// <summary>
		/// Invalid or missing serial number for this function.
		/// </summary>
		InvalidLicense = -10,

		/// <summary>
		/// Cannot open/save a file.
		/// </summary>
		UnavailableAction = -11,

		/// <summary>
		/// File has copy protection.
		/// </summary>
		FileHasCopyProtection = 5
	}
}
