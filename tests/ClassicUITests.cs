/*
 * Tests the CommandBar interface used when the host reports Outlook 2003 (11.0) or 2007 (12.0):
 * the explorer toolbar and menu, the inspector menu, and the item and folder context menus raised
 * by the scripted Outlook. Buttons are executed like clicks; creation buttons end at the 64-bit
 * refusal message, so an OK answer is registered first. ClickHandlerCount checks that closing an
 * inspector or a context menu detaches the click handlers, and reopening an inspector must not add
 * a second menu.
 */
using System;
using System.IO;
using System.Linq;
using NetOffice.OfficeApi;
using NetOffice.OutlookApi.Enums;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Welvitor.OfficeAddin.Net.MSOutlook;
using Xunit;
using Strings = Welvitor.OfficeAddin.Net.UI.Properties.Strings;

namespace Welvitor.Tests
{
    /// <summary>Toolbar, menu and context menus of Outlook 2003 and 2007.</summary>
    public class ClassicUITests
    {
        /// <summary>
        /// Keeps only buttons, so popups and other control types do not enter the caption
        /// comparisons.
        /// </summary>
        private static CommandBarButton[] Buttons(CommandBarControls controls)
        {
            return controls.OfType<CommandBarButton>().ToArray();
        }

        [Fact]
        public void Outlook2003ToolbarMenuAndInspectorButtons()
        {
            using (var host = new AddinHost("11.0.0.0"))
            {
                var explorer = host.Outlook.ActiveExplorer();
                // The toolbar and the menu are looked up by their localized captions.
                var toolbar = explorer.CommandBars[Strings.WelvitorToolBar];
                var menu = (CommandBarPopup)explorer.CommandBars["Menu Bar"].Controls[Strings.Menu_Welvitor];
                Assert.True(toolbar.Visible);
                Assert.Equal(
                    new[] { Strings.Button_CreatePDFFromEmailSelected, Strings.Button_CreatePDFFromFolderSelected, Strings.Button_CreatePDFFromAttachmentsSelected, Strings.Menu_Settings },
                    Buttons(menu.Controls).Select(b => b.Caption));
                // The toolbar holds the same buttons as the menu; both caption lists are sorted
                // because only the menu order is fixed.
                Assert.Equal(Buttons(menu.Controls).Select(b => b.Caption).OrderBy(c => c), Buttons(toolbar.Controls).Select(b => b.Caption).OrderBy(c => c));
                Assert.All(Buttons(toolbar.Controls), b => Assert.IsType<stdole.StdPicture>(b.Picture));
                // Each toolbar button's tag begins with "Explorer" followed by its caption.
                Assert.All(Buttons(toolbar.Controls), b => Assert.StartsWith("Explorer" + b.Caption, b.Tag));

                Dialogs.Answer(Dialogs.Click("OK"));
                Buttons(menu.Controls).First(b => b.Caption == Strings.Button_CreatePDFFromFolderSelected).Execute();
                Assert.Equal(PDFDataSourceEnum.Folder, host.Settings.PDFDataSource);
                // The only dialog is the refusal message box, titled with the add-in's friendly
                // name.
                Assert.Equal(new[] { Strings.AddinFriendlyName }, Dialogs.Seen);
                Assert.Equal(new[] { Strings.Msg_Info_Suppress64BitHostApplication }, Dialogs.Messages);

                Dialogs.Answer(Dialogs.Click("Cancel"));
                // The settings button opens the advanced settings dialog, which the registered
                // Cancel closes.
                Buttons(toolbar.Controls).First(b => b.Caption == Strings.Menu_Settings).Execute();
                Assert.Equal(Strings.Dlg_AdvancedSettings_Title, Dialogs.Seen.Last());

                // Outlook 2003 has no ribbon: opening, activating and closing windows must not throw.
                var stderr = Console.Error;
                // Errors that window event handlers write to stderr are captured here so the empty
                // check below can catch them.
                var handlerErrors = new StringWriter();
                Console.SetError(handlerErrors);
                var inspector = host.Outlook.OpenInspector(host.Mail(2));
                var inspectorMenu = (CommandBarPopup)inspector.CommandBars["Menu Bar"].Controls[Strings.Menu_Welvitor];
                Assert.Contains(Strings.Button_CreatePDFFromTextSelected, Buttons(inspectorMenu.Controls).Select(b => b.Caption));
                var data = InspectorDataHolder.GetData(inspector);
                // The inspector's data holder keeps the eight buttons it created for that window.
                Assert.Equal(8, data.CommandBarButtonList.Count);
                var held = data.CommandBarButtonList.ToArray();

                host.Mail(2).Close();
                // stderr is restored before asserting, so a failing assertion does not leave it
                // redirected.
                Console.SetError(stderr);
                Assert.Equal(string.Empty, handlerErrors.ToString());
                Assert.Empty(data.CommandBarButtonList);
                // After closing, the holder is emptied and every held button has no click handler
                // left.
                Assert.All(held, b => Assert.Equal(0, b.ClickHandlerCount));

                inspector = host.Outlook.OpenInspector(host.Mail(2));
                // Reopening the same mail gives exactly one popup in the menu bar, so the menu is
                // not added twice.
                Assert.Single(inspector.CommandBars["Menu Bar"].Controls.OfType<CommandBarPopup>());
            }
        }

        [Fact]
        public void Outlook2007ContextMenusForMailItemsAndMailFolders()
        {
            using (var host = new AddinHost("12.0.0.0"))
            {
                var itemMenu = host.Outlook.RaiseItemContextMenuDisplay();
                var buttons = Buttons(itemMenu.Controls);
                // Item context menu captions join Menu_CreatePDF and the button text with a space.
                Assert.Equal(new[] { Strings.Menu_CreatePDF + " " + Strings.Button_CreatePDFFromEmail, Strings.Menu_CreatePDF + " " + Strings.Button_CreatePDFFromAttachments }, buttons.Select(b => b.Caption));
                // The first button begins a group, separating the add-in's entries from the
                // others.
                Assert.True(buttons[0].BeginGroup);

                Dialogs.Answer(Dialogs.Click("OK"));
                buttons[1].Execute();
                Assert.Equal(PDFDataSourceEnum.Attachments, host.Settings.PDFDataSource);
                Assert.Equal(new[] { Strings.AddinFriendlyName }, Dialogs.Seen);
                Assert.Equal(new[] { Strings.Msg_Info_Suppress64BitHostApplication }, Dialogs.Messages);

                host.Outlook.RaiseContextMenuClose(OlContextMenu.olItemContextMenu);
                // Closing the item context menu detaches the handlers of its buttons.
                Assert.All(buttons, b => Assert.Equal(0, b.ClickHandlerCount));

                var folderMenu = host.Outlook.RaiseFolderContextMenuDisplay();
                Assert.Equal(new[] { Strings.Menu_CreatePDF + " " + Strings.Button_CreatePDFFromFolder }, Buttons(folderMenu.Controls).Select(b => b.Caption));
                Dialogs.Answer(Dialogs.Click("OK"));
                Buttons(folderMenu.Controls)[0].Execute();
                Assert.Equal(PDFDataSourceEnum.Folder, host.Settings.PDFDataSource);
            }
        }

        [Fact]
        public void ContextButtonsOnlyForMailItemsAndMailFolders()
        {
            using (var host = new AddinHost("12.0.0.0"))
            {
                host.Inbox.AddItem("an appointment");
                // An appointment is added as the fourth inbox item; a selection of only that item
                // gives an empty menu.
                Assert.Empty(host.Outlook.RaiseItemContextMenuDisplay(new NetOffice.OutlookApi.Selection(new object[] { host.Inbox.Items[4] })).Controls);

                // A folder of appointment items as the current folder gives an empty folder menu.
                host.Outlook.ActiveExplorer().CurrentFolder = host.Outlook.Session.AddFolder("Calendar", OlItemType.olAppointmentItem);
                Assert.Empty(host.Outlook.RaiseFolderContextMenuDisplay().Controls);
            }
        }
    }
}
