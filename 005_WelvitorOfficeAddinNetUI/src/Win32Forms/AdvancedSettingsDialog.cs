/*
 * Builds a fixed-size dialog that holds a tab control with three empty, scrollable pages, plus OK
 * and Cancel buttons. The caller finds the pages by their names, adds its panes and reads the
 * dialog result from the buttons.
 */
namespace Welvitor.OfficeAddin.Net.UI.Win32Forms
{
	using System.Drawing;
	using System.Windows.Forms;

	using Welvitor.OfficeAddin.Net.UI.Properties;

	/// <summary>
	/// The advanced settings: tab pages tabPageSettings, tabPageOptimization and tabPageView,
	/// which the caller fills with the panes, and OK and Cancel.
	/// </summary>
	public class AdvancedSettingsDialog : Form
	{
		public AdvancedSettingsDialog()
		{
			// The client size has to be set first, because AddOkCancelButtons places the buttons
			// from it: Cancel then spans 530 to 610 and OK spans 442 to 522.
			FormsHelper.SetDialogStyle(this, "AdvancedSettingsDialog", Strings.Dlg_AdvancedSettings_Title, 620, 420);

			var tabControl = new TabControl { Name = "tabControlSettings", Location = new Point(10, 10), Size = new Size(600, 360) };
			tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
			tabControl.TabPages.Add(new TabPage { Name = "tabPageSettings", Text = Strings.Dlg_AdvancedSettings_TabSettings, AutoScroll = true });
			tabControl.TabPages.Add(new TabPage { Name = "tabPageOptimization", Text = Strings.Dlg_AdvancedSettings_TabOptimization, AutoScroll = true });
			tabControl.TabPages.Add(new TabPage { Name = "tabPageView", Text = Strings.Dlg_AdvancedSettings_TabView, AutoScroll = true });
			Controls.Add(tabControl);

			FormsHelper.AddOkCancelButtons(this);
		}
	}
}
