/*
 * Collects the options for a customer account statement and opens frmAccSheet with them. On load
 * it opens an OLE DB connection to fill the currency list and set the default start date, then
 * closes it and applies the colour theme. The account code is padded when the field is left and
 * copied into the hidden end-of-range field, so the statement covers one customer. Enter moves
 * between fields and Escape closes the form, because the designer turns on KeyPreview.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace CashierDLL
{
    public partial class frmAccSheetOptions : Form
    {
        /// <summary>
        /// Used only while the currency list loads; the finally block in frmAccSheetOption_Shown
        /// disposes it.
        /// </summary>
        OleDbConnection con = null;
        public frmAccSheetOptions()
        {
            InitializeComponent();
        }

        private void frmAccSheetOptions_Load(object sender, EventArgs e)
        {


            try
            {

                // If the connection fails this closes the form and returns, but the finally block
                // below still runs, so ApplyTheme and the focus call happen on a form that is
                // closing.
                frmAccSheetOption_Shown();

            }
            catch (Exception ex)
            {

                Utility.WriteLog(ex.ToString());
            }

            finally
            {
                ApplyTheme();

                txtFromAcc.Focus();
            }
        }

        private void frmAccSheetOption_Shown()
        {
            try
            {
                // The server comes from frmCashier by default; when the MAIN_M module exists, the
                // trimmed Utility database and server names are used instead.
                string connectionStr = "Provider=PervasiveOLEDB;Data Source=" + frmCashier.ServerDB + "; Location=" + frmCashier.ServerIP + ";User ID=cashier_user;Password=YOUR_DB_PASSWORD";

                if (Utility.ModuleExists(Utility.MAIN_M))
                    connectionStr = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location=" + Utility.ServerName.Trim() + ";User ID=cashier_user;Password=YOUR_DB_PASSWORD";

                con = new OleDbConnection(connectionStr);

                try
                {
                    if (con.State == ConnectionState.Closed)
                        con.Open();
                }
                catch (Exception exp)
                {
                    // The user sees this message; the exception details go only to the log.
                    MessageBox.Show("لا يمكن طلب كشف الحساب الرجاء التأكد من الإتصال مع الجهاز الرئيسي ");
                    Utility.WriteLog(exp.ToString());
                    this.Close();
                    return;
                }
                string strSQL;
                // Only the first column of each row is added, in pos order, so the combo shows
                // currency names or codes in that order.
                strSQL = "select * from currency order by pos";
                using (OleDbCommand cmd2 = new OleDbCommand(strSQL, con))
                {
                    OleDbDataReader d1 = cmd2.ExecuteReader();
                    while (d1.Read())
                    {
                        comboCurr.Items.Add(d1[0].ToString());
                    }
                    d1.Close();
                }
                // With no currency rows this line throws, and the outer catch only logs the error,
                // so the start date below is never set.
                comboCurr.SelectedIndex = 0;


                DateTime X = DateTime.Now;
                // For year Y this builds "1/1/Y"; because day and month are both 1, it parses the
                // same whether the culture puts day or month first.
                string d = "1/1/" + X.Year.ToString();
                this.dateFromDate.Text = d;


            }

            catch (Exception exp)
            {
                Utility.WriteLog(exp.ToString());
            }

            finally
            {


                if (con != null)
                    con.Dispose();
            }
        }

        /// <summary>
        /// Built-in colours are applied first; saved colours replace them only when
        /// frmCashier.DefaultColors is 0.
        /// </summary>
        private void ApplyTheme()
        {
            try
            {

                pnlButtons.BackColor = System.Drawing.Color.FromArgb(69, 97, 157);
                btnOk.BackColor = System.Drawing.Color.FromArgb(69, 97, 157);
                btnCancel.BackColor = System.Drawing.Color.FromArgb(69, 97, 157);
                btnOk.ForeColor = System.Drawing.Color.White;
                btnCancel.ForeColor = System.Drawing.Color.White;
                if (frmCashier.DefaultColors == 0)
                {
                    // The packed value keeps red in the low byte, then green, then blue; for
                    // example 0xFF8040 gives red 64, green 128, blue 255.
                    int red = Convert.ToInt32(Utility.Colors[0]) & 255;
                    int green = (Convert.ToInt32(Utility.Colors[0]) >> 8) & 255;
                    int blue = (Convert.ToInt32(Utility.Colors[0]) >> 16) & 255;
                    btnOk.ForeColor = System.Drawing.Color.FromArgb(red, green, blue);
                    btnCancel.ForeColor = System.Drawing.Color.FromArgb(red, green, blue);

                    // A value of zero or less means no saved colour, so the defaults set above
                    // stay.
                    if (Utility.Colors[2] > 0)
                    {
                        red = Convert.ToInt32(Utility.Colors[2]) & 255;
                        green = (Convert.ToInt32(Utility.Colors[2]) >> 8) & 255;
                        blue = (Convert.ToInt32(Utility.Colors[2]) >> 16) & 255;
                        pnlButtons.BackColor = System.Drawing.Color.FromArgb(red, green, blue);
                        btnOk.BackColor = System.Drawing.Color.FromArgb(red, green, blue);
                        btnCancel.BackColor = System.Drawing.Color.FromArgb(red, green, blue);
                    }
                    if (Utility.Colors[1] > 0)
                    {
                        red = Convert.ToInt32(Utility.Colors[1]) & 255;
                        green = (Convert.ToInt32(Utility.Colors[1]) >> 8) & 255;
                        blue = (Convert.ToInt32(Utility.Colors[1]) >> 16) & 255;
                        this.BackColor = System.Drawing.Color.FromArgb(red, green, blue);
                        groupBox1.BackColor = System.Drawing.Color.FromArgb(red, green, blue);
                    }
                }
            }
            catch (Exception exp)
            {
                Utility.WriteLog(exp.ToString());
            }
        }

        private void frmAccSheetOptions_KeyDown(object sender, KeyEventArgs e)
        {
            // The last argument wraps focus from the last control back to the first.
            if (e.KeyCode == Keys.Return)
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
            else if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSearchFrom_Click(object sender, EventArgs e)
        {
            frmSearchCustomers f = new frmSearchCustomers();
            f.ShowDialog();
            // The code is copied only when the search form reports a completed choice, so
            // cancelling keeps the current text.
            if (f.isDone)
                this.txtFromAcc.Text = f.selectedCust;
            txtFromAcc.Focus();

        }

        private void btnSearchTo_Click(object sender, EventArgs e)
        {
            frmSearchCustomers f = new frmSearchCustomers();
            f.ShowDialog();
            if (f.isDone)
                this.txtToAcc.Text = f.selectedCust;
            txtToAcc.Focus();
        }


        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only the start account is checked; the end account is filled by txtFromAcc_Leave.
            if (string.IsNullOrEmpty(txtFromAcc.Text))
            {
                MessageBox.Show("يجب اختيار الزبون");
                this.txtFromAcc.Focus() ;
                return;
            }
            frmAccSheet f = new frmAccSheet();

            f.fromCust = txtFromAcc.Text;
            f.toCust = txtToAcc.Text;
            f.Curr = comboCurr.Text;
            f.AllCurr = chkAllCurr.Checked;
            // Dates are passed as the pickers' display text, so their format follows the current
            // culture's short date.
            f.FromDate = dateFromDate.Text;
            f.ToDate = dateToDate.Text;
            f.ItemsDetail = chkVoucherDet.Checked;
            f.ChequesDetail = chkChequesDet.Checked;
            f.CalcCheques = chkCalcCheques.Checked;
            f.ShowDialog();

        }

        private void txtFromAcc_Leave(object sender, EventArgs e)
        {
            string code = txtFromAcc.Text;
            if (String.IsNullOrEmpty(code))
                return;

            // The width 8 matches the field's MaxLength.
            code = Utility.adjustCode(code, 8);

            txtFromAcc.Text = code;
            // The end-of-range field is hidden, so copying the code here makes the range a single
            // customer.
            txtToAcc.Text = code;



        }

        private void txtFromAcc_KeyDown(object sender, KeyEventArgs e)
        {

            // F10 opens the same customer search as the search button.
            if (e.KeyCode == Keys.F10)
            {
                btnSearchFrom_Click(null, null);
            }
        }

        private void txtFromAcc_KeyPress(object sender, KeyPressEventArgs e)
        {


        }

        private void txtToAcc_Leave(object sender, EventArgs e)
        {
            string code = txtToAcc.Text;
            if (String.IsNullOrEmpty(code))
                return;

            code = Utility.adjustCode(code, 8);

            txtToAcc.Text = code;


        }

        private void chkVoucherDet_Enter(object sender, EventArgs e)
        {

        }

        private void txtFromAcc_Enter(object sender, EventArgs e)
        {
            // Switches the keyboard layout to US English while the account field has focus, so
            // codes are typed in Latin letters.
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
            InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(ci);

        }

        private void pnlButtons_Click(object sender, EventArgs e)
        {

        }
    }
}
