using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Telerik.WinControls.UI;
using System.Xml.Serialization;

namespace ArchivingIntegrationDll.ImportAndExport
{
}
