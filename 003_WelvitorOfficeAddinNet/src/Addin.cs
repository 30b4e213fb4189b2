/*
 * Connects an Outlook COM add-in to the host and turns Ribbon and Outlook events into PDF-creation
 * requests handled by AddinManagerMSOutlook. OnConnection wraps the host application, reads its
 * major version, builds a map from control ids to localized text, subscribes to explorer,
 * inspector and context-menu events, and loads the PDF settings. The Ribbon then fetches markup
 * through GetCustomUI and its object through OnLoadRibbon. After that, getter callbacks read the
 * shared settings and string map, while action callbacks write the settings and invalidate
 * controls so Office asks the getters again. Hosts older than 2010 also get a classic toolbar and
 * context-menu object. Static registration methods write the COM and Outlook add-in registry keys,
 * and CloseApp disposes the wrappers and saves settings when the explorer closes or the add-in
 * disconnects.
 */
namespace Welvitor.OfficeAddin.Net
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Common.PDFSettings;
    using Common.Utils;
    using Extensibility;
    using MSOutlook;
    using NetOffice.OfficeApi;
    using NetOffice.OutlookApi;
    using NetOffice.OutlookApi.Enums;
    using NetOffice.WordApi;
    using stdole;
    using Utils;
    using Application = NetOffice.OutlookApi.Application;
    using Exception = System.Exception;
    using Explorer = NetOffice.OutlookApi.Explorer;
    using Properties = Welvitor.OfficeAddin.Net.UI.Properties;

    ///<summary>The object for implementing an Add-in.</summary>
    [ProgId("WelvitorPDFProfessional.MSOutlookAddin9")]
    [Guid("20E39D69-CF41-43AB-B8F7-5236988A40B6")]
    [ComVisible(true)]
    public class Addin : IDTExtensibility2, IRibbonExtensibility
    {
        /// <summary>
        /// Each named value equals the leading number of the host's version string, so OnConnection
        /// casts the parsed integer straight to this enum. A major number not listed here becomes
        /// an unnamed value that still compares numerically. For example, 16 counts as at least
        /// Office2010 in every &lt; and &gt;= check below, but it is not equal to Office2013.
        /// </summary>
        private enum OfficeVersion
        {
            /// <summary>
            /// This is the value before OnConnection runs. A failed parse there produces 0 instead,
            /// and both -1 and 0 compare below every named version, so either one takes the
            /// pre-2007 and pre-2010 paths.
            /// </summary>
            Unknown = -1,
            Office2003 = 11,
            Office2007 = 12,
            Office2010 = 14,
            Office2013 = 15
        };

        /// <summary>
        /// The Office registry key for addins.
        /// </summary>
        private const string AddinOfficeRegistryKey = @"Software\Microsoft\Office\Outlook\AddIns\";

        /// <summary>
        /// The office 2007 and below schema.
        /// </summary>
        private const string Office2007AndBelowSchema = @"http://schemas.microsoft.com/office/2006/01/customui";

        /// <summary>
        /// The office 2010 and above schema.
        /// </summary>
        private const string Office2010AndAboveSchema = @"http://schemas.microsoft.com/office/2009/07/customui";

        /// <summary>
        /// The name of the ribbon file.
        /// </summary>
        private const string RibbonUIXml = "RibbonUI.xml";

        //RegistryPath
        public const string ProdId = "WelvitorPDFProfessional.MSOutlookAddin9";
        /// <summary>
        /// Every id from here on is compared with IRibbonControl.Id in the callbacks and used as a
        /// key in mapStrings. Each one has to equal the id of a control in the Ribbon markup, or
        /// its callbacks fall through to their defaults. The ids ending in _Description are never
        /// passed in by Office; GetSupertip builds them by appending "_Description" to a control
        /// id.
        /// </summary>
        private const string WelvitorTabId = "WelvitorTab";
        private const string WelvitorToolBarId = "WelvitorToolBar";
        private const string CreationGroupId = "Creation_Group";
        private const string SplitButtonCreatePDFId = "SplitButton_CreatePDF";
        private const string SplitButtonCreatePDFDescriptionId = "SplitButton_CreatePDF_Description";
        private const string ButtonCreatePdfId = "Button_CreatePDF";
        private const string ButtonCreatePdfDescriptionId = "Button_CreatePDF_Description";
        private const string ButtonCreatePDFFromEmailId = "Button_CreatePDFFromEmail";
        private const string ButtonCreatePDFFromEmailSelectedId = "Button_CreatePDFFromEmailSelected";
        private const string ContextMenuMultipleItemsCreatePDFFromEmailId = "ContextMenuMultipleItemsCreatePDFFromEmail";
        private const string ContextMenuMailItemCreatePDFFromEmailId = "ContextMenuMailItemCreatePDFFromEmail";
        private const string ButtonCreatePDFFromFolderId = "Button_CreatePDFFromFolder";
        private const string ContextMenuFolderCreatePDFFromFolderId = "ContextMenuFolderCreatePDFFromFolder";
        private const string ButtonCreatePDFFromFolderSelectedId = "Button_CreatePDFFromFolderSelected";
        private const string ButtonCreatePDFFromTextSelectedId = "Button_CreatePDFFromTextSelected";
        private const string ButtonCreatePDFFromAttachmentsId = "Button_CreatePDFFromAttachments";
        private const string ButtonCreatePDFFromAttachmentsSelectedId = "Button_CreatePDFFromAttachmentsSelected";
        private const string ContextMenuMultipleItemsCreatePDFFromAttachmentsId = "ContextMenuMultipleItemsCreatePDFFromAttachments";
        private const string ContextMenuMailItemCreatePDFFromAttachmentsId = "ContextMenuMailItemCreatePDFFromAttachments";
        private const string ContextMenuAttachmentsCreatePDFFromAttachmentsId = "ContextMenuAttachmentsCreatePDFFromAttachments";
        private const string ContextMenuTextCreatePDFFromSelectedTextId = "ContextMenuTextCreatePDFFromSelectedText";
        private const string ButtonAttachFileAsPDFId = "Button_AttachFileAsPDF";
        private const string ButtonAttachFileAsPdfDescriptionId = "Button_AttachFileAsPDF_Description";
        private const string CreationSecureCheckboxId = "Creation_Secure_CheckBox";
        private const string CreationSecureCheckboxDescriptionId = "Creation_Secure_CheckBox_Description";
        private const string CreationPdfACheckboxId = "Creation_PDFA_CheckBox";
        private const string CreationPdfACheckboxDescriptionId = "Creation_PDFA_CheckBox_Description";
        private const string CreationTaggedPDFCheckboxId = "Creation_TaggedPDF_CheckBox";
        private const string CreationTaggedPDFCheckboxDescriptionId = "Creation_TaggedPDF_CheckBox_Description";
        private const string OutlookSettingsGroupId = "Outlook_Settings_Group";
        private const string OutlookSettingsLinksCheckboxId = "Outlook_Settings_Links_CheckBox";
        private const string OutlookSettingsLinksCheckboxDescriptionId = "Outlook_Settings_Links_CheckBox_Description";
        private const string OutlookSettingsAttachmentsCheckboxId = "Outlook_Settings_Attachments_CheckBox";
        /// <summary>
        /// The dropdown's item ids are built by GetItemID as this id plus the item index. The three
        /// constants that follow serve only as string-map keys.
        /// </summary>
        private const string OutlookSettingsEmailsToComboboxId = "Outlook_Settings_EmailsTo_ComboBox";
        private const string OutlookSettingsEmailsToPdfPackageId = "Outlook_Settings_EmailsTo_PDFPackage";
        private const string OutlookSettingsEmailsToPdfFilesId = "Outlook_Settings_EmailsTo_PDFFiles";
        private const string OutlookSettingsEmailsToPortfolioId = "Outlook_Settings_EmailsTo_Portfolio";
        private const string GeneralSettingsGroupId = "General_Settings_Group";
        private const string GeneralSettingsOpenCheckboxId = "General_Settings_Open_CheckBox";
        private const string GeneralSettingsOpenCheckboxDescriptionId = "General_Settings_Open_CheckBox_Description";
        private const string GeneralSettingsPromptCheckboxId = "General_Settings_Prompt_CheckBox";
        private const string GeneralSettingsPromptCheckboxDescriptionId = "General_Settings_Prompt_CheckBox_Description";
        private const string GeneralSettingsSummaryCheckboxId = "General_Settings_Summary_CheckBox";
        private const string GeneralSettingsSummaryCheckboxDescriptionId = "General_Settings_Summary_CheckBox_Description";
        private const string ButtonAdvancedId = "Button_Advanced";
        private const string ButtonAdvancedDescriptionId = "Button_Advanced_Description";
        private const string MenuWelvitorId = "Menu_Welvitor";
        private const string MenuCreatePdfId = "Menu_CreatePDF";
        private const string MenuCreateSecurePdfId = "Menu_CreateSecurePDF";
        private const string MenuCreatePdfAndEmailId = "Menu_CreatePDFAndEmail";
        private const string MenuSettingsId = "Menu_Settings";

        #region Properties

        /// <summary>
        /// IntPtr is 8 bytes in a 64-bit process and 4 in a 32-bit one.
        /// Suppress64BitHostApplication is the only reader.
        /// </summary>
        public bool Is64BitProcess
        {
            get
            {
                return IntPtr.Size == 8;
            }
        }

        /// <summary>
        /// This NetOffice wrapper around the host COM object is created first in OnConnection and
        /// disposed in CloseApp.
        /// </summary>
        public Application OutlookApplication { get; private set; }

        /// <summary>
        /// Set once in OnConnection. It decides between Ribbon and classic UI, how the active
        /// inspector or explorer is found, whether the tab label is upper-cased, and whether
        /// context-menu entries are visible.
        /// </summary>
        private OfficeVersion applicationVersion = OfficeVersion.Unknown;

        /// <summary>
        /// This is the explorer that was active at connection, not necessarily the current one. Its
        /// events drive IsActiveExplorerInFocus, its close ends the add-in, and GetLabel reads its
        /// CurrentFolder for the folder context-menu label.
        /// </summary>
        public Explorer ActiveExplorer { get; private set; }

        /// <summary>
        /// Holds SettingsCreatePDF, which the callbacks cast to SettingsOutlook, and
        /// SettingsSecurePDF, and it performs the conversions. It must exist before
        /// InitOfficeSettings and before any Ribbon action.
        /// </summary>
        public AddinManagerMSOutlook AMOutlook { get; private set; }

        /// <summary>
        /// Null until Outlook calls OnLoadRibbon. The event handlers use ?. because they can fire
        /// before then. The action callbacks call it directly because they run from the Ribbon
        /// itself.
        /// </summary>
        public IRibbonUI RibbonUi { get; private set; }

        /// <summary>
        /// Set when an attachment context menu opens with at least one attachment, and cleared when
        /// any context menu closes. It is public so other code can read it while such a menu is
        /// open.
        /// </summary>
        public AttachmentSelection SelectedAttachments { get; private set; }

        /// <summary>
        /// Holds localized text keyed by control id and is filled by FillStringMap. Lookups through
        /// the indexer throw KeyNotFoundException for an id with no entry.
        /// </summary>
        private Dictionary<string, string> mapStrings;

        /// <summary>
        /// Becomes true at connection when an explorer exists and on each explorer Activate, and
        /// false on Deactivate. GetActiveContext returns the explorer only while this is true.
        /// </summary>
        private bool IsActiveExplorerInFocus { get; set; }

        /// <summary>
        /// Created only for hosts older than 2010 and set to null again in CloseApp.
        /// </summary>
        private ContextMenu contextMenu;

        /// <summary>
        /// Created in OnStartupComplete for hosts older than 2010 and null otherwise, which
        /// MailItemOnCloseEvent checks before use.
        /// </summary>
        private ClassicUI classicUI;

        #endregion

        #region Connection and Disconnection

        /// <summary>
        /// The order of steps matters. The version is parsed before FillStringMap, which reads it
        /// for the tab label, and before the ContextMenu decision. AMOutlook is built before
        /// InitOfficeSettings uses it. An exception stops the remaining steps, shows a message box,
        /// and leaves the add-in loaded with whatever state was already set.
        /// </summary>
        void IDTExtensibility2.OnConnection(object Application, ext_ConnectMode ConnectMode, object AddInInst, ref Array custom)
        {
            try
            {
                // Wraps the raw host object in a NetOffice Application with no parent wrapper.
                this.OutlookApplication = new Application(null, Application);

                int version;
                // Only the text before the first dot is parsed. If TryParse fails, version stays
                // 0.
                int.TryParse(this.OutlookApplication.Version.Split('.')[0], out version);
                this.applicationVersion = (OfficeVersion)version;

                // Runs before FillStringMap reads the resource strings in Properties.Strings.
                CultureHelper.InitializeCulture();
                FillStringMap();

                // These two subscriptions keep SelectedAttachments in step with the attachment
                // context menu.
                this.OutlookApplication.AttachmentContextMenuDisplayEvent += new Application_AttachmentContextMenuDisplayEventHandler(this.OnAttachmentContextMenuDisplay);
                this.OutlookApplication.ContextMenuCloseEvent += new Application_ContextMenuCloseEventHandler(this.OnContextMenuClose);

                // Returns null when Outlook starts without an explorer window. In that case no
                // explorer events are hooked and the focus flag stays false.
                this.ActiveExplorer = this.OutlookApplication.ActiveExplorer();
                if (this.ActiveExplorer != null)
                {
                    this.ActiveExplorer.ActivateEvent += new Explorer_ActivateEventHandler(this.OnActivate);
                    this.ActiveExplorer.DeactivateEvent += new Explorer_DeactivateEventHandler(this.OnDeactivate);
                    this.ActiveExplorer.CloseEvent += new Explorer_CloseEventHandler(this.OnClose);
                    this.IsActiveExplorerInFocus = true;
                }

                // Every inspector opened after connection goes through OnOpenInspector, which
                // hooks its activate and mail close events.
                this.OutlookApplication.Inspectors.NewInspectorEvent += new Inspectors_NewInspectorEventHandler(this.OnOpenInspector);

                // Constructed with this add-in as its argument, after the event subscriptions and
                // before the settings are initialized.
                this.AMOutlook = new AddinManagerMSOutlook(this);

                // Defaults are assigned here and then Load runs, so stored values replace the
                // defaults.
                this.InitOfficeSettings();

                // Hosts older than 2010, including an unrecognized version below 2007, get the
                // ContextMenu object.
                if (this.applicationVersion < OfficeVersion.Office2010)
                {
                    this.contextMenu = new ContextMenu(this);
                }
            }
            catch (Exception ex)
            {
                // Produces the header text, a blank line (two NewLine values), and then the
                // exception message.
                string exceptionMessage = string.Format("{0}{1}{1}{2}", Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                MessageBox.Show(exceptionMessage, Properties.Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Can be the second call to CloseApp if the captured explorer has already closed.
        /// </summary>
        void IDTExtensibility2.OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom)
        {
            this.CloseApp();
        }

        /// <summary>
        /// The classic toolbar is built here rather than in OnConnection, once Outlook has finished
        /// starting, for the same pre-2010 hosts that got ContextMenu.
        /// </summary>
        void IDTExtensibility2.OnStartupComplete(ref Array custom)
        {
            try
            {
                if (this.applicationVersion < OfficeVersion.Office2010)
                {
                    this.classicUI = new ClassicUI(this);
                    this.classicUI.SetupClassicGui();
                }
            }
            catch (Exception ex)
            {
                // The inner exception's message is shown when it exists and is not empty;
                // otherwise the outer exception's message is used.
                string exceptionMessage = ex.InnerException != null && !string.IsNullOrEmpty(ex.InnerException.Message) ? ex.InnerException.Message : ex.Message;
                exceptionMessage = string.Format("{0}{1}{1}{2}", Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, exceptionMessage);
                MessageBox.Show(exceptionMessage, Properties.Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region IDTExtensibility2

        /// <summary>
        /// An empty body is enough here; the method exists to satisfy IDTExtensibility2.
        /// </summary>
        void IDTExtensibility2.OnAddInsUpdate(ref Array custom)
        {
        }

        /// <summary>
        /// Also empty and present only for the interface.
        /// </summary>
        void IDTExtensibility2.OnBeginShutdown(ref Array custom)
        {
        }

        #endregion

        #region IRibbonExtensibility

        /// <summary>
        /// Returns the same markup whatever RibbonID is passed. On failure it shows the error and
        /// returns an empty string.
        /// </summary>
        public string GetCustomUI(string RibbonID)
        {
            try
            {
                // The markup is loaded by the name held in RibbonUIXml.
                var ribbonXml = Utilities.ReadString(RibbonUIXml);
                if (this.applicationVersion < OfficeVersion.Office2010)
                {
                    // Older hosts need the 2006 namespace and no contextMenus element, so the
                    // markup is rewritten before it is returned.
                    return this.DowngradeRibbonXmlTo2007(ribbonXml);
                }
                return ribbonXml;
            }
            catch (Exception ex)
            {
                string exceptionMessage = string.Format("{0}{1}{1}{2}", Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                MessageBox.Show(exceptionMessage, Properties.Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return string.Empty;
            }
        }

        #endregion

        #region COM Registration

        /// <summary>
        /// Registers the add-in for COM and with Outlook.
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterFunction(Type type)
        {
            try
            {
                // The CodeBase of the assembly that contains Addin is what both InprocServer32
                // keys point to.
                Assembly asm = System.Reflection.Assembly.GetAssembly(typeof(Addin));

                //CodeBase definition is required to true-up Interop.OutlookApi.dll need to be shipped same folder
                //otherwise Outlook can not find the assembly and this add-in would not be loaded.
                var addinkey32 = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("CLSID\\{" + type.GUID.ToString().ToUpper() + "}\\InprocServer32\\1.0.0.0");
                addinkey32.SetValue("CodeBase", asm.CodeBase);
                addinkey32.Close();

                var addinkey = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("CLSID\\{" + type.GUID.ToString().ToUpper() + "}\\InprocServer32");
                addinkey.SetValue("CodeBase", asm.CodeBase);
                addinkey.Close();

                // The default value is written only when the key has none, so an existing value is
                // never overwritten.
                var regkeyInterface = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("Interface\\{000C0601-0000-0000-C000-000000000046}");
                var stringValue = regkeyInterface.GetValue("") as string;
                if (stringValue == null)
                {
                    regkeyInterface.SetValue("", "Office .NET Framework Lockback Bypass Key");
                }
                regkeyInterface.Close();

                // The Programmable subkey is created empty and closed at once.
                Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("CLSID\\{" + type.GUID.ToString().ToUpper() + "}\\Programmable").Close();

                // The key is created under HKEY_CURRENT_USER, so registration applies to the
                // current user. It is then reopened writable for the values. LoadBehavior 3
                // requests that Outlook load the add-in at startup.
                Microsoft.Win32.RegistryKey officeAddinKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(AddinOfficeRegistryKey + ProdId);
                officeAddinKey.Close();
                officeAddinKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(AddinOfficeRegistryKey + ProdId, true);
                officeAddinKey.SetValue("LoadBehavior", 3);
                officeAddinKey.SetValue("FriendlyName", Properties.Strings.AddinFriendlyName);
                officeAddinKey.SetValue("Description", Properties.Strings.AddinDescription);
                officeAddinKey.Close();
            }
            catch (Exception ex)
            {
                string exceptionMessage = string.Format("{0}{1}{1}{2}", Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                MessageBox.Show(exceptionMessage, Properties.Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes the add-in registration.
        /// </summary>
        [ComUnregisterFunction]
        public static void UnregisterFunction(Type type)
        {
            try
            {
                // Only these two keys are removed. Passing false means a missing key raises no
                // exception. The CodeBase values and the interface key written by RegisterFunction
                // are left as they are.
                Microsoft.Win32.Registry.ClassesRoot.DeleteSubKey("CLSID\\{" + type.GUID.ToString().ToUpper() + "}\\Programmable", false);
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKey(AddinOfficeRegistryKey + ProdId, false);
            }
            catch (Exception ex)
            {
                string exceptionMessage = string.Format("{0}{1}{1}{2}", Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                MessageBox.Show(exceptionMessage, Properties.Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// True when the active inspector shows a MailItem whose Sent flag is false, which covers
        /// new messages and drafts. On 2007 and later the context argument is ignored, as
        /// GetActiveInspector explains.
        /// </summary>
        public bool IsComposedEmail(object context)
        {
            _Inspector inspector = this.GetActiveInspector(context);
            return inspector != null
                && inspector.CurrentItem is MailItem
                && !(inspector.CurrentItem as MailItem).Sent;
        }

        /// <summary>
        /// A message with an empty or null ConversationIndex is treated as new.
        /// </summary>
        public bool IsNewEmail(object context)
        {
            _Inspector inspector = this.GetActiveInspector(context);
            return inspector != null
                && inspector.CurrentItem is MailItem
                && string.IsNullOrEmpty((inspector.CurrentItem as MailItem).ConversationIndex);
        }

        /// <summary>
        /// On 2007 and later the answer comes from GetActiveContext, and when that returns an
        /// explorer the as-cast gives null. On earlier hosts the context argument, typically
        /// control.Context, is used as-is.
        /// </summary>
        public _Inspector GetActiveInspector(object context)
        {
            if (this.applicationVersion >= OfficeVersion.Office2007)
            {
                return this.GetActiveContext() as _Inspector;
            }
            return context as _Inspector;
        }

        /// <summary>
        /// Works the same way as GetActiveInspector, but casts to Explorer. On 2007 and later it
        /// yields null whenever an inspector is active.
        /// </summary>
        public Explorer GetActiveExplorer(object context)
        {
            if (this.applicationVersion >= OfficeVersion.Office2007)
            {
                return this.GetActiveContext() as Explorer;
            }
            return context as Explorer;
        }

        /// <summary>
        /// The explorer is returned only while the focus flag is set. Otherwise the active
        /// inspector is returned, but only if it holds a MailItem. For example, with the explorer
        /// deactivated and an appointment open, the result is null.
        /// </summary>
        public object GetActiveContext()
        {
            var explorer = this.IsActiveExplorerInFocus ? this.OutlookApplication.ActiveExplorer() : null;
            if (explorer != null)
            {
                return explorer;
            }

            var inspector = this.OutlookApplication.ActiveInspector();
            if (inspector != null && !(inspector.CurrentItem is MailItem))
            {
                inspector = null;
            }
            return inspector;
        }

        /// <summary>
        /// Returns the inspector's Word editor as a Word Document for mail items, and null for
        /// everything else. The cast assumes WordEditor returns a Document object.
        /// </summary>
        public Document WordEditor(object context)
        {
            var currentInspector = this.GetActiveInspector(context);
            if (currentInspector != null && currentInspector.CurrentItem is MailItem)
            {
                return (Document)currentInspector.WordEditor;
            }
            return null;
        }

        /// <summary>
        /// In a 64-bit process it shows the information message and returns true. In a 32-bit
        /// process it shows nothing and returns false.
        /// </summary>
        public bool Suppress64BitHostApplication()
        {
            if (this.Is64BitProcess)
            {
                string message = string.Format(Properties.Strings.Msg_Info_Suppress64BitHostApplication);
                MessageBox.Show(message, Properties.Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }

            return false;
        }
        #endregion

        #region App Events
        private void OnAttachmentContextMenuDisplay(CommandBar commandBar, AttachmentSelection attachments)
        {
            // An empty selection leaves the previous value in place. OnContextMenuClose clears it
            // anyway.
            if (attachments.Count > 0)
            {
                this.SelectedAttachments = attachments;
            }
        }

        /// <summary>
        /// Any context menu closing clears the selection, not only the attachment menu.
        /// </summary>
        private void OnContextMenuClose(OlContextMenu olContextMenu)
        {
            this.SelectedAttachments = null;
        }
        #endregion

        #region Explorer Events

        /// <summary>
        /// Regaining focus can change whether text is selected, so the text-selection button is
        /// told to re-query GetEnabled.
        /// </summary>
        private void OnActivate()
        {
            this.IsActiveExplorerInFocus = true;
            this.RibbonUi?.InvalidateControl(ButtonCreatePDFFromTextSelectedId);
        }

        private void OnDeactivate()
        {
            this.IsActiveExplorerInFocus = false;
        }

        /// <summary>
        /// Closing the explorer captured at connection runs the full shutdown in CloseApp.
        /// </summary>
        private void OnClose()
        {
            this.CloseApp();
        }
        #endregion

        #region MailInspector Events

        /// <summary>
        /// Only mail inspectors get the classic inspector toolbar, the activate hook and the close
        /// hook. The whole Ribbon is invalidated for every new inspector so that the visibility and
        /// label getters run again.
        /// </summary>
        private void OnOpenInspector(_Inspector inspector)
        {
            if (inspector.CurrentItem is MailItem)
            {
                // The classic inspector toolbar is set up only for hosts below 2007. That code
                // relies on classicUI having been built in OnStartupComplete.
                if (this.applicationVersion < OfficeVersion.Office2007)
                {
                    this.classicUI.SetupClassicGuiInInspector(inspector);
                }

                ((Inspector)inspector).ActivateEvent += new Inspector_ActivateEventHandler(this.InspectorOnActivateEvent);
                // InspectorDataHolder keeps a per-inspector record. When it returns no record, no
                // close hook is attached.
                InspectorData data = InspectorDataHolder.GetData(inspector);
                if (data != null)
                {
                    data.ActiveMailItem = inspector.CurrentItem as MailItem;
                    // The lambda captures the inspector so the close handler knows which one is
                    // closing. The delegate is stored in CloseEventHandler so MailItemOnCloseEvent
                    // can remove that exact instance.
                    data.ActiveMailItem.CloseEvent += data.CloseEventHandler = (ref bool cancel) => this.MailItemOnCloseEvent(inspector, ref cancel);
                }
            }

            this.RibbonUi?.Invalidate();
        }

        private void InspectorOnActivateEvent()
        {
            // Activating an inspector can change the text selection, so only that button's enabled
            // state is refreshed.
            this.RibbonUi?.InvalidateControl(ButtonCreatePDFFromTextSelectedId);
        }

        /// <summary>
        /// Releases the classic toolbar resources, unhooks the mail close and inspector activate
        /// events, and then drops the per-inspector record. The cancel argument is not changed, so
        /// the close goes ahead.
        /// </summary>
        private void MailItemOnCloseEvent(_Inspector closingInspector, ref bool cancel)
        {
            if (this.classicUI != null)
            {
                this.classicUI.ReleaseInspectorResources(closingInspector);
            }

            InspectorData data = InspectorDataHolder.GetData(closingInspector);
            if (data != null)
            {
                data.ActiveMailItem.CloseEvent -= data.CloseEventHandler;
            }

            ((Inspector)closingInspector).ActivateEvent -= new Inspector_ActivateEventHandler(this.InspectorOnActivateEvent);
            // The record is removed last because the steps above read its ActiveMailItem and
            // CloseEventHandler.
            InspectorDataHolder.RemoveData(closingInspector);
        }
        #endregion

        #region Callbacks

        /// <summary>
        /// Each source-specific button first stores its source in PDFDataSource and then runs
        /// CreatePDF. The main Create PDF button reuses whatever source is stored. For example,
        /// clicking the folder button sets Folder; invalidating ButtonCreatePdfId makes UpdateImage
        /// show the folder image, and a later click on the main button converts a folder again. Any
        /// failure is shown in a message box.
        /// </summary>
        public void OnAction(IRibbonControl control)
        {
            try
            {
                // Ids not listed here do nothing.
                switch (control.Id)
                {
                    case ButtonCreatePdfId:
                        this.AMOutlook.CreatePDF();
                        break;
                    case ButtonCreatePDFFromEmailSelectedId:
                    case ButtonCreatePDFFromEmailId:
                    case ContextMenuMultipleItemsCreatePDFFromEmailId:
                    case ContextMenuMailItemCreatePDFFromEmailId:
                        ((SettingsOutlook)this.AMOutlook.SettingsCreatePDF).PDFDataSource = PDFDataSourceEnum.Email;
                        this.RibbonUi.InvalidateControl(ButtonCreatePdfId);
                        this.AMOutlook.CreatePDF();
                        break;
                    case ButtonCreatePDFFromFolderSelectedId:
                    case ButtonCreatePDFFromFolderId:
                    case ContextMenuFolderCreatePDFFromFolderId:
                        ((SettingsOutlook)this.AMOutlook.SettingsCreatePDF).PDFDataSource = PDFDataSourceEnum.Folder;
                        this.RibbonUi.InvalidateControl(ButtonCreatePdfId);
                        this.AMOutlook.CreatePDF();
                        break;
                    case ButtonCreatePDFFromTextSelectedId:
                    case ContextMenuTextCreatePDFFromSelectedTextId:
                        ((SettingsOutlook)this.AMOutlook.SettingsCreatePDF).PDFDataSource = PDFDataSourceEnum.Text;
                        this.RibbonUi.InvalidateControl(ButtonCreatePdfId);
                        this.AMOutlook.CreatePDF();
                        break;
                    case ButtonCreatePDFFromAttachmentsSelectedId:
                    case ButtonCreatePDFFromAttachmentsId:
                    case ContextMenuMultipleItemsCreatePDFFromAttachmentsId:
                    case ContextMenuMailItemCreatePDFFromAttachmentsId:
                        ((SettingsOutlook)this.AMOutlook.SettingsCreatePDF).PDFDataSource = PDFDataSourceEnum.Attachments;
                        this.RibbonUi.InvalidateControl(ButtonCreatePdfId);
                        this.AMOutlook.CreatePDF();
                        break;
                    // Only the attachment context menu uses SelectedAttachments as its source,
                    // which is the selection captured in OnAttachmentContextMenuDisplay.
                    case ContextMenuAttachmentsCreatePDFFromAttachmentsId:
                        ((SettingsOutlook)this.AMOutlook.SettingsCreatePDF).PDFDataSource = PDFDataSourceEnum.SelectedAttachments;
                        this.RibbonUi.InvalidateControl(ButtonCreatePdfId);
                        this.AMOutlook.CreatePDF();
                        break;
                    case ButtonAttachFileAsPDFId:
                        // The attach action runs only while an unsent mail is open in the active
                        // inspector.
                        if (this.IsComposedEmail(control.Context))
                        {
                            this.AMOutlook.CreatePDFAndSend();
                        }
                        break;
                    case ButtonAdvancedId:
                        this.AMOutlook.ShowAdvancedSettingsDialog();
                        break;
                }
            }
            catch (Exception ex)
            {
                string exceptionMessage = string.Format("{0}{1}{1}{2}", Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                MessageBox.Show(exceptionMessage, Properties.Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the matching setting and then invalidates the control so Office reads it back
        /// through GetPressed. The values are saved by CloseApp. Unknown ids change nothing but are
        /// still invalidated.
        /// </summary>
        public void CheckBoxAction(IRibbonControl control, bool pressed)
        {
            switch (control.Id)
            {
                case CreationSecureCheckboxId:
                    this.AMOutlook.SettingsCreatePDF.CreationSecure = pressed;
                    break;
                case CreationPdfACheckboxId:
                    this.AMOutlook.SettingsCreatePDF.CreationPDFA = pressed;
                    break;
                case CreationTaggedPDFCheckboxId:
                    this.AMOutlook.SettingsCreatePDF.CreationTaggedPDF = pressed;
                    break;
                case OutlookSettingsLinksCheckboxId:
                    ((SettingsOutlook)this.AMOutlook.SettingsCreatePDF).ConvertLinks = pressed;
                    break;
                case OutlookSettingsAttachmentsCheckboxId:
                    ((SettingsOutlook)this.AMOutlook.SettingsCreatePDF).EmbedAttachments = pressed;
                    break;
                case GeneralSettingsOpenCheckboxId:
                    this.AMOutlook.SettingsCreatePDF.OpenPDFFileAfterCreation = pressed;
                    break;
                case GeneralSettingsPromptCheckboxId:
                    this.AMOutlook.SettingsCreatePDF.PromptForFilename = pressed;
                    break;
                case GeneralSettingsSummaryCheckboxId:
                    this.AMOutlook.SettingsCreatePDF.ConvertDocumentSummary = pressed;
                    break;
            }
            this.RibbonUi.InvalidateControl(control.Id);
        }

        /// <summary>
        /// Mirrors CheckBoxAction id for id and returns false for any id it does not know.
        /// </summary>
        public bool GetPressed(IRibbonControl control)
        {
            switch (control.Id)
            {
                case CreationSecureCheckboxId:
                    return this.AMOutlook.SettingsCreatePDF.CreationSecure;
                case CreationPdfACheckboxId:
                    return this.AMOutlook.SettingsCreatePDF.CreationPDFA;
                case CreationTaggedPDFCheckboxId:
                    return this.AMOutlook.SettingsCreatePDF.CreationTaggedPDF;
                case OutlookSettingsLinksCheckboxId:
                    return ((SettingsOutlook)this.AMOutlook.SettingsCreatePDF).ConvertLinks;
                case OutlookSettingsAttachmentsCheckboxId:
                    return ((SettingsOutlook)this.AMOutlook.SettingsCreatePDF).EmbedAttachments;
                case GeneralSettingsOpenCheckboxId:
                    return this.AMOutlook.SettingsCreatePDF.OpenPDFFileAfterCreation;
                case GeneralSettingsPromptCheckboxId:
                    return this.AMOutlook.SettingsCreatePDF.PromptForFilename;
                case GeneralSettingsSummaryCheckboxId:
                    return this.AMOutlook.SettingsCreatePDF.ConvertDocumentSummary;
            }
            return false;
        }

        public void DropDownAction(IRibbonControl control, string selectedId, int selectedIndex)
        {
            switch (control.Id)
            {
                case OutlookSettingsEmailsToComboboxId:
                    ((SettingsOutlook)this.AMOutlook.SettingsCreatePDF).MultipleEmailsTo = (MultipleEmailsMode)selectedIndex;
                    this.RibbonUi.InvalidateControl(control.Id);
                    break;
            }
        }

        /// <summary>
        /// Reads the named bitmap and converts it to the IPictureDisp form that Office expects for
        /// images.
        /// </summary>
        public IPictureDisp GetImage(string imageName)
        {
            return ImageUtilities.ImageToPictureDisp(ImageUtilities.ReadBitmap(imageName));
        }

        /// <summary>
        /// Starts from the email image. Only ButtonCreatePdfId changes it, based on the stored
        /// source: Folder, Text and Attachments get their own images, while any other source, and
        /// every other control id, keeps the email image.
        /// </summary>
        public Bitmap UpdateImage(IRibbonControl control)
        {
            string imageName = "create_pdf_from_email.png";
            switch (control.Id)
            {
                case ButtonCreatePdfId:
                    switch (((SettingsOutlook)this.AMOutlook.SettingsCreatePDF).PDFDataSource)
                    {
                        case PDFDataSourceEnum.Folder:
                            imageName = "create_pdf_from_folder.png";
                            break;
                        case PDFDataSourceEnum.Text:
                            imageName = "create_pdf_from_selected_text.png";
                            break;
                        case PDFDataSourceEnum.Attachments:
                            imageName = "create_pdf_from_attachments.png";
                            break;
                    }
                    break;
            }
            return ImageUtilities.ReadBitmap(imageName);
        }

        /// <summary>
        /// For three buttons the label depends on whether an explorer is active: with an explorer
        /// the Selected variant is used, otherwise the plain one. The folder context-menu entry
        /// returns early with the captured explorer's folder name inserted into its placeholder.
        /// All other ids look up their own entry.
        /// </summary>
        public string GetLabel(IRibbonControl control)
        {
            string id;
            var explorer = this.GetActiveExplorer(control.Context);
            switch (control.Id)
            {
                case ButtonCreatePDFFromEmailId:
                    id = explorer == null ? ButtonCreatePDFFromEmailId : ButtonCreatePDFFromEmailSelectedId;
                    break;
                case ButtonCreatePDFFromFolderId:
                    id = explorer != null ? ButtonCreatePDFFromFolderSelectedId : ButtonCreatePDFFromFolderId;
                    break;
                case ContextMenuFolderCreatePDFFromFolderId:
                    id = ContextMenuFolderCreatePDFFromFolderId;
                    return string.Format(this.mapStrings[id], this.ActiveExplorer.CurrentFolder.Name);
                case ButtonCreatePDFFromAttachmentsId:
                    id = explorer == null ? ButtonCreatePDFFromAttachmentsId : ButtonCreatePDFFromAttachmentsSelectedId;
                    break;
                default:
                    id = control.Id;
                    break;
            }
            return this.mapStrings[id];
        }

        /// <summary>
        /// Uses the same text as the control's own entry in the map, not the context-dependent
        /// label.
        /// </summary>
        public string GetScreentip(IRibbonControl control)
        {
            return this.mapStrings[control.Id];
        }

        /// <summary>
        /// Returns the description for the control id plus a space; a control with no description
        /// gets a single space. For the main Create PDF button, the label of the current source is
        /// appended. For example, the Text source gives the Create PDF description, a space, and
        /// then the selected-text button label.
        /// </summary>
        public string GetSupertip(IRibbonControl control)
        {
            string descriptionId = control.Id + "_Description";
            string description = (this.mapStrings.ContainsKey(descriptionId) ? this.mapStrings[descriptionId] : string.Empty) + " ";
            switch (control.Id)
            {
                case ButtonCreatePdfId:
                    switch (((SettingsOutlook)this.AMOutlook.SettingsCreatePDF).PDFDataSource)
                    {
                        case PDFDataSourceEnum.Folder:
                            return description + this.mapStrings[ButtonCreatePDFFromFolderId];
                        case PDFDataSourceEnum.Text:
                            return description + this.mapStrings[ButtonCreatePDFFromTextSelectedId];
                        case PDFDataSourceEnum.Attachments:
                            return description + this.mapStrings[ButtonCreatePDFFromAttachmentsId];
                        default:
                            return description + this.mapStrings[ButtonCreatePDFFromEmailId];
                    }
            }
            return description;
        }

        public int GetItemCount(IRibbonControl control)
        {
            int itemCount = 0;
            // EndsWith lets ids that carry a prefix before the combobox id match as well. Every
            // other control reports zero items.
            if (control.Id.EndsWith(OutlookSettingsEmailsToComboboxId))
            {
                itemCount = 2;
            }
            return itemCount;
        }

        /// <summary>
        /// Maps index 0, 1 and 2 to the three localized mode names. Any other index, or a different
        /// control, yields an empty string.
        /// </summary>
        public string GetItemLabel(IRibbonControl control, int index)
        {
            string label = string.Empty;
            if (control.Id.EndsWith(OutlookSettingsEmailsToComboboxId))
            {
                switch (index)
                {
                    case 0:
                        label = Properties.Strings.Outlook_Settings_EmailsTo_PDFFiles;
                        break;
                    case 1:
                        label = Properties.Strings.Outlook_Settings_EmailsTo_PDFPackage;
                        break;
                    case 2:
                        label = Properties.Strings.Outlook_Settings_EmailsTo_Portfolio;
                        break;
                }
            }
            return label;
        }

        public string GetItemID(IRibbonControl control, int index)
        {
            string itemId = string.Empty;
            if (control.Id.EndsWith(OutlookSettingsEmailsToComboboxId))
            {
                // Index 1, for example, gives "Outlook_Settings_EmailsTo_ComboBox1".
                itemId = OutlookSettingsEmailsToComboboxId + index;
            }
            return itemId;
        }

        public string GetSelectedItemID(IRibbonControl control)
        {
            // The mode's number is written with invariant culture so it has the same digits
            // GetItemID uses. A mode with value 1 selects "Outlook_Settings_EmailsTo_ComboBox1".
            string selectedIndex = ((int)((SettingsOutlook)this.AMOutlook.SettingsCreatePDF).MultipleEmailsTo).ToString(CultureInfo.InvariantCulture);
            if (control.Id.EndsWith(OutlookSettingsEmailsToComboboxId))
            {
                return OutlookSettingsEmailsToComboboxId + selectedIndex;
            }
            return selectedIndex;
        }

        public bool GetEnabled(IRibbonControl control)
        {
            switch (control.Id)
            {
                // The active inspector is activated before the manager is asked whether the active
                // mail item has selected text. Every other control is always enabled.
                case ButtonCreatePDFFromTextSelectedId:
                    _Inspector currentInspector = this.GetActiveInspector(control.Context);
                    if (currentInspector != null)
                    {
                        currentInspector.Activate();
                    }
                    return this.AMOutlook.IsActiveMailItemTextSelected();
                default:
                    break;
            }

            return true;
        }

        /// <summary>
        /// The tab is visible when an explorer or an inspector is active. The attach button appears
        /// only in an unsent-mail inspector, and the split button is hidden there. The folder
        /// button is always hidden. The mail and folder context-menu entries appear from 2010 on.
        /// </summary>
        public bool GetVisible(IRibbonControl control)
        {
            var explorer = this.GetActiveExplorer(control.Context);
            var inspector = this.GetActiveInspector(control.Context);
            var isComposed = this.IsComposedEmail(control.Context);
            switch (control.Id)
            {
                case ButtonAttachFileAsPDFId:
                    if (inspector != null)
                    {
                        return isComposed;
                    }
                    else
                    {
                        return false;
                    }
                case WelvitorTabId:
                    if (explorer == null)
                    {
                        return inspector != null;
                    }
                    else
                    {
                        return true;
                    }
                case SplitButtonCreatePDFId:
                    return !isComposed;
                case ButtonCreatePDFFromFolderId:
                    return false;
                case ContextMenuFolderCreatePDFFromFolderId:
                case ContextMenuMailItemCreatePDFFromEmailId:
                case ContextMenuMailItemCreatePDFFromAttachmentsId:
                case ContextMenuMultipleItemsCreatePDFFromEmailId:
                case ContextMenuMultipleItemsCreatePDFFromAttachmentsId:
                    return this.applicationVersion >= OfficeVersion.Office2010;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Called by Office once the markup from GetCustomUI is loaded. From then on RibbonUi can
        /// be used to invalidate controls.
        /// </summary>
        public void OnLoadRibbon(IRibbonUI ribbon)
        {
            this.RibbonUi = ribbon;
        }
        #endregion

        #region PrivateMethods
        /// <summary>
        /// Keys are the control ids above, and the values come from the localized resources. The
        /// context-menu entries combine the Create PDF label, a space, and the source label, so
        /// they read as one phrase.
        /// </summary>
        private void FillStringMap()
        {
            this.mapStrings = new Dictionary<string, string>();
            this.mapStrings[WelvitorToolBarId] = Properties.Strings.WelvitorToolBar;
            // Upper-casing applies only when the version equals Office2013. Version 16, for
            // example, keeps the resource text unchanged.
            this.mapStrings[WelvitorTabId] = this.applicationVersion == OfficeVersion.Office2013 ? Properties.Strings.WelvitorTab.ToUpper() : Properties.Strings.WelvitorTab;
            this.mapStrings[CreationGroupId] = Properties.Strings.Creation_Group;
            this.mapStrings[SplitButtonCreatePDFId] = Properties.Strings.Button_SplitButtonCreatePDF;
            this.mapStrings[SplitButtonCreatePDFDescriptionId] = Properties.Strings.Button_SplitButtonCreatePDF_Description;
            this.mapStrings[ButtonCreatePdfId] = Properties.Strings.Button_CreatePDF;
            this.mapStrings[ButtonCreatePdfDescriptionId] = Properties.Strings.Button_CreatePDF_Description;
            //PDF from Email
            this.mapStrings[ButtonCreatePDFFromEmailId] = Properties.Strings.Button_CreatePDFFromEmail;
            this.mapStrings[ButtonCreatePDFFromEmailSelectedId] = Properties.Strings.Button_CreatePDFFromEmailSelected;
            this.mapStrings[ContextMenuMultipleItemsCreatePDFFromEmailId] = Properties.Strings.Button_CreatePDF + " " + Properties.Strings.Button_CreatePDFFromEmailSelected;
            this.mapStrings[ContextMenuMailItemCreatePDFFromEmailId] = Properties.Strings.Button_CreatePDF + " " + Properties.Strings.Button_CreatePDFFromEmail;
            //PDF from Folder
            this.mapStrings[ButtonCreatePDFFromFolderId] = Properties.Strings.Button_CreatePDFFromFolder;
            this.mapStrings[ButtonCreatePDFFromFolderSelectedId] = Properties.Strings.Button_CreatePDFFromFolderSelected;
            // The quoted {0} is filled by GetLabel with the current folder's name.
            this.mapStrings[ContextMenuFolderCreatePDFFromFolderId] = Properties.Strings.Button_CreatePDF + " " + Properties.Strings.Button_CreatePDFFromFolder + " \"{0}\"";
            //PDF from selected text
            this.mapStrings[ButtonCreatePDFFromTextSelectedId] = Properties.Strings.Button_CreatePDFFromTextSelected;
            //PDF from attachments
            this.mapStrings[ButtonCreatePDFFromAttachmentsId] = Properties.Strings.Button_CreatePDFFromAttachments;
            this.mapStrings[ButtonCreatePDFFromAttachmentsSelectedId] = Properties.Strings.Button_CreatePDFFromAttachmentsSelected;
            this.mapStrings[ContextMenuMultipleItemsCreatePDFFromAttachmentsId] = Properties.Strings.Button_CreatePDF + " " + Properties.Strings.Button_CreatePDFFromAttachmentsSelected;
            this.mapStrings[ContextMenuMailItemCreatePDFFromAttachmentsId] = Properties.Strings.Button_CreatePDF + " " + Properties.Strings.Button_CreatePDFFromAttachments;
            this.mapStrings[ContextMenuAttachmentsCreatePDFFromAttachmentsId] = Properties.Strings.Button_CreatePDFFromSelectedAttachments;
            //PDF from selected text
            this.mapStrings[ContextMenuTextCreatePDFFromSelectedTextId] = Properties.Strings.Button_CreatePDF + " " + Properties.Strings.Button_CreatePDFFromTextSelected;
            this.mapStrings[ButtonAttachFileAsPDFId] = Properties.Strings.Button_AttachFileAsPDF;
            this.mapStrings[ButtonAttachFileAsPdfDescriptionId] = Properties.Strings.Button_AttachFileAsPDF_Description;
            this.mapStrings[CreationSecureCheckboxId] = Properties.Strings.Creation_Secure_CheckBox;
            this.mapStrings[CreationSecureCheckboxDescriptionId] = Properties.Strings.Creation_Secure_CheckBox_Description;
            this.mapStrings[CreationPdfACheckboxId] = Properties.Strings.Creation_PDFA_CheckBox;
            this.mapStrings[CreationPdfACheckboxDescriptionId] = Properties.Strings.Creation_PDFA_CheckBox_Description;
            this.mapStrings[CreationTaggedPDFCheckboxId] = Properties.Strings.Creation_TaggedPDF_CheckBox;
            this.mapStrings[CreationTaggedPDFCheckboxDescriptionId] = Properties.Strings.Creation_TaggedPDF_CheckBox_Description;
            this.mapStrings[OutlookSettingsGroupId] = Properties.Strings.Outlook_Settings_Group;
            this.mapStrings[OutlookSettingsLinksCheckboxId] = Properties.Strings.Outlook_Settings_Links_CheckBox;
            this.mapStrings[OutlookSettingsLinksCheckboxDescriptionId] = Properties.Strings.Outlook_Settings_Links_CheckBox_Description;
            this.mapStrings[OutlookSettingsAttachmentsCheckboxId] = Properties.Strings.Outlook_Settings_Attachments_CheckBox;
            this.mapStrings[OutlookSettingsEmailsToComboboxId] = Properties.Strings.Outlook_Settings_EmailsTo_ComboBox;
            this.mapStrings[OutlookSettingsEmailsToPdfPackageId] = Properties.Strings.Outlook_Settings_EmailsTo_PDFPackage;
            this.mapStrings[OutlookSettingsEmailsToPdfFilesId] = Properties.Strings.Outlook_Settings_EmailsTo_PDFFiles;
            this.mapStrings[OutlookSettingsEmailsToPortfolioId] = Properties.Strings.Outlook_Settings_EmailsTo_Portfolio;
            this.mapStrings[GeneralSettingsGroupId] = Properties.Strings.General_Settings_Group;
            this.mapStrings[GeneralSettingsOpenCheckboxId] = Properties.Strings.General_Settings_Open_CheckBox;
            this.mapStrings[GeneralSettingsOpenCheckboxDescriptionId] = Properties.Strings.General_Settings_Open_CheckBox_Description;
            this.mapStrings[GeneralSettingsPromptCheckboxId] = Properties.Strings.General_Settings_Prompt_CheckBox;
            this.mapStrings[GeneralSettingsPromptCheckboxDescriptionId] = Properties.Strings.General_Settings_Prompt_CheckBox_Description;
            this.mapStrings[GeneralSettingsSummaryCheckboxId] = Properties.Strings.General_Settings_Summary_CheckBox;
            this.mapStrings[GeneralSettingsSummaryCheckboxDescriptionId] = Properties.Strings.General_Settings_Summary_CheckBox_Description;
            this.mapStrings[ButtonAdvancedId] = Properties.Strings.Button_Advanced;
            this.mapStrings[ButtonAdvancedDescriptionId] = Properties.Strings.Button_Advanced_Description;
            this.mapStrings[MenuWelvitorId] = Properties.Strings.Menu_Welvitor;
            this.mapStrings[MenuCreatePdfId] = Properties.Strings.Menu_CreatePDF;
            this.mapStrings[MenuCreateSecurePdfId] = Properties.Strings.Menu_CreateSecurePDF;
            this.mapStrings[MenuCreatePdfAndEmailId] = Properties.Strings.Menu_CreatePDFAndEmail;
            this.mapStrings[MenuSettingsId] = Properties.Strings.Menu_Settings;
        }

        /// <summary>
        /// Email source, the PdfFiles mode, opening the file after creation, and prompting for a
        /// file name are set as defaults. The document author is taken from the signed-in Outlook
        /// user. Both Load calls run afterwards, so stored values replace these defaults.
        /// </summary>
        private void InitOfficeSettings()
        {
            ((SettingsOutlook)this.AMOutlook.SettingsCreatePDF).PDFDataSource = PDFDataSourceEnum.Email;
            ((SettingsOutlook)this.AMOutlook.SettingsCreatePDF).MultipleEmailsTo = MultipleEmailsMode.PdfFiles;
            // Reading Session.CurrentUser needs an Outlook session.
            this.AMOutlook.SettingsCreatePDF.DocumentAuthor = this.OutlookApplication.Session.CurrentUser.Name;

            this.AMOutlook.SettingsCreatePDF.OpenPDFFileAfterCreation = true;
            this.AMOutlook.SettingsCreatePDF.PromptForFilename = true;

            this.AMOutlook.SettingsCreatePDF.Load();
            this.AMOutlook.SettingsSecurePDF.Load();
        }

        /// <summary>
        /// Disposes the explorer wrapper, then the application wrapper, then saves the creation
        /// settings and drops the ContextMenu object. An exception at any step skips the later ones
        /// and shows a message box. It can run twice: once from the explorer close and once from
        /// disconnection.
        /// </summary>
        private void CloseApp()
        {
            try
            {
                if (null != this.ActiveExplorer)
                {
                    this.ActiveExplorer.Dispose();
                }

                if (null != this.OutlookApplication)
                {
                    this.OutlookApplication.Dispose();
                }

                this.AMOutlook.SettingsCreatePDF.Save();

                this.contextMenu = null;
            }
            catch (Exception ex)
            {
                string exceptionMessage = string.Format("{0}{1}{1}{2}", Properties.Strings.Msg_Error_ErrorOccured, Environment.NewLine, ex.Message);
                MessageBox.Show(exceptionMessage, Properties.Strings.AddinFriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Transforms the Office 2010 Ribbon XML to an Office 2007-compatible Ribbon XML.
        /// </summary>
        /// <param name="ribbonXml">
        /// The Ribbon XML.
        /// </param>
        /// <returns>
        /// The Ribbon XML.
        /// </returns>
        private string DowngradeRibbonXmlTo2007(string ribbonXml)
        {
            // Swaps the 2009 customUI namespace for the 2006 one.
            ribbonXml = ribbonXml.Replace(Office2010AndAboveSchema, Office2007AndBelowSchema);
            // Keeps everything before "<contextMenus>" and closes the root element again. For
            // example, "<customUI><ribbon/><contextMenus>…</contextMenus></customUI>" becomes
            // "<customUI><ribbon/></customUI>", which removes the context menus that older hosts
            // cannot load.
            return ribbonXml.Split(new[] { "<contextMenus>" }, StringSplitOptions.RemoveEmptyEntries)[0] + "</customUI>";
        }
        #endregion
    }
}
