/*
 * Exercises the Outlook add-in through an AddinHost, which exposes the add-in, its settings, its
 * ribbon controls by id and a scripted Outlook, and is disposed at the end of each test. The
 * ribbon callbacks are called directly with controls fetched by id, so each assertion reads what
 * the ribbon would show for the current window and settings. Dialog answers are registered with
 * Dialogs.Answer before the call that opens the dialog, and Dialogs.Messages and Dialogs.Seen
 * record what was shown. Persistence is checked by reading the ini written on Disconnect, or by
 * starting a second host on the first host's config directory.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using NetOffice.OfficeApi;
using Welvitor.OfficeAddin.Net;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.UI.Win32Forms;
using Xunit;
using Strings = Welvitor.OfficeAddin.Net.UI.Properties.Strings;

namespace Welvitor.Tests
{
    public class AddinTests
    {
        [Fact]
        public void ConnectShowsTheRibbonAndDisconnectSavesTheSettings()
        {
            using (var host = new AddinHost())
            {
                // The configured author is already in the settings before any ribbon callback
                // runs, which is what the ini check at the end compares against.
                Assert.Equal("Test User", host.Settings.DocumentAuthor);
                var xml = new XmlDocument();
                // The XPath uses local-name() so it finds contextMenus under whatever customUI
                // namespace the returned markup declares.
                xml.LoadXml(host.Addin.GetCustomUI("Microsoft.Outlook.Explorer"));
                Assert.NotNull(xml.SelectSingleNode("//*[local-name()='contextMenus']"));

                var email = host.Control("Button_CreatePDFFromEmail");
                // In the explorer the email button shows the "Selected" label but the plain
                // screentip; the inspector test below shows the label switching back.
                Assert.Equal(Strings.Button_CreatePDFFromEmailSelected, host.Addin.GetLabel(email));
                Assert.Equal(Strings.Button_CreatePDFFromEmail, host.Addin.GetScreentip(email));
                Assert.IsType<stdole.StdPicture>(host.Addin.GetImage("create_pdf_from_email.png"));
                // The attach button is hidden here because no compose window is active; a
                // displayed draft makes it visible.
                Assert.False(host.Addin.GetVisible(host.Control("Button_AttachFileAsPDF")));
                Assert.True(host.Addin.GetVisible(host.Control("WelvitorTab")));
                Assert.False(host.Addin.GetEnabled(host.Control("Button_CreatePDFFromTextSelected")));
                Assert.True(host.Addin.GetPressed(host.Control("General_Settings_Prompt_CheckBox")));

                // Disconnect writes the settings, and the ini sits under host.Dir, so each test's
                // configuration stays inside its own directory.
                host.Disconnect();
                Assert.Contains("DocumentAuthor=Test User", File.ReadAllText(Path.Combine(host.Dir, "config", "Welvitor", "WelvitorOutlookAddin.ini")));
            }
        }

        [Fact]
        public void Office2007GetsTheRibbonWithoutContextMenus()
        {
            // The version string makes the add-in behave as Office 2007.
            using (var host = new AddinHost("12.0.0.0"))
            {
                string ribbon = host.Addin.GetCustomUI("Microsoft.Outlook.Mail.Read");
                var xml = new XmlDocument();
                xml.LoadXml(ribbon);
                Assert.Equal("http://schemas.microsoft.com/office/2006/01/customui", xml.DocumentElement.NamespaceURI);
                // The check runs on the raw string, so a contextMenus element under any prefix
                // would fail it.
                Assert.DoesNotContain("contextMenus", ribbon);
                // The folder context menu button is hidden here; under 2007 the context menus are
                // CommandBar based, as ClassicUITests shows.
                Assert.False(host.Addin.GetVisible(host.Control("ContextMenuFolderCreatePDFFromFolder")));
            }
        }

        [Fact]
        public void LabelsAndTipsFollowTheWindowAndTheDataSource()
        {
            using (var host = new AddinHost())
            {
                // The folder context menu label joins three parts with spaces, the last being the
                // quoted name of the current folder: CreatePDF, FromFolder, then "Inbox".
                Assert.Equal(Strings.Button_CreatePDF + " " + Strings.Button_CreatePDFFromFolder + " \"Inbox\"", host.Addin.GetLabel(host.Control("ContextMenuFolderCreatePDFFromFolder")));
                host.Settings.PDFDataSource = PDFDataSourceEnum.Folder;
                // The split button's supertip ends with the text of the current data source, so
                // setting PDFDataSource alone changes it.
                Assert.EndsWith(Strings.Button_CreatePDFFromFolder, host.Addin.GetSupertip(host.Control("Button_CreatePDF")));

                // Opening an inspector makes it the active window, so the labels below become the
                // plain, non-"Selected" variants.
                host.Outlook.OpenInspector(host.Mail(2));
                var inspector = host.Control("Button_CreatePDFFromEmail");
                Assert.Equal(Strings.Button_CreatePDFFromEmail, host.Addin.GetLabel(inspector));
                Assert.Equal(Strings.Button_CreatePDFFromAttachments, host.Addin.GetLabel(host.Control("Button_CreatePDFFromAttachments")));
                Assert.False(host.Addin.GetVisible(host.Control("Button_AttachFileAsPDF")));

                // A displayed draft is a compose window: the attach button appears and the split
                // button is hidden.
                host.Outlook.CreateMail("New", "Draft").Display();
                Assert.True(host.Addin.GetVisible(host.Control("Button_AttachFileAsPDF")));
                Assert.False(host.Addin.GetVisible(host.Control("SplitButton_CreatePDF")));
            }
        }

        [Fact]
        public void RibbonCreationButtonsSetTheirDataSourceAndReachThe64BitRefusal()
        {
            // Maps each control id to the data source its OnAction must store. Button_CreatePDF is
            // listed last and expects SelectedAttachments, the value the entry before it has just
            // stored.
            var buttons = new Dictionary<string, PDFDataSourceEnum>
            {
                { "Button_CreatePDFFromEmailSelected", PDFDataSourceEnum.Email },
                { "Button_CreatePDFFromEmail", PDFDataSourceEnum.Email },
                { "ContextMenuMultipleItemsCreatePDFFromEmail", PDFDataSourceEnum.Email },
                { "ContextMenuMailItemCreatePDFFromEmail", PDFDataSourceEnum.Email },
                { "Button_CreatePDFFromFolderSelected", PDFDataSourceEnum.Folder },
                { "Button_CreatePDFFromFolder", PDFDataSourceEnum.Folder },
                { "ContextMenuFolderCreatePDFFromFolder", PDFDataSourceEnum.Folder },
                { "Button_CreatePDFFromTextSelected", PDFDataSourceEnum.Text },
                { "ContextMenuTextCreatePDFFromSelectedText", PDFDataSourceEnum.Text },
                { "Button_CreatePDFFromAttachmentsSelected", PDFDataSourceEnum.Attachments },
                { "Button_CreatePDFFromAttachments", PDFDataSourceEnum.Attachments },
                { "ContextMenuMultipleItemsCreatePDFFromAttachments", PDFDataSourceEnum.Attachments },
                { "ContextMenuMailItemCreatePDFFromAttachments", PDFDataSourceEnum.Attachments },
                { "ContextMenuAttachmentsCreatePDFFromAttachments", PDFDataSourceEnum.SelectedAttachments },
                { "Button_CreatePDF", PDFDataSourceEnum.SelectedAttachments },
            };
            using (var host = new AddinHost())
            {
                foreach (var button in buttons)
                {
                    // Every action ends at the 64-bit refusal message, so one OK answer is
                    // registered before each press.
                    Dialogs.Answer(Dialogs.Click("OK"));
                    host.Addin.OnAction(host.Control(button.Key));
                    Assert.Equal(button.Value, host.Settings.PDFDataSource);
                }

                host.Outlook.CreateMail("New", "Draft").Display();
                Dialogs.Answer(Dialogs.Click("OK"));
                host.Addin.OnAction(host.Control("Button_AttachFileAsPDF"));
                // One refusal per dictionary entry plus one for the attach button: 15 + 1 = 16
                // messages, all the same text.
                Assert.Equal(Enumerable.Repeat(Strings.Msg_Info_Suppress64BitHostApplication, buttons.Count + 1), Dialogs.Messages);
            }
        }

        [Fact]
        public void RegisterWritesTheKeysAndUnregisterRemovesThem()
        {
            // The CLSID key name is the add-in type's GUID, upper-cased and wrapped in braces.
            string clsid = "CLSID\\{" + typeof(Addin).GUID.ToString().ToUpper() + "}";
            string addinKey = @"Software\Microsoft\Office\Outlook\AddIns\" + Addin.ProdId;
            // RegistryTraces scopes wrap the keys the test touches in both hives for the duration
            // of the test.
            using (new RegistryTraces(Registry.CurrentUser, addinKey))
            using (new RegistryTraces(Registry.ClassesRoot, clsid, @"Interface\{000C0601-0000-0000-C000-000000000046}"))
            {
                Addin.RegisterFunction(typeof(Addin));
                using (var key = Registry.CurrentUser.OpenSubKey(addinKey))
                {
                    Assert.Equal(3, key.GetValue("LoadBehavior"));
                    Assert.Equal(Strings.AddinFriendlyName, key.GetValue("FriendlyName"));
                }

                // CodeBase under InprocServer32 and the Programmable key show that the COM
                // registration ran alongside the Office add-in key.
                Assert.NotNull(Registry.ClassesRoot.OpenSubKey(clsid + "\\InprocServer32").GetValue("CodeBase"));
                Assert.NotNull(Registry.ClassesRoot.OpenSubKey(clsid + "\\Programmable"));

                // Unregistering must remove both the Office add-in key and the Programmable
                // subkey.
                Addin.UnregisterFunction(typeof(Addin));
                Assert.Null(Registry.CurrentUser.OpenSubKey(addinKey));
                Assert.Null(Registry.ClassesRoot.OpenSubKey(clsid + "\\Programmable"));
            }
        }

        [Fact]
        public void RibbonTogglesAndTheEmailsToChoiceAreKeptAcrossRestarts()
        {
            string[] toggles =
            {
                "Creation_Secure_CheckBox", "Creation_PDFA_CheckBox", "Creation_TaggedPDF_CheckBox", "Outlook_Settings_Links_CheckBox",
                "Outlook_Settings_Attachments_CheckBox", "General_Settings_Open_CheckBox", "General_Settings_Prompt_CheckBox", "General_Settings_Summary_CheckBox",
            };
            string config;
            bool[] pressed;
            using (var host = new AddinHost())
            {
                config = Path.Combine(host.Dir, "config");
                // Records the inverse of each initial state, which is what each toggle must read
                // after being flipped and reloaded.
                pressed = toggles.Select(id => !host.Addin.GetPressed(host.Control(id))).ToArray();
                foreach (var id in toggles)
                {
                    // Each checkbox is flipped through the same callback the ribbon would call on
                    // a click.
                    host.Addin.CheckBoxAction(host.Control(id), !host.Addin.GetPressed(host.Control(id)));
                }

                var dropDown = host.Control("Outlook_Settings_EmailsTo_ComboBox");
                // Selects item index 1 of the emails-to drop-down by its item id; the control must
                // be invalidated so the ribbon redraws it.
                host.Addin.DropDownAction(dropDown, host.Addin.GetItemID(dropDown, 1), 1);
                Assert.Contains("Outlook_Settings_EmailsTo_ComboBox", host.Ribbon.InvalidatedControls);
                host.Disconnect();
            }

            // The second host reads the first host's config directory, so only what Disconnect
            // saved can carry over.
            using (var host = new AddinHost(configDir: config))
            {
                Assert.Equal(pressed, toggles.Select(id => host.Addin.GetPressed(host.Control(id))).ToArray());
                // The selected id is the drop-down id followed by the index, and index 1 maps to
                // the PDF package mode.
                Assert.Equal("Outlook_Settings_EmailsTo_ComboBox1", host.Addin.GetSelectedItemID(host.Control("Outlook_Settings_EmailsTo_ComboBox")));
                Assert.Equal(MultipleEmailsMode.PDFPackage, host.Settings.MultipleEmailsTo);
            }
        }

        [Fact]
        public void AdvancedSettingsOkKeepsAndReachesTheNextCreationCancelReverts()
        {
            using (var host = new AddinHost())
            {
                // With the filename prompt off, the later creation writes straight into My
                // Documents without a save dialog.
                host.Settings.PromptForFilename = false;
                // The answer inspects the panes hosted on the dialog's tabs, sets PDF/A and the
                // author, then closes the dialog with OK.
                Dialogs.Answer(Dialogs.Edit(form =>
                {
                    Assert.IsType<SettingsPane>(Dialogs.Find<TabPage>(form, "tabPageSettings").Controls[0]);
                    Assert.NotNull(Dialogs.Find<GroupBox>(form, "groupBoxOutlookSettings"));
                    Assert.IsType<OptimizationPane>(Dialogs.Find<TabPage>(form, "tabPageOptimization").Controls[0]);
                    Assert.IsType<ViewPane>(Dialogs.Find<TabPage>(form, "tabPageView").Controls[0]);
                    Dialogs.Find<CheckBox>(form, "checkBoxCreationPDFA").Checked = true;
                    Dialogs.Find<TextBox>(form, "textBoxDocumentAuthor").Text = "Advanced Author";
                }, "OK"));
                // OK makes the dialog return true and invalidates the ribbon so its toggles show
                // the new values.
                Assert.True(host.Addin.AMOutlook.ShowAdvancedSettingsDialog());
                Assert.True(host.Ribbon.InvalidateCount > 0);

                Dialogs.Answer(Dialogs.Edit(form => Dialogs.Find<CheckBox>(form, "checkBoxCreationPDFA").Checked = false, "Cancel"));
                Assert.False(host.Addin.AMOutlook.ShowAdvancedSettingsDialog());
                // Cancel returns false and leaves the PDF/A setting as the earlier OK stored it.
                Assert.True(host.Settings.CreationPDFA);

                // The file name is built from the sender and subject of the selected email, as in
                // the per-email creation test.
                string pdf = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "Alice Smith_Budget.pdf");
                host.CreatePDFBehindCheck(PDFDataSourceEnum.Email);
                Assert.Equal("1", PdfFile.Info(pdf, "SAVEAS"));
                // The author typed into the advanced dialog reaches the PDF's info, so the OK'd
                // settings are used by the next job.
                Assert.Equal("Advanced Author", PdfFile.Info(pdf, "Author"));
                // The file is outside host.Dir, so the test deletes it itself.
                File.Delete(pdf);
            }
        }
    }
}
