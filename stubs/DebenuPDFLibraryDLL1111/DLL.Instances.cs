// Stand-in for the Debenu Quick PDF Library's DLL wrapper (DebenuPDFLibraryDLL1111.DLL), which
// loads the vendor's native library and hands out library instances. Here no native library is
// loaded: an instance is a number, and the PDF work is done by PDFsharp in PDFLibrary. This half
// joins the fragment that 009 keeps (DLL.cs: shutDownList and RegisterForShutdown).
using System.Collections.Generic;
using System.Threading;

namespace DebenuPDFLibraryDLL1111
{
    internal partial class DLL
    {
        private static int lastInstanceID;

        /// <summary>File name the caller gave for the library's DLL; kept, nothing is loaded.</summary>
        internal string DLLFileName { get; private set; }

        internal DLL(string dllFileName)
        {
            DLLFileName = dllFileName;
            shutDownList = new List<int>();
        }

        /// <summary>A new library instance; it is registered so that ReleaseAll ends it.</summary>
        internal int CreateLibrary()
        {
            int instanceID = Interlocked.Increment(ref lastInstanceID);
            RegisterForShutdown(instanceID);
            return instanceID;
        }
    }
}
