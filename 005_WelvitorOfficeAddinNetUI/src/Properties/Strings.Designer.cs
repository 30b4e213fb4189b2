namespace Welvitor.OfficeAddin.Net.UI.Properties
{
	using System.Resources;

	/// <summary>
	/// The texts of the add-in, read from Strings.resx (embedded as Welvitor.OfficeAddin.Net.UI.Properties.Strings.resources).
	/// </summary>
	public class Strings
	{
		private static ResourceManager resourceManager;

		internal Strings()
		{
		}

		private static ResourceManager ResourceManager
		{
			get
			{
				if (resourceManager == null)
				{
					resourceManager = new ResourceManager("Welvitor.OfficeAddin.Net.UI.Properties.Strings", typeof(Strings).Assembly);
				}

				return resourceManager;
			}
		}

		public static string AddinDescription
		{
			get { return ResourceManager.GetString("AddinDescription"); }
		}

		public static string AddinFriendlyName
		{
			get { return ResourceManager.GetString("AddinFriendlyName"); }
		}

		public static string Button_Advanced
		{
			get { return ResourceManager.GetString("Button_Advanced"); }
		}

		public static string Button_Advanced_Description
		{
			get { return ResourceManager.GetString("Button_Advanced_Description"); }
		}

		public static string Button_AttachFileAsPDF
		{
			get { return ResourceManager.GetString("Button_AttachFileAsPDF"); }
		}

		public static string Button_AttachFileAsPDF_Description
		{
			get { return ResourceManager.GetString("Button_AttachFileAsPDF_Description"); }
		}

		public static string Button_CreatePDF
		{
			get { return ResourceManager.GetString("Button_CreatePDF"); }
		}

		public static string Button_CreatePDFFromAttachments
		{
			get { return ResourceManager.GetString("Button_CreatePDFFromAttachments"); }
		}

		public static string Button_CreatePDFFromAttachmentsSelected
		{
			get { return ResourceManager.GetString("Button_CreatePDFFromAttachmentsSelected"); }
		}

		public static string Button_CreatePDFFromEmail
		{
			get { return ResourceManager.GetString("Button_CreatePDFFromEmail"); }
		}

		public static string Button_CreatePDFFromEmailSelected
		{
			get { return ResourceManager.GetString("Button_CreatePDFFromEmailSelected"); }
		}

		public static string Button_CreatePDFFromFolder
		{
			get { return ResourceManager.GetString("Button_CreatePDFFromFolder"); }
		}

		public static string Button_CreatePDFFromFolderSelected
		{
			get { return ResourceManager.GetString("Button_CreatePDFFromFolderSelected"); }
		}

		public static string Button_CreatePDFFromSelectedAttachments
		{
			get { return ResourceManager.GetString("Button_CreatePDFFromSelectedAttachments"); }
		}

		public static string Button_CreatePDFFromTextSelected
		{
			get { return ResourceManager.GetString("Button_CreatePDFFromTextSelected"); }
		}

		public static string Button_CreatePDF_Description
		{
			get { return ResourceManager.GetString("Button_CreatePDF_Description"); }
		}

		public static string Button_SplitButtonCreatePDF
		{
			get { return ResourceManager.GetString("Button_SplitButtonCreatePDF"); }
		}

		public static string Button_SplitButtonCreatePDF_Description
		{
			get { return ResourceManager.GetString("Button_SplitButtonCreatePDF_Description"); }
		}

		public static string Creation_Group
		{
			get { return ResourceManager.GetString("Creation_Group"); }
		}

		public static string Creation_PDFA_CheckBox
		{
			get { return ResourceManager.GetString("Creation_PDFA_CheckBox"); }
		}

		public static string Creation_PDFA_CheckBox_Description
		{
			get { return ResourceManager.GetString("Creation_PDFA_CheckBox_Description"); }
		}

		public static string Creation_Secure_CheckBox
		{
			get { return ResourceManager.GetString("Creation_Secure_CheckBox"); }
		}

		public static string Creation_Secure_CheckBox_Description
		{
			get { return ResourceManager.GetString("Creation_Secure_CheckBox_Description"); }
		}

		public static string Creation_TaggedPDF_CheckBox
		{
			get { return ResourceManager.GetString("Creation_TaggedPDF_CheckBox"); }
		}

		public static string Creation_TaggedPDF_CheckBox_Description
		{
			get { return ResourceManager.GetString("Creation_TaggedPDF_CheckBox_Description"); }
		}

		public static string Dlg_AdvancedSettings_TabOptimization
		{
			get { return ResourceManager.GetString("Dlg_AdvancedSettings_TabOptimization"); }
		}

		public static string Dlg_AdvancedSettings_TabSettings
		{
			get { return ResourceManager.GetString("Dlg_AdvancedSettings_TabSettings"); }
		}

		public static string Dlg_AdvancedSettings_TabView
		{
			get { return ResourceManager.GetString("Dlg_AdvancedSettings_TabView"); }
		}

		public static string Dlg_AdvancedSettings_Title
		{
			get { return ResourceManager.GetString("Dlg_AdvancedSettings_Title"); }
		}

		public static string Dlg_Cancel
		{
			get { return ResourceManager.GetString("Dlg_Cancel"); }
		}

		public static string Dlg_ChooseFileInOpenFileDialog_Filter
		{
			get { return ResourceManager.GetString("Dlg_ChooseFileInOpenFileDialog_Filter"); }
		}

		public static string Dlg_CreateSecure_AllowAssembly
		{
			get { return ResourceManager.GetString("Dlg_CreateSecure_AllowAssembly"); }
		}

		public static string Dlg_CreateSecure_AllowCopy
		{
			get { return ResourceManager.GetString("Dlg_CreateSecure_AllowCopy"); }
		}

		public static string Dlg_CreateSecure_AllowDegradedPrinting
		{
			get { return ResourceManager.GetString("Dlg_CreateSecure_AllowDegradedPrinting"); }
		}

		public static string Dlg_CreateSecure_AllowFillIn
		{
			get { return ResourceManager.GetString("Dlg_CreateSecure_AllowFillIn"); }
		}

		public static string Dlg_CreateSecure_AllowModifyAnnotations
		{
			get { return ResourceManager.GetString("Dlg_CreateSecure_AllowModifyAnnotations"); }
		}

		public static string Dlg_CreateSecure_AllowModifyContents
		{
			get { return ResourceManager.GetString("Dlg_CreateSecure_AllowModifyContents"); }
		}

		public static string Dlg_CreateSecure_AllowPrinting
		{
			get { return ResourceManager.GetString("Dlg_CreateSecure_AllowPrinting"); }
		}

		public static string Dlg_CreateSecure_AllowScreenReaders
		{
			get { return ResourceManager.GetString("Dlg_CreateSecure_AllowScreenReaders"); }
		}

		public static string Dlg_CreateSecure_Encryption
		{
			get { return ResourceManager.GetString("Dlg_CreateSecure_Encryption"); }
		}

		public static string Dlg_CreateSecure_OwnerPassword
		{
			get { return ResourceManager.GetString("Dlg_CreateSecure_OwnerPassword"); }
		}

		public static string Dlg_CreateSecure_Permissions
		{
			get { return ResourceManager.GetString("Dlg_CreateSecure_Permissions"); }
		}

		public static string Dlg_CreateSecure_RequireOwnerPassword
		{
			get { return ResourceManager.GetString("Dlg_CreateSecure_RequireOwnerPassword"); }
		}

		public static string Dlg_CreateSecure_RequireUserPassword
		{
			get { return ResourceManager.GetString("Dlg_CreateSecure_RequireUserPassword"); }
		}

		public static string Dlg_CreateSecure_Title
		{
			get { return ResourceManager.GetString("Dlg_CreateSecure_Title"); }
		}

		public static string Dlg_CreateSecure_UserPassword
		{
			get { return ResourceManager.GetString("Dlg_CreateSecure_UserPassword"); }
		}

		public static string Dlg_OK
		{
			get { return ResourceManager.GetString("Dlg_OK"); }
		}

		public static string General_Settings_Group
		{
			get { return ResourceManager.GetString("General_Settings_Group"); }
		}

		public static string General_Settings_Open_CheckBox
		{
			get { return ResourceManager.GetString("General_Settings_Open_CheckBox"); }
		}

		public static string General_Settings_Open_CheckBox_Description
		{
			get { return ResourceManager.GetString("General_Settings_Open_CheckBox_Description"); }
		}

		public static string General_Settings_Prompt_CheckBox
		{
			get { return ResourceManager.GetString("General_Settings_Prompt_CheckBox"); }
		}

		public static string General_Settings_Prompt_CheckBox_Description
		{
			get { return ResourceManager.GetString("General_Settings_Prompt_CheckBox_Description"); }
		}

		public static string General_Settings_Summary_CheckBox
		{
			get { return ResourceManager.GetString("General_Settings_Summary_CheckBox"); }
		}

		public static string General_Settings_Summary_CheckBox_Description
		{
			get { return ResourceManager.GetString("General_Settings_Summary_CheckBox_Description"); }
		}

		public static string Menu_CreatePDF
		{
			get { return ResourceManager.GetString("Menu_CreatePDF"); }
		}

		public static string Menu_CreatePDFAndEmail
		{
			get { return ResourceManager.GetString("Menu_CreatePDFAndEmail"); }
		}

		public static string Menu_CreateSecurePDF
		{
			get { return ResourceManager.GetString("Menu_CreateSecurePDF"); }
		}

		public static string Menu_Settings
		{
			get { return ResourceManager.GetString("Menu_Settings"); }
		}

		public static string Menu_Welvitor
		{
			get { return ResourceManager.GetString("Menu_Welvitor"); }
		}

		public static string Msg_Error_ErrorOccured
		{
			get { return ResourceManager.GetString("Msg_Error_ErrorOccured"); }
		}

		public static string Msg_Error_ExceedingWindowsMaxFilePathLimit
		{
			get { return ResourceManager.GetString("Msg_Error_ExceedingWindowsMaxFilePathLimit"); }
		}

		public static string Msg_Info_ComposedEmail
		{
			get { return ResourceManager.GetString("Msg_Info_ComposedEmail"); }
		}

		public static string Msg_Info_ConfirmToCreatePDFFiles
		{
			get { return ResourceManager.GetString("Msg_Info_ConfirmToCreatePDFFiles"); }
		}

		public static string Msg_Info_ConvertSelectedFolderToPDF
		{
			get { return ResourceManager.GetString("Msg_Info_ConvertSelectedFolderToPDF"); }
		}

		public static string Msg_Info_DocumentCreatedFromEmailReceivedOnFrom
		{
			get { return ResourceManager.GetString("Msg_Info_DocumentCreatedFromEmailReceivedOnFrom"); }
		}

		public static string Msg_Info_DocumentCreatedFromFile
		{
			get { return ResourceManager.GetString("Msg_Info_DocumentCreatedFromFile"); }
		}

		public static string Msg_Info_DocumentCreatedFromTextInEmailReceivedOnFrom
		{
			get { return ResourceManager.GetString("Msg_Info_DocumentCreatedFromTextInEmailReceivedOnFrom"); }
		}

		public static string Msg_Info_SelectAnEmailToCreatePDF
		{
			get { return ResourceManager.GetString("Msg_Info_SelectAnEmailToCreatePDF"); }
		}

		public static string Msg_Info_Suppress64BitHostApplication
		{
			get { return ResourceManager.GetString("Msg_Info_Suppress64BitHostApplication"); }
		}

		public static string Outlook_Settings_Attachments_CheckBox
		{
			get { return ResourceManager.GetString("Outlook_Settings_Attachments_CheckBox"); }
		}

		public static string Outlook_Settings_EmailsTo_ComboBox
		{
			get { return ResourceManager.GetString("Outlook_Settings_EmailsTo_ComboBox"); }
		}

		public static string Outlook_Settings_EmailsTo_PDFFiles
		{
			get { return ResourceManager.GetString("Outlook_Settings_EmailsTo_PDFFiles"); }
		}

		public static string Outlook_Settings_EmailsTo_PDFPackage
		{
			get { return ResourceManager.GetString("Outlook_Settings_EmailsTo_PDFPackage"); }
		}

		public static string Outlook_Settings_EmailsTo_Portfolio
		{
			get { return ResourceManager.GetString("Outlook_Settings_EmailsTo_Portfolio"); }
		}

		public static string Outlook_Settings_Group
		{
			get { return ResourceManager.GetString("Outlook_Settings_Group"); }
		}

		public static string Outlook_Settings_Links_CheckBox
		{
			get { return ResourceManager.GetString("Outlook_Settings_Links_CheckBox"); }
		}

		public static string Outlook_Settings_Links_CheckBox_Description
		{
			get { return ResourceManager.GetString("Outlook_Settings_Links_CheckBox_Description"); }
		}

		public static string Pane_Optimization_ColorImages
		{
			get { return ResourceManager.GetString("Pane_Optimization_ColorImages"); }
		}

		public static string Pane_Optimization_ColorToGrayscale
		{
			get { return ResourceManager.GetString("Pane_Optimization_ColorToGrayscale"); }
		}

		public static string Pane_Optimization_Compression
		{
			get { return ResourceManager.GetString("Pane_Optimization_Compression"); }
		}

		public static string Pane_Optimization_Document
		{
			get { return ResourceManager.GetString("Pane_Optimization_Document"); }
		}

		public static string Pane_Optimization_Downsample
		{
			get { return ResourceManager.GetString("Pane_Optimization_Downsample"); }
		}

		public static string Pane_Optimization_EmbedAllFonts
		{
			get { return ResourceManager.GetString("Pane_Optimization_EmbedAllFonts"); }
		}

		public static string Pane_Optimization_EmbedBaseFonts
		{
			get { return ResourceManager.GetString("Pane_Optimization_EmbedBaseFonts"); }
		}

		public static string Pane_Optimization_Fonts
		{
			get { return ResourceManager.GetString("Pane_Optimization_Fonts"); }
		}

		public static string Pane_Optimization_GrayscaleImages
		{
			get { return ResourceManager.GetString("Pane_Optimization_GrayscaleImages"); }
		}

		public static string Pane_Optimization_GrayscaleToMonochrome
		{
			get { return ResourceManager.GetString("Pane_Optimization_GrayscaleToMonochrome"); }
		}

		public static string Pane_Optimization_JpgQuality
		{
			get { return ResourceManager.GetString("Pane_Optimization_JpgQuality"); }
		}

		public static string Pane_Optimization_MonochromeImages
		{
			get { return ResourceManager.GetString("Pane_Optimization_MonochromeImages"); }
		}

		public static string Pane_Optimization_NotEmbedFonts
		{
			get { return ResourceManager.GetString("Pane_Optimization_NotEmbedFonts"); }
		}

		public static string Pane_Optimization_OnEmbedFontsFails
		{
			get { return ResourceManager.GetString("Pane_Optimization_OnEmbedFontsFails"); }
		}

		public static string Pane_Optimization_SubsetFonts
		{
			get { return ResourceManager.GetString("Pane_Optimization_SubsetFonts"); }
		}

		public static string Pane_Settings_Author
		{
			get { return ResourceManager.GetString("Pane_Settings_Author"); }
		}

		public static string Pane_Settings_Group
		{
			get { return ResourceManager.GetString("Pane_Settings_Group"); }
		}

		public static string Pane_View_CenterWindow
		{
			get { return ResourceManager.GetString("Pane_View_CenterWindow"); }
		}

		public static string Pane_View_DocumentDisplay
		{
			get { return ResourceManager.GetString("Pane_View_DocumentDisplay"); }
		}

		public static string Pane_View_DocumentLayout
		{
			get { return ResourceManager.GetString("Pane_View_DocumentLayout"); }
		}

		public static string Pane_View_DocumentZoom
		{
			get { return ResourceManager.GetString("Pane_View_DocumentZoom"); }
		}

		public static string Pane_View_Group
		{
			get { return ResourceManager.GetString("Pane_View_Group"); }
		}

		public static string Pane_View_OpenPageNumber
		{
			get { return ResourceManager.GetString("Pane_View_OpenPageNumber"); }
		}

		public static string WelvitorTab
		{
			get { return ResourceManager.GetString("WelvitorTab"); }
		}

		public static string WelvitorToolBar
		{
			get { return ResourceManager.GetString("WelvitorToolBar"); }
		}
	}
}
