/*
 * Builds a fixed-size control that edits a SettingsOutlook object in place. The first row of its
 * group box holds two check boxes, and the second holds a label and a drop-down list. Each control
 * starts from the current setting value and writes changes straight back through a setter lambda
 * or an event handler. The settings object is shared with the caller, so there is no separate save
 * step.
 */
namespace Welvitor.OfficeAddin.Net.UI.Win32Forms
{
	using System.Drawing;
	using System.Windows.Forms;

	using Welvitor.OfficeAddin.Net.Common.PDFSettings;
	using Welvitor.OfficeAddin.Net.UI.Properties;

	/// <summary>
	/// The Outlook settings: links, attachments and what several emails become (PDF files or a PDF package).
	/// </summary>
	public class SettingsGroupOutlook : UserControl
	{
		public SettingsGroupOutlook(SettingsOutlook settings)
		{
			Name = "SettingsGroupOutlook";
			Size = new Size(590, 100);

			GroupBox group = FormsHelper.AddGroupBox(this, "groupBoxOutlookSettings", Strings.Outlook_Settings_Group, 6, 6, 570, 2);
			int top = 20;
			FormsHelper.AddCheckBox(group, "checkBoxConvertLinks", Strings.Outlook_Settings_Links_CheckBox, 10, top, 270, settings.ConvertLinks, value => settings.ConvertLinks = value);
			FormsHelper.AddCheckBox(group, "checkBoxEmbedAttachments", Strings.Outlook_Settings_Attachments_CheckBox, 290, top, 270, settings.EmbedAttachments, value => settings.EmbedAttachments = value);
			top += FormsHelper.RowHeight;
			FormsHelper.AddLabel(group, "labelMultipleEmailsTo", Strings.Outlook_Settings_EmailsTo_ComboBox, 10, top, 120);

			// The items follow the order of MultipleEmailsMode, as the ribbon's drop-down does.
			var comboBox = new ComboBox { Name = "comboBoxMultipleEmailsTo", Left = 135, Top = top, Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
			comboBox.Items.Add(Strings.Outlook_Settings_EmailsTo_PDFFiles);
			comboBox.Items.Add(Strings.Outlook_Settings_EmailsTo_PDFPackage);
			// A stored mode numbered 2 or more leaves the list with no selection (-1) instead of
			// throwing.
			comboBox.SelectedIndex = (int)settings.MultipleEmailsTo < comboBox.Items.Count ? (int)settings.MultipleEmailsTo : -1;
			// The handler is attached after the initial selection, so loading the value does not
			// write it back.
			comboBox.SelectedIndexChanged += (sender, e) =>
			{
				// This skips the -1 state, so clearing the selection never writes a mode.
				if (comboBox.SelectedIndex >= 0)
				{
					settings.MultipleEmailsTo = (MultipleEmailsMode)comboBox.SelectedIndex;
				}
			};
			group.Controls.Add(comboBox);
		}
	}
}
