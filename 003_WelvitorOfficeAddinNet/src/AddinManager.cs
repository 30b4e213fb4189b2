/*
 * Drives PDF creation for a host application: an abstract base holds the shared secure and create
 * settings, shows both settings dialogs, and converts a file on disk to PDF through
 * WelvitorPdfSmartCreator, while subclasses supply the host-specific creation, settings-pane
 * controls and creator options. CreatePDF checks the host, optionally requires the secure dialog
 * to be accepted, then hands off to CreatePDFBySpecificApp. ConvertFileToPDF writes the PDF next
 * to the source and applies secure settings, create settings, subclass settings and, for Word
 * files, properties read from the document, in that order so later steps can overwrite earlier
 * values. SettingsCreatePDF is not set by the constructor and must be assigned before any
 * conversion or dialog uses it.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.UI.Win32Forms;
using Welvitor.PdfCommon.Net.Enums;
using Welvitor.PdfCommon.Net.Enums.Creator;
using Welvitor.PdfCommon.Net.Interfaces.Creator;
using Welvitor.PdfCreatorSmart.Net;
using Strings = Welvitor.OfficeAddin.Net.UI.Properties.Strings;

namespace Welvitor.OfficeAddin.Net
{
    /// <summary>
    /// Subclasses bind it to one host application; the constructor sets up only the secure
    /// settings, from an INI file whose name is the same for every subclass.
    /// </summary>
    public abstract class AddinManager
    {
        /// <summary>
        /// File name handed to SettingsIniFile, so every instance reads and writes the secure
        /// settings through this same name.
        /// </summary>
        private const string WelvitorOfficeAddinSecurePDFIni = "WelvitorOfficeAddinSecurePDF.ini";

        /// <summary>
        /// Saved to its storage when the secure dialog is accepted and reloaded from it when the
        /// dialog is cancelled, so unaccepted edits are dropped.
        /// </summary>
        public readonly SettingsSecurePDF SettingsSecurePDF;

        protected readonly Addin Addin;

        protected readonly ISettingsStorage SettingsSecurePDFStorage;

        /// <summary>
        /// This class never assigns it, yet CreatePDF, ConvertFileToPDF and
        /// ShowAdvancedSettingsDialog all read it, so it must be set first.
        /// </summary>
        public SettingsCreatePDF SettingsCreatePDF { get; set; }

        public Addin TheAddin
        {
            get { return Addin; }
        }

        protected ISettingsStorage SettingsCreatePDFStorage { get; set; }

        /// <summary>
        /// Actions and settings interface with UI for the supported third party app
        /// </summary>
        /// <param name="theAddin">Passes the addin instance to have a reference to it and to be able to use it.
        /// This was added to keep code for loading settings as spercific settings interface
        /// while the AddinManager keeps the common settings</param>
        public AddinManager(Addin theAddin)
        {
            Addin = theAddin;
            // The storage is created before the settings object because SettingsSecurePDF is built
            // on it.
            SettingsSecurePDFStorage = new SettingsIniFile(WelvitorOfficeAddinSecurePDFIni);

            SettingsSecurePDF = new SettingsSecurePDF(SettingsSecurePDFStorage);
        }

        /// <summary>
        /// Creates PDF from active document
        /// </summary>
        public void CreatePDF()
        {
            // Stops at once when Addin.Suppress64BitHostApplication returns true; no dialog is
            // shown and nothing is created.
            if (Addin.Suppress64BitHostApplication())
            {
                return;
            }
            // For secure creation the user must accept the secure dialog first; cancelling ends
            // the call before any PDF work.
            if (SettingsCreatePDF.CreationSecure)
            {
                if (!ShowSecureSettingsDialog())
                {
                    return;
                }
            }
            CreatePDFBySpecificApp();
        }

        /// <summary>
        /// Creates PDF with specific file name
        /// </summary>
        /// <param name="fileName">The file name used for conversion</param>
        /// <param name="isPDFPackage">True for PDF packages</param>
        /// <param name="isLastInPackage">True if the current file is the last one in PDF package</param>
        /// <returns>The result of the conversion</returns>
        public bool ConvertFileToPDF(string fileName, bool isPDFPackage, bool isLastInPackage)
        {
            // Stays false when the source file does not exist, so a missing file is reported as
            // failure without creating a creator.
            bool result = false;
            if (System.IO.File.Exists(fileName))
            {
                using (WelvitorPdfSmartCreator smartCreator = new WelvitorPdfSmartCreator())
                {
                    CreationResult creationResult = CreationResult.ciOtherError;

                    // The target keeps the source folder and name with only the extension
                    // replaced, e.g. report.docx becomes report.pdf.
                    string targetFullName = System.IO.Path.ChangeExtension(fileName, ".pdf");
                    smartCreator.TargetPath = targetFullName; //Path needed for Settings Load/Save

                    // Progress is only written to the console, by CreatorProgressChanged.
                    smartCreator.ProgressChanged += new EventHandler<ProgressEventArgs>(CreatorProgressChanged);

                    // When converting for a package and the target already exists, the output is
                    // appended to it; in every other case an existing target is overwritten.
                    if (isPDFPackage && System.IO.File.Exists(targetFullName))
                    {
                        smartCreator.TargetFileAction = FileActionType.ciAppend;
                    }
                    else
                    {
                        smartCreator.TargetFileAction = FileActionType.ciOverwrite;
                    }

                    // Encryption is applied only on a standalone conversion or on the last file of
                    // a package; earlier package files get none.
                    if (SettingsCreatePDF.CreationSecure)
                    {
                        if (isPDFPackage == false || isLastInPackage == true)
                        {
                            ApplySecurePDFSettings(smartCreator);
                        }
                    }

                    // Tagging follows the same rule, e.g. isPDFPackage true with isLastInPackage
                    // false gives False even when tagging is enabled.
                    smartCreator.TaggedPDF = (SettingsCreatePDF.CreationTaggedPDF && (isPDFPackage == false || isLastInPackage == true)) ? NativeVariantBoolean.True : NativeVariantBoolean.False;
                    // Order matters: create settings, then subclass settings, then values read
                    // from the source document, so each later step can overwrite properties such
                    // as author, title or subject set earlier.
                    ApplyCreatePDFSettings(smartCreator);
                    ApplySpecificSettings(smartCreator);

                    ApplyDocumentSpecificSettings(smartCreator, fileName);

                    creationResult = smartCreator.Create(fileName);

                    Console.WriteLine("Conversion state: {0}", creationResult.ToString());

                    // Success needs both a ciNoError result and the target file present
                    // afterwards.
                    result = creationResult == CreationResult.ciNoError && System.IO.File.Exists(targetFullName);
                }
            }
            return result;
        }

        /// <summary>
        /// Shows the secure dialog bound to SettingsSecurePDF; OK saves the edits to storage, any
        /// other result reloads from storage to undo them, and the return value says whether OK was
        /// chosen.
        /// </summary>
        public bool ShowSecureSettingsDialog()
        {
            CreateSecureDialog csdialog = new CreateSecureDialog(SettingsSecurePDF);

            DialogResult sdres = csdialog.ShowDialog();
            if (sdres == DialogResult.OK)
            {
                SettingsSecurePDF.Save();
            }
            else
            {
                SettingsSecurePDF.Load();
            }
            csdialog.Dispose();
            return sdres == DialogResult.OK;
        }

        /// <summary>
        /// Hook for adding host-specific controls to the settings pane, called after the pane is
        /// placed in the dialog and before the dialog is shown.
        /// </summary>
        protected abstract void LoadSpecificSettings(SettingsPane settingsPane);

        /// <summary>
        /// Hook doing the actual creation for the host; CreatePDF reaches it only after the host
        /// and secure checks pass.
        /// </summary>
        protected abstract void CreatePDFBySpecificApp();

        /// <summary>
        /// Hook for host-specific creator options; ConvertFileToPDF calls it after the common
        /// settings and before the Word document properties.
        /// </summary>
        protected abstract void ApplySpecificSettings(WelvitorPdfSmartCreator smartCreator);

        public bool ShowAdvancedSettingsDialog()
        {
            // Saving first means a cancel, which reloads from storage, returns to exactly the
            // state the dialog opened with.
            SettingsCreatePDF.Save();

            AdvancedSettingsDialog asdialog = new AdvancedSettingsDialog();
            // Each pane goes into the tab page with the matching control name; the settings pane
            // is kept so the subclass can extend it.
            var settingsPane = (SettingsPane)AddPaneToTabPage(asdialog, "tabPageSettings", new SettingsPane(SettingsCreatePDF));
            LoadSpecificSettings(settingsPane);
            AddPaneToTabPage(asdialog, "tabPageOptimization", new OptimizationPane(SettingsCreatePDF));
            AddPaneToTabPage(asdialog, "tabPageView", new ViewPane(SettingsCreatePDF));

            DialogResult asdres = asdialog.ShowDialog();
            if (asdres == DialogResult.OK)
            {
                SettingsCreatePDF.Save();
                // On OK the ribbon, when present, is invalidated so its controls refresh with the
                // new settings.
                Addin.RibbonUi?.Invalidate();
            }
            else
            {
                SettingsCreatePDF.Load();
            }
            asdialog.Dispose();
            return asdres == DialogResult.OK;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.DocumentationRules",
                                            "SA1650:ElementDocumentationMustBeSpelledCorrectly",
                                            Justification = "Reviewed. Suppression is OK here.")]
        public bool AllowableExtToCreatePDF(string ext)
        {
            // Rejects null and the exact lowercase extensions .pdf, .exe and .dll; the comparison
            // is case-sensitive, so .PDF passes, as does an empty string.
            return ext != null && !ext.Equals(".pdf") && !ext.Equals(".exe") && !ext.Equals(".dll");
        }

        void CreatorProgressChanged(object sender, ProgressEventArgs e)
        {
            // Progress number in invariant culture followed directly by the status text with no
            // separator, e.g. 50 and Converting gives 50Converting.
            string message = e.Progress.ToString(CultureInfo.InvariantCulture) + e.StatusText;
            Console.WriteLine(message);
        }

        private void ApplySecurePDFSettings(WelvitorPdfSmartCreator smartCreator)
        {
            smartCreator.DocumentEncryption = SettingsSecurePDF.DocumentEncryption;
            // Boolean settings are mapped to the NativeVariantBoolean values the creator takes.
            smartCreator.RequireUserPassword = SettingsSecurePDF.RequireUserPassword ? NativeVariantBoolean.True : NativeVariantBoolean.False;
            smartCreator.UserPassword = SettingsSecurePDF.UserPassword;
            smartCreator.RequireOwnerPassword = SettingsSecurePDF.RequireOwnerPassword ? NativeVariantBoolean.True : NativeVariantBoolean.False;
            smartCreator.OwnerPassword = SettingsSecurePDF.OwnerPassword;
            smartCreator.PermissionsBits = SettingsSecurePDF.PermissionsBits;
        }

        private void ApplyCreatePDFSettings(WelvitorPdfSmartCreator smartCreator)
        {
            // PDF/A when CreationPDFA is set, plain PDF otherwise.
            smartCreator.TargetType = SettingsCreatePDF.CreationPDFA ? SaveAsType.ciPDFA : SaveAsType.ciPDF;

            // Summary fields are copied only when enabled; otherwise the creator keeps whatever
            // values it already has.
            if (SettingsCreatePDF.ConvertDocumentSummary)
            {
                smartCreator.DocumentAuthor = SettingsCreatePDF.DocumentAuthor;
                smartCreator.DocumentTitle = SettingsCreatePDF.DocumentTitle;
                smartCreator.DocumentSubject = SettingsCreatePDF.DocumentSubject;
            }

            smartCreator.DocumentOptimization = SettingsCreatePDF.DocumentOptimization;

            smartCreator.ColorToGrayscale = SettingsCreatePDF.ColorToGrayscale ? NativeVariantBoolean.True : NativeVariantBoolean.False;
            smartCreator.DownsampleDpiColor = SettingsCreatePDF.DownsampleDpiColor;
            smartCreator.ColorCompression = SettingsCreatePDF.ColorCompression;
            smartCreator.ColorJpgQuality = SettingsCreatePDF.ColorJpgQuality;

            smartCreator.GrayscaleToMonochrome = SettingsCreatePDF.GrayscaleToMonochrome ? NativeVariantBoolean.True : NativeVariantBoolean.False;
            smartCreator.DownsampleDpiGrayscale = SettingsCreatePDF.DownsampleDpiGrayscale;
            smartCreator.GrayscaleCompression = SettingsCreatePDF.GrayscaleCompression;
            smartCreator.GrayscaleJpgQuality = SettingsCreatePDF.GrayscaleJpgQuality;

            smartCreator.DownsampleDpiMonochrome = SettingsCreatePDF.DownsampleDpiMonochrome;
            smartCreator.MonochromeCompression = SettingsCreatePDF.MonochromeCompression;

            smartCreator.SubsetFonts = SettingsCreatePDF.SubsetFonts ? NativeVariantBoolean.True : NativeVariantBoolean.False;
            smartCreator.EmbedAllFonts = SettingsCreatePDF.EmbedAllFonts ? NativeVariantBoolean.True : NativeVariantBoolean.False;
            smartCreator.NotEmbedFonts = SettingsCreatePDF.NotEmbedFonts ? NativeVariantBoolean.True : NativeVariantBoolean.False;
            smartCreator.OnEmbedFontsFails = SettingsCreatePDF.OnEmbedFontsFails;
            smartCreator.EmbedBaseFonts = SettingsCreatePDF.EmbedBaseFonts ? NativeVariantBoolean.True : NativeVariantBoolean.False;

            smartCreator.DocumentDisplay = SettingsCreatePDF.DocumentDisplay;
            smartCreator.DocumentLayout = SettingsCreatePDF.DocumentLayout;
            smartCreator.DocumentZoom = SettingsCreatePDF.DocumentZoom;
            smartCreator.OpenPageNumber = SettingsCreatePDF.OpenPageNumber;
            smartCreator.CenterWindow = SettingsCreatePDF.CenterWindowOnScreen ? NativeVariantBoolean.True : NativeVariantBoolean.False;
        }

        private UserControl AddPaneToTabPage(AdvancedSettingsDialog dialog, string tabPageId, UserControl pane)
        {
            // Searches all nested controls for the named tab page and takes the first match; a
            // match that is not a TabPage leaves the pane unattached but still returned.
            var tabPage = dialog.Controls.Find(tabPageId, true)[0] as TabPage;
            if (tabPage != null)
            {
                tabPage.Controls.Add(pane);
            }
            return pane;
        }

        private void ApplyDocumentSpecificSettings(WelvitorPdfSmartCreator smartCreator, string sourceFullName)
        {
            // The extension comes from the lowercased path, so .DOCX and .docx both match; only
            // .doc, .docx and .rtf get Word document properties.
            string ext = System.IO.Path.GetExtension(sourceFullName.ToLower());
            if (".doc".Equals(ext) || ".docx".Equals(ext) || ".rtf".Equals(ext))
            {
                ApplyWordDocumentSpecificSettings(smartCreator, sourceFullName);
            }
        }

        private void ApplyWordDocumentSpecificSettings(WelvitorPdfSmartCreator smartCreator, string sourceFullName)
        {
            // Declared outside the try so the finally block can quit and dispose Word however the
            // block ends.
            NetOffice.WordApi.Application wordApplication = null;
            try
            {
                // Read Document Summary stored in the Word document

                wordApplication = new NetOffice.WordApi.Application();
                // Alerts are off and the window hidden so the background Word instance shows
                // nothing while the document is read.
                wordApplication.DisplayAlerts = NetOffice.WordApi.Enums.WdAlertLevel.wdAlertsNone;
                wordApplication.Visible = false;
                NetOffice.WordApi.Document wordDocument = wordApplication.Documents.OpenNoRepairDialog(sourceFullName);
                var builtInDocumentProperties = wordDocument.BuiltInDocumentProperties as NetOffice.OfficeApi.DocumentProperties;
                foreach (NetOffice.OfficeApi.DocumentProperty prop in builtInDocumentProperties)
                {
                    // Only non-empty Title, Subject and Author values replace what the settings
                    // put on the creator; empty ones keep the earlier values.
                    if (prop.Name == "Title" && !string.IsNullOrEmpty((string)prop.Value))
                    {
                        smartCreator.DocumentTitle = (string)prop.Value;
                    }
                    if (prop.Name == "Subject" && !string.IsNullOrEmpty((string)prop.Value))
                    {
                        smartCreator.DocumentSubject = (string)prop.Value;
                    }
                    if (prop.Name == "Author" && !string.IsNullOrEmpty((string)prop.Value))
                    {
                        smartCreator.DocumentAuthor = (string)prop.Value;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure is shown to the user with the error text after a blank line, and the
                // conversion goes on with the values already set.
                string msg = string.Format("{0}{1}{1}{2}", Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                MessageBox.Show(msg, Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // Word is quit without saving and then disposed, only if it was started.
                if (wordApplication != null)
                {
                    wordApplication.Quit(false);
                    wordApplication.Dispose();
                }
            }
        }
    }
}
