/*
 * Builds a 590 by 300 panel of check boxes and enum drop-down lists bound to one
 * SettingsCreatePDF, and each control writes its property whenever its value changes. The left
 * column holds the color and grayscale group boxes; the right holds the document optimization
 * list, the monochrome group box and the fonts group box. Coordinates inside a group box are
 * relative to it, which is why the row counter restarts for each box.
 */
namespace Welvitor.OfficeAddin.Net.UI.Win32Forms
{
	using System.Drawing;
	using System.Windows.Forms;

	using Welvitor.OfficeAddin.Net.Common.PDFSettings;
	using Welvitor.OfficeAddin.Net.UI.Properties;

	/// <summary>
	/// Optimization, the color, grayscale and monochrome image settings and the font embedding.
	/// </summary>
	public class OptimizationPane : UserControl
	{
		/// <summary>
		/// Offsets inside a group box: a label from 10 to 122 leaves a 3-pixel gap before the combo
		/// at 125, which ends at 275, 10 pixels inside the 285-wide group boxes.
		/// </summary>
		private const int LabelWidth = 112;
		private const int ComboLeft = 125;
		private const int ComboWidth = 150;

		public OptimizationPane(SettingsCreatePDF settings)
		{
			Name = "OptimizationPane";
			Size = new Size(590, 300);

			// Left column: color and grayscale images.
			GroupBox color = FormsHelper.AddGroupBox(this, "groupBoxColorImages", Strings.Pane_Optimization_ColorImages, 6, 6, 285, 4);
			// 20 starts the first row below the group box caption, and each row then adds 27, so
			// the four rows sit at 20, 47, 74 and 101. This fits the four-row height of 4 * 27 +
			// 28 = 136 given to the box.
			int top = 20;
			FormsHelper.AddCheckBox(color, "checkBoxColorToGrayscale", Strings.Pane_Optimization_ColorToGrayscale, 10, top, 265, settings.ColorToGrayscale, value => settings.ColorToGrayscale = value);
			top += FormsHelper.RowHeight;
			FormsHelper.AddLabel(color, "labelDownsampleDpiColor", Strings.Pane_Optimization_Downsample, 10, top, LabelWidth);
			FormsHelper.AddEnumComboBox(color, "comboBoxDownsampleDpiColor", ComboLeft, top, ComboWidth, settings.DownsampleDpiColor, value => settings.DownsampleDpiColor = value);
			top += FormsHelper.RowHeight;
			FormsHelper.AddLabel(color, "labelColorCompression", Strings.Pane_Optimization_Compression, 10, top, LabelWidth);
			FormsHelper.AddEnumComboBox(color, "comboBoxColorCompression", ComboLeft, top, ComboWidth, settings.ColorCompression, value => settings.ColorCompression = value);
			top += FormsHelper.RowHeight;
			FormsHelper.AddLabel(color, "labelColorJpgQuality", Strings.Pane_Optimization_JpgQuality, 10, top, LabelWidth);
			FormsHelper.AddEnumComboBox(color, "comboBoxColorJpgQuality", ComboLeft, top, ComboWidth, settings.ColorJpgQuality, value => settings.ColorJpgQuality = value);

			// Placed from color.Bottom, 6 + 136 = 142, so this box starts at 148 and ends at 284,
			// inside the pane's 300-pixel height; changing the color box's row count shifts this
			// box with it.
			GroupBox gray = FormsHelper.AddGroupBox(this, "groupBoxGrayscaleImages", Strings.Pane_Optimization_GrayscaleImages, 6, color.Bottom + 6, 285, 4);
			top = 20;
			FormsHelper.AddCheckBox(gray, "checkBoxGrayscaleToMonochrome", Strings.Pane_Optimization_GrayscaleToMonochrome, 10, top, 265, settings.GrayscaleToMonochrome, value => settings.GrayscaleToMonochrome = value);
			top += FormsHelper.RowHeight;
			FormsHelper.AddLabel(gray, "labelDownsampleDpiGrayscale", Strings.Pane_Optimization_Downsample, 10, top, LabelWidth);
			FormsHelper.AddEnumComboBox(gray, "comboBoxDownsampleDpiGrayscale", ComboLeft, top, ComboWidth, settings.DownsampleDpiGrayscale, value => settings.DownsampleDpiGrayscale = value);
			top += FormsHelper.RowHeight;
			FormsHelper.AddLabel(gray, "labelGrayscaleCompression", Strings.Pane_Optimization_Compression, 10, top, LabelWidth);
			FormsHelper.AddEnumComboBox(gray, "comboBoxGrayscaleCompression", ComboLeft, top, ComboWidth, settings.GrayscaleCompression, value => settings.GrayscaleCompression = value);
			top += FormsHelper.RowHeight;
			FormsHelper.AddLabel(gray, "labelGrayscaleJpgQuality", Strings.Pane_Optimization_JpgQuality, 10, top, LabelWidth);
			FormsHelper.AddEnumComboBox(gray, "comboBoxGrayscaleJpgQuality", ComboLeft, top, ComboWidth, settings.GrayscaleJpgQuality, value => settings.GrayscaleJpgQuality = value);

			// Right column: optimization, monochrome images and fonts.
			FormsHelper.AddLabel(this, "labelDocumentOptimization", Strings.Pane_Optimization_Document, 307, 12, LabelWidth);
			// 297 + ComboLeft puts this combo at 422, in line with the combos inside the
			// right-hand group boxes, and the label at 307 lines up with their labels.
			FormsHelper.AddEnumComboBox(this, "comboBoxDocumentOptimization", 297 + ComboLeft, 12, ComboWidth, settings.DocumentOptimization, value => settings.DocumentOptimization = value);

			// Two rows give a height of 82, so this box ends at 124 and the fonts box starts at
			// 130; the fonts box's five rows give 163, ending at 293.
			GroupBox mono = FormsHelper.AddGroupBox(this, "groupBoxMonochromeImages", Strings.Pane_Optimization_MonochromeImages, 297, 42, 285, 2);
			top = 20;
			FormsHelper.AddLabel(mono, "labelDownsampleDpiMonochrome", Strings.Pane_Optimization_Downsample, 10, top, LabelWidth);
			FormsHelper.AddEnumComboBox(mono, "comboBoxDownsampleDpiMonochrome", ComboLeft, top, ComboWidth, settings.DownsampleDpiMonochrome, value => settings.DownsampleDpiMonochrome = value);
			top += FormsHelper.RowHeight;
			FormsHelper.AddLabel(mono, "labelMonochromeCompression", Strings.Pane_Optimization_Compression, 10, top, LabelWidth);
			FormsHelper.AddEnumComboBox(mono, "comboBoxMonochromeCompression", ComboLeft, top, ComboWidth, settings.MonochromeCompression, value => settings.MonochromeCompression = value);

			GroupBox fonts = FormsHelper.AddGroupBox(this, "groupBoxFonts", Strings.Pane_Optimization_Fonts, 297, mono.Bottom + 6, 285, 5);
			top = 20;
			FormsHelper.AddCheckBox(fonts, "checkBoxSubsetFonts", Strings.Pane_Optimization_SubsetFonts, 10, top, 265, settings.SubsetFonts, value => settings.SubsetFonts = value);
			top += FormsHelper.RowHeight;
			FormsHelper.AddCheckBox(fonts, "checkBoxEmbedAllFonts", Strings.Pane_Optimization_EmbedAllFonts, 10, top, 265, settings.EmbedAllFonts, value => settings.EmbedAllFonts = value);
			top += FormsHelper.RowHeight;
			FormsHelper.AddCheckBox(fonts, "checkBoxNotEmbedFonts", Strings.Pane_Optimization_NotEmbedFonts, 10, top, 265, settings.NotEmbedFonts, value => settings.NotEmbedFonts = value);
			top += FormsHelper.RowHeight;
			FormsHelper.AddCheckBox(fonts, "checkBoxEmbedBaseFonts", Strings.Pane_Optimization_EmbedBaseFonts, 10, top, 265, settings.EmbedBaseFonts, value => settings.EmbedBaseFonts = value);
			top += FormsHelper.RowHeight;
			// The last fonts row uses a wider label, 10 to 150, and a narrower combo, 155 to 275,
			// which keeps the same right edge as the other combos.
			FormsHelper.AddLabel(fonts, "labelOnEmbedFontsFails", Strings.Pane_Optimization_OnEmbedFontsFails, 10, top, 140);
			FormsHelper.AddEnumComboBox(fonts, "comboBoxOnEmbedFontsFails", 155, top, 120, settings.OnEmbedFontsFails, value => settings.OnEmbedFontsFails = value);
		}
	}
}
