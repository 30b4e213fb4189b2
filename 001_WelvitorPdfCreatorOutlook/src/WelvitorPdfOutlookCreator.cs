/*
 * Builds PDF conversion engines for mail files and in-memory mail items on top of the shared
 * office creator. Option setup runs in a fixed order: base options, then common office options,
 * then the mail-specific options, which add nothing yet. Each create call first tries to start the
 * mail client's COM server and ignores any failure, then hands the file to the creator accessors.
 * The object overload routes the handle through a local variable and writes it back.
 */
using System;
using Welvitor.PdfCommon.Net.Interfaces.Creator;
using Welvitor.PdfCommon.Net.Enums;
using Welvitor.PdfCommon.Net.Api.Creator;

namespace Welvitor.PdfCreator.Outlook
{
	/// <summary>
	/// Class <c>WelvitorPdfOutlookCreator</c> represents Creator class, which calls the CreateOutlook...
	/// functions of the native engine (Framework9.dll).
	/// </summary>
	public class WelvitorPdfOutlookCreator : OfficeCreatorBase
	{
		/// <summary>
		/// Constructor. Sets Log file path.
		/// </summary>		
		/// <param name="logFilePath">Log File path</param>
		public WelvitorPdfOutlookCreator(string logFilePath)
			: base(logFilePath)
		{            
		}

         /// <summary>
        /// Provide any desired options (before creating engine)
        /// Overriden in subclasses. 
        /// </summary>
        public override void ProvideOptionsToEngine()
        {
            // Base settings go in before the office-wide and mail-specific ones.
            base.ProvideOptionsToEngine();

            ProvideCommonOfficeOptions();
            ProvideOutlookOptions();
        }

        /// <summary>
        /// Provide extra office options:
        /// </summary>
        public void ProvideOutlookOptions()
        {
        }

		/// <summary>
		/// Implementation of Virtual function used to call one of accessor functions for creating engine
		/// <example>
		/// public override EngineState CreateEngine(string fileName, ref CreatorHandle handle)
		/// {
		///		return CreatorAccessors.CreateWord(Identification, fileName, ref handle);            
		/// }
		/// </example>
		/// </summary>
		/// <param name="fileName">Source file</param>
		/// <param name="handle">Engine Handle</param>
		/// <returns>Engine State</returns>
		protected override EngineState CreateEngine(string fileName, ref CreatorHandle handle)
		{
			try {
				// With false, GetTypeFromProgID returns null instead of throwing when the ProgID
				// is not registered, and CreateInstance then throws on null, which the catch
				// swallows.
				Type outlookType = Type.GetTypeFromProgID("Outlook.Application", false);
				Activator.CreateInstance(outlookType);
			} catch (Exception) {
				// If this fails, then outlook is not installed.
			}
			// This runs whether or not the COM start above succeeded.
			return CreatorAccessors.CreateOutlook(Identification, fileName, ref handle);
		}

		/// <summary>
		/// Implementation of Virtual function. Called after engine was created. Notifies Welvitor PDF Profesional that PDF was created.
		/// </summary>
		/// <returns>Engine State</returns>
		protected override EngineState RaiseKissEventCreationSuccess()
		{
			// The receiver matches on this exact event name string.
			return CreatorAccessors.RaiseKissEventByName(Identification, "ProOutlookAddinPDFCreated");
		}

   /// <summary>
   /// Create engine from an Outlook object.
   /// </summary>
   /// <param name="outlookObject">Outlook object</param>
   /// <returns><see cref="Welvitor.PdfCommon.Net.Enums.EngineState" /></returns>
   /// 
   public EngineState CreateEngine(object outlookObject)
   {
       // Handle is a property and cannot be passed by ref, so it goes through a local. It is
       // written back even when creation fails.
       CreatorHandle handle = Handle;
       EngineState state = CreatorAccessors.CreateOutlookFromObject(
           Identification, outlookObject, ref handle);

       Handle = handle;
       return state;
   }


	}
}
