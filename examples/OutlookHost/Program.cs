// Host example: plays Outlook's part for the add-in. It builds the stand-in Outlook from a mailbox
// folder, loads Addin through IDTExtensibility2, reads GetCustomUI, calls the ribbon callbacks that
// the XML names, runs the commands given on the command line and prints what it sees.
//
// Usage: OutlookHost.exe <mailbox folder> [--version 14|12|11] [command ...]
// Mailbox: one sub-folder per Outlook folder, one *.mail file per mail (see mailbox/README.txt).
// Commands, run in order:
//   folder:<name>            make <name> the current folder
//   select:<n>[,<m>...]      select mails of the current folder (1-based)
//   open:<n>                 open mail <n> of the current folder in an inspector
//   compose:<subject>        open a new mail being composed
//   text:<words>             select <words> in the open mail
//   explorer                 bring the explorer back into focus
//   press:<id>               press a ribbon button (or the advanced settings button)
//   toggle:<id>              press a ribbon check box
//   dropdown:<id>:<index>    choose an item of a ribbon drop-down
//   context:item|folder      raise the item or folder context menu
//   context:attachments:<n>[,<m>...]  raise the attachment context menu of the open or selected mail
//   closemenu                close the context menu
//   click:<caption>          click a command bar button (toolbar, menu, context menu)
//   register | unregister    register or unregister the add-in as regasm would
//   ribbon | bars            print the ribbon or the command bars again
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using Extensibility;
using Microsoft.Win32;
using NetOffice.OfficeApi;
using NetOffice.OutlookApi;
using NetOffice.OutlookApi.Enums;
using Welvitor.OfficeAddin.Net;

/// <summary>
/// Keeps the whole simulated session in static fields, so that Run and the print helpers all work
/// on the one Application and Addin that Main builds.
/// </summary>
internal static class Program
{
    private static Application outlook;
    private static Addin addin;
    /// <summary>
    /// Passed to the add-in's onLoad callback as the ribbon UI object that the add-in receives.
    /// </summary>
    private static RecordingRibbonUI ribbonUi = new RecordingRibbonUI();
    /// <summary>
    /// Set only when the version is 12 or higher.
    /// </summary>
    private static XDocument ribbonXml;
    /// <summary>
    /// Holds the most recently raised context menu. AllBars includes it, so click can reach its
    /// buttons.
    /// </summary>
    private static CommandBar contextBar;
    /// <summary>
    /// Holds the mails opened by compose. Their attachments are listed after all commands have run.
    /// </summary>
    private static readonly List<MailItem> composed = new List<MailItem>();

    [STAThread]
    private static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.WriteLine("Usage: OutlookHost <mailbox folder> [--version 14|12|11] [command ...]");
            return 2;
        }

        // Commands are all arguments after the mailbox folder. "--version" and its value are
        // removed wherever they appear. For example, "box press:x --version 12" runs only press:x,
        // against Outlook 12.
        var commands = args.Skip(1).ToList();
        string version = "14";
        int v = commands.IndexOf("--version");
        if (v >= 0)
        {
            version = commands[v + 1];
            commands.RemoveRange(v, 2);
        }

        // The version becomes a four-part string such as 14.0.0.0. The user name is used both as
        // the account and as the local part of the address.
        outlook = new Application(version + ".0.0.0", Environment.UserName, Environment.UserName + "@localhost");
        // The mailbox is loaded before the add-in connects, so a folder and a selected mail
        // already exist when OnConnection runs.
        LoadMailbox(args[0]);

        addin = new Addin();
        // The empty array stands in for the custom argument that IDTExtensibility2 passes by
        // reference.
        Array custom = new object[0];
        IDTExtensibility2 extensibility = addin;
        // Startup order: connect as at Outlook startup, then signal that startup is complete.
        extensibility.OnConnection(outlook, ext_ConnectMode.ext_cm_Startup, null, ref custom);
        extensibility.OnStartupComplete(ref custom);
        Console.WriteLine("Outlook {0}: add-in connected", outlook.Version);
        // The ribbon exists only from version 12 upward. The explorer ribbon XML is read first.
        // Then the onLoad callback named on its root element is called with the recording UI,
        // before any getter is queried.
        if (int.Parse(version, CultureInfo.InvariantCulture) >= 12)
        {
            ribbonXml = XDocument.Parse(addin.GetCustomUI("Microsoft.Outlook.Explorer"));
            Call(ribbonXml.Root.Attribute("onLoad").Value, ribbonUi);
            PrintRibbon();
        }

        // Below version 14, command bars are printed as well. Version 12 therefore shows both the
        // ribbon and the bars, and version 11 shows only the bars.
        if (int.Parse(version, CultureInfo.InvariantCulture) < 14)
        {
            PrintBars();
        }

        foreach (string command in commands)
        {
            Console.WriteLine("> " + command);
            Run(command);
        }

        foreach (var mail in composed)
        {
            Console.WriteLine("Composed mail \"{0}\" attachments: {1}", mail.Subject, string.Join(", ", mail.Attachments.Select(a => a.FileName)));
        }

        // Shutdown mirrors startup: begin shutdown, then disconnect as at host shutdown.
        extensibility.OnBeginShutdown(ref custom);
        extensibility.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        Console.WriteLine("add-in disconnected");
        return 0;
    }

    private static void Run(string command)
    {
        // The command is split at the first colon only, so an argument keeps any colons of its
        // own. For example, "dropdown:list:2" gives the name "dropdown" and the argument "list:2".
        string[] parts = command.Split(new[] { ':' }, 2);
        string argument = parts.Length > 1 ? parts[1] : string.Empty;
        // The explorer is fetched once, before the switch; the folder, select, explorer and
        // context cases use it.
        var explorer = outlook.ActiveExplorer();
        switch (parts[0])
        {
            case "folder":
                // Takes the first folder whose name matches exactly, then selects its first mail.
                // First throws if no folder matches.
                explorer.CurrentFolder = outlook.Session.Folders.First(f => f.Name == argument);
                explorer.Select(Mail(1));
                break;
            case "select":
                // Mail numbers are 1-based, so "select:1,3" selects the first and third mails of
                // the current folder.
                explorer.Select(argument.Split(',').Select(n => (object)Mail(int.Parse(n, CultureInfo.InvariantCulture))).ToArray());
                break;
            case "open":
                outlook.OpenInspector(Mail(int.Parse(argument, CultureInfo.InvariantCulture)));
                break;
            case "compose":
                var mail = outlook.CreateMail(argument, string.Empty, "someone@localhost");
                composed.Add(mail);
                mail.Display();
                break;
            case "text":
                Console.WriteLine(outlook.ActiveInspector().SelectText(argument) ? "selected: " + argument : "text not found: " + argument);
                break;
            case "explorer":
                explorer.Activate();
                break;
            case "press":
                addin.OnAction(Control(argument));
                break;
            case "toggle":
                var control = Control(argument);
                // A toggle sends the opposite of what the add-in's getPressed reports for the
                // control, so two toggles return it to its starting state.
                addin.CheckBoxAction(control, !addin.GetPressed(control));
                break;
            case "dropdown":
                string[] choice = argument.Split(':');
                var dropDown = Control(choice[0]);
                int index = int.Parse(choice[1], CultureInfo.InvariantCulture);
                // The item id comes from the add-in's own getItemID for the index, so the action
                // receives both the id and the index.
                addin.DropDownAction(dropDown, addin.GetItemID(dropDown, index), index);
                break;
            case "context":
                string[] menu = argument.Split(':');
                if (menu[0] == "item")
                {
                    contextBar = outlook.RaiseItemContextMenuDisplay();
                }
                else if (menu[0] == "folder")
                {
                    contextBar = outlook.RaiseFolderContextMenuDisplay();
                }
                else
                {
                    // Attachments come from the mail in the active inspector if one is open;
                    // otherwise they come from the first selected mail in the explorer.
                    var owner = outlook.ActiveInspector() != null ? (MailItem)outlook.ActiveInspector().CurrentItem : (MailItem)explorer.Selection[1];
                    contextBar = outlook.RaiseAttachmentContextMenuDisplay(menu[1].Split(',').Select(n => owner.Attachments[int.Parse(n, CultureInfo.InvariantCulture)]).ToArray());
                }

                PrintBar(contextBar, "  ");
                break;
            case "closemenu":
                outlook.RaiseContextMenuClose(OlContextMenu.olItemContextMenu);
                break;
            case "click":
                // Searches the explorer bars, every inspector's bars and the last context menu,
                // with popups flattened. It clicks the first button whose caption matches exactly.
                var button = AllBars().SelectMany(Buttons).FirstOrDefault(b => b.Caption == argument);
                if (button == null)
                {
                    Console.WriteLine("no button \"{0}\"", argument);
                }
                else
                {
                    button.Execute();
                }

                break;
            case "register":
            case "unregister":
                // Finds the add-in's static method marked with the COM register or unregister
                // attribute and calls it with the Addin type. The registry keys it leaves are then
                // printed.
                var attribute = parts[0] == "register" ? typeof(ComRegisterFunctionAttribute) : typeof(ComUnregisterFunctionAttribute);
                typeof(Addin).GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
                    .First(m => m.IsDefined(attribute, false)).Invoke(null, new object[] { typeof(Addin) });
                PrintRegistration();
                break;
            case "ribbon":
                PrintRibbon();
                break;
            case "bars":
                PrintBars();
                break;
            default:
                Console.WriteLine("unknown command: " + command);
                break;
        }
    }

    /// <summary>Reads the mailbox: each sub-folder an Outlook folder, each *.mail file a mail.</summary>
    private static void LoadMailbox(string root)
    {
        // Folders and mail files are sorted by name, so mail numbers stay the same from one run to
        // the next.
        foreach (string dir in Directory.GetDirectories(root).OrderBy(d => d))
        {
            var folder = outlook.Session.AddFolder(Path.GetFileName(dir), OlItemType.olMailItem);
            foreach (string file in Directory.GetFiles(dir, "*.mail").OrderBy(f => f))
            {
                var headers = new Dictionary<string, string>();
                var attachments = new List<string>();
                string[] lines = File.ReadAllLines(file);
                int i = 0;
                // Header lines run up to the first empty line. Each Attach line adds a file path
                // relative to the folder. Any other header is stored by name, and a later
                // duplicate replaces an earlier one.
                for (; i < lines.Length && lines[i].Length > 0; i++)
                {
                    string[] header = lines[i].Split(new[] { ':' }, 2);
                    if (header[0] == "Attach")
                    {
                        attachments.Add(Path.Combine(dir, header[1].Trim()));
                    }
                    else
                    {
                        headers[header[0]] = header[1].Trim();
                    }
                }

                // From must have the form "Name <address>". The text before '<' becomes the
                // display name, and the rest, without the trailing '>', becomes the address. For
                // example, "Sender <sender@localhost>" gives "Sender" and "sender@localhost".
                string from = headers["From"];
                int lt = from.IndexOf('<');
                // The body is every line after the blank separator, joined with the platform
                // newline. Received is parsed with the invariant culture.
                var mail = folder.AddMail(from.Substring(0, lt).Trim(), from.Substring(lt + 1).TrimEnd('>'), headers["Subject"],
                    DateTime.Parse(headers["Received"], CultureInfo.InvariantCulture), string.Join(Environment.NewLine, lines.Skip(i + 1)));
                attachments.ForEach(a => mail.Attachments.Add(a, OlAttachmentType.olByValue));
            }
        }

        // After loading, the first folder becomes current with its first mail selected, as the
        // folder command does.
        var first = outlook.Session.Folders.First();
        outlook.ActiveExplorer().CurrentFolder = first;
        outlook.ActiveExplorer().Select(first.Items[1]);
    }

    private static MailItem Mail(int index)
    {
        // The index is 1-based, like Outlook's Items collection.
        return (MailItem)outlook.ActiveExplorer().CurrentFolder.Items[index];
    }

    private static IRibbonControl Control(string id)
    {
        // A new control is created on each call and bound to the active window, so callbacks see
        // whichever explorer or inspector is in front.
        return new RibbonControl(id, outlook.ActiveWindow());
    }

    private static object Call(string callback, params object[] arguments)
    {
        // Looks up a public instance method of Addin by the callback name taken from the XML, then
        // invokes it on the loaded add-in.
        return typeof(Addin).GetMethod(callback).Invoke(addin, arguments);
    }

    /// <summary>Prints each ribbon control with what its callbacks answer for the active window.</summary>
    private static void PrintRibbon()
    {
        Console.WriteLine("Ribbon ({0}):", outlook.ActiveWindow());
        // Every element that has an id attribute is treated as a control.
        foreach (var element in ribbonXml.Descendants().Where(e => e.Attribute("id") != null))
        {
            var control = Control(element.Attribute("id").Value);
            var line = new List<string> { element.Name.LocalName, control.Id };
            // get calls the callback named by an attribute and yields null when the element has no
            // such attribute, so missing callbacks add nothing to the line.
            Func<string, object> get = name => element.Attribute(name) == null ? null : Call(element.Attribute(name).Value, control);
            // A getLabel result takes priority over a static label attribute.
            line.Add("\"" + (get("getLabel") ?? (object)element.Attribute("label")?.Value) + "\"");
            // Comparing with false.Equals means a null or non-bool result never counts as hidden.
            if (false.Equals(get("getVisible")) || element.Attribute("visible")?.Value == "false")
            {
                line.Add("hidden");
            }

            if (false.Equals(get("getEnabled")))
            {
                line.Add("disabled");
            }

            if (true.Equals(get("getPressed")))
            {
                line.Add("pressed");
            }

            // Only elements with getSelectedItemID list items. getItemCount gives the count, and
            // getItemLabel is called with each index from 0 up to that count.
            if (element.Attribute("getSelectedItemID") != null)
            {
                int count = (int)get("getItemCount");
                line.Add("items: " + string.Join(" | ", Enumerable.Range(0, count).Select(i => Call(element.Attribute("getItemLabel").Value, control, i))));
                line.Add("selected " + get("getSelectedItemID"));
            }

            if (element.Attribute("image") != null)
            {
                // A static image attribute is loaded through the root's loadImage callback, and
                // the result is cast to StdPicture. Without that attribute, a getImage result is
                // shown only if it is an Image.
                var picture = (stdole.StdPicture)Call(ribbonXml.Root.Attribute("loadImage").Value, element.Attribute("image").Value);
                line.Add(string.Format("image {0} {1}x{2}", element.Attribute("image").Value, picture.Image.Width, picture.Image.Height));
            }
            else if (get("getImage") is System.Drawing.Image image)
            {
                line.Add(string.Format("image {0}x{1}", image.Width, image.Height));
            }

            if (element.Attribute("getScreentip") != null)
            {
                line.Add("tip \"" + get("getScreentip") + "\" / \"" + get("getSupertip") + "\"");
            }

            Console.WriteLine("  " + string.Join(" ", line));
        }
    }

    private static IEnumerable<CommandBar> AllBars()
    {
        // Order: explorer bars first, then each inspector's bars, then the last raised context
        // menu. This is also the order click searches in.
        var bars = outlook.ActiveExplorer().CommandBars.Concat(outlook.Inspectors.SelectMany(i => i.CommandBars));
        return contextBar != null ? bars.Concat(new[] { contextBar }) : bars;
    }

    private static IEnumerable<CommandBarButton> Buttons(CommandBar bar)
    {
        return Flatten(bar.Controls).OfType<CommandBarButton>();
    }

    private static IEnumerable<CommandBarControl> Flatten(CommandBarControls controls)
    {
        // Works recursively: each popup is yielded before its own controls, so nested menus come
        // out depth-first.
        return controls.SelectMany(c => c is CommandBarPopup ? new[] { c }.Concat(Flatten(((CommandBarPopup)c).Controls)) : new[] { c });
    }

    private static void PrintBars()
    {
        Console.WriteLine("Command bars:");
        // Bars without controls are skipped.
        foreach (var bar in AllBars().Where(b => b.Controls.Count > 0))
        {
            PrintBar(bar, "  ");
        }
    }

    private static void PrintBar(CommandBar bar, string indent)
    {
        Console.WriteLine("{0}[{1}]{2}", indent, bar.Name, bar.Visible ? string.Empty : " hidden");
        foreach (var control in Flatten(bar.Controls))
        {
            var button = control as CommandBarButton;
            // Shows the caption, or the tooltip when the caption is null, then the tag and the
            // size of any button picture.
            Console.WriteLine("{0}  {1} \"{2}\" tag \"{3}\"{4}", indent, control is CommandBarPopup ? "menu" : "button", control.Caption ?? control.TooltipText, control.Tag,
                button != null && button.Picture != null ? string.Format(" image {0}x{1}", ((stdole.StdPicture)button.Picture).Image.Width, ((stdole.StdPicture)button.Picture).Image.Height) : string.Empty);
        }
    }

    private static void PrintRegistration()
    {
        // The key is built from the Addin type's GUID, in upper case and inside braces under
        // CLSID.
        string clsid = "CLSID\\{" + typeof(Addin).GUID.ToString().ToUpper() + "}";
        foreach (string key in new[] { clsid + "\\InprocServer32", clsid + "\\Programmable" })
        {
            using (var k = Registry.ClassesRoot.OpenSubKey(key))
            {
                Console.WriteLine("  HKCR\\{0}: {1}", key, k == null ? "absent" : "present " + k.GetValue("CodeBase"));
            }
        }

        // Checks the per-user Outlook add-in key named by Addin.ProdId, and prints LoadBehavior,
        // FriendlyName and Description when the key exists.
        using (var k = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\Outlook\AddIns\" + Addin.ProdId))
        {
            Console.WriteLine("  HKCU\\...\\AddIns\\{0}: {1}", Addin.ProdId, k == null ? "absent" : string.Format("LoadBehavior={0} FriendlyName={1} Description={2}", k.GetValue("LoadBehavior"), k.GetValue("FriendlyName"), k.GetValue("Description")));
        }
    }
}
