/*
 * Adds PDF creation buttons to Outlook context menus and removes them again. When a menu opens on
 * a mail item or on a mail folder, buttons are created for the matching data sources and kept in
 * menuButtonList; when any context menu closes, their click handlers are detached and the list is
 * emptied. Each button click sets the PDF data source on the Outlook addin manager's settings and
 * then calls its CreatePDF.
 */
using System.Collections.Generic;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.Utils;
using NetOffice.OfficeApi;
using Strings = Welvitor.OfficeAddin.Net.UI.Properties.Strings;

namespace Welvitor.OfficeAddin.Net
{
    /// <summary>
    /// Class which implements outlook context menu
    /// </summary>
    public class ContextMenu
    {
        private Addin addin;
        /// <summary>
        /// Holds the buttons added to the menu currently open, so the close handler can detach
        /// them.
        /// </summary>
        private List<CommandBarButton> menuButtonList = new List<CommandBarButton>();
        /// <summary>
        /// Initializes a new instance of the <see cref="ContextMenu"/> class.
        /// </summary>
        /// <param name="theAddin"></param>
        public ContextMenu(Addin theAddin)
        {
            // The three Outlook events are subscribed here for the object's lifetime; nothing in
            // this class detaches them.
            this.addin = theAddin;

            // Events from context menu
            addin.OutlookApplication.ItemContextMenuDisplayEvent += new NetOffice.OutlookApi.Application_ItemContextMenuDisplayEventHandler(OnItemContextMenuDisplayEvent);
            addin.OutlookApplication.FolderContextMenuDisplayEvent += new NetOffice.OutlookApi.Application_FolderContextMenuDisplayEventHandler(OnFolderContextMenuDisplayEvent);
            addin.OutlookApplication.ContextMenuCloseEvent += new NetOffice.OutlookApi.Application_ContextMenuCloseEventHandler(ContextMenuCloseEvent);
        }

        void OnItemContextMenuDisplayEvent(CommandBar commandBar, NetOffice.OutlookApi.Selection Selection)
        {
            // Only the first item of the selection is checked, as Outlook collections start at 1;
            // if it is not a mail item no buttons are added.
            NetOffice.OutlookApi.MailItem mailItem = Selection[1] as NetOffice.OutlookApi.MailItem;

            // Only if a mail item is selected - Show Create PDF menu
            if (mailItem != null)
            {
                // PDF Data source is an EMail item
                PDFDataSourceEnum dataSource = PDFDataSourceEnum.Email | PDFDataSourceEnum.Attachments;
                // Mail items get both the email and the attachments button.
                CreateContextMenu(commandBar, "MailItem", dataSource);
            }
        }

        void OnFolderContextMenuDisplayEvent(CommandBar commandBar, NetOffice.OutlookApi.Folder Folder)
        {
            // Only if a mail folder is selected - Show Create PDF menu
            if (Folder.DefaultItemType == NetOffice.OutlookApi.Enums.OlItemType.olMailItem)
            {
                // PDF Data source is an outlook folder
                PDFDataSourceEnum dataSource = PDFDataSourceEnum.Folder;
                // Only folders whose default item type is mail get the folder button.
                CreateContextMenu(commandBar, "Folder", dataSource);
            }
        }

        void ContextMenuCloseEvent(NetOffice.OutlookApi.Enums.OlContextMenu contextMenu)
        {
            // Walks backwards so RemoveAt does not shift entries still to be visited.
            for (int i = menuButtonList.Count - 1; i >= 0; i--)
            {
                CommandBarButton cBarPDFBtn = menuButtonList[i];

                // Every click handler is removed from each button, whichever one it was given when
                // created.
                cBarPDFBtn.ClickEvent -= new CommandBarButton_ClickEventHandler(OnClickCreatePDFFromEmail);
                cBarPDFBtn.ClickEvent -= new CommandBarButton_ClickEventHandler(OnClickCreatePDFFromAttachments);
                cBarPDFBtn.ClickEvent -= new CommandBarButton_ClickEventHandler(OnClickCreatePDFFromFolder);
                cBarPDFBtn.ClickEvent -= new CommandBarButton_ClickEventHandler(OnClickSettings);

                menuButtonList[i] = null;
                menuButtonList.RemoveAt(i);
            }
        }

        private void CreateContextMenu(CommandBar commandBar, string uniqueTag, PDFDataSourceEnum dataSourcesFlag)
        {
            menuButtonList = new List<CommandBarButton>(); // Must add a new instance, because in ContextMenuCloseEvent() we release all elements
            // A failure while creating any button ends the building silently; buttons already
            // added stay in the list.
            try
            {
                CommandBarButton cBarPDFBtn = null;

                // The attachments button is nested under the email check, so Attachments without
                // Email adds nothing.
                if ((dataSourcesFlag & PDFDataSourceEnum.Email) > 0)
                {
                    cBarPDFBtn = CreateWelvitorToolbarButton(commandBar,
                                                          Strings.Menu_CreatePDF + " " + Strings.Button_CreatePDFFromEmail,
                                                          "context_create_pdf_from_email.png", uniqueTag,
                                                          new CommandBarButton_ClickEventHandler(this.OnClickCreatePDFFromEmail));
                    menuButtonList.Add(cBarPDFBtn);
                    // The first button starts a separator group in the menu.
                    cBarPDFBtn.BeginGroup = true;

                    if ((dataSourcesFlag & PDFDataSourceEnum.Attachments) > 0)
                    {
                        cBarPDFBtn = CreateWelvitorToolbarButton(commandBar,
                                                              Strings.Menu_CreatePDF + " " + Strings.Button_CreatePDFFromAttachments,
                                                              "context_create_pdf_from_attachments.png", uniqueTag,
                                                              new CommandBarButton_ClickEventHandler(this.OnClickCreatePDFFromAttachments));
                        menuButtonList.Add(cBarPDFBtn);
                    }
                }

                if ((dataSourcesFlag & PDFDataSourceEnum.Folder) > 0)
                {
                    cBarPDFBtn = CreateWelvitorToolbarButton(commandBar,
                                                          Strings.Menu_CreatePDF + " " + Strings.Button_CreatePDFFromFolder,
                                                          "context_create_pdf_from_folder.png", uniqueTag,
                                                          new CommandBarButton_ClickEventHandler(this.OnClickCreatePDFFromFolder));
                    // For a folder menu the list is still empty here, so the folder button opens
                    // the group.
                    if (menuButtonList.Count == 0)
                    {
                        // Only if this button is the unique PDF button
                        cBarPDFBtn.BeginGroup = true;
                    }
                    menuButtonList.Add(cBarPDFBtn);
                }

                // The menu is made visible once its buttons are in place.
                commandBar.Visible = true;
            }
            catch
            {
            }
        }

        private CommandBarButton CreateWelvitorToolbarButton(CommandBar parent, string caption, string bitmapFileName, string uniqueTag, CommandBarButton_ClickEventHandler clickEventHandler)
        {
            // Adds a temporary button (last argument false) at the end of the menu's controls.
            var newButton = parent.Controls.Add(NetOffice.OfficeApi.Enums.MsoControlType.msoControlButton, System.Type.Missing, System.Type.Missing, System.Type.Missing, false) as CommandBarButton;
            try
            {
                newButton.Caption = caption;
                newButton.Style = NetOffice.OfficeApi.Enums.MsoButtonStyle.msoButtonIconAndCaption;
                // The icon is loaded by file name and converted to the COM picture type Office
                // buttons take.
                newButton.Picture = ImageUtilities.ReadBitmap(bitmapFileName).ImageToPictureDisp() as stdole.Picture;
                newButton.TooltipText = caption;
                // The tag joins the menu's unique tag, the caption and _btn, e.g. MailItem, then
                // the email caption, then _btn.
                newButton.Tag = uniqueTag + caption + "_btn";

                if (clickEventHandler != null)
                {
                    newButton.ClickEvent += clickEventHandler;
                }

                newButton.Visible = true;
            }
            catch (System.Exception)
            {
                // If any setup step fails, the half-built button is deleted from the menu before
                // the exception is rethrown, so no stray button stays behind.
                newButton.Delete();
                throw;
            }
            return newButton;
        }

        /// <summary>
        /// Handler for OnClickCreatePDFFromEmail context menu event
        /// </summary>
        /// <param name="button">Button object</param>
        /// <param name="CancelDefault">CancelDefault flag</param>
        public void OnClickCreatePDFFromEmail(CommandBarButton button, ref bool CancelDefault)
        {
            // PDF Source: Email
            ((SettingsOutlook)this.addin.AMOutlook.SettingsCreatePDF).PDFDataSource = PDFDataSourceEnum.Email;

            // Create PDF
            this.addin.AMOutlook.CreatePDF();
        }

        /// <summary>
        /// Handler for OnClickCreatePDFFromAttachments context menu event
        /// </summary>
        /// <param name="button">Button object</param>
        /// <param name="CancelDefault">CancelDefault flag</param>
        public void OnClickCreatePDFFromAttachments(CommandBarButton button, ref bool CancelDefault)
        {
            // PDF Source: Email attachments
            ((SettingsOutlook)this.addin.AMOutlook.SettingsCreatePDF).PDFDataSource = PDFDataSourceEnum.LastEmailAttachments;

            // Create PDF
            this.addin.AMOutlook.CreatePDF();
        }

        /// <summary>
        /// Handler for OnClickCreatePDFFromFolder context menu event
        /// </summary>
        /// <param name="button">Button object</param>
        /// <param name="CancelDefault">CancelDefault flag</param>
        public void OnClickCreatePDFFromFolder(CommandBarButton button, ref bool CancelDefault)
        {
            // PDF Source: Outlook folder
            ((SettingsOutlook)this.addin.AMOutlook.SettingsCreatePDF).PDFDataSource = PDFDataSourceEnum.OutlookFolder;

            // Create PDF
            this.addin.AMOutlook.CreatePDF();
        }

        /// <summary>
        /// Handler for OnClickSettings context menu event
        /// </summary>
        /// <param name="button">Button object</param>
        /// <param name="CancelDefault">CancelDefault flag</param>
        public void OnClickSettings(CommandBarButton button, ref bool CancelDefault)
        {
        }
    }
}
