/*
 * Builds an Outlook object model with an Inbox of three mails and an Archive of one, then connects
 * the add-in and loads its ribbon, so a test can drive ribbon commands and read the resulting
 * settings. Dialogs that these commands open are answered by a WinForms timer in Dialogs. The
 * timer polls the open forms and applies the queued steps in order, recording each form's title
 * and message box text. Answer must be called before the action that opens the dialogs. Dispose
 * stops the timer before disposing the registry traces object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Win32;
using NetOffice.OfficeApi;
using NetOffice.OutlookApi;
using NetOffice.OutlookApi.Enums;
using Welvitor.OfficeAddin.Net;
using Welvitor.OfficeAddin.Net.Common.PDFSettings;
using Application = NetOffice.OutlookApi.Application;

namespace Welvitor.Tests
{
    /// <summary>
    /// Plays Outlook for the add-in in a test: a stand-in Outlook with an Inbox of three mails and an
    /// Archive folder, the add-in connected through IDTExtensibility2 and its ribbon loaded. Settings go
    /// to a fresh application data folder; dialogs are answered by the steps given to Answer.
    /// </summary>
    internal sealed class AddinHost : IDisposable
    {
        public readonly string Dir = PdfFile.TempDir();
        public readonly Application Outlook;
        public readonly Addin Addin = new Addin();
        public readonly RecordingRibbonUI Ribbon = new RecordingRibbonUI();
        public readonly Folder Inbox;
        public readonly Folder Archive;
        private readonly RegistryTraces traces = new RegistryTraces(Registry.CurrentUser, @"Software\WELVITOR\PRO");
        /// <summary>
        /// The same empty array is passed by ref to OnConnection, OnStartupComplete and
        /// OnDisconnection.
        /// </summary>
        private Array custom = new object[0];

        public AddinHost(string version = "14.0.0.0", string configDir = null)
        {
            // Seen and Messages are static, so clearing them here keeps one host's recorded titles
            // and texts out of the next host's results.
            Dialogs.Seen.Clear();
            Dialogs.Messages.Clear();
            // A folder under Dir is used unless configDir is given, so a second host can be
            // pointed at the first host's configDir to read what it saved.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configDir ?? Path.Combine(Dir, "config"));
            Outlook = new Application(version, "Test User", "test@localhost");
            Inbox = Outlook.Session.AddFolder("Inbox", OlItemType.olMailItem);
            Archive = Outlook.Session.AddFolder("Archive", OlItemType.olMailItem);
            // Only this first Inbox mail gets attachments: one text file and one binary file.
            var budget = Inbox.AddMail("Alice Smith", "alice@example.com", "Budget", new DateTime(2026, 12, 1), "The budget is attached.");
            budget.Attachments.Add("notes.txt", System.Text.Encoding.ASCII.GetBytes("Budget notes"));
            budget.Attachments.Add("tool.exe", new byte[] { 77, 90, 0, 1 });
            Inbox.AddMail("Bob Jones", "bob@example.com", "Lunch", new DateTime(2026, 12, 2), "Lunch on Friday at noon?");
            Inbox.AddMail("Carol White", "carol@example.com", "Release", new DateTime(2026, 12, 3), "The release is on Monday.");
            Archive.AddMail("Dan Brown", "dan@example.com", "Kickoff", new DateTime(2026, 11, 20), "Kickoff on Tuesday.");
            // The selection is made before the add-in connects, so the add-in already has a
            // selected mail at startup.
            Outlook.ActiveExplorer().Select(Mail(1));

            // Follows the host's startup order: OnConnection in startup mode, then
            // OnStartupComplete.
            IDTExtensibility2 extensibility = Addin;
            extensibility.OnConnection(Outlook, ext_ConnectMode.ext_cm_Startup, null, ref custom);
            extensibility.OnStartupComplete(ref custom);
            if (!version.StartsWith("11"))
            {
                Addin.GetCustomUI("Microsoft.Outlook.Explorer");
                Addin.OnLoadRibbon(Ribbon);
            }
        }

        public SettingsOutlook Settings
        {
            // Throws InvalidCastException if SettingsCreatePDF is not a SettingsOutlook.
            get { return (SettingsOutlook)Addin.AMOutlook.SettingsCreatePDF; }
        }

        public MailItem Mail(int index)
        {
            // Reads from the explorer's current folder rather than Inbox, so it follows whatever
            // folder the explorer is showing.
            return (MailItem)Outlook.ActiveExplorer().CurrentFolder.Items[index];
        }

        public IRibbonControl Control(string id)
        {
            // Builds a new control on each call, bound to the active window as a real click's
            // context would be.
            return new RibbonControl(id, Outlook.ActiveWindow());
        }

        /// <summary>What CreatePDF runs after its refusal of 64-bit processes, with the data source set.</summary>
        public void CreatePDFBehindCheck(PDFDataSourceEnum source)
        {
            Settings.PDFDataSource = source;
            // When secure creation is on and the dialog returns false, nothing more runs.
            if (Settings.CreationSecure && !Addin.AMOutlook.ShowSecureSettingsDialog())
            {
                return;
            }

            // Looked up by name and invoked with no arguments. After a rename GetMethod returns
            // null and the call throws; a method that gains parameters makes Invoke throw.
            typeof(AddinManager).GetMethod("CreatePDFBySpecificApp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Addin.AMOutlook, null);
        }

        public void Disconnect()
        {
            IDTExtensibility2 extensibility = Addin;
            extensibility.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }

        public void Dispose()
        {
            // The timer is stopped first so it cannot act on forms once the host is gone.
            Dialogs.Stop();
            traces.Dispose();
        }
    }

    /// <summary>Answers the add-in's modal dialogs and message boxes, one step for each dialog that opens.</summary>
    internal static class Dialogs
    {
        /// <summary>
        /// A WinForms timer ticks on the UI thread's message loop, so it can fire while a modal
        /// dialog's own loop is running.
        /// </summary>
        private static Timer timer;
        public static readonly List<string> Seen = new List<string>();

        /// <summary>The texts of the message boxes answered.</summary>
        public static readonly List<string> Messages = new List<string>();

        public static void Answer(params Action<Form>[] steps)
        {
            // Disposes any earlier timer, so steps left from a previous Answer are dropped.
            Stop();
            var queue = new Queue<Action<Form>>(steps);
            Form last = null;
            timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Takes the last visible open form. The form == last check keeps a dialog that is
                // still closing from getting a second step, and dialogs that open after the queue
                // is empty stay open.
                var form = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (form == null || form == last || queue.Count == 0)
                {
                    return;
                }

                last = form;
                Seen.Add(form.Text);
                // Forms without this private field add nothing to Messages, so Messages can be
                // shorter than Seen.
                var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    Messages.Add((string)text.GetValue(form));
                }

                queue.Dequeue()(form);
            };
            timer.Start();
        }

        public static void Stop()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        /// <summary>Presses the button with this text (message boxes, OK/Cancel of the add-in's dialogs).</summary>
        public static Action<Form> Click(string text)
        {
            // Ampersands mark mnemonics, so "&Yes" matches "Yes". First throws when no button
            // matches.
            return form => All(form).OfType<Button>().First(b => b.Text.Replace("&", string.Empty) == text).PerformClick();
        }

        /// <summary>Types file names into a file dialog and presses Save or Open.</summary>
        public static Action<Form> Files(params string[] paths)
        {
            return form =>
            {
                // A single path is typed as is; several paths are each quoted and joined by
                // spaces, e.g. "a.pdf" "b.pdf". The target is the last ComboBox in depth-first
                // order.
                All(form).Last(c => c.GetType() == typeof(ComboBox)).Text = paths.Length == 1 ? paths[0] : string.Join(" ", paths.Select(p => "\"" + p + "\""));
                All(form).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            };
        }

        /// <summary>Chooses a folder in the folder dialog.</summary>
        public static Action<Form> Folder(string path)
        {
            return form =>
            {
                // Works only on forms that have a private owner field holding the
                // FolderBrowserDialog.
                var owner = (FolderBrowserDialog)form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                owner.SelectedPath = path;
                Click("OK")(form);
            };
        }

        /// <summary>Edits the add-in's own dialog, then presses the button.</summary>
        public static Action<Form> Edit(Action<Form> edit, string button)
        {
            return form =>
            {
                edit(form);
                Click(button)(form);
            };
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants; Single throws when no control or more than one control has
            // the name.
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static IEnumerable<Control> All(Control control)
        {
            // Pre-order depth-first: each child comes before its own descendants.
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (var grandChild in All(child))
                {
                    yield return grandChild;
                }
            }
        }
    }
}
