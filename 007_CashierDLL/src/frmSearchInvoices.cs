/*
 * Loads the transaction lines of one batch into a grid where the user ticks the lines wanted and
 * confirms. On load an OleDb connection is opened from settings in Utility and theme colors are
 * applied. Search runs a parameterised query on that connection, binds a fresh DataTable to the
 * grid, formats its columns and fills rows from the reader. A batch can be typed or picked through
 * frmSearchFreezed, and both routes end in the same Search. Confirming writes the ticked row
 * positions into selectedItemsPos, sets isDone and closes, while selectedBatch keeps the last
 * batch searched.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;


namespace CashierDLL
{
    public partial class frmSearchInvoices : Form
    {

        /// <summary>
        /// Opened once in Load and reused by each Search. If building or opening it failed, it
        /// stays null or closed, and every Search then throws and is only logged.
        /// </summary>
        OleDbConnection con = null;

        /// <summary>
        /// Public result flag. The confirm button sets it true only when at least one row is
        /// ticked, and the key handler on the two bottom buttons sets it false.
        /// </summary>
        public bool isDone = false;
        /// <summary>
        /// Taken from the text box at the start of each Search that passes the empty check, so it
        /// holds the last batch searched even if the query then fails.
        /// </summary>
        public string selectedBatch = "";
        /// <summary>
        /// Indexed by grid row number. btnAdd_Click resets all 200 slots and writes each ticked
        /// row's own index into that row's slot.
        /// </summary>
        public int[] selectedItemsPos = new int[200];



        #region Constructors
        public frmSearchInvoices()
        {

            InitializeComponent();

        }

        #endregion


        private void txtbatchType_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The inner catch logs any failure to build or open the connection. The finally then
        /// applies the theme and puts the cursor in the batch box whether or not the connection
        /// opened.
        /// </summary>
        private void frmSearchInvoices_Load(object sender, EventArgs e)
        {
            try
            {

                // Setup Database Connection
                try
                {

                    // The database and server names come from Utility and are trimmed before they
                    // are placed in the Pervasive OLE DB connection string.
                    string ConnectionStr = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location=" + Utility.ServerName.Trim() + ";User ID=Pelvalix;Password=YOUR_PASSWORD";

                    con = new OleDbConnection(ConnectionStr);

                    con.Open();

                }
                catch (Exception ex)
                {

                    Utility.WriteLog(ex.ToString());

                }

            }
            finally
            {

                ApplyTheme();

                ActiveControl = txtbatch;

            }
        }

        /// <summary>
        /// Fixed backgrounds with white button text are set first. When frmCashier.DefaultColors is
        /// 0, they are overridden from Utility.Colors, where each entry packs red in the low byte,
        /// green in the next and blue in the third. For example 0xFF8040 unpacks to red 64, green
        /// 128, blue 255.
        /// </summary>
        private void ApplyTheme()
        {
            try
            {

                pnlButtons.BackColor = Color.FromArgb(69, 97, 157);
                btnAdd.BackColor = Color.FromArgb(69, 97, 157);
                btnCancel.BackColor = Color.FromArgb(69, 97, 157);
                btnAdd.ForeColor = Color.White;
                btnCancel.ForeColor = Color.White;


                if (frmCashier.DefaultColors == 0)
                {

                    // Colors
                    int ColorA;
                    int ColorB;
                    int ColorC;

                    // Entry 0 is applied whenever this branch runs and sets the text color of both
                    // buttons.
                    ColorA = Convert.ToInt32(Utility.Colors[0]) & 255;
                    ColorB = (Convert.ToInt32(Utility.Colors[0]) >> 8 & 255);
                    ColorC = (Convert.ToInt32(Utility.Colors[0]) >> 16 & 255);

                    btnAdd.ForeColor = Color.FromArgb(ColorA, ColorB, ColorC);
                    btnCancel.ForeColor = Color.FromArgb(ColorA, ColorB, ColorC);

                    // A zero or negative entry keeps the fixed background for the button strip and
                    // both buttons.
                    if (Utility.Colors[2] > 0)
                    {

                        ColorA = Convert.ToInt32(Utility.Colors[2]) & 255;
                        ColorB = (Convert.ToInt32(Utility.Colors[2]) >> 8 & 255);
                        ColorC = (Convert.ToInt32(Utility.Colors[2]) >> 16 & 255);

                        pnlButtons.BackColor = Color.FromArgb(ColorA, ColorB, ColorC);
                        btnAdd.BackColor = Color.FromArgb(ColorA, ColorB, ColorC);
                        btnCancel.BackColor = Color.FromArgb(ColorA, ColorB, ColorC);

                    }

                    // Entry 1 colors the form and the group box, and only a positive value
                    // replaces the current color.
                    if (Utility.Colors[1] > 0)
                    {
                        ColorA = Convert.ToInt32(Utility.Colors[1]) & 255;
                        ColorB = (Convert.ToInt32(Utility.Colors[1]) >> 8 & 255);
                        ColorC = (Convert.ToInt32(Utility.Colors[1]) >> 16 & 255);

                        this.BackColor = Color.FromArgb(ColorA, ColorB, ColorC);
                        groupBox1.BackColor = Color.FromArgb(ColorA, ColorB, ColorC);
                    }

                }

            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }

        }


        private void btnSearch_Click(object sender, EventArgs e)
        {
            Search();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Empty input shows a message and leaves the grid as it was. Otherwise the grid is rebound
        /// to a new empty table before the reader runs, so earlier results are cleared even if the
        /// query fails. Rows added to the bound table appear in the grid as they are read. Any
        /// exception is written to the log with no message to the user.
        /// </summary>
        private void Search()
        {
            try
            {

                if (string.IsNullOrEmpty(txtbatch.Text))
                {
                    MessageBox.Show("يجب ادخال رقم الفاتورة");
                    return;
                }

                selectedBatch = txtbatch.Text;

                // search invoice batch
                string strSQL = "select ct.*,s.name,s.haveDiscount,s.excludedDiscount,s.\"Unit 1\",s.\"Unit 2\",s.\"Unit 3\",s.\"Unit 4\",s.\"Unit 5\",s.\"Unit 6\" " +
                   "from cashtrns ct LEFT JOIN stock s ON s.StockId = ct.st_code1 where ct.Batch = ?  and ct.pos>=0 order by pos";

                // OleDb binds parameters by position to the ? marks, so the name given is not used
                // for matching. The query joins each line with its stock record, skips negative
                // pos values and orders by pos. The LEFT JOIN keeps lines with no stock match and
                // leaves their name and unit fields null.
                OleDbCommand cmd = new OleDbCommand(strSQL, con);
                cmd.Parameters.AddWithValue("@Batch", selectedBatch);

                DataTable table = new DataTable();

                // These column names must match the names gridItemsPropNew looks up and the names
                // the row filling below and btnAdd_Click use.
                table.Columns.Add("Select", typeof(bool));
                table.Columns.Add("#", typeof(int));
                table.Columns.Add("Barcode");
                table.Columns.Add("Name");
                table.Columns.Add("Unit");
                table.Columns.Add("UnitID");
                table.Columns.Add("Price", typeof(double));
                table.Columns.Add("Qnty", typeof(double));
                table.Columns.Add("Discount", typeof(double));
                table.Columns.Add("CampDiscount", typeof(double));
                table.Columns.Add("Amount", typeof(double));
                table.Columns.Add("StockID");
                table.Columns.Add("Campaign");
                table.Columns.Add("HaveDiscount");
                table.Columns.Add("ExcludedDiscount");
                table.Columns.Add("ExpiryDate");

                // Binding has to happen before gridItemsPropNew, because that method finds columns
                // by name and the grid has them only once a source containing them is bound.
                gridItems.DataSource = table;

                gridItemsPropNew();

                OleDbDataReader readerCashTrns = cmd.ExecuteReader();

                while (readerCashTrns.Read())
                {
                    DataRow row = table.NewRow();

                    // Counted before the row is added, so numbering starts at 1.
                    row["#"] = table.Rows.Count + 1;
                    row["Barcode"] = readerCashTrns["st_code"];
                    row["Name"] = readerCashTrns["name"];
                    row["UnitID"] = readerCashTrns["Units"];

                    // Units is a zero-based index into the stock record's six unit columns, so
                    // Units 2 gives unitNo 3 and reads "Unit 3". A value outside 0 to 5, or an
                    // empty one, throws and ends the whole search at the catch.
                    int unitNo = int.Parse(readerCashTrns["Units"].ToString()) + 1;
                    string strUnit = "Unit " + unitNo.ToString();
                    row["Unit"] = readerCashTrns[strUnit];

                    row["Price"] = readerCashTrns["Price"];
                    row["Qnty"] = readerCashTrns["Qnty"];
                    row["Discount"] = readerCashTrns["ItemDiscount"];
                    row["CampDiscount"] = readerCashTrns["Discount"];
                    // Amount is price times quantity less the line's Discount field, the same
                    // value shown as CampDiscount. For example, price 12.5, quantity 4 and
                    // discount 5 give 45. Parsing through strings means a null field throws and
                    // stops the search.
                    double amount = double.Parse(readerCashTrns["Price"].ToString()) * double.Parse(readerCashTrns["Qnty"].ToString()) - double.Parse(readerCashTrns["Discount"].ToString());
                    row["Amount"] = amount.ToString();
                    row["StockID"] = readerCashTrns["st_code1"];
                    row["Campaign"] = readerCashTrns["discount_no"];

                    row["HaveDiscount"] = readerCashTrns["haveDiscount"];
                    row["ExcludedDiscount"] = readerCashTrns["excludedDiscount"];
                    row["ExpiryDate"] = readerCashTrns["ExpiryDate"];


                    table.Rows.Add(row);

                }

                // Closing the reader frees the shared connection for the next search.
                readerCashTrns.Close();

                gridItems.Focus();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }


        /// <summary>
        /// Clears the grid's columns, builds a table with the same schema as Search, then runs the
        /// column formatting. The table is not bound here.
        /// </summary>
        private void FillgridDataNew()
        {
            try
            {
                gridItems.Columns.Clear();

                DataTable table = new DataTable();

                table.Columns.Add("Select", typeof(bool));
                table.Columns.Add("#", typeof(int));
                table.Columns.Add("Barcode");
                table.Columns.Add("Name");
                table.Columns.Add("Unit");
                table.Columns.Add("UnitID");
                table.Columns.Add("Price", typeof(double));
                table.Columns.Add("Qnty", typeof(double));
                table.Columns.Add("Discount", typeof(double));
                table.Columns.Add("CampDiscount", typeof(double));
                table.Columns.Add("Amount", typeof(double));
                table.Columns.Add("StockID");
                table.Columns.Add("Campaign");
                table.Columns.Add("HaveDiscount");
                table.Columns.Add("ExcludedDiscount");
                table.Columns.Add("ExpiryDate");

                gridItemsPropNew();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }


        /// <summary>
        /// Requires a bound source that holds every named column. A missing name returns null and
        /// throws, and the catch then skips all later settings. Among the visible columns only
        /// Select stays editable, so ticking is the one change the user can make. The hidden
        /// columns stay readable from each row.
        /// </summary>
        private void gridItemsPropNew()
        {
            try
            {


                gridItems.Columns["Select"].Width = 50;
                gridItems.Columns["Select"].ReadOnly = false;
                gridItems.Columns["Select"].HeaderText = "اختر";


                gridItems.Columns["#"].Width = 30;
                gridItems.Columns["#"].ReadOnly = true;
                gridItems.Columns["#"].HeaderText = "#";

                gridItems.Columns["Barcode"].Width = 120;
                gridItems.Columns["Barcode"].ReadOnly = false;
                gridItems.Columns["Barcode"].HeaderText = "الباركود";
                gridItems.Columns["Barcode"].Visible = false;

                gridItems.Columns["Name"].Width = 240;
                gridItems.Columns["Name"].ReadOnly = true;
                gridItems.Columns["Name"].HeaderText = "اسم الصنف";

                gridItems.Columns["Unit"].Width = 65;
                gridItems.Columns["Unit"].ReadOnly = true;
                gridItems.Columns["Unit"].Visible = true;
                gridItems.Columns["Name"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                gridItems.Columns["Unit"].HeaderText = "الوحدة";

                // Visible false keeps these data columns bound for the caller to read
                // without showing them.
                gridItems.Columns["UnitID"].ReadOnly = true;
                gridItems.Columns["UnitID"].Visible = false;
                gridItems.Columns["UnitID"].HeaderText = "UnitID";

                gridItems.Columns["Price"].Width = 75;
                gridItems.Columns["Price"].ReadOnly = true;
                gridItems.Columns["Price"].HeaderText = "سعر";
                gridItems.Columns["Price"].DefaultCellStyle.Format = "N2";

                gridItems.Columns["Qnty"].Width = 75;
                gridItems.Columns["Qnty"].ReadOnly = false;
                gridItems.Columns["Qnty"].HeaderText = "كمية";
                gridItems.Columns["Qnty"].ReadOnly = true;
                gridItems.Columns["Qnty"].DefaultCellStyle.Format = "N2";

                gridItems.Columns["Discount"].Width = 65;
                gridItems.Columns["Discount"].ReadOnly = true;
                gridItems.Columns["Discount"].HeaderText = "خصم";
                gridItems.Columns["Discount"].DefaultCellStyle.Format = "N2";
                
                gridItems.Columns["CampDiscount"].Width = 65;
                gridItems.Columns["CampDiscount"].ReadOnly = true;
                gridItems.Columns["CampDiscount"].HeaderText = "خ.حملة";
                gridItems.Columns["CampDiscount"].DefaultCellStyle.Format = "N2";

                gridItems.Columns["Amount"].Width = 90;
                gridItems.Columns["Amount"].ReadOnly = true;
                gridItems.Columns["Amount"].HeaderText = "مبلغ";
                gridItems.Columns["Amount"].DefaultCellStyle.Format = "N2";

                gridItems.Columns["StockID"].ReadOnly = true;
                gridItems.Columns["StockID"].Visible = false;
                gridItems.Columns["StockID"].HeaderText = "StockID";

                gridItems.Columns["Campaign"].ReadOnly = true;
                gridItems.Columns["Campaign"].Visible = false;
                gridItems.Columns["Campaign"].HeaderText = "Campaign";


                gridItems.Columns["HaveDiscount"].ReadOnly = true;
                gridItems.Columns["HaveDiscount"].Visible = false;
                gridItems.Columns["HaveDiscount"].HeaderText = "HaveDiscount";

                gridItems.Columns["ExcludedDiscount"].ReadOnly = true;
                gridItems.Columns["ExcludedDiscount"].Visible = false;
                gridItems.Columns["ExcludedDiscount"].HeaderText = "ExcludedDiscount";

                gridItems.Columns["ExpiryDate"].ReadOnly = true;
                gridItems.Columns["ExpiryDate"].Visible = false;
                gridItems.Columns["ExpiryDate"].HeaderText = "ExpiryDate";


                GridProper.SetGridColor(gridItems, false, false);

            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// The small button beside the batch box opens frmSearchFreezed with Type 2 as a modal
        /// dialog. If that dialog reports isDone with a non-empty batch, the batch is put in the
        /// text box and searched at once.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // open freezed
            frmSearchFreezed frm = new frmSearchFreezed();
            frm.Type = 2;
            frm.ShowDialog();

            if (frm.isDone)
            {
                txtbatch.Text = frm.selectedBatch;
                if (!string.IsNullOrEmpty(txtbatch.Text))
                {
                    Search();
                }
            }
        }

        /// <summary>
        /// Wired to both the confirm and cancel buttons, so any key pressed while either has focus
        /// closes the form with isDone false and records no selection.
        /// </summary>
        private void btnCancel_KeyDown(object sender, KeyEventArgs e)
        {

            isDone = false;

            Close();

        }

        /// <summary>
        /// F10 runs the same lookup as the button beside the text box. Enter only moves focus to
        /// the search button.
        /// </summary>
        private void txtbatch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F10)
            {

                // open freezed
                frmSearchFreezed frm = new frmSearchFreezed();
                frm.Type = 2;
                frm.ShowDialog();

                if (frm.isDone)
                {
                    txtbatch.Text = frm.selectedBatch;
                    if (!string.IsNullOrEmpty(txtbatch.Text))
                    {
                        Search();
                    }
                }
            }

            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                btnSearch.Focus();
            }
        }

        /// <summary>
        /// Every slot is reset to -1 first, so choices from an earlier confirm do not remain. Each
        /// row whose Select cell parses as true stores its own index at that position: ticking rows
        /// 0 and 2 gives 0, -1, 2, -1 and so on. An unticked cell holds null or DBNull, which
        /// parses as false.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {

            for (int i = 0; i < 200; i++)
            {
                selectedItemsPos[i] = -1;
            }

            int count;
            bool flag;

            count = 0;
            flag = false;

            for (int i = 0; i < gridItems.Rows.Count; i++)
            {

                flag = false;

                bool.TryParse(gridItems.Rows[i].Cells["Select"].Value?.ToString(), out flag);

                if (flag)
                {
                    selectedItemsPos[i] = i;
                    count++;
                }

            }

            // isDone is true only when at least one row was ticked, and the form closes either
            // way.
            if (count > 0)
                isDone = true;
            else
                isDone = false;

            Close();
        }
    }
}
