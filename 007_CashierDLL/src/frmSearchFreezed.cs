/*
 * Lets the cashier pick one cashpage invoice in a dialog. The Shown handler opens one OleDb
 * connection, Search reuses it on each refresh, and FormClosed closes it. Search builds a
 * parameterized query whose filter depends on Type, copies each row into a DataTable with display
 * conversions, and binds it to the grid. OK, Enter and double-click go through SelectCurrent,
 * which copies the current row's batch and shift serial into the public fields, sets isDone and
 * closes. The caller must set Type before the form loads, since Load and Search both read it.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// Picks an invoice from cashpage. Type 0 lists the parked invoices of every shift (to resume
    /// one), Type 1 the saved invoices of the current shift (the list of bills), Type 2 the saved
    /// sales invoices to return items from (frmSearchInvoices). The caller reads selectedBatch and
    /// selectedSerial only when isDone is true.
    /// </summary>
    public partial class frmSearchFreezed : Form
    {
        /// <summary>
        /// Shared by every Search call; opened in the Shown handler, reopened by Search if closed,
        /// and closed in FormClosed.
        /// </summary>
        OleDbConnection con = null;
        /// <summary>
        /// Reset on Load so a reused instance starts unselected; only SelectCurrent sets it true.
        /// </summary>
        public bool isDone = false;
        /// <summary>
        /// Any value other than 1 or 2 takes the parked-invoice branch in both Load and Search.
        /// </summary>
        public int Type = 0;
        public string selectedBatch = "";
        /// <summary>
        /// Stays -1 until a row is picked; if the Serial cell does not parse, TryParse sets it to
        /// 0.
        /// </summary>
        public long selectedSerial = -1;

        public frmSearchFreezed()
        {
            InitializeComponent();
        }

        private void frmSearchFreezed_Load(object sender, EventArgs e)
        {
            isDone = false;
            lblName.Text = Utility.GetTextLang("الزبون / الملاحظة");
            lblCode.Text = Utility.GetTextLang("رقم الفاتورة");
            if (Type == 1)
                this.Text = Utility.GetTextLang("فواتير الوردية");
            else if (Type == 2)
                this.Text = Utility.GetTextLang("بحث فواتير المبيعات");
            else
                this.Text = Utility.GetTextLang("الفواتير المعلقة");
            ApplyTheme();
        }

        private void ApplyTheme()
        {
            frmCashier.ApplyDialogTheme(this, pnlButtons, btnOk, btnCancel, pnlFilter);
        }

        private void frmSearchFreezed_Shown(object sender, EventArgs e)
        {
            try
            {
                // The database and server names are trimmed before they go into the connection
                // string.
                string connectionString = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location=" + Utility.ServerName.Trim() + ";User ID=<db-user>;Password=<db-password>";
                con = new OleDbConnection(connectionString);
                con.Open();
                // With empty filter boxes each pattern becomes "%%", which matches every invoice
                // of this Type.
                Search();
            }
            catch (Exception ex)
            {
                // A failed open or search is only logged; the grid stays empty and the dialog
                // stays open.
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                // Runs even after an error, so Enter and the arrow keys act on the grid at once.
                gridInvoices.Focus();
            }
        }

        /// <summary>
        /// Must run after the DataSource is set, because the columns it names come from the
        /// DataTable built in Search.
        /// </summary>
        private void GridInvoicesProp()
        {
            try
            {
                gridInvoices.Columns["Batch"].HeaderText = Utility.GetTextLang("رقم الفاتورة");
                gridInvoices.Columns["Batch"].Width = 110;
                gridInvoices.Columns["Date"].HeaderText = Utility.GetTextLang("التاريخ");
                gridInvoices.Columns["Date"].Width = 95;
                gridInvoices.Columns["Time"].HeaderText = Utility.GetTextLang("الوقت");
                gridInvoices.Columns["Time"].Width = 75;
                gridInvoices.Columns["Total"].HeaderText = Utility.GetTextLang("المبلغ");
                gridInvoices.Columns["Total"].Width = 85;
                gridInvoices.Columns["Customer"].HeaderText = Utility.GetTextLang("الزبون");
                gridInvoices.Columns["Customer"].Width = 90;
                gridInvoices.Columns["Note"].HeaderText = Utility.GetTextLang("ملاحظة");
                gridInvoices.Columns["Note"].Width = 150;
                gridInvoices.Columns["Serial"].HeaderText = Utility.GetTextLang("الوردية");
                gridInvoices.Columns["Serial"].Width = 60;
                GridProper.SetGridColor(gridInvoices, false, false);
            }
            catch (Exception ex)
            {
                // A missing column throws here, so the headers after it keep their default text
                // and width.
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Fills the grid with the invoices of this Type whose batch holds the batch box and whose
        /// customer code or note holds the other box, newest first.
        /// </summary>
        private void Search()
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                // The reader loop takes these seven columns by index 0 to 6, so the select list
                // and the loop must change together.
                string strSQL = "select batch,date,time,total,cs_code,NoteTempInv,cash_count_serial from cashpage where ";
                if (Type == 1)
                    strSQL += "isfreezedInv=0 and cash_count_serial=? and ";
                else if (Type == 2)
                    strSQL += "isfreezedInv=0 and Ret=0 and ";
                else
                    strSQL += "isfreezedInv=1 and ";
                // OleDb placeholders are positional, so parameters are added in the order of the ?
                // marks: the shift serial first for Type 1 only, then batch, customer and note.
                strSQL += "batch like ? and (cs_code like ? or NoteTempInv like ?) order by batch desc";

                // Typed Total and Serial columns let the bound grid sort them as numbers rather
                // than as text.
                DataTable dt = new DataTable();
                dt.Columns.Add("Batch", typeof(string));
                dt.Columns.Add("Date", typeof(string));
                dt.Columns.Add("Time", typeof(string));
                dt.Columns.Add("Total", typeof(double));
                dt.Columns.Add("Customer", typeof(string));
                dt.Columns.Add("Note", typeof(string));
                dt.Columns.Add("Serial", typeof(long));
                using (OleDbCommand cmd = new OleDbCommand(strSQL, con))
                {
                    if (Type == 1)
                        cmd.Parameters.AddWithValue("@serial", frmCashier.ShiftSerial);
                    cmd.Parameters.AddWithValue("@batch", "%" + txtCode.Text.Trim() + "%");
                    // Inner spaces become wildcards, so the words must appear in order with
                    // anything between them. For example, "ali sa" becomes "%ali%sa%" and matches
                    // "ali saleh". The same pattern is tested against both the customer code and
                    // the note.
                    string sName = "%" + txtName.Text.Trim().Replace(" ", "%") + "%";
                    cmd.Parameters.AddWithValue("@cust", sName);
                    cmd.Parameters.AddWithValue("@note", sName);
                    OleDbDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        DataRow row = dt.NewRow();
                        row["Batch"] = dr[0].ToString().Trim();
                        DateTime d;
                        // A date that parses is shown as dd/MM/yyyy; otherwise the raw text is
                        // shown.
                        row["Date"] = DateTime.TryParse(dr[1].ToString(), out d) ? d.ToString("dd/MM/yyyy") : dr[1].ToString();
                        row["Time"] = dr[2].ToString().Trim();
                        double total = 0;
                        // A total that fails to parse shows as 0. Otherwise it is rounded to three
                        // decimals, so 12.34567 shows as 12.346.
                        double.TryParse(dr[3].ToString(), out total);
                        row["Total"] = Math.Round(total, 3);
                        row["Customer"] = dr[4].ToString().Trim();
                        row["Note"] = dr[5].ToString().Trim();
                        long serial = 0;
                        long.TryParse(dr[6].ToString(), out serial);
                        row["Serial"] = serial;
                        dt.Rows.Add(row);
                    }
                    dr.Close();
                }
                // Rebinding replaces the previous result, so each search starts from a fresh
                // table.
                gridInvoices.DataSource = dt;
                GridInvoicesProp();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        private void SelectCurrent()
        {
            // With no current row, for example after an empty result, isDone stays false and the
            // form stays open.
            if (gridInvoices.CurrentRow == null)
                return;
            // The batch text was already trimmed in Search.
            selectedBatch = gridInvoices.CurrentRow.Cells["Batch"].FormattedValue.ToString();
            long.TryParse(gridInvoices.CurrentRow.Cells["Serial"].Value?.ToString(), out selectedSerial);
            // Set before Close so the caller sees it once the dialog returns.
            isDone = true;
            this.Close();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            Search();
            gridInvoices.Focus();
        }

        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // The Down arrow also runs the search and then moves focus into the results.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Down)
            {
                Search();
                gridInvoices.Focus();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            SelectCurrent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            isDone = false;
            this.Close();
        }

        private void gridInvoices_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 on the header row, so double-clicking a header selects nothing.
            if (e.RowIndex >= 0)
                SelectCurrent();
        }

        private void gridInvoices_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Marks Enter as handled so the grid does not process the key itself.
                e.Handled = true;
                SelectCurrent();
            }
        }

        private void frmSearchFreezed_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape leaves isDone false, the same as Cancel.
                isDone = false;
                this.Close();
            }
        }

        private void frmSearchFreezed_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closes the shared connection however the form is closed, unless Shown never created
            // it.
            if (con != null) con.Close();
        }
    }
}
