// STAND-IN, not the real thing: a small in-memory replacement for Word's object model under the
// names the add-in uses. Documents hold plain text; one clipboard is shared by all Word
// applications of the process; a .docx opened here shows its core properties (title, subject,
// author). Written for this project's host example and tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using NetOffice.OfficeApi;
using NetOffice.WordApi.Enums;

namespace NetOffice.WordApi.Enums
{
    public enum WdAlertLevel
    {
        wdAlertsMessageBox = -2,
        wdAlertsAll = -1,
        wdAlertsNone = 0
    }
}

namespace NetOffice.WordApi
{
    internal static class WordErrors
    {
        internal static COMException NoDocument()
        {
            return new COMException("This command is not available because no document is open.", unchecked((int)0x800A1098));
        }

        internal static COMException NoTextSelected()
        {
            return new COMException("This method or property is not available because no text is selected.", unchecked((int)0x800A11FD));
        }

        internal static COMException ClipboardEmpty()
        {
            return new COMException("This method or property is not available because the Clipboard is empty or not valid.", unchecked((int)0x800A11FD));
        }
    }

    /// <summary>A Word application (one per "new Application()", plus one behind each mail editor).</summary>
    public class Application : COMObject
    {
        private static readonly object ClipboardLock = new object();
        private static string clipboard;

        public Application()
        {
            Documents = new Documents(this);
        }

        /// <summary>The text on the clipboard shared by all Word applications (null when empty).</summary>
        internal static string ClipboardText
        {
            get
            {
                lock (ClipboardLock)
                {
                    return clipboard;
                }
            }
        }

        internal static void SetClipboard(string text)
        {
            lock (ClipboardLock)
            {
                clipboard = text;
            }
        }

        public WdAlertLevel DisplayAlerts { get; set; }

        public bool Visible { get; set; }

        public Documents Documents { get; private set; }

        /// <summary>The document with the focus; throws when none is open.</summary>
        public Document ActiveDocument
        {
            get
            {
                var document = Documents.Active;
                if (document == null)
                {
                    throw WordErrors.NoDocument();
                }
                return document;
            }
        }

        /// <summary>The selection in the active document; throws when none is open.</summary>
        public Selection Selection
        {
            get { return ActiveDocument.Selection; }
        }

        /// <summary>Closes every document (nothing is saved).</summary>
        public void Quit(bool SaveChanges)
        {
            Documents.CloseAll();
        }
    }

    public class Documents : COMObject
    {
        private readonly List<Document> documents = new List<Document>();
        private readonly Application application;

        internal Documents(Application application)
        {
            this.application = application;
        }

        internal Document Active
        {
            get { return documents.Count == 0 ? null : documents[documents.Count - 1]; }
        }

        /// <summary>A new empty document, which becomes the active one.</summary>
        public Document Add()
        {
            return Open(new Document(application, string.Empty));
        }

        /// <summary>
        /// Opens a file: a .docx/.docm/.dotx/.dotm gives its core properties (no text); any other
        /// file is read as text. Throws when the file does not exist.
        /// </summary>
        public Document OpenNoRepairDialog(string FileName)
        {
            if (!File.Exists(FileName))
            {
                throw new COMException("Sorry, we couldn't find your file. (" + FileName + ")", unchecked((int)0x800A13E9));
            }
            var document = new Document(application, string.Empty);
            string ext = (Path.GetExtension(FileName) ?? string.Empty).ToLowerInvariant();
            if ((ext == ".docx" || ext == ".docm" || ext == ".dotx" || ext == ".dotm") && OpenXmlReader.TryRead(FileName, document))
            {
                return Open(document);
            }
            document.Text = File.ReadAllText(FileName);
            return Open(document);
        }

        internal Document Open(Document document)
        {
            documents.Add(document);
            return document;
        }

        internal void Activate(Document document)
        {
            if (documents.Remove(document))
            {
                documents.Add(document);
            }
        }

        internal void CloseAll()
        {
            documents.Clear();
        }
    }

    /// <summary>A document: plain text, a selection, a paragraph format and built-in properties.</summary>
    public class Document : COMObject
    {
        private string text = string.Empty;
        private readonly DocumentProperties builtInProperties = new DocumentProperties();

        internal Document(Application application, string text)
        {
            Application = application;
            Text = text;
            ParagraphFormat = new ParagraphFormat();
            Selection = new Selection(this);
            foreach (var property in new[] { "Title", "Subject", "Author" })
            {
                builtInProperties.Set(property, string.Empty);
            }
        }

        public Application Application { get; private set; }

        /// <summary>The document's text. Setting it collapses the selection to the start.</summary>
        internal string Text
        {
            get { return text; }
            set
            {
                text = value ?? string.Empty;
                if (Selection != null)
                {
                    Selection.SetRange(0, 0);
                }
            }
        }

        /// <summary>A DocumentProperties (Title, Subject, Author).</summary>
        public object BuiltInDocumentProperties
        {
            get { return builtInProperties; }
        }

        internal Selection Selection { get; private set; }

        internal ParagraphFormat ParagraphFormat { get; private set; }

        /// <summary>Selects the whole document (and makes it the active one).</summary>
        public void Select()
        {
            Application.Documents.Activate(this);
            Selection.SetRange(0, text.Length);
        }

        /// <summary>Writes the document's text to the file (UTF-8).</summary>
        public void SaveAs(string FileName)
        {
            File.WriteAllText(FileName, text, new UTF8Encoding(false));
        }

        internal void Replace(int start, int end, string insert)
        {
            text = text.Substring(0, start) + insert + text.Substring(end);
        }
    }

    /// <summary>The selection of a document (Start..End in its text).</summary>
    public class Selection : COMObject
    {
        private readonly Document document;

        internal Selection(Document document)
        {
            this.document = document;
        }

        internal int Start { get; private set; }

        internal int End { get; private set; }

        /// <summary>The selected text ("" when the selection is collapsed).</summary>
        internal string Text
        {
            get { return document.Text.Substring(Start, End - Start); }
        }

        public ParagraphFormat ParagraphFormat
        {
            get { return document.ParagraphFormat; }
        }

        /// <summary>Selects Start..End (clamped to the text).</summary>
        internal void SetRange(int Start, int End)
        {
            int length = document.Text.Length;
            int s = Math.Max(0, Math.Min(length, Start));
            int e = Math.Max(s, Math.Min(length, End));
            this.Start = s;
            this.End = e;
        }

        /// <summary>Puts the selected text on the shared clipboard; throws when nothing is selected.</summary>
        public void Copy()
        {
            if (End <= Start)
            {
                throw WordErrors.NoTextSelected();
            }
            Application.SetClipboard(Text);
        }

        /// <summary>Replaces the selection with the clipboard's text; throws when the clipboard is empty.</summary>
        public void Paste()
        {
            string clip = Application.ClipboardText;
            if (clip == null)
            {
                throw WordErrors.ClipboardEmpty();
            }
            document.Replace(Start, End, clip);
            int caret = Start + clip.Length;
            SetRange(caret, caret);
        }
    }

    public class ParagraphFormat : COMObject
    {
        internal ParagraphFormat()
        {
            LineSpacing = 12f;
        }

        public float LineSpacing { get; set; }

        public float LineUnitBefore { get; set; }

        public float LineUnitAfter { get; set; }
    }

    /// <summary>Reads the title, subject and author of a WordprocessingML package.</summary>
    internal static class OpenXmlReader
    {
        internal static bool TryRead(string path, Document document)
        {
            try
            {
                using (var stream = File.OpenRead(path))
                using (var zip = new ZipArchive(stream, ZipArchiveMode.Read))
                {
                    if (zip.GetEntry("word/document.xml") == null)
                    {
                        return false;
                    }

                    var core = zip.GetEntry(CorePropertiesPath(zip) ?? "docProps/core.xml");
                    if (core != null)
                    {
                        ReadCoreProperties(Load(core), (DocumentProperties)document.BuiltInDocumentProperties);
                    }
                    return true;
                }
            }
            catch (InvalidDataException)
            {
                return false;
            }
            catch (XmlException)
            {
                return false;
            }
        }

        private static XmlDocument Load(ZipArchiveEntry entry)
        {
            var xml = new XmlDocument();
            using (var stream = entry.Open())
            {
                xml.Load(stream);
            }
            return xml;
        }

        private static string CorePropertiesPath(ZipArchive zip)
        {
            var rels = zip.GetEntry("_rels/.rels");
            if (rels == null)
            {
                return null;
            }
            foreach (XmlNode node in Load(rels).GetElementsByTagName("*"))
            {
                var element = node as XmlElement;
                if (element != null && element.LocalName == "Relationship"
                    && element.GetAttribute("Type").EndsWith("/core-properties", StringComparison.Ordinal))
                {
                    return element.GetAttribute("Target").TrimStart('/');
                }
            }
            return null;
        }

        private static void ReadCoreProperties(XmlDocument xml, DocumentProperties properties)
        {
            if (xml.DocumentElement == null)
            {
                return;
            }
            foreach (XmlNode node in xml.DocumentElement.ChildNodes)
            {
                string name = null;
                switch (node.LocalName)
                {
                    case "title": name = "Title"; break;
                    case "subject": name = "Subject"; break;
                    case "creator": name = "Author"; break;
                }
                if (name != null)
                {
                    properties.Set(name, node.InnerText);
                }
            }
        }
    }
}
