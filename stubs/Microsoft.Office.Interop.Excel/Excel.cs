// Stand-in for Microsoft Excel's COM automation (Microsoft.Office.Interop.Excel), a host program
// that cannot run here. It holds only the members the tool DLL's ExcelOperations calls, and lets
// that code run to its end: a workbook of named sheets whose cells take values, saved by SaveAs
// as an Excel 2003 XML spreadsheet (which Excel and LibreOffice open). Without COM, Mono's
// Marshal.ReleaseComObject refuses these objects.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode { xlExclusive = 3, xlNoChange = 1, xlShared = 2 }

    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();
        /// <summary>
        /// Empty here, whereas Excel's Quit ends the Excel process.
        /// </summary>
        public void Quit() { }
    }

    public class Workbooks
    {
        /// <summary>
        /// Ignores the template, unlike Excel.
        /// </summary>
        public Workbook Add(object Template)
        {
            return new Workbook();
        }
    }

    public class Workbook
    {
        public Sheets Worksheets { get; } = new Sheets();

        /// <summary>
        /// Writes an XML spreadsheet whatever FileFormat or other argument is passed, and writes
        /// each cell as text, whereas Excel honours the format and keeps numbers as numbers.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage,
            object TextVisualLayout, object Local)
        {
            const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
            using (XmlWriter w = XmlWriter.Create(Path.GetFullPath((string)Filename), new XmlWriterSettings { Indent = true }))
            {
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("Workbook", ss);
                w.WriteAttributeString("xmlns", "ss", null, ss);
                foreach (Worksheet sheet in Worksheets.List)
                {
                    w.WriteStartElement("Worksheet", ss);
                    w.WriteAttributeString("Name", ss, sheet.Name);
                    w.WriteStartElement("Table", ss);
                    foreach (var row in sheet.Cells.Values.GroupBy(c => c.Key.Row).OrderBy(g => g.Key))
                    {
                        w.WriteStartElement("Row", ss);
                        w.WriteAttributeString("Index", ss, row.Key.ToString());
                        foreach (var cell in row.OrderBy(c => c.Key.Column))
                        {
                            w.WriteStartElement("Cell", ss);
                            w.WriteAttributeString("Index", ss, cell.Key.Column.ToString());
                            w.WriteStartElement("Data", ss);
                            w.WriteAttributeString("Type", ss, "String");
                            w.WriteString(System.Convert.ToString(cell.Value));
                            w.WriteEndElement();
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }

        /// <summary>
        /// Empty here, whereas Excel closes the workbook.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook) { }
    }

    public class Sheets
    {
        internal readonly List<Worksheet> List = new List<Worksheet> { new Worksheet { Name = "Sheet1" } };
        private int made = 1;

        /// <summary>As in Excel, a new sheet goes before the first (active) one.</summary>
        public object Add(object Before, object After, object Count, object Type)
        {
            Worksheet sheet = new Worksheet { Name = "Sheet" + (++made) };
            List.Insert(0, sheet);
            return sheet;
        }

        /// <summary>A sheet by its 1-based position or its name.</summary>
        public object this[object Index]
        {
            get { return Index is string ? List.First(s => s.Name == (string)Index) : List[System.Convert.ToInt32(Index) - 1]; }
        }
    }

    public class Worksheet
    {
        public string Name { get; set; }
        public Range Cells { get; } = new Range();
    }

    public class Range
    {
        internal readonly Dictionary<(int Row, int Column), object> Values = new Dictionary<(int Row, int Column), object>();

        public object this[object RowIndex, object ColumnIndex]
        {
            // Gives the stored value or null, whereas Excel returns a Range for the cell.
            get { object v; return Values.TryGetValue((System.Convert.ToInt32(RowIndex), System.Convert.ToInt32(ColumnIndex)), out v) ? v : null; }
            set { Values[(System.Convert.ToInt32(RowIndex), System.Convert.ToInt32(ColumnIndex))] = value; }
        }
    }
}
