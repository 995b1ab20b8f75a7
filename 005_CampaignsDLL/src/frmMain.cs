/*
 * Loads, shows, stops and deletes one campaign, which is stored as a row in campTbl with its items
 * in campItem, and edits its items in two grids. The constructor receives a campaign code. Load
 * opens an ODBC connection, fills the price-class and store combos from multifl rows, and then
 * fills the grids. Shown either starts a new campaign when the code is blank, or loads the given
 * code and disables every editing control. Both grids share the same Enter navigation and F11 item
 * search, which write into the DataTable bound to each grid. Stop and Delete work through the
 * shared connection con, and Delete also runs inside the transaction kept in Trans.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;
using System.Threading;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace CampaignsDLL
{
    public partial class frmMain : Form
    {
        const bool FromNew = false;

        /// <summary>
        /// Set by the constructor. A blank value makes frmMain_Shown start a new campaign; any
        /// other value is loaded and shown with editing disabled.
        /// </summary>
        private string CampaignsCode = "";
        private string CampaignsCodeForNotes = "";
        public int ProgID = 1;

        private int currentCell = 0;

        /// <summary>
        /// Shared by Load, btnDelete_Click and btnStop_Click. Load closes it when done, so each
        /// handler reopens it if it finds it closed.
        /// </summary>
        private OdbcConnection con = null;
        private OdbcConnection con2 = null;
        /// <summary>
        /// Created by btnDelete_Click and always ended in that method's finally block, by either
        /// Commit or Rollback.
        /// </summary>
        private OdbcTransaction Trans = null;

        private System.ComponentModel.BackgroundWorker workerLoding;

        private System.Windows.Forms.DataGridView gridData;
        private System.Windows.Forms.PictureBox pnlButtons;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnGetWeight;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnUpdatePrices;
        private System.Windows.Forms.Timer timerImportOnLoad;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.ContextMenuStrip mnuGrid;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem toolStripCopyDiscount;
        private System.Windows.Forms.TextBox txtCampCode;
        private System.Windows.Forms.DateTimePicker FromDate;
        private System.Windows.Forms.DateTimePicker ToDate;
        private System.Windows.Forms.DateTimePicker FromTime;
        private System.Windows.Forms.DateTimePicker ToTime;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtCampName;
        private System.Windows.Forms.TextBox txtCampNote;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox TimeType;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboPriceClass;
        private System.Windows.Forms.ComboBox comboStore;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtMaxQnty;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtCond3;
        private System.Windows.Forms.RadioButton Cond3;
        private System.Windows.Forms.TextBox txtCond2;
        private System.Windows.Forms.RadioButton Cond2;
        private System.Windows.Forms.RadioButton Cond1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox txtDiscountPerc;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtToTotal;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtFromTotal;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox txtCond6;
        private System.Windows.Forms.RadioButton Cond6;
        private System.Windows.Forms.TextBox txtCond5;
        private System.Windows.Forms.RadioButton Cond5;
        private System.Windows.Forms.RadioButton Cond4;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.DataGridView gridData2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtStores;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ToolStripMenuItem toolStripCopyDiscountPerc;
        private System.Windows.Forms.Label lblGrid1Count;
        private System.Windows.Forms.Button btnAddItem1;
        private System.Windows.Forms.Button btnAddItem2;
        private System.Windows.Forms.Label lblGrid2Count;
        private System.Windows.Forms.Label LblError1;

        /// <summary>
        /// These four start out holding format pattern text rather than an actual date or time.
        /// </summary>
        string fromDate = "yyyy-MM-dd";
        string toDate = "yyyy-MM-dd";

        string fromTime = "HH:mm:ss";
        string toTime = "HH:mm:ss";
        String tmpStr = "";
        double lastUpdateDate = 0;

        int DiscountType = 0;
        int timeType = -1;
        /// <summary>
        /// btnStop_Click treats a stored StopDate of 1990-01-01 as "not stopped". Any other date
        /// means the campaign has already been stopped.
        /// </summary>
        string StopDate = "1990-01-01";
        string StopTime = "00:00:00";
        int StopUserID = -1;

        int Type = 0;
        float fromAmount = 0f;
        float toAmount = 0f;
        float DiscPerc = 0f;
        long Store = -1;

        int prog = 1;
        int CondItems = 0;
        float CondItemsValue = 0;
        int CondAdded = 0;
        float CondAddedValue = 0;
        int operation = 0;
        /// <summary>
        /// Set to true when a cell edit begins in the grid and back to false on a mouse press in
        /// it.
        /// </summary>
        bool _grid_list_cellEndEdit = false;
        BackgroundWorker initializeWorker = null;

        private bool resetRow = false;
        int loadCounter = 0;
        bool ChangeFlag = false;

        int searchRowPos = -1;

        int currentRow = 0;
        int iRow = 0;
        int iColumn = 0;
        bool sortAsc = false;
        bool sortAsc2 = false;
        bool isStarted = false;
        int dontDo = 0;

        private System.ComponentModel.IContainer components = null;

        public frmMain(string CampaignsCode)
        {
            // InitializeComponent runs first, so the controls exist before the code is stored, the
            // theme is applied and the layout direction is changed.
            InitializeComponent();
            this.CampaignsCode = CampaignsCode;
            ApplyTheme();

            // Only English switches the form to left-to-right. For any other language, the
            // RightToLeft settings from InitializeComponent stay as they are.
            if (Utility._systemLanguage == SystemLanguage.English)
            {
                this.RightToLeft = System.Windows.Forms.RightToLeft.No;
                this.RightToLeftLayout = false;
            }

        }


        private void frmMain_Load(object sender, EventArgs e)
        {

            try
            {
                // Both connections are built from the same DSN and server name, but only con is
                // opened here.
                con = new OdbcConnection("DSN=" + Utility.DBName.Trim() + ";ServerName=" + Utility.ServerName.Trim() + ";uid=DB_USER;Pwd=DB_PASSWORD");
                con2 = new OdbcConnection("DSN=" + Utility.DBName.Trim() + ";ServerName=" + Utility.ServerName.Trim() + ";uid=DB_USER;Pwd=DB_PASSWORD");
                con.Open();
                ChangeFlag = false;

                // The "all" entry is added before the database rows, so the values read from
                // multifl start at index 1. Column 4 of each multifl row supplies the display
                // text.
                comboPriceClass.Items.Add("الكل");
                using (OdbcCommand cmd0 = new OdbcCommand("select * from multifl where TypeFile=81", con))
                {
                    OdbcDataReader reader0 = cmd0.ExecuteReader();
                    while (reader0.Read())
                    {
                        comboPriceClass.Items.Add(reader0.GetString(4));

                    }
                    // Index 1 selects the first price class read from the database, not the "all"
                    // entry. If the query returns no rows, index 1 is out of range, which throws
                    // and lands in the catch block.
                    comboPriceClass.SelectedIndex = 1;
                    reader0.Close();
                }

                comboStore.Items.Add("الكل");
                using (OdbcCommand cmd1 = new OdbcCommand("select * from multifl where TypeFile=52", con))
                {
                    OdbcDataReader reader1 = cmd1.ExecuteReader();
                    while (reader1.Read())
                    {
                        comboStore.Items.Add(reader1.GetString(4));

                    }
                    // The store combo starts on the "all" entry at index 0.
                    comboStore.SelectedIndex = 0;
                    reader1.Close();
                }

                // The connection is closed again. Later handlers reopen it when they find its
                // State is Closed.
                con.Close();
            }
            catch (Exception x)
            {
                // Any failure while connecting or reading is logged, a message is shown, and the
                // form is asked to close.
                Utility.WriteLog(x.ToString());

                MessageBox.Show("لم تتم عملية الاتصال بقاعدة البيانات يرجى التأكد من الاعدادات ");
                this.Close();
            }
            finally
            {
                // Because this is a finally block, FillgridDataNew and the focus call run even
                // after the catch has called Close.
                FillgridDataNew();
                txtCampName.Focus();
            }
        }

        private void InitializeWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // After the worker completes, CancelAsync is called on the same initializeWorker
            // instance. Its DoWork handler below does no work.
            initializeWorker.CancelAsync();
        }
        private void InitializeWorker_DoWork(object sender, DoWorkEventArgs e)
        {
        }



        private void frmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                ChangeFlag = false;
                // A blank or all-space code means a new campaign. Otherwise the given code is
                // loaded.
                if (CampaignsCode.Trim() == "")
                {
                    new_campaigns();
                }
                else
                {
                    txtCampCode.Text = CampaignsCode;
                    // The Leave handler is called directly with null sender and arguments to load
                    // the campaign whose code was just put in the box. The lines after it then
                    // disable every input, grid and action button, leaving a read-only view.
                    txtCampCode_Leave(null, null);
                    txtCampCode.Enabled = false;
                    txtCampName.Enabled = false;
                    btnUpdatePrices.Enabled = false;
                    btnSave.Enabled = false;
                    btnStop.Enabled = false;
                    btnDownload.Enabled = false;
                    btnGetWeight.Enabled = false;
                    btnSettings.Enabled = false;
                    btnNext.Enabled = false;
                    btnPrevious.Enabled = false;
                    FromDate.Enabled = false;
                    ToDate.Enabled = false;
                    radioButton1.Enabled = false;
                    radioButton2.Enabled = false;
                    radioButton3.Enabled = false;
                    radioButton4.Enabled = false;
                    FromTime.Enabled = false;
                    ToTime.Enabled = false;
                    TimeType.Enabled = false;
                    comboPriceClass.Enabled = false;
                    comboStore.Enabled = false;
                    txtMaxQnty.Enabled = false;
                    txtCampNote.Enabled = false;
                    gridData.Enabled = false;
                    gridData2.Enabled = false;
                    txtFromTotal.Enabled = false;
                    txtToTotal.Enabled = false;
                    Cond1.Enabled = false;
                    Cond2.Enabled = false;
                    Cond3.Enabled = false;
                    Cond4.Enabled = false;
                    Cond5.Enabled = false;
                    Cond6.Enabled = false;
                    txtCond6.Enabled = false;
                    txtCond5.Enabled = false;
                    txtCond2.Enabled = false;
                    txtCond3.Enabled = false;
                    txtDiscountPerc.Enabled = false;
                }
            }
            catch (Exception x)
            {
                Utility.WriteLog(x.ToString());
            }
            finally
            {
                // The timer is started on every path, including after a logged exception.
                timerImportOnLoad.Enabled = true;
                timerImportOnLoad.Start();
            }
        }


        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {

            // Enter outside both grids moves focus to the next control in tab order, wrapping at
            // the end. Inside a grid, Enter matches none of the branches below and is left to that
            // grid's own KeyDown handler.
            if (this.ActiveControl != gridData && this.ActiveControl != gridData2 && e.KeyCode == Keys.Return)
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
            else
            {
                // Escape goes through mnuClose_Click. The F4 branch does nothing.
                if (e.KeyCode == Keys.Escape)
                    mnuClose_Click(sender, e);
                else
                    if (e.KeyCode == Keys.F3)
                    {
                        button1_Click(sender, e);
                    }
                    else
                        if (e.KeyCode == Keys.F4)
                        {
                        }
            }

            // This check is separate from the chain above. When the active control is not a grid,
            // F3 runs button1_Click first and then btnSearchNext_Click.
            if (e.KeyCode == Keys.F3)
                btnSearchNext_Click(null, null);
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
        }


        static void OnProgressEvent(uint nErrorCode, uint Index, uint Total, IntPtr lpUserData)
        {
        }






        private void btnDelete_Click(object sender, EventArgs e)
        {
            bool rollback = false;
            try
            {
                OdbcCommand cmd = new OdbcCommand();
                // Load leaves con closed, so it is reopened here before the transaction can begin
                // on it.
                if (con.State == ConnectionState.Closed)
                    con.Open();
                // The select and both deletes share this transaction and one command object, so
                // the finally block can undo both deletes together.
                Trans = con.BeginTransaction();
                //delete from campTbl
                string sql = "select * from campTbl where Code like ?";
                cmd.CommandText = sql;
                cmd.Connection = con;
                cmd.Transaction = Trans;
                cmd.Parameters.AddWithValue("@Code", txtCampCode.Text.Trim());
                OdbcDataReader reader = cmd.ExecuteReader();
                // A missing campaign shows a message and sets the rollback flag. No delete runs in
                // that case.
                if (reader.Read())
                {
                    // Answering No closes the reader and sets the rollback flag. The finally block
                    // then rolls back the transaction even though nothing has been deleted yet.
                    if (
                         MessageBox.Show(Utility.GetTextLang("سيتم حذف كافة معلومات الحملة، هل تريد الاستمرار"), Utility.GetTextLang("الحملات"),
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, MessageBoxOptions.RightAlign) == DialogResult.No
                    ) { reader.Close(); rollback = true; return; }
                    reader.Close();
                    // The delete reuses the @Code parameter already added for the select: the
                    // campaign's own code, with no wildcard.
                    sql = "delete from campTbl where Code like ?";
                    cmd.CommandText = sql;
                    cmd.Connection = con;
                    cmd.Transaction = Trans;
                    // If the campTbl delete removes no rows, the rollback flag is set. The
                    // campItem delete below still runs, but the finally block rolls it back with
                    // everything else.
                    int x = cmd.ExecuteNonQuery();
                    if (x == 0)
                        rollback = true;

                    //delete from campItem
                    sql = "delete from campItem where CampaignCode like ?";
                    cmd.CommandText = sql;
                    cmd.Connection = con;
                    cmd.Transaction = Trans;
                    x = cmd.ExecuteNonQuery();
                }
                else
                {
                    reader.Close();
                    MessageBox.Show("الحملة غير موجودة لا يمكن الاستمرار");
                    rollback = true;
                }

            }
            catch (Exception x)
            {
                Utility.WriteLog(x.ToString());
                rollback = true;
            }
            finally
            {
                // Commit happens only when no step set the flag and no exception was caught. After
                // a successful commit the form is reset through new_campaigns. Every other path
                // rolls back.
                if (!rollback)
                {
                    Trans.Commit();
                    MessageBox.Show("تمت العملية بنجاح");
                    new_campaigns();
                }
                else
                {
                    Trans.Rollback();
                }
            }

        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            OdbcDataReader reader = null;
            OdbcDataReader reader2 = null;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                OdbcCommand cmd = new OdbcCommand();
                string sql = "select * from campTbl where Code like ?";
                cmd.CommandText = sql;
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@Code", txtCampCode.Text.Trim());
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // StopDate is parsed and its date part is compared as yyyy-MM-dd text. A
                    // stored value of 1990-01-01 with any time of day gives "1990-01-01" and goes
                    // on to stop the campaign. Any other date returns here, and the finally block
                    // still closes the reader.
                    string date1 = DateTime.Parse(reader["StopDate"].ToString()).Date.ToString("yyyy-MM-dd");
                    if (date1 != "1990-01-01")
                    {
                        MessageBox.Show("تم ايقاف الحملة مسبقا");
                        return;
                    }
                    // The reader is closed before the update, so the update command does not run
                    // on con while the select's reader is still open.
                    reader.Close();
                    if (
                         MessageBox.Show(Utility.GetTextLang("سيتم عمل ايقاف للحملة، هل تريد الاستمرار؟"), Utility.GetTextLang("الحملات"),
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, MessageBoxOptions.RightAlign) == DialogResult.No
                    ) return;

                    // Only the date and time values are built into the SQL text. The code filter
                    // still uses the ? parameter kept from the select, the campaign's own code.
                    sql = "update campTbl set StopDate='" + DateTime.Today.ToString("yyyy-MM-dd") + "',StopTime='" + (DateTime.Now.ToString("HH:mm:ss")) + "' where Code like ?";
                    cmd.CommandText = sql;
                    cmd.Connection = con;
                    // The update is executed through ExecuteReader, and the returned reader is
                    // closed at once. How many rows changed is never checked.
                    reader2 = cmd.ExecuteReader();
                    reader2.Close();

                    MessageBox.Show("تم ايقاف الحملة بنجاح");
                    string tmpCampCode = txtCampCode.Text.Trim();
                    // The campaign is reloaded with its trimmed code, and ChangeFlag is then
                    // reset, as Load and Shown also do.
                    this.DisplayCampaign(tmpCampCode, 0);
                    ChangeFlag = false;
                }
                else
                {
                    MessageBox.Show("الحملة غير موجودة لا يمكن الاستمرار");
                }

            }
            catch (Exception x)
            {
                Utility.WriteLog(x.ToString());
            }
            finally
            {
                // The select's reader is closed on every path, so no later command on the shared
                // connection meets it still open.
                if (reader != null) reader.Close();
            }
        }

        private void gridData_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key that reaches this handler has its KeyPress suppressed and is marked
            // handled. The grid's own Enter handling is therefore replaced by the navigation
            // below.
            e.SuppressKeyPress = true;
            int cellIndex = gridData.CurrentCell.ColumnIndex;
            int rowIndex = gridData.CurrentCell.RowIndex;

            if (e.KeyData == Keys.Return)
            {
                // On the last column, Enter moves to column index 2 of the next row when one
                // exists. For example, on row index 2 of a 4-row grid, RowCount 4 > 3, so it moves
                // to row 3. On the final row, the else branch handles it instead.
                if (cellIndex == gridData.ColumnCount - 1)
                {
                    if (gridData.RowCount > rowIndex + 1)
                    {
                        gridData.CurrentCell = gridData[2, rowIndex + 1];
                    }
                    else
                    {
                        //add row
                        DataTable dt = gridData.DataSource as DataTable;
                        if (dt == null)
                            return;
                        string code = gridData.Rows[gridData.CurrentRow.Index].Cells["Code"].FormattedValue.ToString();
                        // A row with an empty Code never gets a row added after it. The cursor is
                        // sent back to column index 2 of the same row.
                        if (code.Trim() == "")
                        {
                            gridData.CurrentCell = gridData[2, gridData.CurrentRow.Index];
                            return;
                        }

                        // A row is appended only when the current row is the table's last one. Its
                        // "#" is the count plus one, so with 4 rows the new row gets 5.
                        // AcceptChanges leaves it in the Unchanged state.
                        if (dt.Rows.Count <= gridData.CurrentRow.Index + 1)
                        {

                            DataRow _Row = dt.NewRow();
                            _Row["#"] = dt.Rows.Count + 1;
                            dt.Rows.Add(_Row);
                            dt.AcceptChanges();
                            gridData.CurrentCell = gridData[2, gridData.RowCount - 1];
                        }
                    }
                }
                else
                {
                    // The same empty-Code check applies when moving sideways. The cursor returns
                    // to column index 2 of the current row before it can move right.
                    string code = gridData.Rows[gridData.CurrentRow.Index].Cells["Code"].FormattedValue.ToString();
                    if (code.Trim() == "")
                    {
                        int ixx = gridData.CurrentRow.Index;
                        if (gridData.CurrentRow.Index > 0)
                        {
                            ixx = gridData.CurrentRow.Index;
                        }
                        gridData.CurrentCell = gridData[2, ixx];
                        return;
                    }


                    // The cursor moves one column right, or two when the next column is hidden.
                    // Only a single hidden column is stepped over.
                    if (gridData[gridData.CurrentCell.ColumnIndex + 1, gridData.CurrentRow.Index].Visible)
                        gridData.CurrentCell = gridData[gridData.CurrentCell.ColumnIndex + 1, gridData.CurrentRow.Index];
                    else
                        gridData.CurrentCell = gridData[gridData.CurrentCell.ColumnIndex + 2, gridData.CurrentRow.Index];


                }

                // This runs after Enter unless the handler already returned early because of a
                // missing table or an empty Code.
                CalculateRows();
            }


            // F11 opens the item search only when the current cell is in the Code column.
            if (e.KeyData == Keys.F11 && gridData.CurrentCell.OwningColumn.Name == "Code")
            {
                frmSearchItems frm = new frmSearchItems();
                frm.ShowDialog();

                if (frm.isDone)
                {
                    DataTable dt = gridData.DataSource as DataTable;
                    if (dt != null)
                    {
                        int indx = gridData.CurrentRow.Index;
                        for (int i = 0; i < frm.listOfItems.Count; i++)
                        {
                            // Items are skipped when a row with the same Name is already in this
                            // grid's table. Single quotes are doubled so that a name containing an
                            // apostrophe stays one string literal in the Select filter.
                            DataRow[] row = dt.Select(" Name='" + frm.listOfItems[i].Name.Trim().Replace("'", "''") + "' ");
                            if (row != null && row.Length > 0) { continue; }

                            // Substring(0, Length) takes the whole code.
                            string _serial2 = frm.listOfItems[i].Code.Substring(0, frm.listOfItems[i].Code.Length);
                            // The first item overwrites the current row; each later one fills the
                            // row added at the end for it. Skipped duplicates do not move indx, so
                            // they do not use up a row.
                            dt.Rows[indx]["#"] = indx + 1;
                            dt.Rows[indx]["Code"] = _serial2.Trim();
                            dt.Rows[indx]["Name"] = frm.listOfItems[i].Name.Trim();
                            dt.Rows[indx]["Unit"] = frm.listOfItems[i].Unit.Trim();
                            // Each added item starts with quantity 1 and unit ID 0, with the item
                            // price copied into QntyPrice and QntyPriceCamp and both discounts at
                            // zero. Its campaign price therefore equals its list price until it is
                            // edited.
                            dt.Rows[indx]["UnitID"] = 0;
                            dt.Rows[indx]["Price"] = frm.listOfItems[i].Price;
                            dt.Rows[indx]["Qnty"] = 1.0;
                            dt.Rows[indx]["QntyPrice"] = frm.listOfItems[i].Price;
                            dt.Rows[indx]["DiscountAmount"] = 0;
                            dt.Rows[indx]["DiscountPerc"] = 0;
                            dt.Rows[indx]["QntyPriceCamp"] = frm.listOfItems[i].Price;
                            if (i < frm.listOfItems.Count - 1)
                            {
                                gridData.DataSource = dt;
                                // Here row is the empty array returned by the duplicate check, so
                                // Add uses its params object[] overload and appends a blank row.
                                // For example, with three new items starting at row index 3 of a
                                // 4-row table, they fill indexes 3, 4 and 5, and two blank rows
                                // are added along the way.
                                dt.Rows.Add(row);
                                indx = dt.Rows.Count - 1;
                            }
                            dt.AcceptChanges();
                        }
                        // indx is the row filled last, or the empty row added after it.
                        gridData.CurrentCell = gridData[2, indx];
                    }
                }
                // This also runs when the search dialog is closed without a selection.
                CalculateRows();
            }

        }
        private void gridData2_KeyDown(object sender, KeyEventArgs e)
        {
            // The same navigation and row handling as gridData_KeyDown, applied to gridData2 and
            // its own DataTable. The two handlers follow the same steps, so a change to one would
            // leave the grids behaving differently unless it is repeated in the other.
            e.SuppressKeyPress = true;
            int cellIndex = gridData2.CurrentCell.ColumnIndex;
            int rowIndex = gridData2.CurrentCell.RowIndex;

            if (e.KeyData == Keys.Return)
            {
                if (cellIndex == gridData2.ColumnCount - 1)
                {
                    if (gridData2.RowCount > rowIndex + 1)
                    {
                        gridData2.CurrentCell = gridData2[2, rowIndex + 1];
                    }
                    else
                    {
                        //add row
                        DataTable dt = gridData2.DataSource as DataTable;
                        if (dt == null)
                            return;
                        string code = gridData2.Rows[gridData2.CurrentRow.Index].Cells["Code"].FormattedValue.ToString();
                        if (code.Trim() == "")
                        {
                            gridData2.CurrentCell = gridData2[2, gridData2.CurrentRow.Index];
                            return;
                        }

                        if (dt.Rows.Count <= gridData2.CurrentRow.Index + 1)
                        {

                            DataRow _Row = dt.NewRow();
                            _Row["#"] = dt.Rows.Count + 1;
                            dt.Rows.Add(_Row);
                            dt.AcceptChanges();
                            gridData2.CurrentCell = gridData2[2, gridData2.RowCount - 1];
                        }
                    }
                }
                else
                {
                    string code = gridData2.Rows[gridData2.CurrentRow.Index].Cells["Code"].FormattedValue.ToString();
                    if (code.Trim() == "")
                    {
                        int ixx = gridData2.CurrentRow.Index;
                        if (gridData2.CurrentRow.Index > 0)
                        {
                            ixx = gridData2.CurrentRow.Index;
                        }
                        gridData2.CurrentCell = gridData2[2, ixx];
                        return;
                    }


                    if (gridData2[gridData2.CurrentCell.ColumnIndex + 1, gridData2.CurrentRow.Index].Visible)
                        gridData2.CurrentCell = gridData2[gridData2.CurrentCell.ColumnIndex + 1, gridData2.CurrentRow.Index];
                    else
                        gridData2.CurrentCell = gridData2[gridData2.CurrentCell.ColumnIndex + 2, gridData2.CurrentRow.Index];


                }

                DataTable dt1 = gridData2.DataSource as DataTable;
                int cx = dt1.Rows.Count;

                // gridData2 uses the same CalculateRows call as gridData.
                CalculateRows();
            }




            if (e.KeyData == Keys.F11 && gridData2.CurrentCell.OwningColumn.Name == "Code")
            {
                frmSearchItems frm = new frmSearchItems();
                frm.ShowDialog();

                if (frm.isDone)
                {
                    DataTable dt = gridData2.DataSource as DataTable;
                    if (dt != null)
                    {
                        int indx = gridData2.CurrentRow.Index;
                        for (int i = 0; i < frm.listOfItems.Count; i++)
                        {
                            // The duplicate check looks only in gridData2's table, so an item
                            // already listed in gridData can still be added here.
                            DataRow[] row = dt.Select(" Name='" + frm.listOfItems[i].Name.Trim().Replace("'", "''") + "' ");
                            if (row != null && row.Length > 0) { continue; }

                            string _serial2 = frm.listOfItems[i].Code.Substring(0, frm.listOfItems[i].Code.Length);
                            dt.Rows[indx]["#"] = indx + 1;
                            dt.Rows[indx]["Code"] = _serial2.Trim();
                            dt.Rows[indx]["Name"] = frm.listOfItems[i].Name.Trim();
                            dt.Rows[indx]["Unit"] = frm.listOfItems[i].Unit.Trim();
                            dt.Rows[indx]["UnitID"] = 0;
                            dt.Rows[indx]["Price"] = frm.listOfItems[i].Price;
                            dt.Rows[indx]["Qnty"] = 1.0;
                            dt.Rows[indx]["QntyPrice"] = frm.listOfItems[i].Price;
                            dt.Rows[indx]["DiscountAmount"] = 0;
                            dt.Rows[indx]["DiscountPerc"] = 0;
                            dt.Rows[indx]["QntyPriceCamp"] = frm.listOfItems[i].Price;
                            if (i < frm.listOfItems.Count - 1)
                            {
                                gridData2.DataSource = dt;
                                // As in gridData_KeyDown, the empty match array appends a blank
                                // row, and indx moves to it for the next item.
                                dt.Rows.Add(row);
                                indx = dt.Rows.Count - 1;
                            }
                            dt.AcceptChanges();
                        }
                        gridData2.CurrentCell = gridData2[2, indx];
                    }
                }
                // Runs after every F11 on the Code column, whether or not any items were chosen.
                CalculateRows();
            }
        }



        private void gridData_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Raised when a cell in the grid enters edit mode.
            _grid_list_cellEndEdit = true;
        }

        private void gridData_MouseDown(object sender, MouseEventArgs e)
        {
            // Any mouse press in the grid clears the flag that CellBeginEdit set.
            _grid_list_cellEndEdit = false;

        }
    }
}
