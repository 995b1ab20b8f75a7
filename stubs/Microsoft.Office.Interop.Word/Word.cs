// Stand-in for Microsoft Word's COM automation (Microsoft.Office.Interop.Word), a host program
// that cannot run here. It holds only the members the tool DLL calls and lets the code's path
// run to its end on a text-based document (RTF, plain text, HTML): Open reads it, Find.Execute
// with Replace replaces the words in the active document, Save and Close(true) write it back,
// and PrintOut, with no printer here, says on the error output which text it would print where.
// Saving as PDF (the archiving part's conversion) needs Word's renderer: it fails with a
// COMException, so that caller takes its own error path.
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Word
{
    public enum WdFindWrap { wdFindStop = 0, wdFindContinue = 1, wdFindAsk = 2 }
    public enum WdReplace { wdReplaceNone = 0, wdReplaceOne = 1, wdReplaceAll = 2 }
    public enum WdOrientation { wdOrientPortrait = 0, wdOrientLandscape = 1 }
    public enum WdSaveFormat { wdFormatPDF = 17 }
    public enum WdSaveOptions { wdPromptToSaveChanges = -2, wdSaveChanges = -1, wdDoNotSaveChanges = 0 }

    public interface _Application
    {
        bool Visible { get; set; }
        Documents Documents { get; }
        void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public interface _Document
    {
        void Activate();
        void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended,
            ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat, ref object SaveFormsData,
            ref object SaveAsAOCELetter, ref object Encoding, ref object InsertLineBreaks,
            ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks);
        void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public class Application : _Application
    {
        internal Document Active;

        public Application()
        {
            Documents = new Documents(this);
            Selection = new Selection(this);
        }

        public bool Visible { get; set; }
        /// <summary>
        /// A fixed name until it is set, whereas Word reports the system's current printer.
        /// </summary>
        public string ActivePrinter { get; set; } = "default printer";
        public Documents Documents { get; }
        public Selection Selection { get; }
        /// <summary>
        /// Both overloads are empty, whereas Word's Quit ends the Word process.
        /// </summary>
        public void Quit(object SaveChanges = null, object OriginalFormat = null, object RouteDocument = null) { }
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }
    }

    public class Documents
    {
        private readonly Application app;
        internal Documents(Application app) { this.app = app; }

        public Document Open(ref object FileName, object ConfirmConversions = null, object ReadOnly = null, object AddToRecentFiles = null,
            object PasswordDocument = null, object PasswordTemplate = null, object Revert = null, object WritePasswordDocument = null,
            object WritePasswordTemplate = null, object Format = null, object Encoding = null, object Visible = null,
            object OpenAndRepair = null, object DocumentDirection = null, object NoEncodingDialog = null, object XMLTransform = null)
        {
            // Reads the file as raw text and ignores every other argument, whereas Word parses the
            // document and honours the read-only, format and password options.
            return app.Active = new Document(app, Path.GetFullPath((string)FileName));
        }

        public Document Open(object FileName, object ConfirmConversions, object ReadOnly, object AddToRecentFiles,
            object PasswordDocument, object PasswordTemplate, object Revert, object WritePasswordDocument,
            object WritePasswordTemplate, object Format, object Encoding, object Visible,
            object OpenAndRepair, object DocumentDirection, object NoEncodingDialog, object XMLTransform)
        {
            return Open(ref FileName);
        }

        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly,
            ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate,
            ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate,
            ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            return Open(ref FileName);
        }
    }

    public class Document : _Document
    {
        private readonly Application app;
        internal readonly string FileName;
        internal string Text;

        internal Document(Application app, string fileName)
        {
            this.app = app;
            FileName = fileName;
            Text = File.ReadAllText(fileName);
        }

        public PageSetup PageSetup { get; } = new PageSetup();
        public void Activate() { app.Active = this; }
        public void Save() { File.WriteAllText(FileName, Text); }

        public void PrintOut(object Background = null, object Append = null, object Range = null, object OutputFileName = null,
            object From = null, object To = null, object Item = null, object Copies = null, object Pages = null,
            object PageType = null, object PrintToFile = null, object Collate = null, object FileName = null,
            object ActivePrinterMacGX = null, object ManualDuplexPrint = null, object PrintZoomColumn = null,
            object PrintZoomRow = null, object PrintZoomPaperWidth = null, object PrintZoomPaperHeight = null)
        {
            Console.Error.WriteLine("Word stand-in: print " + this.FileName + " (" + PageSetup.Orientation + ") on " + app.ActivePrinter + ": " + Text);
        }

        public void Close(object SaveChanges = null, object OriginalFormat = null, object RouteDocument = null)
        {
            // With no argument or with wdPromptToSaveChanges, nothing is saved and no prompt
            // appears, whereas Word would ask about unsaved changes.
            if (SaveChanges is bool && (bool)SaveChanges) Save();
            if (app.Active == this) app.Active = null;
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            Close(SaveChanges is WdSaveOptions ? (object)((WdSaveOptions)SaveChanges == WdSaveOptions.wdSaveChanges) : SaveChanges);
        }

        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended,
            ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat, ref object SaveFormsData,
            ref object SaveAsAOCELetter, ref object Encoding, ref object InsertLineBreaks,
            ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks)
        {
            if (FileFormat is WdSaveFormat && (WdSaveFormat)FileFormat == WdSaveFormat.wdFormatPDF)
                throw new COMException("Word stand-in: converting a document to PDF needs Microsoft Word.");
            // The document keeps its old FileName, so a later Save writes the old file, whereas
            // Word's SaveAs moves the document to the new name.
            File.WriteAllText((string)FileName, Text);
        }
    }

    public class PageSetup
    {
        public WdOrientation Orientation { get; set; }
    }

    public class Selection
    {
        internal Selection(Application app) { Find = new Find(app); }
        public Find Find { get; }
    }

    public class Find
    {
        private readonly Application app;
        internal Find(Application app) { this.app = app; }

        public void ClearFormatting() { }

        /// <summary>Replaces FindText by ReplaceWith in the active document (all or the first), as whole words when asked.</summary>
        public bool Execute(object FindText = null, object MatchCase = null, object MatchWholeWord = null, object MatchWildcards = null,
            object MatchSoundsLike = null, object MatchAllWordForms = null, object Forward = null, object Wrap = null,
            object Format = null, object ReplaceWith = null, object Replace = null, object MatchKashida = null,
            object MatchDiacritics = null, object MatchAlefHamza = null, object MatchControl = null)
        {
            // Searches the whole raw text, RTF control words included, and ignores wildcards,
            // direction and wrap, whereas Word searches the visible text from the selection.
            Document doc = app.Active;
            if (doc == null || FindText == null) return false;
            string pattern = Regex.Escape(Convert.ToString(FindText));
            if (MatchWholeWord is bool && (bool)MatchWholeWord)
                pattern = @"(?<![\p{L}\p{N}_])" + pattern + @"(?![\p{L}\p{N}_])";
            Regex re = new Regex(pattern, MatchCase is bool && (bool)MatchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
            if (!re.IsMatch(doc.Text)) return false;
            int mode = Replace == null ? 0 : Convert.ToInt32(Replace);
            if (mode == 0) return true;
            string with = Convert.ToString(ReplaceWith ?? "");
            if (doc.FileName.EndsWith(".rtf", StringComparison.OrdinalIgnoreCase))
            {
                StringBuilder sb = new StringBuilder();
                foreach (char c in with)
                    sb.Append(c > 127 ? "\\u" + (short)c + "?" : c.ToString());
                with = sb.ToString();
            }
            doc.Text = re.Replace(doc.Text, m => with, mode == (int)WdReplace.wdReplaceOne ? 1 : -1);
            return true;
        }
    }
}
