using System;
using Welvitor.OfficeAddin.Net.UI.Properties;
using Welvitor.OfficeAddin.Net.UI;
using NetOffice.OfficeApi.Enums;
using NetOffice.OutlookApi;
using Welvitor.OfficeAddin.Net.MSOutlook;
using Welvitor.OfficeAddin.Net.Utils;
using NetOffice.OfficeApi;
using stdole;

namespace Welvitor.OfficeAddin.Net
{
    public class ClassicUI
    {
        // A reference to the Addin.
        private Addin addin;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClassicUI" /> class.
        /// </summary>
        public ClassicUI(Addin theAddin)
        {
            // Save a reference to the Addin.
            addin = theAddin;
        }

        /// <summary>
        /// Setups the classic GUI in inspector.
        /// </summary>
        /// <param name="inspector">The inspector.</param>
        public void SetupClassicGuiInInspector(_Inspector inspector)
        {
            if (inspector.CurrentItem is MailItem)
            {
                CommandBar commandBar = inspector.CommandBars["Menu Bar"];

                try
                {
                    CommandBarPopup commandBarPopup = (CommandBarPopup)commandBar.Controls[Strings.Menu_Welvitor];
                }
                catch (Exception)
                {
                    // If an error occurred, the command bar with "Welvitor" as name doesn't exist.

                    // Create a command bar at the top of the window.
                    CommandBar commandBarToolbar = inspector.CommandBars.Add(Strings.WelvitorToolBar, NetOffice.OfficeApi.Enums.MsoBarPosition.msoBarTop, false, true);

                    // Give it the create PDF and settings buttons.
                    CreateWelvitorCommandBar(commandBarToolbar, "Inspector", inspector);

                    // Add the menu to the menu bar.
                    CreateWelvitorMenu(commandBar, "Inspector", inspector);
                }
            }
        }

        /// <summary>
        /// Setups the classic GUI.
        /// </summary>
        public void SetupClassicGui()
        {
            CommandBar commandBarToolbar = addin.ActiveExplorer.CommandBars.Add(Strings.WelvitorToolBar, MsoBarPosition.msoBarTop, false, true);
            CreateWelvitorCommandBar(commandBarToolbar, "Explorer", null);

            CommandBar commandBarMenu = addin.ActiveExplorer.CommandBars["Menu Bar"];
            CreateWelvitorMenu(commandBarMenu, "Explorer", null);
        }

        /// <summary>
        /// Releases the inspector resources.
        /// </summary>
        /// <param name="inspector">The inspector.</param>
        public void ReleaseInspectorResources(_Inspector inspector)
        {
            if (inspector == null)
            {
                return;
            }

            InspectorData data = InspectorDataHolder.GetData(inspector);
            if (data == null || data.CommandBarButtonList == null) return;
            
            for (int i = data.CommandBarButtonList.Count - 1; i >= 0; i--)
            {
                CommandBarButton commandBarButton = data.CommandBarButtonList[i];
                commandBarButton.ClickEvent -= new CommandBarButton_ClickEventHandler(this.OnClickCreatePDFFromEmail);
                commandBarButton.ClickEvent -= new CommandBarButton_ClickEventHandler(this.OnClickCreatePDFFromAttachments);
                commandBarButton.ClickEvent -= new CommandBarButton_ClickEventHandler(this.OnClickCreatePDFFromFolder);                
                commandBarButton.ClickEvent -= new CommandBarButton_ClickEventHandler(this.OnClickCreatePDFFromText);                
                commandBarButton.ClickEvent -= new CommandBarButton_ClickEventHandler(this.OnClickSettingsButton);
                data.CommandBarButtonList[i] = null;
                data.CommandBarButtonList.RemoveAt(i);
            }
        }

        /// <summary>
        /// Creates a toolbar with PDF Creator buttons.
        /// </summary>
        /// <param name="welvitorToolBar">The Welvitor toolbar.</param>
        /// <param name="uniqueTag">The unique Tag property value assigned to buttons.</param>
        /// <param name="inspector">The inspector.</param>
        private void CreateWelvitorCommandBar(CommandBar welvitorToolBar, string uniqueTag, _Inspector inspector)
        {
            try
            {
                // Create InspectorData object
                InspectorData data = null;
                if (inspector != null)
                {
                    data = InspectorDataHolder.GetData(inspector);
                }

                // Create settings button
                CommandBarButton button = this.CreateWelvitorToolbarButton(welvitorToolBar, Strings.Menu_Settings,
                    "ExOfficeIconPrefs.bmp", uniqueTag, new CommandBarButton_ClickEventHandler(this.OnClickSettingsButton));

                if (inspector != null)
                {
                    data.CommandBarButtonList.Add(button);
                }

                // Create "Create PDF from text selected" button
                if (addin.WordEditor(inspector) != null)
                {
                    button = this.CreateWelvitorToolbarButton(welvitorToolBar, Strings.Button_CreatePDFFromTextSelected,
                        "ExOfficeIcon.bmp", uniqueTag, new CommandBarButton_ClickEventHandler(this.OnClickCreatePDFFromText));

                    if (inspector != null)
                    {
                        data.CommandBarButtonList.Add(button);
                    }
                }

                // Create "Create PDF from attachments" button
                button = this.CreateWelvitorToolbarButton(welvitorToolBar, inspector != null ? Strings.Button_CreatePDF + " " + Strings.Button_CreatePDFFromAttachments : Strings.Button_CreatePDFFromAttachmentsSelected,
                    "ExOfficeIcon.bmp", uniqueTag, new CommandBarButton_ClickEventHandler(this.OnClickCreatePDFFromAttachments));

                if (inspector != null)
                {
                    data.CommandBarButtonList.Add(button);
                }

                // Create "Create PDF from folder" button
                if (inspector == null)
                {
                    this.CreateWelvitorToolbarButton(welvitorToolBar, Strings.Button_CreatePDFFromFolderSelected,
                        "ExOfficeIcon.bmp", uniqueTag, new CommandBarButton_ClickEventHandler(this.OnClickCreatePDFFromFolder));
                }

                // Create "Create PDF from email" button
                button = this.CreateWelvitorToolbarButton(welvitorToolBar, inspector != null ? Strings.Button_CreatePDF + " " + Strings.Button_CreatePDFFromEmail : Strings.Button_CreatePDFFromEmailSelected,
                    "ExOfficeIcon.bmp", uniqueTag, new CommandBarButton_ClickEventHandler(this.OnClickCreatePDFFromEmail));

                if (inspector != null)
                {
                    data.CommandBarButtonList.Add(button);
                }

                // Command bars are created as hidden by default.
                welvitorToolBar.Visible = true;
            }

            catch
            {
                // Error creating command bar, delete the command bar so
                //    it won't be recreated and left in a odd state.
                welvitorToolBar.Delete();
            }
        }

        /// <summary>
        /// Creates a menu with create PDF buttons.
        /// </summary>
        /// <param name="menuBar">The menu bar.</param>
        /// <param name="uniqueTag">The unique tag.</param>
        /// <param name="inspector">The inspector.</param>
        private void CreateWelvitorMenu(CommandBar menuBar, string uniqueTag, _Inspector inspector)
        {
            CommandBarPopup commandBarPopup = (CommandBarPopup)menuBar.Controls.Add(
                MsoControlType.msoControlPopup, System.Type.Missing, System.Type.Missing, System.Type.Missing, true);

            commandBarPopup.Caption = Strings.Menu_Welvitor;
            commandBarPopup.Tag = Strings.Menu_Welvitor;

            // Create InspectorData object
            InspectorData data = null;
            if (inspector != null)
            {
                data = InspectorDataHolder.GetData(inspector);
            }

            CommandBarButton button;
            try
            {
                // Create email item to pdf menu item
                button = this.CreateWelvitorMenuItem(commandBarPopup, inspector != null ? Strings.Button_CreatePDF + " " + Strings.Button_CreatePDFFromEmail : Strings.Button_CreatePDFFromEmailSelected,
                    "ExOfficeIcon.bmp", uniqueTag, new CommandBarButton_ClickEventHandler(this.OnClickCreatePDFFromEmail));
                
                if (inspector != null)
                {
                    data.CommandBarButtonList.Add(button);
                }

                // Create folder to pdf menu item
                if (inspector == null)
                {
                    this.CreateWelvitorMenuItem(commandBarPopup, Strings.Button_CreatePDFFromFolderSelected,
                        "ExOfficeIcon.bmp", uniqueTag, new CommandBarButton_ClickEventHandler(this.OnClickCreatePDFFromFolder));
                }
                
                // Create attachments(s) to pdf menu item
                button = this.CreateWelvitorMenuItem(commandBarPopup, inspector != null ? Strings.Button_CreatePDF + " " + Strings.Button_CreatePDFFromAttachments : Strings.Button_CreatePDFFromAttachmentsSelected,
                    "ExOfficeIcon.bmp", uniqueTag, new CommandBarButton_ClickEventHandler(this.OnClickCreatePDFFromAttachments));
                
                if (inspector != null)
                {
                    data.CommandBarButtonList.Add(button);
                }

                // Create "Create PDF from text selected" button
                if (addin.WordEditor(inspector) != null)
                {
                    button = this.CreateWelvitorMenuItem(commandBarPopup, Strings.Button_CreatePDFFromTextSelected,
                        "ExOfficeIcon.bmp", uniqueTag, new CommandBarButton_ClickEventHandler(this.OnClickCreatePDFFromText));
                    
                    if (inspector != null)
                    {
                        data.CommandBarButtonList.Add(button);
                    }
                }

                // Create settings button                
                button = this.CreateWelvitorMenuItem(commandBarPopup, Strings.Menu_Settings,
                    "ExOfficeIconPrefs.bmp", uniqueTag, new CommandBarButton_ClickEventHandler(this.OnClickSettingsButton));

                if (inspector != null)
                {
                    data.CommandBarButtonList.Add(button);
                }
            }

            catch (Exception ex)
            {
                // An error occurred creating the menu item, delete it so the state remains valid.
                commandBarPopup.Delete();
            }
        }               

        /// <summary>
        /// Creates the Welvitor toolbar button.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="bitmapFileName">Name of the bitmap file.</param>
        /// <param name="uniqueTag">The unique tag.</param>
        /// <param name="clickEventHandler">The click event handler.</param>
        /// <returns></returns>
        private CommandBarButton CreateWelvitorToolbarButton(CommandBar parent, string caption, string bitmapFileName, string uniqueTag, CommandBarButton_ClickEventHandler clickEventHandler)
        {
            CommandBarButton button = (CommandBarButton)parent.Controls.Add(MsoControlType.msoControlButton, System.Type.Missing, System.Type.Missing, 1, true);
            try
            {
                button.Style = MsoButtonStyle.msoButtonIconAndCaption;
                button.Picture = (Picture)ImageUtilities.ImageToPictureDisp(ImageUtilities.ReadBitmap(bitmapFileName));
                button.Caption = caption;
                button.TooltipText = caption;
                button.Tag = uniqueTag + caption + System.Guid.NewGuid().ToString();
                if (clickEventHandler != null)
                {
                    button.ClickEvent += clickEventHandler;
                }

                button.Visible = true;
            }
            catch (Exception e)
            {
                // An error occurred creating the toolbar button.
                //    Delete it here to maintain valid state.
                button.Delete();
                throw;
            }
            return button;
        }

        /// <summary>
        /// Creates the WelviTor menus.
        /// </summary>
        /// <param name="parent">The parent.</param>
        private CommandBarButton CreateWelvitorMenuItem(CommandBarPopup parent, string caption, string bitmapFileName, string uniqueTag, CommandBarButton_ClickEventHandler clickEventHandler)
        {
            CommandBarButton btn = (CommandBarButton)parent.Controls.Add(MsoControlType.msoControlButton, System.Type.Missing, System.Type.Missing, System.Type.Missing, true);
            try
            {
                btn.Picture = (Picture)ImageUtilities.ImageToPictureDisp(ImageUtilities.ReadBitmap(bitmapFileName));
                   
                btn.Style = MsoButtonStyle.msoButtonIconAndCaption;

                btn.Caption = caption;
                btn.Tag = uniqueTag + caption + System.Guid.NewGuid().ToString();
                
                if (clickEventHandler != null)
                {
                    btn.ClickEvent += clickEventHandler;
                }
            }
            catch (Exception e)
            {
                // An error occurred creating the menus.
                //    Delete the item here to maintain a valid state.
                btn.Delete();
                throw;
            }

            return btn;
        }

        /// <summary>
        /// Event that is fired then clicking Create PDF from Email.
        /// </summary>
        /// <param name="button">The command bar button.</param>
        /// <param name="CancelDefault">True to cancel the event.</param>
        public void OnClickCreatePDFFromEmail(CommandBarButton button, ref bool CancelDefault)
        {
            (addin.AMOutlook.SettingsCreatePDF as Welvitor.OfficeAddin.Net.Common.PDFSettings.SettingsOutlook).PDFDataSource = Welvitor.OfficeAddin.Net.Common.PDFSettings.PDFDataSourceEnum.EmailItem;
            addin.AMOutlook.CreatePDF();
        }

        /// <summary>
        /// Event that is fired then clicking Create PDF From Attachments.
        /// </summary>
        /// <param name="button">The command bar button.</param>
        /// <param name="CancelDefault">True if the event should be cancelled.</param>
        public void OnClickCreatePDFFromAttachments(CommandBarButton button, ref bool CancelDefault)
        {
            (addin.AMOutlook.SettingsCreatePDF as Welvitor.OfficeAddin.Net.Common.PDFSettings.SettingsOutlook).PDFDataSource = Welvitor.OfficeAddin.Net.Common.PDFSettings.PDFDataSourceEnum.Attachments;
            addin.AMOutlook.CreatePDF();
        }

        /// <summary>
        /// Event that is fired then clicking Create PDF From Folder.
        /// </summary>
        /// <param name="button">The command bar button.</param>
        /// <param name="CancelDefault">True if the event should be cancelled.</param>
        public void OnClickCreatePDFFromFolder(CommandBarButton button, ref bool CancelDefault)
        {
            (addin.AMOutlook.SettingsCreatePDF as Welvitor.OfficeAddin.Net.Common.PDFSettings.SettingsOutlook).PDFDataSource = Welvitor.OfficeAddin.Net.Common.PDFSettings.PDFDataSourceEnum.Folder;
            addin.AMOutlook.CreatePDF();
        }

        /// <summary>
        /// Event that is fired then clicking Create PDF From Text.
        /// </summary>
        /// <param name="button">The command bar button.</param>
        /// <param name="CancelDefault">True if the event should be cancelled.</param>
        public void OnClickCreatePDFFromText(CommandBarButton button, ref bool CancelDefault)
        {
            (addin.AMOutlook.SettingsCreatePDF as Welvitor.OfficeAddin.Net.Common.PDFSettings.SettingsOutlook).PDFDataSource = Welvitor.OfficeAddin.Net.Common.PDFSettings.PDFDataSourceEnum.Text;
            addin.AMOutlook.CreatePDF();
        }

        /// <summary>
        /// Event that is fired then clicking the Settings.
        /// </summary>
        /// <param name="button">The command bar button.</param>
        /// <param name="CancelDefault">True if the event should be cancelled.</param>
        public void OnClickSettingsButton(CommandBarButton button, ref bool CancelDefault)
        {
            addin.AMOutlook.ShowAdvancedSettingsDialog();
        }
    }
}
