using ArchivingIntegrationDll.Scanning;
using ELNONO_DB_Classes;
using ICSharpCode.SharpZipLib.Zip;
using System.IO.Compression;



using System.Windows.Forms;
using BusinessLayer;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using ELNONO_ProgrammingLib;
using Telerik.WinControls;
using Telerik.WinControls.Data;

namespace ArchivingIntegrationDll.ImportAndExport
{
    internal partial class FileConvert : Form
    {
       
    }
}
