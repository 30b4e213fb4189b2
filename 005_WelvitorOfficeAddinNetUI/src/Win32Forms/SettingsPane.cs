/*
 * Builds the general PDF creation panel as one group box. Three rows hold paired check boxes, and
 * a fourth row holds a labelled author text box. Each FormsHelper call receives the setting's
 * current value and a setter lambda, so every edit goes straight into the given SettingsCreatePDF
 * instance. Rows move down by FormsHelper.RowHeight from an offset of 20. The left column sits at
 * x 10 and the right column at x 290, each 270 pixels wide. Both columns therefore fit inside the
 * 570-pixel group without overlapping.
 */
namespace Welvitor.OfficeAddin.Net.UI.Win32Forms
{
	using System.Drawing;
	using System.Windows.Forms;

	using Welvitor.OfficeAddin.Net.Common.PDFSettings;
	using Welvitor.OfficeAddin.Net.UI.Properties;

	/// <summary>
	/// The general PDF creation settings, in the group box groupBoxPDFCreatorSettings;
	/// an add-in puts its own group below it.
	/// </summary>
	public class SettingsPane : UserControl
	{
		public SettingsPane(SettingsCreatePDF settings)
		{
			Name = "SettingsPane";
			Size = new Size(590, 330);

			GroupBox group = FormsHelper.AddGroupBox(this, "groupBoxPDFCreatorSettings", Strings.Pane_Settings_Group, 6, 6, 570, 4);
			int top = 20;
			FormsHelper.AddCheckBox(group, "checkBoxPromptForFilename", Strings.General_Settings_Prompt_CheckBox, 10, top, 270, settings.PromptForFilename, value => settings.PromptForFilename = value);
			FormsHelper.AddCheckBox(group, "checkBoxOpenPDFFileAfterCreation", Strings.General_Settings_Open_CheckBox, 290, top, 270, settings.OpenPDFFileAfterCreation, value => settings.OpenPDFFileAfterCreation = value);
			top += FormsHelper.RowHeight;
			FormsHelper.AddCheckBox(group, "checkBoxCreationPDFA", Strings.Creation_PDFA_CheckBox, 10, top, 270, settings.CreationPDFA, value => settings.CreationPDFA = value);
			FormsHelper.AddCheckBox(group, "checkBoxCreationTaggedPDF", Strings.Creation_TaggedPDF_CheckBox, 290, top, 270, settings.CreationTaggedPDF, value => settings.CreationTaggedPDF = value);
			top += FormsHelper.RowHeight;
			FormsHelper.AddCheckBox(group, "checkBoxCreationSecure", Strings.Creation_Secure_CheckBox, 10, top, 270, settings.CreationSecure, value => settings.CreationSecure = value);
			FormsHelper.AddCheckBox(group, "checkBoxConvertDocumentSummary", Strings.General_Settings_Summary_CheckBox, 290, top, 270, settings.ConvertDocumentSummary, value => settings.ConvertDocumentSummary = value);
			top += FormsHelper.RowHeight;
			// The 120-pixel label ends before the text box starts at x 135. The text box is 425
			// pixels wide and so ends at x 560, inside the group.
			FormsHelper.AddLabel(group, "labelDocumentAuthor", Strings.Pane_Settings_Author, 10, top, 120);
			FormsHelper.AddTextBox(group, "textBoxDocumentAuthor", 135, top, 425, settings.DocumentAuthor, value => settings.DocumentAuthor = value);
		}
	}
}
