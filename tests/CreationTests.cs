/*
 * Runs real creation jobs through host.CreatePDFBehindCheck for each data source, with every
 * dialog answered in advance: folder picker, save dialog, confirmation or security form. Results
 * are checked by reading the produced PDFs' text and info fields through PdfFile, mostly under
 * host.Dir. The cases cover one PDF per email, a single PDF package, a whole folder, selected
 * text, attachments, attaching converted files to a draft, security settings, summary properties
 * taken from a Word file, cancelled dialogs, and a path too long for Windows.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.MSOutlook;
using Welvitor.OfficeAddin.Net.Utils;
using Welvitor.PdfCommon.Net.Enums.Creator;
using Xunit;
using Strings = Welvitor.OfficeAddin.Net.UI.Properties.Strings;

namespace Welvitor.Tests
{
    /// <summary>The creation jobs, begun behind the add-in's refusal of 64-bit processes.</summary>
    public class CreationTests
    {
        [Fact]
        public void SelectedEmailsGiveOnePdfEachInTheChosenFolder()
        {
            using (var host = new AddinHost())
            {
                host.Inbox.AddItem("a meeting request");
                // The selection mixes two mails with the meeting request just added as the fourth
                // inbox item.
                host.Outlook.ActiveExplorer().Select(host.Mail(1), host.Mail(2), host.Inbox.Items[4]);
                // Answering the folder picker with host.Dir makes each PDF land there, named from
                // sender and subject.
                Dialogs.Answer(Dialogs.Folder(host.Dir));
                host.CreatePDFBehindCheck(PDFDataSourceEnum.Email);

                Assert.Contains("The budget is attached.", PdfFile.Text(Path.Combine(host.Dir, "Alice Smith_Budget.pdf")));
                Assert.Contains("Lunch on Friday at noon?", PdfFile.Text(Path.Combine(host.Dir, "Bob Jones_Lunch.pdf")));
                // The title comes from the text used for documents made from a received email.
                Assert.StartsWith("Document created from an email received on", PdfFile.Info(Path.Combine(host.Dir, "Bob Jones_Lunch.pdf"), "Title"));
            }
        }

        [Fact]
        public void SelectedEmailsGoIntoOnePdfPackage()
        {
            using (var host = new AddinHost())
            {
                host.Settings.MultipleEmailsTo = MultipleEmailsMode.PDFPackage;
                host.Outlook.ActiveExplorer().Select(host.Mail(1), host.Mail(2), host.Mail(3));
                string package = Path.Combine(host.Dir, "package.pdf");
                // In package mode a single save dialog is shown, answered with the package path.
                Dialogs.Answer(Dialogs.Files(package));
                host.CreatePDFBehindCheck(PDFDataSourceEnum.Email);

                string text = PdfFile.Text(package);
                int budget = text.IndexOf("The budget is attached."), lunch = text.IndexOf("Lunch on Friday"), release = text.IndexOf("The release is on Monday.");
                // The emails appear in selection order; the full text is passed as the message so
                // a failure shows it.
                Assert.True(budget >= 0 && budget < lunch && lunch < release, text);
                // Only the package exists, so no per-email PDFs were written.
                Assert.Single(Directory.GetFiles(host.Dir, "*.pdf"));
            }
        }

        [Fact]
        public void CurrentFolderAfterConfirmation()
        {
            using (var host = new AddinHost())
            {
                host.Outlook.ActiveExplorer().CurrentFolder = host.Archive;
                host.Archive.AddItem("a meeting request");
                // Two answers in order: Yes for the confirmation, then the Save As file for the
                // folder's PDF.
                Dialogs.Answer(Dialogs.Click("Yes"), Dialogs.Files(Path.Combine(host.Dir, "archive.pdf")));
                host.CreatePDFBehindCheck(PDFDataSourceEnum.Folder);

                // The confirmation comes before the save dialog.
                Assert.Equal(new[] { Strings.Msg_Info_ConfirmToCreatePDFFiles, "Save As" }, Dialogs.Seen);
                Assert.Contains("Kickoff on Tuesday.", PdfFile.Text(Path.Combine(host.Dir, "archive.pdf")));
            }
        }

        [Fact]
        public void SelectedTextOfTheOpenEmail()
        {
            using (var host = new AddinHost())
            {
                host.Outlook.ActiveExplorer().Select(host.Mail(2));
                var inspector = host.Outlook.OpenInspector(host.Mail(2));
                // SelectText returns true when the text is found, and a selection enables the text
                // button.
                Assert.True(inspector.SelectText("Friday at noon"));
                Assert.True(host.Addin.GetEnabled(host.Control("Button_CreatePDFFromTextSelected")));

                string pdf = Path.Combine(host.Dir, "selection.pdf");
                Dialogs.Answer(Dialogs.Files(pdf));
                host.CreatePDFBehindCheck(PDFDataSourceEnum.Text);

                // After trimming, the PDF holds exactly the selection and nothing else from the
                // mail.
                Assert.Equal("Friday at noon", PdfFile.Text(pdf).Trim());
                Assert.StartsWith("Document created from text in an email", PdfFile.Info(pdf, "Title"));
            }
        }

        [Fact]
        public void AttachmentsOfTheSelectedEmailsNonConvertibleOnesCopied()
        {
            using (var host = new AddinHost())
            {
                host.Inbox.AddItem("a meeting request");
                host.Outlook.ActiveExplorer().Select(host.Mail(1), host.Inbox.Items[4]);
                Dialogs.Answer(Dialogs.Folder(host.Dir));
                host.CreatePDFBehindCheck(PDFDataSourceEnum.Attachments);

                Assert.Contains("Budget notes", PdfFile.Text(Path.Combine(host.Dir, "notes.pdf")));
                // A non-convertible attachment is copied byte for byte rather than converted.
                Assert.Equal(new byte[] { 77, 90, 0, 1 }, File.ReadAllBytes(Path.Combine(host.Dir, "tool.exe")));
                Assert.False(File.Exists(Path.Combine(host.Dir, "tool.pdf")));
            }
        }

        [Fact]
        public void AttachmentsChosenInTheAttachmentContextMenu()
        {
            using (var host = new AddinHost())
            {
                // Raising the attachment context menu makes the first attachment of mail 1 the
                // chosen one.
                host.Outlook.RaiseAttachmentContextMenuDisplay(host.Mail(1).Attachments[1]);
                string pdf = Path.Combine(host.Dir, "chosen.pdf");
                Dialogs.Answer(Dialogs.Files(pdf));
                host.CreatePDFBehindCheck(PDFDataSourceEnum.SelectedAttachments);

                Assert.Contains("Budget notes", PdfFile.Text(pdf));
                // The directory holds only the chosen PDF, so no other attachment was converted or
                // copied.
                Assert.Single(Directory.GetFiles(host.Dir));
            }
        }

        [Fact]
        public void FilesAttachedAsPdfToTheEmailBeingComposed()
        {
            using (var host = new AddinHost())
            {
                var draft = host.Outlook.CreateMail("Draft", "Please see attached.");
                draft.Display();
                // A displayed draft counts as an email being composed.
                Assert.True(host.Addin.IsComposedEmail(host.Outlook.ActiveWindow()));
                string agenda = Path.Combine(host.Dir, "agenda.txt"), setup = Path.Combine(host.Dir, "setup.exe");
                File.WriteAllText(agenda, "Agenda for Monday");
                File.WriteAllText(setup, "binary");

                // What CreatePDFAndSend runs after the refusal of 64-bit processes.
                Dialogs.Answer(Dialogs.Files(agenda, setup));
                // The open-file dialog returns both files answered above.
                var files = FileUtilities.ChooseFileInOpenFileDialog(string.Empty, "*.*", Strings.Dlg_ChooseFileInOpenFileDialog_Filter);
                // Conversions go through a temporary directory, which is removed once the
                // attachments are added.
                string temp = FileUtilities.CreateTempDirectory();
                new ListOfFileToAttachConvertor(new List<string>(files), host.Settings, host.Addin.AMOutlook, temp).Convert();
                Directory.Delete(temp, true);

                // The text file is attached as agenda.pdf; the executable is attached unchanged.
                Assert.Equal(new[] { "agenda.pdf", "setup.exe" }, draft.Attachments.Select(a => a.FileName).OrderBy(n => n).ToArray());
                string attached = Path.Combine(host.Dir, "attached.pdf");
                // The attachment is saved to disk so its text can be read back.
                draft.Attachments.First(a => a.FileName == "agenda.pdf").SaveAsFile(attached);
                Assert.Contains("Agenda for Monday", PdfFile.Text(attached));
            }
        }

        [Fact]
        public void SecureDialogComesFirstAndItsSettingsReachTheEngine()
        {
            using (var host = new AddinHost())
            {
                // With secure creation on, the security form opens before the save dialog, so its
                // answer is registered first.
                host.Settings.CreationSecure = true;
                string pdf = Path.Combine(host.Dir, "secure.pdf");
                Dialogs.Answer(
                    Dialogs.Edit(form =>
                    {
                        Dialogs.Find<ComboBox>(form, "comboBoxEncryption").SelectedItem = EncryptionLevel.Aes256Bit;
                        Dialogs.Find<CheckBox>(form, "checkBoxRequireUserPassword").Checked = true;
                        Dialogs.Find<TextBox>(form, "textBoxUserPassword").Text = "open-sesame";
                        Dialogs.Find<CheckBox>(form, "checkBoxAllowCopy").Checked = false;
                    }, "OK"),
                    Dialogs.Files(pdf));
                host.CreatePDFBehindCheck(PDFDataSourceEnum.Email);

                Assert.Equal("4", PdfFile.Info(pdf, "ENCRYPTIONLEVEL"));
                Assert.Equal("-1", PdfFile.Info(pdf, "REQUIREUSERPASSWORD"));
                Assert.Equal("open-sesame", PdfFile.Info(pdf, "USERPASSWORD"));
                // The permission bits expected are all permissions with only AllowCopy cleared,
                // written as an integer string.
                Assert.Equal(((int)(Restrictions.AllowAllPermissions & ~Restrictions.AllowCopy)).ToString(), PdfFile.Info(pdf, "PDFPERMISSIONBITS"));
                // The security settings, user password included, are saved in their own ini file.
                Assert.Contains("UserPassword=open-sesame", File.ReadAllText(Path.Combine(host.Dir, "config", "Welvitor", "WelvitorOfficeAddinSecurePDF.ini")));
            }
        }

        [Fact]
        public void WordSourceGivesItsSummaryToThePdf()
        {
            using (var host = new AddinHost())
            {
                string docx = Path.Combine(host.Dir, "plan.docx");
                // Builds a minimal .docx: a body part with one paragraph and core properties
                // holding title, subject and creator.
                using (var zip = ZipFile.Open(docx, ZipArchiveMode.Create))
                {
                    using (var writer = new StreamWriter(zip.CreateEntry("word/document.xml").Open()))
                    {
                        writer.Write("<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body><w:p><w:r><w:t>Plan</w:t></w:r></w:p></w:body></w:document>");
                    }

                    using (var writer = new StreamWriter(zip.CreateEntry("docProps/core.xml").Open()))
                    {
                        writer.Write("<cp:coreProperties xmlns:cp=\"http://schemas.openxmlformats.org/package/2006/metadata/core-properties\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\">"
                        + "<dc:title>Project Plan</dc:title><dc:subject>Planning</dc:subject><dc:creator>Alice Smith</dc:creator></cp:coreProperties>");
                    }
                }

                // The file is attached by value to mail 2, and the context menu then makes it the
                // chosen attachment.
                host.Mail(2).Attachments.Add(docx, NetOffice.OutlookApi.Enums.OlAttachmentType.olByValue);
                host.Outlook.RaiseAttachmentContextMenuDisplay(host.Mail(2).Attachments[1]);
                string pdf = Path.Combine(host.Dir, "out", "plan.pdf");
                // The save dialog's target subdirectory must exist before the file is written
                // there.
                Directory.CreateDirectory(Path.GetDirectoryName(pdf));
                Dialogs.Answer(Dialogs.Files(pdf));
                host.CreatePDFBehindCheck(PDFDataSourceEnum.SelectedAttachments);

                // The PDF's Title, Subject and Author come from the Word file's core properties.
                Assert.Equal("Project Plan", PdfFile.Info(pdf, "Title"));
                Assert.Equal("Planning", PdfFile.Info(pdf, "Subject"));
                Assert.Equal("Alice Smith", PdfFile.Info(pdf, "Author"));
            }
        }

        [Fact]
        public void CancelledPromptsAndDialogsEndTheJob()
        {
            using (var host = new AddinHost())
            {
                // Cancel on the first dialog of the email job ends it.
                Dialogs.Answer(Dialogs.Click("Cancel"));
                host.CreatePDFBehindCheck(PDFDataSourceEnum.Email);

                host.Outlook.ActiveExplorer().CurrentFolder = host.Archive;
                // No on the folder confirmation ends the folder job before any save dialog.
                Dialogs.Answer(Dialogs.Click("No"));
                host.CreatePDFBehindCheck(PDFDataSourceEnum.Folder);

                host.Settings.CreationSecure = true;
                // Cancelling the security form after editing the owner password ends the job.
                Dialogs.Answer(Dialogs.Edit(form => Dialogs.Find<TextBox>(form, "textBoxOwnerPassword").Text = "changed", "Cancel"));
                host.CreatePDFBehindCheck(PDFDataSourceEnum.Email);

                // One dialog per job: no cancelled job went on to open another.
                Assert.Equal(3, Dialogs.Seen.Count);
                // A cancelled security form leaves no secure settings ini behind.
                Assert.False(File.Exists(Path.Combine(host.Dir, "config", "Welvitor", "WelvitorOfficeAddinSecurePDF.ini")));
                Assert.Empty(Directory.GetFiles(host.Dir, "*.pdf", SearchOption.AllDirectories));
            }
        }

        [Fact]
        public void PathTooLongForWindowsIsRefused()
        {
            using (var host = new AddinHost())
            {
                // With the prompt off, the name is built from sender and subject, and the
                // 300-character subject pushes the path past what Windows allows.
                host.Settings.PromptForFilename = false;
                host.Inbox.AddMail("Zed", "zed@example.com", new string('x', 300), new System.DateTime(2026, 12, 4), "Too long");
                host.Outlook.ActiveExplorer().Select(host.Mail(4));
                // The refusal is a message box that the OK closes.
                Dialogs.Answer(Dialogs.Click("OK"));
                host.CreatePDFBehindCheck(PDFDataSourceEnum.Email);

                Assert.Equal(new[] { Strings.AddinFriendlyName }, Dialogs.Seen);
                // Nothing with the sender's name prefix was written to My Documents.
                Assert.Empty(Directory.GetFiles(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "Zed_*"));
            }
        }
    }
}
