using ArchivingIntegrationDll.Scanning;
using ELNONO_DB_Classes;
using ImageProcessor.Effect;
using ICSharpCode.SharpZipLib.Zip;
using System.IO.Compression;

using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;


using System.Windows.Forms;
using BusinessLayer;
using Telerik.WinControls.UI;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI.Docking;
using ELNONO_System_Layouts;
using ELNONO_ProgrammingLib;
using Telerik.WinControls;
using ELNONO_Queries;
using ArchivingLayersDLL;
using ELNONO_GeneralUtilites;
using Extensions;
using Telerik.WinControls.Data;
using Msg = MessagesLanguagesDLL.HardCoded;

namespace ArchivingIntegrationDll.ImportAndExport
{
    internal partial class FileConvert : Form
    {
       
    }
}
