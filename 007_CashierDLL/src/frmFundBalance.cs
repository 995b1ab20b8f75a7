/*
 * Shows the cash fund of the current shift as six labelled grid rows and a total in txtBalance.
 * Load sets the translated captions, shows frmCashier.ShiftSerial and applies colours; Shown opens
 * an OLE DB connection into the field con, then Calculate runs three queries on that one
 * connection and binds the result table; FormClosed closes it. A failure in ApplyTheme or in Shown
 * is only written to the log, so the form stays open, and after a database failure the grid and
 * total may be empty.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// The cash fund of the current shift: the start balance, plus the cash sales less the cash
    /// returns, plus the receipt vouchers less the payment vouchers of the shift.
    /// </summary>
    public partial class frmFundBalance : Form
    {
        /// <summary>
        /// Stays null until Shown creates it, and FormClosed closes it only when it was set.
        /// </summary>
        OleDbConnection con = null;

        public frmFundBalance()
        {
            InitializeComponent();
        }

        private void frmFundBalance_Load(object sender, EventArgs e)
        {
            this.Text = Utility.GetTextLang("رصيد الصندوق");
            lblSerial.Text = Utility.GetTextLang("رقم الوردية");
            lblBalance.Text = Utility.GetTextLang("رصيد الصندوق");
            txtSerial.Text = frmCashier.ShiftSerial.ToString();
            ApplyTheme();
        }

        private void ApplyTheme()
        {
            try
            {
                pnlButtons.BackColor = Color.FromArgb(69, 97, 157);
                btnCancel.BackColor = Color.FromArgb(69, 97, 157);
                btnCancel.ForeColor = Color.White;
                // Stored colours apply only when DefaultColors is 0; otherwise the fixed blue with
                // white text stays. Entry 0 gives the button text, entry 2 the panel and button
                // backs, and entry 1 the form back.
                if (frmCashier.DefaultColors == 0)
                {
                    // Colour values are packed with red in the low byte, then green, then blue.
                    int cl = Convert.ToInt32(Utility.Colors[0]) & 0xFF;
                    // For example, 0x336699 unpacks to red 153, green 102, blue 51.
                    int cg = (Convert.ToInt32(Utility.Colors[0]) >> 8) & 0xFF;
                    int cb = (Convert.ToInt32(Utility.Colors[0]) >> 16) & 0xFF;
                    btnCancel.ForeColor = Color.FromArgb(cl, cg, cb);
                    // Entries 1 and 2 are used only when positive; zero keeps the colour set
                    // above.
                    if (Utility.Colors[2] > 0)
                    {
                        cl = Convert.ToInt32(Utility.Colors[2]) & 0xFF;
                        cg = (Convert.ToInt32(Utility.Colors[2]) >> 8) & 0xFF;
                        cb = (Convert.ToInt32(Utility.Colors[2]) >> 16) & 0xFF;
                        pnlButtons.BackColor = Color.FromArgb(cl, cg, cb);
                        btnCancel.BackColor = Color.FromArgb(cl, cg, cb);
                    }
                    if (Utility.Colors[1] > 0)
                    {
                        cl = Convert.ToInt32(Utility.Colors[1]) & 0xFF;
                        cg = (Convert.ToInt32(Utility.Colors[1]) >> 8) & 0xFF;
                        cb = (Convert.ToInt32(Utility.Colors[1]) >> 16) & 0xFF;
                        this.BackColor = Color.FromArgb(cl, cg, cb);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Shown fires after the form is first displayed, so the window appears before the queries
        /// run.
        /// </summary>
        private void frmFundBalance_Shown(object sender, EventArgs e)
        {
            try
            {
                string connectionString = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location=" + Utility.ServerName.Trim() + ";User ID=<db-user>;Password=<db-password>";
                con = new OleDbConnection(connectionString);
                con.Open();
                Calculate();
            }
            catch (Exception ex)
            {
                // A failed open or query lands here and is only logged; the grid is not filled in
                // that case.
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Fills the grid for shift frmCashier.ShiftSerial. Parked invoices do not count; only
        /// cash invoices (pay_type 0) move the fund. Vouchers are valued by their page rate.
        /// </summary>
        private void Calculate()
        {
            // Every total starts at 0, so a missing shift row or a shift with no cash invoices
            // shows 0 rather than failing.
            double startBalance = 0, sales = 0, returns = 0, receipts = 0, payments = 0;
            int salesCount = 0, returnsCount = 0;

            // Column 5 of cshcount is the start balance, as frmCustodyDetails reads it.
            using (OleDbCommand cmd = new OleDbCommand("select * from cshcount where serial=?", con))
            {
                cmd.Parameters.AddWithValue("@serial", frmCashier.ShiftSerial);
                OleDbDataReader dr = cmd.ExecuteReader();
                // Only the first matching row is read; with no row, or a value that does not
                // parse, the start balance is 0.
                if (dr.Read())
                    double.TryParse(dr[5].ToString(), out startBalance);
                dr.Close();
            }

            using (OleDbCommand cmd = new OleDbCommand("select total,Ret from cashpage where cash_count_serial=? and isfreezedInv=0 and pay_type=0", con))
            {
                cmd.Parameters.AddWithValue("@serial", frmCashier.ShiftSerial);
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    double total = 0;
                    double.TryParse(dr[0].ToString(), out total);
                    int ret = 0;
                    int.TryParse(dr[1].ToString(), out ret);
                    // Ret 0 counts as a sale and Ret 1 as a return; other values are skipped. A
                    // Ret that does not parse becomes 0 and counts as a sale. For example, totals
                    // 10 with Ret 0 and 4 with Ret 1 give sales 10 and returns 4, one each.
                    if (ret == 0) { sales += total; salesCount++; }
                    else if (ret == 1) { returns += total; returnsCount++; }
                }
                dr.Close();
            }

            // Vouchers are picked by NoteOld matching frmCashier.OtherVch with pos 0, not by the
            // shift serial.
            string select = "select ct.\"vch. id\" as VoucherID,ct.amount,cp.Rate from ctrans ct inner join cpage cp on ct.\"vch. id\"=cp.VoucherID where NoteOld=? and pos=0";
            using (OleDbCommand cmd = new OleDbCommand(select, con))
            {
                cmd.Parameters.AddWithValue("@vch", frmCashier.OtherVch ?? "");
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    string id = dr["VoucherID"].ToString();
                    // TryParse overwrites the start value of 1, so a Rate that does not parse
                    // becomes 0 and the voucher adds nothing.
                    double amount = 0, rate = 1;
                    double.TryParse(dr["Amount"].ToString(), out amount);
                    double.TryParse(dr["Rate"].ToString(), out rate);
                    // Ids starting with R add to receipts and those starting with P add to
                    // payments; for example, amount 50 at rate 2 adds 100. Any other id is
                    // ignored.
                    if (id.StartsWith("R")) receipts += amount * rate;
                    else if (id.StartsWith("P")) payments += amount * rate;
                }
                dr.Close();
            }

            // For example, start 100 + sales 250 − returns 30 + receipts 40 − payments 20 gives
            // 340.
            double balance = Math.Round(startBalance + sales - returns + receipts - payments, 3);
            DataTable dt = new DataTable();
            dt.Columns.Add("Item", typeof(string));
            dt.Columns.Add("Count", typeof(string));
            dt.Columns.Add("Amount", typeof(double));
            dt.Rows.Add(Utility.GetTextLang("رصيد بداية الوردية"), "", Math.Round(startBalance, 3));
            dt.Rows.Add(Utility.GetTextLang("المبيعات النقدية"), salesCount.ToString(), Math.Round(sales, 3));
            // Returns and payments are shown negative, so the five rows above the last add up to
            // the balance row.
            dt.Rows.Add(Utility.GetTextLang("المردودات النقدية"), returnsCount.ToString(), Math.Round(-returns, 3));
            dt.Rows.Add(Utility.GetTextLang("سندات القبض"), "", Math.Round(receipts, 3));
            dt.Rows.Add(Utility.GetTextLang("سندات الصرف"), "", Math.Round(-payments, 3));
            dt.Rows.Add(Utility.GetTextLang("رصيد الصندوق"), "", balance);
            // Binding generates the columns from the table, so the header and width settings below
            // must come after it and use the same column names.
            gridBalance.DataSource = dt;
            gridBalance.Columns["Item"].HeaderText = Utility.GetTextLang("البيان");
            gridBalance.Columns["Item"].Width = 220;
            gridBalance.Columns["Count"].HeaderText = Utility.GetTextLang("العدد");
            gridBalance.Columns["Count"].Width = 70;
            gridBalance.Columns["Amount"].HeaderText = Utility.GetTextLang("المبلغ");
            gridBalance.Columns["Amount"].Width = 130;
            GridProper.SetGridColor(gridBalance, false, true);
            gridBalance.ClearSelection();
            txtBalance.Text = balance.ToString();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmFundBalance_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void frmFundBalance_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closes the connection opened in Shown; if Shown failed before creating it, con is
            // null and nothing is done.
            if (con != null) con.Close();
        }
    }
}
