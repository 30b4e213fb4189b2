namespace Welvitor.PdfCommon.Net.Interfaces.Converter
{
	using System;

	/// <summary>
	/// Warning event.
	/// </summary>
	public class WarningEventArgs : EventArgs
	{
		/// <summary>
		/// The warning message.
		/// </summary>
		private readonly string message;

		/// <summary>
		/// Initializes a new instance of the WarningEventArgs class.
		/// </summary>
		/// <param name="message">The message.</param>
		public WarningEventArgs(string message)
		{
			this.message = message;
		}

		/// <summary>
		/// Gets the message.
		/// </summary>
		/// <value>The message.</value>
		public string Message
		{
			get
			{
				return this.message;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the progress should stop.
		/// </summary>
		/// <value>A value indicating whether the progress should stop.</value>
		public bool StopProgress
		{
			get;
			set;
		}
	}
}
