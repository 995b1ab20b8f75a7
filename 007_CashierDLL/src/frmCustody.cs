/*
 * Builds the cash-custody handover for the shift identified by Serial. On load it opens a
 * connection and shows the user's name and the shift date. It then builds a grid of at most five
 * currencies, each with its newest rate, and lets the cashier type or count each amount, revaluing
 * every row into the cashier's currency after each change. On OK it copies the raw amounts into
 * the static CurrAmounts for frmCustodyDetails, closes the connection, and hands the valued total
 * to that dialog. LoadCurrencies and GetRate depend on the connection opened in Load.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// Hands over the shift's cash custody: the cashier counts the cash of each currency (typed,
    /// or counted by denomination in frmCurrTypes), and frmCustodyDetails then shows the shift's
    /// figures against the count and closes the shift. CurrAmounts holds the counted amounts, the
    /// cashier's currency first and the other currencies in Pos order, as frmCustodyDetails reads
    /// them.
    /// </summary>
    public partial class frmCustody : Form
    {
        /// <summary>
        /// Opened in Load and used by LoadCurrencies and GetRate. It is closed before the details
        /// dialog opens and again when the form closes.
        /// </summary>
        OleDbConnection con = null;
        /// <summary>
        /// Set by the caller before showing the form. It keys the cshcount lookup and is passed on
        /// to frmCustodyDetails.
        /// </summary>
        public long Serial = 0;
        public int userID = 0;
        /// <summary>
        /// Static, so frmCustodyDetails reads it without a reference to this form. Its length of
        /// five also caps the number of grid rows in LoadCurrencies.
        /// </summary>
        public static double[] CurrAmounts = new double[5];

        public frmCustody()
        {
            InitializeComponent();
        }

        private void frmCustody_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = Utility.GetTextLang("تسليم العهدة");
                lblSerial.Text = Utility.GetTextLang("رقم الوردية");
                lblUser.Text = Utility.GetTextLang("المستخدم");
                lblFromDate.Text = Utility.GetTextLang("تاريخ الوردية");
                lblTotal.Text = Utility.GetTextLang("المجموع بعملة الصندوق");
                btnCount.Text = Utility.GetTextLang("عد الفئات");
                txtSerial.Text = Serial.ToString();

                string connectionString = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location=" + Utility.ServerName.Trim() + ";User ID=<db-user>;Password=<db-password>";
                con = new OleDbConnection(connectionString);
                con.Open();

                using (OleDbCommand cmd = new OleDbCommand("select Name from Pusers where ID=?", con))
                {
                    cmd.Parameters.AddWithValue("@id", userID);
                    object name = cmd.ExecuteScalar();
                    txtUser.Text = name == null ? "" : name.ToString().Trim();
                }
                // If there is no row, or the value does not parse as a date, txtFromDate keeps its
                // designer text.
                using (OleDbCommand cmd = new OleDbCommand("select date from cshcount where serial=?", con))
                {
                    cmd.Parameters.AddWithValue("@serial", Serial);
                    object d = cmd.ExecuteScalar();
                    DateTime fromDate;
                    if (d != null && DateTime.TryParse(d.ToString(), out fromDate))
                        txtFromDate.Text = fromDate.ToString("dd/MM/yyyy");
                }
                // This runs after con.Open because every rate and currency query goes through con.
                LoadCurrencies();
            }
            catch (Exception ex)
            {
                // Any failure is only logged, so the form still opens, possibly with a blank user
                // or an empty grid.
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                // This sits in finally so the dialog is themed even when loading fails.
                frmCashier.ApplyDialogTheme(this, pnlButtons, btnOk, btnCancel);
            }
        }


        /// <summary>
        /// One row per currency (at most five): the cashier's currency, then the others by Pos.
        /// Rate is the newest rate of the currency (1 when it has none, and for the base currency).
        /// </summary>
        private void LoadCurrencies()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Curr", typeof(string));
            dt.Columns.Add("CurrName", typeof(string));
            dt.Columns.Add("Amount", typeof(double));
            dt.Columns.Add("Rate", typeof(double));
            dt.Columns.Add("Valued", typeof(double));
            // Both selects run in order with the same parameter, so row 0 is the cashier's
            // currency whenever it exists. If CashierCurr is null, "" is bound: the first select
            // then finds nothing and row 0 is the first currency by Pos.
            string[] selects = { "select * from currency where Curr=?", "select * from currency where Curr<>? order by Pos" };
            foreach (string select in selects)
            {
                using (OleDbCommand cmd = new OleDbCommand(select, con))
                {
                    cmd.Parameters.AddWithValue("@curr", frmCashier.CashierCurr ?? "");
                    OleDbDataReader dr = cmd.ExecuteReader();
                    // The row cap counts rows across both selects, so the cashier's currency plus
                    // at most four others are loaded.
                    while (dr.Read() && dt.Rows.Count < CurrAmounts.Length)
                    {
                        DataRow row = dt.NewRow();
                        // Columns are read by position, taking the first as the code and the
                        // second as the name.
                        row["Curr"] = dr[0].ToString().Trim();
                        row["CurrName"] = dr[1].ToString().Trim();
                        row["Amount"] = 0;
                        row["Rate"] = GetRate(dr[0].ToString());
                        row["Valued"] = 0;
                        dt.Rows.Add(row);
                    }
                    dr.Close();
                }
            }
            gridCurrencies.DataSource = dt;
            GridCurrenciesProp();
        }

        private double GetRate(string curr)
        {
            double rate = 1;
            // The base currency is always valued at 1, whatever the rates table holds.
            if (curr == frmCashier.Base_Curr)
                return 1;
            // ExecuteScalar returns the first column of the first row, so the date-descending
            // order yields the newest rate.
            using (OleDbCommand cmd = new OleDbCommand("select Rate from rates where currency=? order by date desc", con))
            {
                cmd.Parameters.AddWithValue("@currency", curr ?? "");
                object r = cmd.ExecuteScalar();
                if (r != null && r != DBNull.Value)
                    double.TryParse(r.ToString(), out rate);
            }
            // A rate that fails to parse (TryParse leaves 0) or is stored as 0 becomes 1. This
            // means cashierRate in Recalculate is never zero.
            return rate == 0 ? 1 : rate;
        }

        private void GridCurrenciesProp()
        {
            try
            {
                gridCurrencies.Columns["Curr"].HeaderText = Utility.GetTextLang("العملة");
                gridCurrencies.Columns["Curr"].Width = 70;
                gridCurrencies.Columns["Curr"].ReadOnly = true;
                gridCurrencies.Columns["CurrName"].HeaderText = Utility.GetTextLang("الإسم");
                gridCurrencies.Columns["CurrName"].Width = 150;
                gridCurrencies.Columns["CurrName"].ReadOnly = true;
                gridCurrencies.Columns["Amount"].HeaderText = Utility.GetTextLang("المبلغ المسلم");
                gridCurrencies.Columns["Amount"].Width = 120;
                gridCurrencies.Columns["Amount"].ReadOnly = false;
                gridCurrencies.Columns["Rate"].Visible = false;
                gridCurrencies.Columns["Valued"].HeaderText = Utility.GetTextLang("المبلغ مقيم");
                gridCurrencies.Columns["Valued"].Width = 120;
                gridCurrencies.Columns["Valued"].ReadOnly = true;
                GridProper.SetGridColor(gridCurrencies, false, true);
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Values each row in the cashier's currency: amount times its rate over the cashier
        /// currency's rate (row 0). Returns the total.
        /// </summary>
        private double Recalculate()
        {
            DataTable dt = gridCurrencies.DataSource as DataTable;
            if (dt == null || dt.Rows.Count == 0) return 0;
            // Row 0's rate is the divisor. For example, with a cashier rate of 0.5, a row of 10 at
            // rate 1 is valued at 10 × 1 / 0.5 = 20.
            double cashierRate = Convert.ToDouble(dt.Rows[0]["Rate"]);
            double total = 0;
            foreach (DataRow row in dt.Rows)
            {
                double amount = 0;
                // A cleared cell holds DBNull. Its text is empty, TryParse fails, and the row
                // counts as 0.
                double.TryParse(row["Amount"].ToString(), out amount);
                double valued = Math.Round(amount * Convert.ToDouble(row["Rate"]) / cashierRate, 3);
                row["Valued"] = valued;
                total += valued;
            }
            // Each row is rounded to three decimals, and the sum is rounded again to drop
            // floating-point residue.
            total = Math.Round(total, 3);
            txtTotal.Text = total.ToString();
            return total;
        }

        private void gridCurrencies_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The whole grid is revalued once the edit is committed, so Valued and txtTotal follow
            // every typed amount.
            Recalculate();
        }

        private void gridCurrencies_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // A typed amount that is not a number is refused and the cell keeps its value.
            e.Cancel = true;
        }

        /// <summary>Counts the current row's currency by denomination.</summary>
        private void btnCount_Click(object sender, EventArgs e)
        {
            if (gridCurrencies.CurrentRow == null)
                return;
            // This commits any typed value before the counted amount is written into the row.
            gridCurrencies.EndEdit();
            frmCurrTypes frm = new frmCurrTypes();
            frm.Curr = gridCurrencies.CurrentRow.Cells["Curr"].Value.ToString();
            frm.CurrName = gridCurrencies.CurrentRow.Cells["CurrName"].Value.ToString();
            frm.ShowDialog();
            // A cancelled count leaves the row's amount unchanged.
            if (frm.isDone)
            {
                gridCurrencies.CurrentRow.Cells["Amount"].Value = frm.CurrAmount;
                Recalculate();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Without EndEdit, a value still being typed would be missed by both the total and
                // CurrAmounts.
                gridCurrencies.EndEdit();
                double total = Recalculate();
                DataTable dt = gridCurrencies.DataSource as DataTable;
                // All five slots are reset on each OK, so slots past the loaded rows stay 0 rather
                // than holding an earlier count.
                for (int i = 0; i < CurrAmounts.Length; i++)
                {
                    CurrAmounts[i] = 0;
                    if (dt != null && i < dt.Rows.Count)
                        double.TryParse(dt.Rows[i]["Amount"].ToString(), out CurrAmounts[i]);
                }
                // The connection is closed before the details dialog runs. Calling Close again in
                // FormClosed is harmless for OleDbConnection.
                if (con != null) con.Close();
                frmCustodyDetails frm = new frmCustodyDetails();
                frm.Serial = Serial;
                frm.TotalSales = total;
                frm.ShowDialog();
                // The details dialog's result becomes this form's result, so the caller sees
                // whether the shift was closed.
                this.DialogResult = frm.DialogResult;
                this.Close();
            }
            catch (Exception ex)
            {
                // On failure the error is logged and this form stays open.
                Utility.WriteLog(ex.ToString());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmCustody_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This runs on every exit, including Cancel and the window's close box.
            if (con != null) con.Close();
        }
    }
}
