using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office;
using Microsoft.Office.Interop;

namespace Microsoft.Office.Interop.PowerPoint
{
}
