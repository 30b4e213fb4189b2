/*
 * Tests drive the smart and Outlook PDF creators from start to finish. Each test writes a text
 * source into a temp folder, sets creator properties and calls Create, then reads the PDF's text
 * and Info entries back through PdfFile. xUnit builds a new instance for each test, so every test
 * gets its own folder and its own registry snapshot. Dispose restores the engine's PluginLog value
 * and then removes any keys under the engine path that the run created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using Welvitor.PdfCommon.Net.Enums;
using Welvitor.PdfCommon.Net.Enums.Creator;
using Welvitor.PdfCreator.Outlook;
using Welvitor.PdfCreator.Smart;
using Xunit;

namespace Welvitor.Tests
{
    public class CreatorTests : IDisposable
    {
        private const string EngineKey = @"Software\WELVITOR\PRO";
        private readonly string dir = PdfFile.TempDir();
        /// <summary>
        /// Built before any test touches the registry, so it records which part of the engine path
        /// was missing beforehand.
        /// </summary>
        private readonly RegistryTraces traces = new RegistryTraces(Registry.CurrentUser, EngineKey);
        /// <summary>
        /// Read once at construction, before any test writes. Null means the value was absent, and
        /// Dispose then deletes the value instead of restoring it.
        /// </summary>
        private readonly object pluginLog = Registry.GetValue(@"HKEY_CURRENT_USER\" + EngineKey, "PluginLog", null);

        /// <summary>Puts back the engine's log value that the test found, or deletes it when there was none.</summary>
        public void Dispose()
        {
            using (var key = Registry.CurrentUser.CreateSubKey(EngineKey))
            {
                if (pluginLog == null)
                {
                    key.DeleteValue("PluginLog", false);
                }
                else
                {
                    key.SetValue("PluginLog", pluginLog);
                }
            }

            // Runs after the restore because CreateSubKey above recreates the key. If the engine
            // path did not exist originally, this call removes that key again.
            traces.Dispose();
        }

        /// <summary>
        /// Writes the source text into the test folder and returns its full path, ready to pass to
        /// Create.
        /// </summary>
        private string Source(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void SmartCreatorMakesPdfWithSettingsProgressAndLogging()
        {
            string log = Path.Combine(dir, "engine.log");
            using (var key = Registry.CurrentUser.CreateSubKey(EngineKey))
            {
                // Seeds a different value so the final assertion can show that running with an
                // explicit log path leaves the earlier registry value in place.
                key.SetValue("PluginLog", "previous.log");
            }

            var progress = new List<int>();
            using (var creator = new WelvitorPdfSmartCreator(log))
            {
                creator.TargetPath = Path.Combine(dir, "out.pdf");
                creator.DocumentTitle = "Quarterly report";
                creator.ProgressChanged += (s, e) => progress.Add(e.Progress);

                Assert.Equal(CreationResult.Success, creator.Create(Source("report.txt", "Sales went (up).")));
                // A successful run reports an empty description, not null.
                Assert.Equal(string.Empty, creator.LastErrorDescription);
            }

            // PdfFile.Text unescapes parentheses, so the literal "(up)" must survive the round
            // trip through PDF string syntax.
            Assert.Contains("Sales went (up).", PdfFile.Text(Path.Combine(dir, "out.pdf")));
            Assert.Equal("Quarterly report", PdfFile.Info(Path.Combine(dir, "out.pdf"), "Title"));
            Assert.NotEmpty(progress);
            Assert.Contains("report.txt", File.ReadAllText(log));
            using (var key = Registry.CurrentUser.OpenSubKey(EngineKey))
            {
                Assert.Equal("previous.log", key.GetValue("PluginLog"));
            }
        }

        [Fact]
        public void OutlookCreatorMakesPdfFromMessageFileAndNotifies()
        {
            string log = Path.Combine(dir, "outlook.log");
            using (var creator = new WelvitorPdfOutlookCreator(log))
            {
                creator.TargetPath = Path.Combine(dir, "mail.pdf");
                Assert.Equal(CreationResult.Success, creator.Create(Source("mail.msg", "Subject: Lunch\n\nSee you at noon.")));
            }

            Assert.Contains("See you at noon.", PdfFile.Text(Path.Combine(dir, "mail.pdf")));
            // The Outlook creator also writes a notification line to its log after a successful
            // conversion.
            Assert.Contains("KISS event: ProOutlookAddinPDFCreated", File.ReadAllText(log));
        }

        [Fact]
        public void FailingEngineStepsGiveTheirResultAndDescription()
        {
            using (var creator = new WelvitorPdfSmartCreator(string.Empty))
            {
                creator.TargetPath = Path.Combine(dir, "missing.pdf");
                // The source file was never written, so creation gets as far as printing and fails
                // there.
                Assert.Equal(CreationResult.Fail, creator.Create(Path.Combine(dir, "missing.txt")));
                Assert.Equal("API: Print() - failed.", creator.LastErrorDescription);
            }

            using (var creator = new WelvitorPdfSmartCreator(string.Empty))
            {
                // A null source is rejected before an engine is created, giving BadData rather
                // than Fail.
                Assert.Equal(CreationResult.BadData, creator.Create(null));
                Assert.Equal("API: CreateEngine() - invalid arguments.", creator.LastErrorDescription);
            }
        }

        [Fact]
        public void EverySettingReachesTheEngine()
        {
            string pdf = Path.Combine(dir, "settings.pdf");
            using (var creator = new WelvitorPdfSmartCreator(string.Empty))
            {
                creator.TargetPath = pdf;
                creator.TargetType = SaveAsType.ciPDFA;
                creator.DocumentSubject = "Subject line";
                creator.DocumentAuthor = "Ann Author";
                creator.DocumentEncryption = EncryptionLevel.Aes128Bit;
                creator.UserPassword = "secret";
                creator.RequireUserPassword = NativeVariantBoolean.True;
                creator.PermissionsBits = Restrictions.AllowPrinting;
                // Set above 100 on purpose; the later assertion expects the file to record 100.
                creator.FontSubsetPercent = 150;
                creator.DownsampleDpiColor = DpiDownsample.DpiTo150;
                creator.PageMarginTop = 20;
                creator.DocumentZoom = PageZoom.FitWidth;
                creator.DetectLinks = NativeVariantBoolean.False;
                Assert.Equal(CreationResult.Success, creator.Create(Source("s.txt", "settings")));
            }

            Assert.Equal("Subject line", PdfFile.Info(pdf, "Subject"));
            Assert.Equal("Ann Author", PdfFile.Info(pdf, "Author"));
            Assert.Equal("1", PdfFile.Info(pdf, "SAVEAS"));
            Assert.Equal("3", PdfFile.Info(pdf, "ENCRYPTIONLEVEL"));
            Assert.Equal("secret", PdfFile.Info(pdf, "USERPASSWORD"));
            // Booleans reach the engine as VARIANT_BOOL values, so True reads back as -1 and False
            // as 0.
            Assert.Equal("-1", PdfFile.Info(pdf, "REQUIREUSERPASSWORD"));
            Assert.Equal("4", PdfFile.Info(pdf, "PDFPERMISSIONBITS"));
            Assert.Equal("100", PdfFile.Info(pdf, "FONTSUBSETPERSENT"));
            Assert.Equal("150", PdfFile.Info(pdf, "COLORDOWNSAMPLE"));
            Assert.Equal("20", PdfFile.Info(pdf, "PAGEMARGINTOP"));
            Assert.Equal("2", PdfFile.Info(pdf, "ZOOM"));
            Assert.Equal("0", PdfFile.Info(pdf, "LINKS"));
            // Bookmarks are never set in this test, so this checks that an untouched setting still
            // reaches the file with its default value.
            Assert.Equal("-1", PdfFile.Info(pdf, "BOOKMARKS"));
        }

        [Fact]
        public void HandlerThatStopsProgressCancels()
        {
            string pdf = Path.Combine(dir, "cancel.pdf");
            using (var creator = new WelvitorPdfSmartCreator(string.Empty))
            {
                creator.TargetPath = pdf;
                // Stops on the first progress report, so the result must be Canceled and no PDF
                // may be left behind.
                creator.ProgressChanged += (s, e) => e.StopProgress = true;
                Assert.Equal(CreationResult.Canceled, creator.Create(Source("c.txt", "never printed")));
            }

            Assert.False(File.Exists(pdf));
        }
    }
}
