/*
 * Writes a German .resx into a "de" subfolder named after the UI namespace. One entry holds a
 * dictionary of control-property values, and the test checks that ResxManager loads it and applies
 * it to a panel's controls.
 */
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Welvitor.OfficeAddin.Net.UI;
using Xunit;

namespace Welvitor.Tests
{
    public class ResxManagerTests
    {
        [Fact]
        public void TextsOfAResxInTheResourcesFolderReachTheControls()
        {
            string baseDir = PdfFile.TempDir();
            Directory.CreateDirectory(Path.Combine(baseDir, "de"));
            using (var writer = new ResXResourceWriter(Path.Combine(baseDir, "de", "Welvitor.OfficeAddin.Net.UI.resx")))
            {
                // Keys take the form "control.property". A ">>" key and a key for a nonexistent
                // control are included to show that applying them does no harm.
                writer.AddResource("SettingsPane", new Dictionary<string, object>
                {
                    { "labelAuthor.Text", "Autor" },
                    { "labelAuthor.Width", 40 },
                    { ">>labelAuthor.Name", "ignored" },
                    { "missing.Text", "no such control" },
                });
            }

            var manager = new ResxManager(baseDir, "de");
            var panel = new Panel();
            panel.Controls.Add(new Label { Name = "labelAuthor", Text = "Author", Width = 100 });

            var resources = manager.LoadResourcesFromResX("SettingsPane");
            manager.ApplyResources(panel, resources);

            Assert.Equal("Autor", panel.Controls["labelAuthor"].Text);
            // Width stays 100 although the resx holds 40, so only Text values are expected to be
            // applied.
            Assert.Equal(100, panel.Controls["labelAuthor"].Width);
            // An unknown resource name, or a culture with no folder, yields an empty result rather
            // than an exception.
            Assert.Empty(manager.LoadResourcesFromResX("NoSuchPane"));
            Assert.Empty(new ResxManager(baseDir, "fr").LoadResourcesFromResX("SettingsPane"));
        }
    }
}
