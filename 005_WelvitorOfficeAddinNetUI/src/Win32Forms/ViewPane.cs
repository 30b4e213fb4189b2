/*
 * Builds the panel that sets how a viewer opens the created PDF, and writes every change straight
 * into the given SettingsCreatePDF. Three rows pair a label with an enum combo box from
 * FormsHelper, for display mode, layout and zoom. A fourth row holds a page-number spinner built
 * by hand, and the last row holds a centre-window check box. Each row moves down by
 * FormsHelper.RowHeight from an offset of 20.
 */
namespace Welvitor.OfficeAddin.Net.UI.Win32Forms
{
	using System.Drawing;
	using System.Windows.Forms;

	using Welvitor.OfficeAddin.Net.Common.PDFSettings;
	using Welvitor.OfficeAddin.Net.UI.Properties;

	/// <summary>
	/// How the viewer opens the PDF: display, layout, zoom, page and window position.
	/// </summary>
	public class ViewPane : UserControl
	{
		public ViewPane(SettingsCreatePDF settings)
		{
			Name = "ViewPane";
			Size = new Size(590, 200);

			GroupBox group = FormsHelper.AddGroupBox(this, "groupBoxView", Strings.Pane_View_Group, 6, 6, 570, 5);
			int top = 20;
			FormsHelper.AddLabel(group, "labelDocumentDisplay", Strings.Pane_View_DocumentDisplay, 10, top, 120);
			FormsHelper.AddEnumComboBox(group, "comboBoxDocumentDisplay", 135, top, 200, settings.DocumentDisplay, value => settings.DocumentDisplay = value);
			top += FormsHelper.RowHeight;
			FormsHelper.AddLabel(group, "labelDocumentLayout", Strings.Pane_View_DocumentLayout, 10, top, 120);
			FormsHelper.AddEnumComboBox(group, "comboBoxDocumentLayout", 135, top, 200, settings.DocumentLayout, value => settings.DocumentLayout = value);
			top += FormsHelper.RowHeight;
			FormsHelper.AddLabel(group, "labelDocumentZoom", Strings.Pane_View_DocumentZoom, 10, top, 120);
			FormsHelper.AddEnumComboBox(group, "comboBoxDocumentZoom", 135, top, 200, settings.DocumentZoom, value => settings.DocumentZoom = value);
			top += FormsHelper.RowHeight;
			FormsHelper.AddLabel(group, "labelOpenPageNumber", Strings.Pane_View_OpenPageNumber, 10, top, 120);
			var pageNumber = new NumericUpDown { Name = "numericUpDownOpenPageNumber", Left = 135, Top = top, Width = 80, Minimum = 1, Maximum = 99999 };
			// The stored page number is clamped to the spinner's range of 1 to 99999 first,
			// because NumericUpDown throws when Value falls outside Minimum and Maximum. For
			// example, 0 shows as 1 and 150000 shows as 99999.
			pageNumber.Value = settings.OpenPageNumber < 1 ? 1 : settings.OpenPageNumber > 99999 ? 99999 : settings.OpenPageNumber;
			// The handler is attached after the initial value is set, so only user edits write
			// back. The spinner's minimum of 1 keeps the uint cast away from negative values.
			pageNumber.ValueChanged += (sender, e) => settings.OpenPageNumber = (uint)pageNumber.Value;
			group.Controls.Add(pageNumber);
			top += FormsHelper.RowHeight;
			FormsHelper.AddCheckBox(group, "checkBoxCenterWindowOnScreen", Strings.Pane_View_CenterWindow, 10, top, 400, settings.CenterWindowOnScreen, value => settings.CenterWindowOnScreen = value);
		}
	}
}
