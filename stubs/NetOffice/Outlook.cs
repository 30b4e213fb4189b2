// STAND-IN, not the real thing: a small in-memory replacement for Outlook's object model under the
// names the add-in uses. An Application holds a mailbox (folders with mails and attachments), one
// explorer (current folder, selection), the open inspectors and the window focus; the host builds
// and drives it with the "host side" members and raises the events Outlook would.
// MailItem.SaveAs and Attachment.SaveAsFile write real files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using NetOffice.OfficeApi;
using NetOffice.OutlookApi.Enums;

namespace NetOffice.OutlookApi.Enums
{
    public enum OlItemType
    {
        olMailItem = 0,
        olAppointmentItem = 1,
        olContactItem = 2,
        olTaskItem = 3,
        olJournalItem = 4,
        olNoteItem = 5,
        olPostItem = 6,
        olDistributionListItem = 7
    }

    public enum OlAttachmentType
    {
        olByValue = 1,
        olByReference = 4,
        olEmbeddeditem = 5,
        olOLE = 6
    }

    public enum OlSaveAsType
    {
        olTXT = 0,
        olRTF = 1,
        olTemplate = 2,
        olMSG = 3,
        olDoc = 4,
        olHTML = 5,
        olVCard = 6,
        olVCal = 7,
        olICal = 8,
        olMSGUnicode = 9,
        olMHTML = 10
    }

    public enum OlContextMenu
    {
        olItemContextMenu = 0,
        olViewContextMenu = 1,
        olFolderContextMenu = 2,
        olAttachmentContextMenu = 3,
        olStoreContextMenu = 4,
        olShortcutContextMenu = 5
    }
}

namespace NetOffice.OutlookApi
{
    public delegate void Application_ItemContextMenuDisplayEventHandler(CommandBar CommandBar, Selection Selection);

    public delegate void Application_FolderContextMenuDisplayEventHandler(CommandBar CommandBar, Folder Folder);

    public delegate void Application_AttachmentContextMenuDisplayEventHandler(CommandBar CommandBar, AttachmentSelection Attachments);

    public delegate void Application_ContextMenuCloseEventHandler(OlContextMenu ContextMenu);

    public delegate void Explorer_ActivateEventHandler();

    public delegate void Explorer_DeactivateEventHandler();

    public delegate void Explorer_CloseEventHandler();

    public delegate void Inspectors_NewInspectorEventHandler(_Inspector Inspector);

    public delegate void Inspector_ActivateEventHandler();

    public delegate void MailItem_CloseEventHandler(ref bool Cancel);

    #region Application

    /// <summary>
    /// Outlook. "new Application(version, user, address)" is the host's Outlook; "new Application(null,
    /// outlook)" is a wrapper over it (as the add-in makes one): it shares the host's state and events,
    /// and its Dispose() removes only the handlers added through it.
    /// </summary>
    public class Application : COMObject
    {
        private readonly Application core;

        private string version;
        private NameSpace session;
        private Explorer explorer;
        private Inspectors inspectors;
        private object activeWindow;

        private Application_ItemContextMenuDisplayEventHandler itemContextMenuDisplay;
        private Application_FolderContextMenuDisplayEventHandler folderContextMenuDisplay;
        private Application_AttachmentContextMenuDisplayEventHandler attachmentContextMenuDisplay;
        private Application_ContextMenuCloseEventHandler contextMenuClose;

        /// <summary>Host side: an Outlook of the given version for the given current user.</summary>
        public Application(string version, string currentUserName, string currentUserAddress)
        {
            core = this;
            this.version = version;
            session = new NameSpace(this, new Recipient(currentUserName, currentUserAddress));
            inspectors = new Inspectors(this);
            explorer = new Explorer(this);
            activeWindow = explorer;
        }

        /// <summary>A wrapper over another Application (parentObject is ignored).</summary>
        public Application(object parentObject, object comProxy)
        {
            var target = comProxy as Application;
            if (target == null)
            {
                throw new ArgumentException("The stand-in can only wrap a NetOffice.OutlookApi.Application.", "comProxy");
            }
            core = target.core;
        }

        public string Version
        {
            get { return core.version; }
        }

        public NameSpace Session
        {
            get { return core.session; }
        }

        /// <summary>The open inspectors (a wrapper hands out a view whose handlers its Dispose() removes).</summary>
        public Inspectors Inspectors
        {
            get
            {
                if (core == this)
                {
                    return inspectors;
                }
                if (inspectors == null)
                {
                    inspectors = new Inspectors(core.inspectors, this);
                }
                return inspectors;
            }
        }

        public Explorer ActiveExplorer()
        {
            return core.explorer;
        }

        /// <summary>The topmost open inspector (whether or not it has the focus), or null.</summary>
        public Inspector ActiveInspector()
        {
            return core.inspectors.Topmost;
        }

        /// <summary>Host side: the window with the focus (the explorer, an inspector, or null).</summary>
        public object ActiveWindow()
        {
            return core.activeWindow;
        }

        #region Host side

        /// <summary>Host side: a new unsent mail being composed (Sent false, empty ConversationIndex).</summary>
        public MailItem CreateMail(string subject, string body, string to = "")
        {
            return new MailItem(core, false)
            {
                Subject = subject,
                Body = body,
                To = to,
                SenderName = core.session.CurrentUser.Name,
                SenderEmailAddress = core.session.CurrentUser.Address
            };
        }

        /// <summary>
        /// Host side: shows an item in an inspector as Outlook does: a new inspector is added and
        /// raises Inspectors.NewInspectorEvent, then it takes the focus (explorer DeactivateEvent,
        /// inspector ActivateEvent). An item already open is only activated.
        /// </summary>
        public Inspector OpenInspector(object item)
        {
            var mail = item as MailItem;
            Inspector inspector = mail != null ? mail.GetInspector : new Inspector(core, item);
            core.inspectors.Show(inspector);
            return inspector;
        }

        /// <summary>Host side: raises ItemContextMenuDisplayEvent with a new context menu and the explorer's selection.</summary>
        public CommandBar RaiseItemContextMenuDisplay()
        {
            return RaiseItemContextMenuDisplay(ActiveExplorer().Selection);
        }

        /// <summary>Host side: raises ItemContextMenuDisplayEvent with a new context menu and the given selection.</summary>
        public CommandBar RaiseItemContextMenuDisplay(Selection selection)
        {
            var menu = new CommandBar("Context Menu");
            StandIn.Raise(core.itemContextMenuDisplay, h => ((Application_ItemContextMenuDisplayEventHandler)h)(menu, selection));
            return menu;
        }

        /// <summary>Host side: raises FolderContextMenuDisplayEvent with a new context menu and the current folder.</summary>
        public CommandBar RaiseFolderContextMenuDisplay()
        {
            var folder = ActiveExplorer().CurrentFolder;
            var menu = new CommandBar("Context Menu");
            StandIn.Raise(core.folderContextMenuDisplay, h => ((Application_FolderContextMenuDisplayEventHandler)h)(menu, folder));
            return menu;
        }

        /// <summary>Host side: raises AttachmentContextMenuDisplayEvent with a new context menu and these attachments.</summary>
        public CommandBar RaiseAttachmentContextMenuDisplay(params Attachment[] attachments)
        {
            var menu = new CommandBar("Context Menu");
            var selection = new AttachmentSelection(attachments);
            StandIn.Raise(core.attachmentContextMenuDisplay, h => ((Application_AttachmentContextMenuDisplayEventHandler)h)(menu, selection));
            return menu;
        }

        /// <summary>Host side: raises ContextMenuCloseEvent.</summary>
        public void RaiseContextMenuClose(OlContextMenu contextMenu)
        {
            StandIn.Raise(core.contextMenuClose, h => ((Application_ContextMenuCloseEventHandler)h)(contextMenu));
        }

        #endregion

        #region Events

        public event Application_ItemContextMenuDisplayEventHandler ItemContextMenuDisplayEvent
        {
            add
            {
                core.itemContextMenuDisplay += value;
                DetachOnDispose(() => core.itemContextMenuDisplay -= value);
            }
            remove { core.itemContextMenuDisplay -= value; }
        }

        public event Application_FolderContextMenuDisplayEventHandler FolderContextMenuDisplayEvent
        {
            add
            {
                core.folderContextMenuDisplay += value;
                DetachOnDispose(() => core.folderContextMenuDisplay -= value);
            }
            remove { core.folderContextMenuDisplay -= value; }
        }

        public event Application_AttachmentContextMenuDisplayEventHandler AttachmentContextMenuDisplayEvent
        {
            add
            {
                core.attachmentContextMenuDisplay += value;
                DetachOnDispose(() => core.attachmentContextMenuDisplay -= value);
            }
            remove { core.attachmentContextMenuDisplay -= value; }
        }

        public event Application_ContextMenuCloseEventHandler ContextMenuCloseEvent
        {
            add
            {
                core.contextMenuClose += value;
                DetachOnDispose(() => core.contextMenuClose -= value);
            }
            remove { core.contextMenuClose -= value; }
        }

        #endregion

        #region Focus

        /// <summary>Moves the focus to a window (explorer or inspector): Deactivate on the old, Activate on the new.</summary>
        internal void SetActiveWindow(object window)
        {
            if (core != this)
            {
                core.SetActiveWindow(window);
                return;
            }
            if (ReferenceEquals(activeWindow, window))
            {
                return;
            }
            var old = activeWindow;
            activeWindow = window;
            RaiseDeactivate(old);
            RaiseActivate(window);
        }

        /// <summary>A window is gone: the focus goes to the topmost inspector, else the explorer, without Deactivate on it.</summary>
        internal void WindowClosed(object window)
        {
            if (!ReferenceEquals(core.activeWindow, window))
            {
                return;
            }
            object next = (object)core.inspectors.Topmost ?? core.explorer;
            core.activeWindow = next;
            RaiseActivate(next);
        }

        private static void RaiseActivate(object window)
        {
            var e = window as Explorer;
            if (e != null)
            {
                e.RaiseActivateEvent();
            }
            var i = window as Inspector;
            if (i != null)
            {
                i.RaiseActivateEvent();
            }
        }

        /// <summary>Only the explorer raises a Deactivate event here.</summary>
        private static void RaiseDeactivate(object window)
        {
            var e = window as Explorer;
            if (e != null)
            {
                e.RaiseDeactivateEvent();
            }
        }

        #endregion
    }

    /// <summary>The session: current user and the mailbox's folders.</summary>
    public class NameSpace : COMObject
    {
        private readonly Application application;
        private readonly List<Folder> folders = new List<Folder>();

        internal NameSpace(Application application, Recipient currentUser)
        {
            this.application = application;
            CurrentUser = currentUser;
        }

        public Recipient CurrentUser { get; private set; }

        /// <summary>Host side: the folders added so far.</summary>
        public IList<Folder> Folders
        {
            get { return folders.AsReadOnly(); }
        }

        /// <summary>Host side: adds a folder; the first one becomes the explorer's current folder.</summary>
        public Folder AddFolder(string name, OlItemType defaultItemType)
        {
            var folder = new Folder(application, name, defaultItemType);
            folders.Add(folder);
            var explorer = application.ActiveExplorer();
            if (explorer.CurrentFolder == null)
            {
                explorer.CurrentFolder = folder;
            }
            return folder;
        }
    }

    public class Recipient : COMObject
    {
        internal Recipient(string name, string address)
        {
            Name = name;
            Address = address ?? string.Empty;
        }

        public string Name { get; private set; }

        public string Address { get; private set; }
    }

    #endregion

    #region Folders, items, selections

    public class Folder : COMObject
    {
        private readonly Application application;

        internal Folder(Application application, string name, OlItemType defaultItemType)
        {
            this.application = application;
            Name = name;
            DefaultItemType = defaultItemType;
            Items = new Items();
        }

        public string Name { get; private set; }

        public OlItemType DefaultItemType { get; private set; }

        public Items Items { get; private set; }

        /// <summary>Host side: adds a received mail (Sent true, a unique ConversationIndex).</summary>
        public MailItem AddMail(string senderName, string senderEmailAddress, string subject, DateTime receivedTime, string body)
        {
            var mail = new MailItem(application, true)
            {
                SenderName = senderName,
                SenderEmailAddress = senderEmailAddress,
                Subject = subject,
                ReceivedTime = receivedTime,
                Body = body,
                To = application.Session.CurrentUser.Address
            };
            Items.Add(mail);
            return mail;
        }

        /// <summary>Host side: adds any item (e.g. a non-mail object).</summary>
        public void AddItem(object item)
        {
            Items.Add(item);
        }
    }

    /// <summary>A 1-based list of Outlook items, as Items and Selection are.</summary>
    public abstract class ItemList : COMObject, IEnumerable<object>
    {
        protected readonly List<object> items;

        protected ItemList(IEnumerable<object> items)
        {
            this.items = new List<object>(items);
        }

        public int Count
        {
            get { return items.Count; }
        }

        public object this[object Index]
        {
            get
            {
                int i = Convert.ToInt32(Index);
                if (i < 1 || i > items.Count)
                {
                    throw new COMException("Array index out of bounds.", unchecked((int)0x80020008));
                }
                return items[i - 1];
            }
        }

        public IEnumerator<object> GetEnumerator()
        {
            return new List<object>(items).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>The items of a folder.</summary>
    public class Items : ItemList
    {
        internal Items() : base(new object[0])
        {
        }

        internal void Add(object item)
        {
            items.Add(item);
        }
    }

    /// <summary>The items selected in the explorer.</summary>
    public class Selection : ItemList
    {
        public Selection(IEnumerable<object> items) : base(items ?? new object[0])
        {
        }
    }

    /// <summary>The attachments selected in the attachment context menu.</summary>
    public class AttachmentSelection : COMObject, IEnumerable<Attachment>
    {
        private readonly List<Attachment> attachments;

        internal AttachmentSelection(IEnumerable<Attachment> attachments)
        {
            this.attachments = new List<Attachment>(attachments ?? new Attachment[0]);
        }

        public int Count
        {
            get { return attachments.Count; }
        }

        public IEnumerator<Attachment> GetEnumerator()
        {
            return attachments.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    #endregion

    #region Mail

    public class MailItem : COMObject
    {
        private static int conversationCounter;

        private readonly Application application;
        private Inspector inspector;
        private MailItem_CloseEventHandler close;

        internal MailItem(Application application, bool sent)
        {
            this.application = application;
            Sent = sent;
            SenderName = string.Empty;
            SenderEmailAddress = string.Empty;
            Subject = string.Empty;
            Body = string.Empty;
            To = string.Empty;
            ReceivedTime = sent ? DateTime.Now : new DateTime(4501, 1, 1);
            ConversationIndex = sent
                ? string.Format(CultureInfo.InvariantCulture, "01{0:X12}{1:X8}", DateTime.UtcNow.Ticks & 0xFFFFFFFFFFFFL, Interlocked.Increment(ref conversationCounter))
                : string.Empty;
            Attachments = new Attachments();
        }

        public string SenderName { get; internal set; }

        public string SenderEmailAddress { get; internal set; }

        public string Subject { get; internal set; }

        internal string Body { get; set; }

        internal string To { get; set; }

        public DateTime ReceivedTime { get; internal set; }

        /// <summary>True for a received/sent mail, false for one being composed.</summary>
        public bool Sent { get; private set; }

        /// <summary>Empty for a new mail being composed.</summary>
        public string ConversationIndex { get; private set; }

        public Attachments Attachments { get; private set; }

        /// <summary>The inspector for this mail (the same one each time; not shown until displayed).</summary>
        public Inspector GetInspector
        {
            get
            {
                if (inspector == null)
                {
                    inspector = new Inspector(application, this);
                }
                return inspector;
            }
        }

        public event MailItem_CloseEventHandler CloseEvent
        {
            add
            {
                close += value;
                DetachOnDispose(() => close -= value);
            }
            remove { close -= value; }
        }

        public void Save()
        {
        }

        /// <summary>Shows the mail in its inspector (see Application.OpenInspector).</summary>
        public void Display(bool Modal = false)
        {
            application.OpenInspector(this);
        }

        /// <summary>Host side: closes the mail's inspector (raises CloseEvent); returns false when a handler cancelled.</summary>
        public bool Close()
        {
            if (inspector != null && inspector.IsOpen)
            {
                return inspector.Close();
            }
            return RaiseCloseEvent();
        }

        internal bool RaiseCloseEvent()
        {
            bool cancel = false;
            StandIn.Raise(close, h => ((MailItem_CloseEventHandler)h)(ref cancel));
            return !cancel;
        }

        /// <summary>
        /// Writes the mail to a file as plain text (From, To, Subject, Received, Attachments, blank
        /// line, body), whatever the type.
        /// </summary>
        public void SaveAs(string Path, OlSaveAsType Type)
        {
            File.WriteAllText(Path, RenderText(), new UTF8Encoding(false));
        }

        private string RenderText()
        {
            var text = new StringBuilder();
            text.Append("From: ").Append(SenderName);
            if (!string.IsNullOrEmpty(SenderEmailAddress))
            {
                text.Append(" <").Append(SenderEmailAddress).Append('>');
            }
            text.Append('\n');
            if (!string.IsNullOrEmpty(To))
            {
                text.Append("To: ").Append(To).Append('\n');
            }
            text.Append("Subject: ").Append(Subject).Append('\n');
            if (Sent)
            {
                text.Append("Received: ").Append(ReceivedTime.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture)).Append('\n');
            }
            if (Attachments.Count > 0)
            {
                var names = new List<string>();
                foreach (var attachment in Attachments)
                {
                    names.Add(attachment.FileName);
                }
                text.Append("Attachments: ").Append(string.Join("; ", names.ToArray())).Append('\n');
            }
            text.Append('\n').Append(Body ?? string.Empty);
            if (!text.ToString().EndsWith("\n", StringComparison.Ordinal))
            {
                text.Append('\n');
            }
            return text.ToString();
        }
    }

    /// <summary>The attachments of a mail (1-based).</summary>
    public class Attachments : COMObject, IEnumerable<Attachment>
    {
        private readonly List<Attachment> attachments = new List<Attachment>();

        internal Attachments()
        {
        }

        internal int Count
        {
            get { return attachments.Count; }
        }

        public Attachment this[object Index]
        {
            get
            {
                int i = Convert.ToInt32(Index);
                if (i < 1 || i > attachments.Count)
                {
                    throw new COMException("Array index out of bounds.", unchecked((int)0x80020008));
                }
                return attachments[i - 1];
            }
        }

        /// <summary>Attaches a copy of the file (its bytes are read now).</summary>
        public Attachment Add(string Source, OlAttachmentType Type)
        {
            if (!File.Exists(Source))
            {
                throw new COMException("Cannot find this file. Verify the path and file name are correct. (" + Source + ")", unchecked((int)0x80070002));
            }
            return Add(Path.GetFileName(Source), File.ReadAllBytes(Source));
        }

        /// <summary>Host side: attaches the given bytes under the given file name.</summary>
        public Attachment Add(string fileName, byte[] data)
        {
            var attachment = new Attachment(fileName, data ?? new byte[0]);
            attachments.Add(attachment);
            return attachment;
        }

        public IEnumerator<Attachment> GetEnumerator()
        {
            return new List<Attachment>(attachments).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Attachment : COMObject
    {
        private readonly byte[] data;

        internal Attachment(string fileName, byte[] data)
        {
            this.data = (byte[])data.Clone();
            FileName = fileName;
        }

        public string FileName { get; private set; }

        /// <summary>Writes the attachment's bytes to the file.</summary>
        public void SaveAsFile(string Path)
        {
            File.WriteAllBytes(Path, data);
        }
    }

    #endregion

    #region Windows

    /// <summary>The main window: current folder, selection, command bars ("Menu Bar").</summary>
    public class _Explorer : COMObject
    {
        private readonly List<object> selected = new List<object>();

        internal _Explorer(Application application)
        {
            Application = application;
            CommandBars = new CommandBars();
            CommandBars.AddBuiltIn("Menu Bar");
            CommandBars.AddBuiltIn("Standard");
        }

        internal Application Application { get; private set; }

        public CommandBars CommandBars { get; private set; }

        public Folder CurrentFolder { get; set; }

        /// <summary>A snapshot of the selected items.</summary>
        public Selection Selection
        {
            get { return new Selection(selected); }
        }

        /// <summary>Gives the explorer the focus (Deactivate on the window that had it, then ActivateEvent).</summary>
        public void Activate()
        {
            Application.SetActiveWindow(this);
        }

        /// <summary>Host side: replaces the selection (e.g. mails of the current folder).</summary>
        public void Select(params object[] items)
        {
            selected.Clear();
            if (items != null)
            {
                selected.AddRange(items);
            }
        }
    }

    public class Explorer : _Explorer
    {
        private Explorer_ActivateEventHandler activate;
        private Explorer_DeactivateEventHandler deactivate;
        private Explorer_CloseEventHandler close;

        internal Explorer(Application application)
            : base(application)
        {
        }

        public event Explorer_ActivateEventHandler ActivateEvent
        {
            add
            {
                activate += value;
                DetachOnDispose(() => activate -= value);
            }
            remove { activate -= value; }
        }

        public event Explorer_DeactivateEventHandler DeactivateEvent
        {
            add
            {
                deactivate += value;
                DetachOnDispose(() => deactivate -= value);
            }
            remove { deactivate -= value; }
        }

        /// <summary>Never raised: the host does not close the explorer.</summary>
        public event Explorer_CloseEventHandler CloseEvent
        {
            add
            {
                close += value;
                DetachOnDispose(() => close -= value);
            }
            remove { close -= value; }
        }

        internal void RaiseActivateEvent()
        {
            StandIn.Raise(activate, h => ((Explorer_ActivateEventHandler)h)());
        }

        internal void RaiseDeactivateEvent()
        {
            StandIn.Raise(deactivate, h => ((Explorer_DeactivateEventHandler)h)());
        }
    }

    /// <summary>A window showing an item: command bars ("Menu Bar") and, for a mail, a Word editor.</summary>
    public class _Inspector : COMObject
    {
        private NetOffice.WordApi.Document editor;

        internal _Inspector(Application application, object item)
        {
            Application = application;
            CurrentItem = item;
            CommandBars = new CommandBars();
            CommandBars.AddBuiltIn("Menu Bar");
            CommandBars.AddBuiltIn("Standard");
        }

        internal Application Application { get; private set; }

        public object CurrentItem { get; private set; }

        public CommandBars CommandBars { get; private set; }

        /// <summary>
        /// For a mail: a Word document holding the mail's body (as it was when first asked for);
        /// its Application.Selection is what the host selected (SelectText). Null for other items.
        /// </summary>
        public object WordEditor
        {
            get { return Editor; }
        }

        internal bool IsOpen { get; set; }

        /// <summary>Gives the inspector the focus (showing it when it is not shown yet).</summary>
        public void Activate()
        {
            Application.OpenInspector(CurrentItem);
        }

        /// <summary>
        /// Closes the inspector as Outlook does: raises the mail's CloseEvent (a handler may cancel);
        /// the focus goes to the next inspector or the explorer. Returns false when cancelled.
        /// </summary>
        internal bool Close()
        {
            if (!IsOpen)
            {
                return true;
            }
            var mail = CurrentItem as MailItem;
            if (mail != null && !mail.RaiseCloseEvent())
            {
                return false;
            }
            Application.Inspectors.Remove((Inspector)this);
            IsOpen = false;
            Application.WindowClosed(this);
            return true;
        }

        /// <summary>Host side: selects the first occurrence of the text in the mail's editor; false when not found.</summary>
        public bool SelectText(string text)
        {
            var document = Editor;
            if (document == null || string.IsNullOrEmpty(text))
            {
                return false;
            }
            int start = document.Text.IndexOf(text, StringComparison.Ordinal);
            if (start < 0)
            {
                return false;
            }
            document.Application.Selection.SetRange(start, start + text.Length);
            return true;
        }

        private NetOffice.WordApi.Document Editor
        {
            get
            {
                var mail = CurrentItem as MailItem;
                if (mail == null)
                {
                    return null;
                }
                if (editor == null)
                {
                    var word = new NetOffice.WordApi.Application();
                    editor = word.Documents.Open(new NetOffice.WordApi.Document(word, mail.Body));
                }
                return editor;
            }
        }
    }

    public class Inspector : _Inspector
    {
        private Inspector_ActivateEventHandler activate;

        internal Inspector(Application application, object item)
            : base(application, item)
        {
        }

        public event Inspector_ActivateEventHandler ActivateEvent
        {
            add
            {
                activate += value;
                DetachOnDispose(() => activate -= value);
            }
            remove { activate -= value; }
        }

        internal void RaiseActivateEvent()
        {
            StandIn.Raise(activate, h => ((Inspector_ActivateEventHandler)h)());
        }
    }

    /// <summary>The open inspectors, in the order they were last activated: the last is the topmost.</summary>
    public class Inspectors : COMObject, IEnumerable<Inspector>
    {
        private readonly Application application;
        private readonly List<Inspector> open = new List<Inspector>();
        private readonly Inspectors shared;
        private readonly Application owner;
        private Inspectors_NewInspectorEventHandler newInspector;

        internal Inspectors(Application application)
        {
            this.application = application;
            shared = this;
        }

        /// <summary>A view over the shared collection for a wrapper Application.</summary>
        internal Inspectors(Inspectors shared, Application owner)
        {
            application = shared.application;
            this.shared = shared;
            this.owner = owner;
        }

        public event Inspectors_NewInspectorEventHandler NewInspectorEvent
        {
            add
            {
                shared.newInspector += value;
                Action detach = () => shared.newInspector -= value;
                DetachOnDispose(detach);
                if (owner != null)
                {
                    owner.DetachOnDispose(detach);
                }
            }
            remove { shared.newInspector -= value; }
        }

        internal Inspector Topmost
        {
            get { return shared.open.Count == 0 ? null : shared.open[shared.open.Count - 1]; }
        }

        internal void Show(Inspector inspector)
        {
            if (shared != this)
            {
                shared.Show(inspector);
                return;
            }
            if (!inspector.IsOpen)
            {
                inspector.IsOpen = true;
                open.Add(inspector);
                StandIn.Raise(newInspector, h => ((Inspectors_NewInspectorEventHandler)h)(inspector));
            }
            else
            {
                open.Remove(inspector);
                open.Add(inspector);
            }
            application.SetActiveWindow(inspector);
        }

        internal void Remove(Inspector inspector)
        {
            shared.open.Remove(inspector);
        }

        public IEnumerator<Inspector> GetEnumerator()
        {
            return new List<Inspector>(shared.open).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    #endregion
}
