// Stand-in for Microsoft Word's interop assembly (Microsoft.Office.Interop.Word), a host program
// that no registry serves and that is not on this machine. The application object can be made and
// set up, but opening a document fails as it does where Word is missing (a COMException), so the
// callers take their own error path; the document calls exist for the types only. It serves the
// calls of 009 (ArchivingIntegrationDll) and of the tool DLL (CyteRo: find and replace in a
// template, page setup, printing).
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveFormat
    {
        wdFormatDocument = 0,
        wdFormatPDF = 17,
        wdFormatXPS = 18,
    }

    public enum WdFindWrap { wdFindStop = 0, wdFindContinue = 1, wdFindAsk = 2 }
    public enum WdReplace { wdReplaceNone = 0, wdReplaceOne = 1, wdReplaceAll = 2 }
    public enum WdOrientation { wdOrientPortrait = 0, wdOrientLandscape = 1 }

    public enum WdSaveOptions
    {
        wdPromptToSaveChanges = -2,
        wdSaveChanges = -1,
        wdDoNotSaveChanges = 0,
    }

    public interface _Application
    {
        bool Visible { get; set; }

        Documents Documents { get; }

        void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public interface Documents
    {
        Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly,
            ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate,
            ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate,
            ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform);

        Document Open(ref object FileName, object ConfirmConversions = null, object ReadOnly = null, object AddToRecentFiles = null,
            object PasswordDocument = null, object PasswordTemplate = null, object Revert = null, object WritePasswordDocument = null,
            object WritePasswordTemplate = null, object Format = null, object Encoding = null, object Visible = null,
            object OpenAndRepair = null, object DocumentDirection = null, object NoEncodingDialog = null, object XMLTransform = null);

        Document Open(object FileName, object ConfirmConversions, object ReadOnly, object AddToRecentFiles,
            object PasswordDocument, object PasswordTemplate, object Revert, object WritePasswordDocument,
            object WritePasswordTemplate, object Format, object Encoding, object Visible,
            object OpenAndRepair, object DocumentDirection, object NoEncodingDialog, object XMLTransform);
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

        void Close(object SaveChanges = null, object OriginalFormat = null, object RouteDocument = null);

        PageSetup PageSetup { get; }

        void Save();

        void PrintOut(object Background = null, object Append = null, object Range = null, object OutputFileName = null,
            object From = null, object To = null, object Item = null, object Copies = null, object Pages = null,
            object PageType = null, object PrintToFile = null, object Collate = null, object FileName = null,
            object ActivePrinterMacGX = null, object ManualDuplexPrint = null, object PrintZoomColumn = null,
            object PrintZoomRow = null, object PrintZoomPaperWidth = null, object PrintZoomPaperHeight = null);
    }

    public interface PageSetup
    {
        WdOrientation Orientation { get; set; }
    }

    public interface Selection
    {
        Find Find { get; }
    }

    public interface Find
    {
        void ClearFormatting();

        bool Execute(object FindText = null, object MatchCase = null, object MatchWholeWord = null, object MatchWildcards = null,
            object MatchSoundsLike = null, object MatchAllWordForms = null, object Forward = null, object Wrap = null,
            object Format = null, object ReplaceWith = null, object Replace = null, object MatchKashida = null,
            object MatchDiacritics = null, object MatchAlefHamza = null, object MatchControl = null);
    }

    public interface Document : _Document
    {
    }

    /// <summary>Word's application object; with no Word installed, it opens nothing.</summary>
    public class Application : _Application
    {
        private readonly Documents documents = new NoWordDocuments();

        public bool Visible { get; set; }

        public Documents Documents
        {
            get { return documents; }
        }

        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
        }

        public void Quit()
        {
        }

        /// <summary>No document is ever open, so there is no selection.</summary>
        public Selection Selection
        {
            get { return null; }
        }

        public string ActivePrinter { get; set; }

        private class NoWordDocuments : Documents
        {
            public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly,
                ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate,
                ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate,
                ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
                ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
            {
                // REGDB_E_CLASSNOTREG: the class Word registers is not there.
                throw new COMException("Microsoft Word is not installed on this machine.", unchecked((int)0x80040154));
            }

            public Document Open(ref object FileName, object ConfirmConversions = null, object ReadOnly = null, object AddToRecentFiles = null,
                object PasswordDocument = null, object PasswordTemplate = null, object Revert = null, object WritePasswordDocument = null,
                object WritePasswordTemplate = null, object Format = null, object Encoding = null, object Visible = null,
                object OpenAndRepair = null, object DocumentDirection = null, object NoEncodingDialog = null, object XMLTransform = null)
            {
                throw new COMException("Microsoft Word is not installed on this machine.", unchecked((int)0x80040154));
            }

            public Document Open(object FileName, object ConfirmConversions, object ReadOnly, object AddToRecentFiles,
                object PasswordDocument, object PasswordTemplate, object Revert, object WritePasswordDocument,
                object WritePasswordTemplate, object Format, object Encoding, object Visible,
                object OpenAndRepair, object DocumentDirection, object NoEncodingDialog, object XMLTransform)
            {
                throw new COMException("Microsoft Word is not installed on this machine.", unchecked((int)0x80040154));
            }
        }
    }
}
