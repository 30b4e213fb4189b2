/*
 * Builds a dialog whose encryption list, password boxes and eight permission check boxes are bound
 * to one SettingsSecurePDF, and each control writes its value into that object through a setter
 * lambda whenever it changes. Each password box is enabled only while its require check box is
 * ticked, and each permission box toggles one flag in PermissionsBits.
 */
namespace Welvitor.OfficeAddin.Net.UI.Win32Forms
{
	using System.Windows.Forms;

	using Welvitor.OfficeAddin.Net.Common.PDFSettings;
	using Welvitor.OfficeAddin.Net.UI.Properties;
	using Welvitor.PdfCommon.Net.Enums.Creator;

	/// <summary>
	/// Asks for the security of a secure PDF: encryption, passwords and permissions.
	/// Every change goes straight into the settings; the caller saves them on OK and reloads them on Cancel.
	/// </summary>
	public class CreateSecureDialog : Form
	{
		private readonly SettingsSecurePDF settings;

		public CreateSecureDialog(SettingsSecurePDF settings)
		{
			this.settings = settings;
			FormsHelper.SetDialogStyle(this, "CreateSecureDialog", Strings.Dlg_CreateSecure_Title, 420, 350);

			// Rows stack downward: each check box and password box pair takes two rows of 27, with
			// 6 extra pixels before each pair, so the tops run 12, 45, 72, 105 and 132.
			int top = 12;
			FormsHelper.AddLabel(this, "labelEncryption", Strings.Dlg_CreateSecure_Encryption, 12, top, 150);
			FormsHelper.AddEnumComboBox(this, "comboBoxEncryption", 170, top, 238, settings.DocumentEncryption, value => settings.DocumentEncryption = value);

			top += FormsHelper.RowHeight + 6;
			FormsHelper.AddCheckBox(this, "checkBoxRequireUserPassword", Strings.Dlg_CreateSecure_RequireUserPassword, 12, top, 396, settings.RequireUserPassword, value => settings.RequireUserPassword = value);
			top += FormsHelper.RowHeight;
			FormsHelper.AddLabel(this, "labelUserPassword", Strings.Dlg_CreateSecure_UserPassword, 30, top, 132);
			TextBox textBoxUserPassword = FormsHelper.AddTextBox(this, "textBoxUserPassword", 170, top, 238, settings.UserPassword, value => settings.UserPassword = value);
			// The check box is looked up by the name just passed to AddCheckBox; a different name
			// would give null and throw inside EnablePasswordBox.
			EnablePasswordBox((CheckBox)Controls["checkBoxRequireUserPassword"], textBoxUserPassword);

			top += FormsHelper.RowHeight + 6;
			FormsHelper.AddCheckBox(this, "checkBoxRequireOwnerPassword", Strings.Dlg_CreateSecure_RequireOwnerPassword, 12, top, 396, settings.RequireOwnerPassword, value => settings.RequireOwnerPassword = value);
			top += FormsHelper.RowHeight;
			FormsHelper.AddLabel(this, "labelOwnerPassword", Strings.Dlg_CreateSecure_OwnerPassword, 30, top, 132);
			TextBox textBoxOwnerPassword = FormsHelper.AddTextBox(this, "textBoxOwnerPassword", 170, top, 238, settings.OwnerPassword, value => settings.OwnerPassword = value);
			EnablePasswordBox((CheckBox)Controls["checkBoxRequireOwnerPassword"], textBoxOwnerPassword);

			top += FormsHelper.RowHeight + 8;
			// Starts at 132 + 27 + 8 = 167 and is sized for four rows, 4 * 27 + 28 = 136, so it
			// ends at 303; the eight permissions fill two columns of four.
			GroupBox groupBoxPermissions = FormsHelper.AddGroupBox(this, "groupBoxPermissions", Strings.Dlg_CreateSecure_Permissions, 12, top, 396, 4);
			AddPermission(groupBoxPermissions, Restrictions.AllowPrinting, Strings.Dlg_CreateSecure_AllowPrinting, 0, 0);
			AddPermission(groupBoxPermissions, Restrictions.AllowDegradedPrinting, Strings.Dlg_CreateSecure_AllowDegradedPrinting, 0, 1);
			AddPermission(groupBoxPermissions, Restrictions.AllowCopy, Strings.Dlg_CreateSecure_AllowCopy, 0, 2);
			AddPermission(groupBoxPermissions, Restrictions.AllowScreenReaders, Strings.Dlg_CreateSecure_AllowScreenReaders, 0, 3);
			AddPermission(groupBoxPermissions, Restrictions.AllowModifyContents, Strings.Dlg_CreateSecure_AllowModifyContents, 1, 0);
			AddPermission(groupBoxPermissions, Restrictions.AllowModifyAnnotations, Strings.Dlg_CreateSecure_AllowModifyAnnotations, 1, 1);
			AddPermission(groupBoxPermissions, Restrictions.AllowFillIn, Strings.Dlg_CreateSecure_AllowFillIn, 1, 2);
			AddPermission(groupBoxPermissions, Restrictions.AllowAssembly, Strings.Dlg_CreateSecure_AllowAssembly, 1, 3);

			FormsHelper.AddOkCancelButtons(this);
		}

		/// <summary>
		/// Masks the text and makes Enabled follow the check box, both now and on every later
		/// change; disabling the box does not clear the password already written to the settings.
		/// </summary>
		private static void EnablePasswordBox(CheckBox checkBox, TextBox textBox)
		{
			textBox.PasswordChar = '*';
			textBox.Enabled = checkBox.Checked;
			checkBox.CheckedChanged += (sender, e) => textBox.Enabled = checkBox.Checked;
		}

		// One check box for one permission bit, named after it, e.g. checkBoxAllowPrinting.
		private void AddPermission(GroupBox groupBox, Restrictions permission, string text, int column, int row)
		{
			// Checked only when every bit of the permission is set; the setter rereads
			// PermissionsBits on each change and then ORs the flag in or masks out just its bits,
			// so the bits of other flags are kept. Column 1 starts at x 200 and row 3 at y 101.
			FormsHelper.AddCheckBox(
				groupBox,
				"checkBox" + permission,
				text,
				10 + (column * 190),
				20 + (row * FormsHelper.RowHeight),
				185,
				(settings.PermissionsBits & permission) == permission,
				value => settings.PermissionsBits = value ? settings.PermissionsBits | permission : settings.PermissionsBits & ~permission);
		}
	}
}
