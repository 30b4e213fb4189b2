namespace Welvitor.OfficeAddin.Net.UI.Win32Forms
{
	using System;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;

	/// <summary>
	/// Builds the small controls of the dialogs and panes; each change goes straight to its setter.
	/// </summary>
	internal static class FormsHelper
	{
		public const int RowHeight = 27;

		public static Label AddLabel(Control parent, string name, string text, int left, int top, int width)
		{
			var label = new Label { Name = name, Text = text, Left = left, Top = top + 3, Width = width, AutoEllipsis = true };
			parent.Controls.Add(label);
			return label;
		}

		public static CheckBox AddCheckBox(Control parent, string name, string text, int left, int top, int width, bool value, Action<bool> setter)
		{
			var checkBox = new CheckBox { Name = name, Text = text, Left = left, Top = top, Width = width, Checked = value };
			checkBox.CheckedChanged += (sender, e) => setter(checkBox.Checked);
			parent.Controls.Add(checkBox);
			return checkBox;
		}

		public static TextBox AddTextBox(Control parent, string name, int left, int top, int width, string value, Action<string> setter)
		{
			var textBox = new TextBox { Name = name, Left = left, Top = top, Width = width, Text = value ?? string.Empty };
			textBox.TextChanged += (sender, e) => setter(textBox.Text);
			parent.Controls.Add(textBox);
			return textBox;
		}

		/// <summary>
		/// A drop-down list of the values of an enum (aliases shown once), showing the current value.
		/// </summary>
		public static ComboBox AddEnumComboBox<T>(Control parent, string name, int left, int top, int width, T value, Action<T> setter) where T : struct
		{
			var comboBox = new ComboBox { Name = name, Left = left, Top = top, Width = width, DropDownStyle = ComboBoxStyle.DropDownList };
			foreach (T item in Enum.GetValues(typeof(T)).Cast<T>().Distinct())
			{
				comboBox.Items.Add(item);
			}

			comboBox.SelectedItem = value;
			comboBox.SelectedIndexChanged += (sender, e) =>
			{
				if (comboBox.SelectedItem != null)
				{
					setter((T)comboBox.SelectedItem);
				}
			};
			parent.Controls.Add(comboBox);
			return comboBox;
		}

		public static GroupBox AddGroupBox(Control parent, string name, string text, int left, int top, int width, int rows)
		{
			var groupBox = new GroupBox { Name = name, Text = text, Left = left, Top = top, Width = width, Height = (rows * RowHeight) + 28 };
			parent.Controls.Add(groupBox);
			return groupBox;
		}

		/// <summary>
		/// OK and Cancel buttons at the bottom right of a dialog, as its accept and cancel buttons.
		/// </summary>
		public static void AddOkCancelButtons(Form form)
		{
			var buttonCancel = new Button { Name = "buttonCancel", Text = Properties.Strings.Dlg_Cancel, DialogResult = DialogResult.Cancel, Width = 80 };
			buttonCancel.Location = new Point(form.ClientSize.Width - buttonCancel.Width - 10, form.ClientSize.Height - buttonCancel.Height - 10);
			buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

			var buttonOK = new Button { Name = "buttonOK", Text = Properties.Strings.Dlg_OK, DialogResult = DialogResult.OK, Width = 80 };
			buttonOK.Location = new Point(buttonCancel.Left - buttonOK.Width - 8, buttonCancel.Top);
			buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

			form.Controls.Add(buttonOK);
			form.Controls.Add(buttonCancel);
			form.AcceptButton = buttonOK;
			form.CancelButton = buttonCancel;
		}

		/// <summary>
		/// The common look of the dialogs: fixed size, centered on the screen, not in the task bar.
		/// </summary>
		public static void SetDialogStyle(Form form, string name, string text, int width, int height)
		{
			form.Name = name;
			form.Text = text;
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.MaximizeBox = false;
			form.MinimizeBox = false;
			form.ShowInTaskbar = false;
			form.StartPosition = FormStartPosition.CenterScreen;
			form.ClientSize = new Size(width, height);
		}
	}
}
