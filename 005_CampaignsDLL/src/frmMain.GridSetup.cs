/*
 * Menu and grid-setup code for a form with two item grids. FillgridDataNew builds identical column
 * sets for gridData and gridData2, binds each to a one-row table, styles them through
 * gridDataPropNew and gridData2Prop, and then adds image columns for delete and browse actions.
 * Some handlers work with a second column set (LFCode, ItemCode, Name1, Price and others), which
 * GridDataProp, GridDataPropEng, ResetGridData, the CSV import and row deletion expect, so each
 * method works only when gridData holds the columns it names. The copy-discount handlers raise the
 * bool _grid_list_cellEndEdit and call gridData_CellEndEdit themselves so that each changed row is
 * processed as if the user had edited it. ApplyTheme and SetLanguage adjust colours and captions
 * from the Utility settings.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using Newtonsoft.Json.Linq;
using System.Security.Policy;
using System.Linq.Expressions;
namespace CampaignsDLL
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Fills the current row's DiscountAmount into that row and every row below it that has a
        /// Code. Example: with 5 rows and the cursor on row 1, rows 1 to 4 are visited and rows
        /// with an empty Code are skipped. The displayed text of the cell is copied, not its
        /// underlying value.
        /// </summary>
        private void toolStripCopyDiscount_Click(object sender, EventArgs e)
         {
             // A missing current row stops the action with a localized error message before any
             // cell is read.
             if (gridData.CurrentRow == null)
             {
                 MessageBox.Show(Utility.GetTextLang("يجب تحديد عمود مبلغ الخصم ثم الضغط مرة اخرى"), Utility.GetTextLang("الحملات"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                 return;
             }
            if (gridData.CurrentRow != null)
            {
                String code = gridData.CurrentRow.Cells["DiscountAmount"].FormattedValue.ToString();
                // Nothing is copied when the source cell is blank, and nothing when the grid has
                // only one row.
                if (code == "") return;
                if (gridData.RowCount <= 1) return;
                int rowIndex = gridData.CurrentRow.Index;
                while (rowIndex < gridData.RowCount)
                {
                    string itemInQty = gridData.Rows[rowIndex].Cells["Code"].FormattedValue.ToString();
                    // Rows without an item code are skipped and keep their discount.
                    if (itemInQty == "") { rowIndex++; continue; }
                    gridData.Rows[rowIndex].Cells["DiscountAmount"].Value = code.Trim();
                    // The flag is raised before each manual gridData_CellEndEdit call and cleared
                    // only once the loop is done, so the handler sees it on every programmatic
                    // edit.
                    _grid_list_cellEndEdit = true;
                    DataGridViewCellEventArgs exc = new DataGridViewCellEventArgs(gridData.Columns["DiscountAmount"].Index, rowIndex);
                    // Calling the end-edit handler directly runs the same per-row processing that
                    // a user edit of this DiscountAmount cell would trigger.
                    gridData_CellEndEdit(sender, exc);
                    rowIndex++;
                }
                _grid_list_cellEndEdit = false;
            }
        }
        private void toolStripImportFromScale_Click(object sender, EventArgs e)
        {
        }
        private void toolStripExportToScale_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Forwards to the matching button handler with a new sender object, so that handler never
        /// receives the menu item as sender.
        /// </summary>
        private void toolStripDeleteFromScale_Click(object sender, EventArgs e)
        {
            btnDelete_Click(new Object(), new EventArgs());
        }
        private void toolStripDevicesManager_Click(object sender, EventArgs e)
        {
            btnDeviceManager_Click(new Object(), new EventArgs());
        }
        private void toolStripSettings_Click(object sender, EventArgs e)
        {
            btnSettings_Click(new Object(), new EventArgs());
        }
        /// <summary>
        /// Clears the item on the current row after a Yes/No confirmation. The row stays in the
        /// grid, with ItemCode and Name1 emptied and Price set to "0".
        /// </summary>
        private void toolStripDeleteSelected_Click(object sender, EventArgs e)
        {
            try
            {
                if (gridData.CurrentRow == null)
                {
                    MessageBox.Show(Utility.GetTextLang("لم يتم اختيار صنف لحذفه"), Utility.GetTextLang("الحملات"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Rows with no ItemCode are ignored without a prompt.
                if (Convert.ToString(gridData.CurrentRow.Cells["ItemCode"].Value) == "") return;
                string itemName = Environment.NewLine + gridData.CurrentRow.Cells["ItemCode"].Value + "/" + gridData.CurrentRow.Cells["Name1"].Value;
                // The confirmation names the item as ItemCode/Name1 on a new line, and Button2
                // makes No the default answer.
                DialogResult result = MessageBox.Show(Utility.GetTextLang("هل تريد حذف الصنف المحدد") + itemName, Utility.GetTextLang("الحملات"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == System.Windows.Forms.DialogResult.No) return;
                gridData.CurrentRow.Cells["ItemCode"].Value = "";
                gridData.CurrentRow.Cells["Name1"].Value = "";
                gridData.CurrentRow.Cells["Price"].Value = "0";
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        private void toolStripExcelExport_Click(object sender, EventArgs e)
        {
            try
            {
                // This local grid comes from GetDynamicGrid and hides the form's gridData inside
                // this method.
                DataGridView gridData = GetDynamicGrid();
                // Without a grid or with an empty grid, no dialog is shown.
                if (gridData == null || gridData.RowCount == 0) return;
                var saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Filter = "CSV Files|*.csv";
                saveFileDialog1.Title = "Export To CSV";
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string filePath = saveFileDialog1.FileName;
                    string fileName = Path.GetFileNameWithoutExtension(filePath);
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// Loads rows from a user-chosen CSV into gridData. The header row must start with LFCode,
        /// ItemCode, Name1, Price, and data rows are then written into grid rows by position.
        /// </summary>
        private void toolStripExcelImport_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlgOpenFile = new OpenFileDialog();
                dlgOpenFile.Multiselect = false;
                dlgOpenFile.InitialDirectory = Application.StartupPath;
                dlgOpenFile.Filter = "CSV files (*.csv)|*.csv";
                if (dlgOpenFile.ShowDialog() == DialogResult.OK)
                {
                    string sourceFile = dlgOpenFile.FileName;
                    // The existence and lock checks both stop the import with a message before any
                    // reading starts.
                    if (!System.IO.File.Exists(sourceFile))
                    {
                        MessageBox.Show(Utility.GetTextLang("الملف غير موجود في مسار البرنامج") + "\r\nItemsExcel.csv", Utility.GetTextLang("الحملات"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    string contents = ""; DataTable dt = new DataTable();
                    if (Utility.IsFileLocked(sourceFile))
                    {
                        MessageBox.Show(Utility.GetTextLang("الملف مفتوح من عملية أخرى، يرجى اغلاقه واعادة المحاولة") + "\r\nItemsExcel.csv", Utility.GetTextLang("الحملات"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // The file is decoded with the Windows-1256 code page, not UTF-8.
                    using (StreamReader streamReader = new System.IO.StreamReader(sourceFile, Encoding.GetEncoding("Windows-1256")))
                    {

                        while (!streamReader.EndOfStream)
                        {
                            // ReadToEnd consumes the whole stream, so the while loop body runs
                            // once.
                            contents = streamReader.ReadToEnd().ToString();
                            string[] rows = contents.Split('\n');
                            // The loop stops one short of the split count, so the segment after
                            // the last newline is not read; with a trailing newline that segment
                            // is empty.
                            for (int i = 0; i < (rows.Count()) - 1; i++)
                            {

                                // Fields are split on bare commas, so quoted values that contain
                                // commas are split apart.
                                string[] cols = rows[i].Split(',');
                                if (i == 0)
                                {
                                    for (int j = 0; j < cols.Count(); j++)
                                    {
                                        string str = cols[j];
                                        // Carriage returns and tabs are removed from header names
                                        // only, so "Price\r" still matches "price".
                                        str = str.Replace("\r", "");
                                        str = str.Replace("\t", "");
                                        dt.Columns.Add(str);
                                    }
                                    // The first four headers are compared trimmed and
                                    // case-insensitively. A header with fewer than four fields
                                    // makes Columns[3] throw, and the outer catch logs it.
                                    if (dt.Columns[0].ColumnName.ToLower().Trim() != "lfcode" || dt.Columns[1].ColumnName.ToLower().Trim() != "itemcode" || dt.Columns[2].ColumnName.ToLower().Trim() != "name1" || dt.Columns[3].ColumnName.ToLower().Trim() != "price")
                                    {
                                        // On a bad header the user may have Template.csv written
                                        // to the startup folder with the four required column
                                        // names.
                                        if (MessageBox.Show(Utility.GetTextLang("تنسيق الملف غير صحيح، هل تريد انشاء ملف تجريبي") + "\r\nTemplate.csv", Utility.GetTextLang("الحملات"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                                        {
                                            string theDirAtWork = Application.StartupPath + @"\Template.csv";
                                            // StreamWriter with append false overwrites an
                                            // existing Template.csv.
                                            using (StreamWriter swExportToFile = new StreamWriter(theDirAtWork, false))
                                            {
                                                var first = string.Format("{0},{1},{2},{3}", "LFCode", "ItemCode", "Name1", "Price");
                                                swExportToFile.WriteLine(first.ToString());
                                            }
                                            if (MessageBox.Show(Utility.GetTextLang("هل تريد فتح الملف"), Utility.GetTextLang("الحملات"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                                                System.Diagnostics.Process.Start(theDirAtWork);
                                        }


                                        // Returns without touching the grid whether or not a
                                        // template was written.
                                        return;
                                    }
                                }
                                else
                                {

                                    DataRow dr = dt.NewRow();
                                    // Values are stored by position in the header's columns. A
                                    // data row with more fields than the header throws, and the
                                    // outer catch logs it, ending the import.
                                    for (int k = 0; k < cols.Count(); k++)
                                    {
                                        dr[k] = cols[k].ToString();
                                    }
                                    dt.Rows.Add(dr);
                                }
                            }
                        }
                    }
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        int rowIndex = -1;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            rowIndex = -1;
                            for (int j = 0; j < (gridData.Rows.Count); j++)
                            {
                                if (Convert.ToString(gridData.Rows[j].HeaderCell.Value) == dt.Rows[i]["LFCode"].ToString())
                                {
                                    rowIndex = j;
                                    break;
                                }
                                else
                                {
                                    rowIndex = j;
                                    break;
                                }
                            }
                            if (rowIndex >= 0)
                            {
                                // File row i is written into grid row i, so the grid needs at
                                // least as many rows as the file has data rows, or indexing throws
                                // and the outer catch logs it.
                                gridData.Rows[i].Cells["LFCode"].Value = dt.Rows[i]["LFCode"].ToString();
                                gridData.Rows[i].Cells["ItemCode"].Value = dt.Rows[i]["ItemCode"].ToString();
                                gridData.Rows[i].Cells["Name1"].Value = dt.Rows[i]["Name1"].ToString();
                                gridData.Rows[i].Cells["Price"].Value = dt.Rows[i]["Price"].ToString();
                            }

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// Same flow as toolStripCopyDiscount_Click, but copies the current row's DiscountPerc down
        /// to every later row that has a Code.
        /// </summary>
        private void toolStripCopyDiscountPercent_Click(object sender, EventArgs e)
        {
            if (gridData.CurrentRow == null)
            {
                MessageBox.Show(Utility.GetTextLang("يجب تحديد عمود نسبة الخصم ثم الضغط مرة اخرى"), Utility.GetTextLang("الحملات"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (gridData.CurrentRow != null)
            {
                String code = gridData.Rows[gridData.CurrentRow.Index].Cells["DiscountPerc"].FormattedValue.ToString();
                if (code == "") return;
                if (gridData.RowCount <= 1) return;
                int rowIndex = gridData.CurrentRow.Index;
                while (rowIndex < gridData.RowCount)
                {
                    string itemInQty = gridData.Rows[rowIndex].Cells["Code"].FormattedValue.ToString();
                    if (itemInQty == "") { rowIndex++; continue; }
                    gridData.Rows[rowIndex].Cells["DiscountPerc"].Value = code.Trim();
                    _grid_list_cellEndEdit = true;
                    DataGridViewCellEventArgs exc = new DataGridViewCellEventArgs(gridData.Columns["DiscountPerc"].Index, rowIndex);
                    // Each copy is pushed through gridData_CellEndEdit with the DiscountPerc
                    // column index, with the flag raised for the loop.
                    gridData_CellEndEdit(sender, exc);
                    rowIndex++;
                }
                _grid_list_cellEndEdit = false;
            }
        }
        /// <summary>
        /// Rebuilds both grids from scratch. Each gets a fresh table with the same 13 columns and
        /// one starting row numbered 1, is bound, is styled, and then gets image columns added.
        /// </summary>
        private void FillgridDataNew()
        {
            try
            {
                // Clearing the columns first drops the image columns from any earlier call, so the
                // inserts below start from a bound column set only.
                gridData.Columns.Clear();
                gridData2.Columns.Clear();
                DataTable dt = new DataTable();
                DataTable dt2 = new DataTable();

                dt.Columns.Add("#", typeof(int));
                dt.Columns.Add("Code");
                dt.Columns.Add("Name");
                dt.Columns.Add("Unit");
                dt.Columns.Add("UnitID");
                dt.Columns.Add("Price", typeof(double));
                dt.Columns.Add("OrgPrice", typeof(double));
                dt.Columns.Add("Qnty", typeof(double));
                dt.Columns.Add("QntyPrice", typeof(double));
                dt.Columns.Add("DiscountAmount", typeof(double));
                dt.Columns.Add("DiscountPerc", typeof(double));
                dt.Columns.Add("QntyPriceCamp", typeof(double));
                dt.Columns.Add("Notes");

                dt2.Columns.Add("#", typeof(int));
                dt2.Columns.Add("Code");
                dt2.Columns.Add("Name");
                dt2.Columns.Add("Unit");
                dt2.Columns.Add("UnitID");
                dt2.Columns.Add("Price", typeof(double));
                dt2.Columns.Add("OrgPrice", typeof(double));
                dt2.Columns.Add("Qnty", typeof(double));
                dt2.Columns.Add("QntyPrice", typeof(double));
                dt2.Columns.Add("DiscountAmount", typeof(double));
                dt2.Columns.Add("DiscountPerc", typeof(double));
                dt2.Columns.Add("QntyPriceCamp", typeof(double));
                dt2.Columns.Add("Notes");

                DataRow dtrow = dt.NewRow();
                dtrow["#"] = 1;

                // Both tables start with one row so that the Code cell of row 0 exists and can
                // become the current cell.
                dt.Rows.Add(dtrow);

                DataRow dtrow1 = dt2.NewRow();
                dtrow1["#"] = 1;

                dt2.Rows.Add(dtrow1);

                gridData.DataSource = dt;
                gridData.CurrentCell = gridData["Code", 0];

                gridData2.DataSource = dt2;
                gridData2.CurrentCell = gridData2["Code", 0];
                // The styling methods index columns by name, so they must run after DataSource is
                // set and the bound columns exist.
                gridDataPropNew();
                gridData2Prop();

                DataGridViewImageColumn imgcol1 = new DataGridViewImageColumn();
                imgcol1.Image = Properties.Resources.delete;
                imgcol1.Name = "colDelete";
                imgcol1.HeaderText = Utility.GetTextLang("حذف");
                imgcol1.Width = 50;
                imgcol1.ToolTipText = Utility.GetTextLang("حذف");
                // Inserted at index 0, the delete column sits before "#".
                gridData.Columns.Insert(0, imgcol1);

                DataGridViewImageColumn imgcol1a = new DataGridViewImageColumn();
                imgcol1a.Image = Properties.Resources.delete;
                imgcol1a.Name = "colDelete";
                imgcol1a.HeaderText = Utility.GetTextLang("حذف");
                imgcol1a.Width = 50;
                imgcol1a.ToolTipText = Utility.GetTextLang("حذف");
                if (!gridData2.Columns.Contains("colDelete"))
                    gridData2.Columns.Insert(0, imgcol1a);

                DataGridViewImageColumn imgcol2 = new DataGridViewImageColumn();
                imgcol2.Image = Properties.Resources.Search;
                imgcol2.Name = "colBrowse";
                imgcol2.HeaderText = Utility.GetTextLang("");
                imgcol2.Width = 30;
                imgcol2.ToolTipText = Utility.GetTextLang("");
                // After the delete column, index 3 falls just after Code: colDelete, #, Code, then
                // colBrowse, then Name.
                gridData.Columns.Insert(3, imgcol2);

                DataGridViewImageColumn imgcol2a = new DataGridViewImageColumn();
                imgcol2a.Image = Properties.Resources.Search;
                imgcol2a.Name = "colBrowse";
                imgcol2a.HeaderText = Utility.GetTextLang("");
                imgcol2a.Width = 30;
                imgcol2a.ToolTipText = Utility.GetTextLang("");
                gridData2.Columns.Insert(3, imgcol2a);

                DataGridViewImageColumn imgcol3 = new DataGridViewImageColumn();
                imgcol3.Image = Properties.Resources.Search;
                imgcol3.Name = "colBrowseUnit";
                imgcol3.HeaderText = Utility.GetTextLang("");
                imgcol3.Width = 30;
                imgcol3.ToolTipText = Utility.GetTextLang("");
                // Index 6 places colBrowseUnit right after Unit: colDelete(0), #(1), Code(2),
                // colBrowse(3), Name(4), Unit(5), colBrowseUnit(6), then UnitID.
                gridData.Columns.Insert(6, imgcol3);

                DataGridViewImageColumn imgcol3a = new DataGridViewImageColumn();
                imgcol3a.Image = Properties.Resources.Search;
                imgcol3a.Name = "colBrowseUnit";
                imgcol3a.HeaderText = Utility.GetTextLang("");
                imgcol3a.Width = 30;
                imgcol3a.ToolTipText = Utility.GetTextLang("");
                if (!gridData2.Columns.Contains("colBrowseUnit"))
                    gridData2.Columns.Insert(6, imgcol3a);
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// Sets width, read-only state and Arabic header text for each bound column of gridData.
        /// Code, Qnty, DiscountAmount, DiscountPerc, QntyPriceCamp and Notes are editable, and
        /// UnitID and OrgPrice are hidden.
        /// </summary>
        private void gridDataPropNew()
        {
            try
            {
                // The "#" column style keeps its own 5-point font for as long as the column
                // exists.
                Font fnt = new Font(gridData.DefaultCellStyle.Font.FontFamily, 5);
                {
                    gridData.Columns["#"].DefaultCellStyle.Font = fnt;
                }
                // Row headers use the form's own font.
                gridData.RowHeadersDefaultCellStyle.Font = this.Font;
                gridData.Columns["#"].Width = 30;
                gridData.Columns["#"].ReadOnly = true;
                gridData.Columns["#"].HeaderText = ("#");
                gridData.Columns["Code"].Width = 80;
                gridData.Columns["Code"].ReadOnly = false;
                gridData.Columns["Code"].HeaderText = ("رقم الصنف");
                gridData.Columns["Name"].Width = 200;
                gridData.Columns["Name"].ReadOnly = true;
                gridData.Columns["Name"].HeaderText = ("اسم الصنف");
                gridData.Columns["Unit"].Width = 45;
                gridData.Columns["Unit"].ReadOnly = true;
                gridData.Columns["Unit"].HeaderText = ("الوحدة");
                gridData.Columns["UnitID"].Width = 10;
                gridData.Columns["UnitID"].ReadOnly = true;
                gridData.Columns["UnitID"].Visible = false;
                gridData.Columns["UnitID"].HeaderText = ("UnitID");
                gridData.Columns["Price"].Width = 80;
                gridData.Columns["Price"].ReadOnly = true;
                gridData.Columns["Price"].HeaderText = ("سعر الوحدة");
                gridData.Columns["Price"].ToolTipText = ("سعر الصنف عند تخزين الحملة");
                gridData.Columns["OrgPrice"].Width = 100;
                gridData.Columns["OrgPrice"].ReadOnly = true;
                gridData.Columns["OrgPrice"].Visible = false;
                gridData.Columns["OrgPrice"].HeaderText = ("السعر الحالي");
                gridData.Columns["Qnty"].Width = 80;
                gridData.Columns["Qnty"].ReadOnly = false;
                gridData.Columns["Qnty"].HeaderText = ("كمية البيع");
                gridData.Columns["QntyPrice"].Width = 130;
                gridData.Columns["QntyPrice"].ReadOnly = true;
                gridData.Columns["QntyPrice"].HeaderText = ("مبلغ بيع الكمية");
                gridData.Columns["DiscountAmount"].Width = 90;
                gridData.Columns["DiscountAmount"].ReadOnly = false;
                gridData.Columns["DiscountAmount"].HeaderText = ("خصم مبلغ");
                gridData.Columns["DiscountPerc"].Width = 90;
                gridData.Columns["DiscountPerc"].ReadOnly = false;
                gridData.Columns["DiscountPerc"].HeaderText = ("خصم نسبة");
                gridData.Columns["QntyPriceCamp"].Width = 110;
                gridData.Columns["QntyPriceCamp"].ReadOnly = false;
                gridData.Columns["QntyPriceCamp"].HeaderText = ("مبلغ بيع الكمية/حملة");
                gridData.Columns["Notes"].Width = 200;
                gridData.Columns["Notes"].ReadOnly = false;
                gridData.Columns["Notes"].HeaderText = ("ملاحظات");

                // Column sizing comes before the shared colour styling.
                GridProper.SetGridColor(gridData, false, false);

            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// Applies the same widths, read-only flags, visibility and headers to gridData2 as
        /// gridDataPropNew applies to gridData, without the small "#" font.
        /// </summary>
        private void gridData2Prop()
        {
            try
            {
                // A missing column name yields null and throws here, and the catch logs it and
                // leaves the later columns unstyled.
                gridData2.Columns["#"].Width = 30;
                gridData2.Columns["#"].ReadOnly = true;
                gridData2.Columns["#"].HeaderText = ("#");
                gridData2.Columns["Code"].Width = 80;
                gridData2.Columns["Code"].ReadOnly = false;
                gridData2.Columns["Code"].HeaderText = ("رقم الصنف");
                gridData2.Columns["Name"].Width = 200;
                gridData2.Columns["Name"].ReadOnly = true;
                gridData2.Columns["Name"].HeaderText = ("اسم الصنف");
                gridData2.Columns["Unit"].Width = 45;
                gridData2.Columns["Unit"].ReadOnly = true;
                gridData2.Columns["Unit"].HeaderText = ("الوحدة");
                gridData2.Columns["UnitID"].Width = 10;
                gridData2.Columns["UnitID"].ReadOnly = true;
                gridData2.Columns["UnitID"].Visible = false;
                gridData2.Columns["UnitID"].HeaderText = ("UnitID");
                gridData2.Columns["Price"].Width = 80;
                gridData2.Columns["Price"].ReadOnly = true;
                gridData2.Columns["Price"].HeaderText = ("سعر الوحدة");
                gridData2.Columns["Price"].ToolTipText = ("سعر الصنف عند تخزين الحملة");
                gridData2.Columns["OrgPrice"].Width = 100;
                gridData2.Columns["OrgPrice"].ReadOnly = true;
                gridData2.Columns["OrgPrice"].Visible = false;
                gridData2.Columns["OrgPrice"].HeaderText = ("السعر الحالي");
                gridData2.Columns["Qnty"].Width = 80;
                gridData2.Columns["Qnty"].ReadOnly = false;
                gridData2.Columns["Qnty"].HeaderText = ("كمية البيع");
                gridData2.Columns["QntyPrice"].Width = 130;
                gridData2.Columns["QntyPrice"].ReadOnly = true;
                gridData2.Columns["QntyPrice"].HeaderText = ("مبلغ بيع الكمية");
                gridData2.Columns["DiscountAmount"].Width = 90;
                gridData2.Columns["DiscountAmount"].ReadOnly = false;
                gridData2.Columns["DiscountAmount"].HeaderText = ("خصم مبلغ");
                gridData2.Columns["DiscountPerc"].Width = 90;
                gridData2.Columns["DiscountPerc"].ReadOnly = false;
                gridData2.Columns["DiscountPerc"].HeaderText = ("خصم نسبة");
                gridData2.Columns["QntyPriceCamp"].Width = 110;
                gridData2.Columns["QntyPriceCamp"].ReadOnly = false;
                gridData2.Columns["QntyPriceCamp"].HeaderText = ("مبلغ بيع الكمية/حملة");
                gridData2.Columns["Notes"].Width = 200;
                gridData2.Columns["Notes"].ReadOnly = false;
                gridData2.Columns["Notes"].HeaderText = ("ملاحظات");

                GridProper.SetGridColor(gridData2, false, false);

            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        private uint MakeHostToDWord(string sHost)
        {
            int i;
            string[] Strings;
            uint Host = 0;

            Strings = sHost.Split('.');
            // Input that does not split into exactly four parts returns 0.
            if (Strings.Length != 4) return Host;

            for (i = 0; i < Strings.Length; i++)
            {
                // A part above 255 returns the value built from the parts before it. Non-numeric
                // or negative text makes Convert.ToUInt32 throw, and no catch here handles it.
                if ((Convert.ToUInt32(Strings[i]) >= 0) && (Convert.ToUInt32(Strings[i]) <= 255))
                {
                    // Part i is shifted by (3 - i) * 8 bits: 24, 16, 8 and 0 for i = 0 to 3.
                    Host += (uint)(Convert.ToUInt32(Strings[i]) << ((3 - i) * 8));
                }
                else
                    return Host;
            }
            return Host;
        }
        /// <summary>
        /// Styles gridData for the LFCode/ItemCode column set with Arabic headers and hides
        /// GroupID. Every named column except UID must exist, because a missing one throws and the
        /// catch skips the rest.
        /// </summary>
        private void GridDataProp()
        {
            try
            {
                gridData.Columns["GroupID"].Visible = false;
                gridData.Columns["LFCode"].Width = 70;
                gridData.Columns["LFCode"].HeaderText = ("المفتاح");
                gridData.Columns["Name1"].Width = 150;
                gridData.Columns["Name1"].HeaderText = ("اسم الصنف");
                gridData.Columns["ItemCode"].Width = 90;
                gridData.Columns["ItemCode"].HeaderText = ("الباركود");
                gridData.Columns["BarcodeType1"].Width = 120;
                gridData.Columns["BarcodeType1"].HeaderText = ("نوع الباركود");
                gridData.Columns["Price"].Width = 80;
                gridData.Columns["Price"].HeaderText = ("سعر الوحدة");
                gridData.Columns["UnitID"].Width = 95;
                gridData.Columns["UnitID"].HeaderText = ("الوحدة");
                gridData.Columns["DepartmentID"].Width = 80;
                gridData.Columns["DepartmentID"].HeaderText = ("الفئة");
                gridData.Columns["PackageType"].Width = 80;
                gridData.Columns["PackageType"].HeaderText = ("نوع الحزمة");

                // UID is the only column checked for existence before it is used.
                if (gridData.Columns["UID"] != null)
                    gridData.Columns["UID"].Visible = false;

                GridProper.SetGridColor(gridData, true, false);

            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// English version of GridDataProp with the same columns and widths, except that
        /// PackageType is 120 wide instead of 80.
        /// </summary>
        private void GridDataPropEng()
        {
            try
            {
                gridData.Columns["GroupID"].Visible = false;
                gridData.Columns["LFCode"].Width = 70;
                gridData.Columns["LFCode"].HeaderText = ("Key");
                gridData.Columns["Name1"].Width = 150;
                gridData.Columns["Name1"].HeaderText = ("Item Name");
                gridData.Columns["ItemCode"].Width = 90;
                gridData.Columns["ItemCode"].HeaderText = ("Barcode");
                gridData.Columns["BarcodeType1"].Width = 120;
                gridData.Columns["BarcodeType1"].HeaderText = ("Barcode Type");
                gridData.Columns["Price"].Width = 80;
                gridData.Columns["Price"].HeaderText = ("Unit Price");
                gridData.Columns["UnitID"].Width = 95;
                gridData.Columns["UnitID"].HeaderText = ("Unit");
                gridData.Columns["DepartmentID"].Width = 80;
                gridData.Columns["DepartmentID"].HeaderText = ("Department ID");
                gridData.Columns["PackageType"].Width = 120;
                gridData.Columns["PackageType"].HeaderText = ("Package Type");
                if (gridData.Columns["UID"] != null)
                    gridData.Columns["UID"].Visible = false;
                GridProper.SetGridColor(gridData, true, false);
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// Puts every row of the LFCode/ItemCode column set back to fixed default values and clears
        /// any row background colour.
        /// </summary>
        private void ResetGridData()
        {
            try
            {
                for (int i = 0; i < gridData.Rows.Count; i++)
                {
                    gridData.Rows[i].Cells["LFCode"].Value = "0";
                    gridData.Rows[i].Cells["Name1"].Value = "";
                    gridData.Rows[i].Cells["ItemCode"].Value = "";
                    gridData.Rows[i].Cells["BarcodeType1"].Value = "7";
                    gridData.Rows[i].Cells["Price"].Value = "0";
                    gridData.Rows[i].Cells["DepartmentID"].Value = "20";
                    gridData.Rows[i].Cells["GroupID"].Value = "0";
                    gridData.Rows[i].DefaultCellStyle.BackColor = Color.Empty;
                    // UnitID is set only when its cell is a combo box, and then to the ID of its
                    // fifth item; a list with fewer than five items throws, and the catch stops
                    // the reset at that row.
                    var cbs = (gridData.Rows[i].Cells["UnitID"] as DataGridViewComboBoxCell);
                    if (cbs != null)
                        cbs.Value = ((WeightUnit)cbs.Items[4]).ID;
                    cbs = (gridData.Rows[i].Cells["PackageType"] as DataGridViewComboBoxCell);
                }
                GridProper.SetGridColor(gridData, true, false);
                // DoEvents handles pending window messages so the grid repaints before control
                // returns.
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// Deletes rows whose ID is null, DBNull or empty, going from the last row down to index 1,
        /// so row 0 is always kept.
        /// </summary>
        private void RemoveEmptyRows(DataTable source)
        {
            // Going backwards keeps the indexes of unvisited rows stable when Delete removes a
            // newly added row at once.
            for (int i = source.Rows.Count - 1; i >= 1; i--)
            {
                // A table without an ID column is left unchanged.
                if (source.Columns.Contains("ID") && String.IsNullOrEmpty(Convert.ToString(source.Rows[i]["ID"])))
                    source.Rows[i].Delete();
            }
        }
        /// <summary>
        /// Recolours the button panel and main buttons for two system codes: green with black text
        /// for POS and blue with white text for the other code. Any other code keeps the designer
        /// colours.
        /// </summary>
        private void ApplyTheme()
        {
            try
            {
                if (Utility._system == SystemCode.POS)
                {
                    pnlButtons.BackColor = Color.FromArgb(52, 124, 23);
                    btnDownload.BackColor = Color.FromArgb(52, 124, 23);
                    btnStop.BackColor = Color.FromArgb(52, 124, 23);
                    btnNext.BackColor = Color.FromArgb(52, 124, 23);
                    btnClose.BackColor = Color.FromArgb(52, 124, 23);
                    btnUpdatePrices.BackColor = Color.FromArgb(52, 124, 23);
                    btnPrevious.BackColor = Color.FromArgb(52, 124, 23);
                    btnSettings.BackColor = Color.FromArgb(52, 124, 23);
                    btnSave.BackColor = Color.FromArgb(52, 124, 23);
                    btnGetWeight.BackColor = Color.FromArgb(52, 124, 23);

                    btnSave.ForeColor = Color.Black;
                    btnGetWeight.ForeColor = Color.Black;
                    btnDownload.ForeColor = Color.Black;
                    btnStop.ForeColor = Color.Black;
                    btnNext.ForeColor = Color.Black;
                    btnClose.ForeColor = Color.Black;
                    btnUpdatePrices.ForeColor = Color.Black;
                    btnPrevious.ForeColor = Color.Black;
                    btnSettings.ForeColor = Color.Black;
                }
                else if (Utility._system == SystemCode.PelvalixPro)
                {
                    pnlButtons.BackColor = Color.FromArgb(69, 97, 157);
                    btnDownload.BackColor = Color.FromArgb(69, 97, 157);
                    btnStop.BackColor = Color.FromArgb(69, 97, 157);
                    btnNext.BackColor = Color.FromArgb(69, 97, 157);
                    btnClose.BackColor = Color.FromArgb(69, 97, 157);
                    btnUpdatePrices.BackColor = Color.FromArgb(69, 97, 157);
                    btnPrevious.BackColor = Color.FromArgb(69, 97, 157);
                    btnSettings.BackColor = Color.FromArgb(69, 97, 157);
                    btnSave.BackColor = Color.FromArgb(69, 97, 157);
                    btnGetWeight.BackColor = Color.FromArgb(69, 97, 157);

                    btnDownload.ForeColor = Color.White;
                    btnStop.ForeColor = Color.White;
                    btnNext.ForeColor = Color.White;
                    btnClose.ForeColor = Color.White;
                    btnUpdatePrices.ForeColor = Color.White;
                    btnPrevious.ForeColor = Color.White;
                    btnSettings.ForeColor = Color.White;
                    btnSave.ForeColor = Color.White;
                    btnGetWeight.ForeColor = Color.White;
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// Switches captions to English only when the system language is English; otherwise the
        /// form keeps its designer text.
        /// </summary>
        private void SetLanguage()
        {
            try
            {
                if (Utility._systemLanguage == SystemLanguage.English)
                {
                    this.Text = "Barcode Scale Items";
                    btnUpdatePrices.Text = "Auto update prices";
                    btnStop.Text = "&Import from scale";
                    btnDownload.Text = "&Export to scale";
                    btnPrevious.Text = "&Del. all items from scale";
                    btnNext.Text = "&Devices";
                    btnSettings.Text = "&Settings";
                    btnClose.Text = "&Exit";
                    // Both the grid and its context menu switch to left-to-right layout for
                    // English.
                    gridData.RightToLeft = RightToLeft.No;
                    // GridDataPropEng expects the LFCode/ItemCode columns; with the other column
                    // set it throws on the first missing name and logs that inside its own catch.
                    GridDataPropEng();

                    // Only toolStripCopyDiscount gets an English caption here; the other menu
                    // items keep their designer text.
                    toolStripCopyDiscount.Text = "&Copy Static Data";

                    mnuGrid.RightToLeft = System.Windows.Forms.RightToLeft.No;
                   
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
    }
}
