// Stand-in for Microsoft Word's interop assembly (Microsoft.Office.Interop.Word), a host program
// that no registry serves and that is not on this machine. The application object can be made and
// set up, but opening a document fails as it does where Word is missing (a COMException), so the
// callers take their own error path; the document calls exist for the types only.
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveFormat
    {
        wdFormatPDF = 17,
    }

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
        }
    }
}
