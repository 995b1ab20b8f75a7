/*
 * Records one cash voucher for a customer. On open, the form loads the currencies and shows a
 * proposed id. On OK it checks the customer and the amount, then, inside one transaction on the
 * form's single OLE DB connection, takes the next id, looks up the currency's rate and inserts the
 * cpage header with its ctrans line. The connection is opened in the load handler, reopened by OK
 * if it is closed, and closed when the form closes. Type has to be set before the form is shown,
 * because Load reads it for the title and the id series. SendSMSViaWeb stands apart as a static
 * helper that logs the gateway's reply or its error.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// A receipt voucher (Type 0, ids R...) or a payment voucher (Type 1, ids P...) of a customer
    /// account, in cash, written as a cpage row and its ctrans line (pos 0) in the station's
    /// database. NoteOld ties it to the shift (frmCashier.OtherVch), so frmCustodyDetails counts
    /// it in the custody; the customer's account statement (frmAccSheet) lists it, a receipt on
    /// the credit side (Kind 2) and a payment on the debit side (Kind 1).
    /// </summary>
    public partial class frmVoucher : Form
    {
        /// <summary>
        /// Shared by every query of the form: opened in frmVoucher_Load and closed in
        /// frmVoucher_FormClosed, so no handler disposes it itself.
        /// </summary>
        OleDbConnection con = null;
        /// <summary>
        /// 1 means a payment; any other value is treated as a receipt by Prefix, by the title and
        /// by the Kind written on OK.
        /// </summary>
        public int Type = 0;

        public frmVoucher()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sends an SMS through the gateway: a GET of the given URL, which carries the account,
        /// the number and the text. The gateway's answer is logged; a failure is logged only.
        /// </summary>
        public static void SendSMSViaWeb(string url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                // The timeout is in milliseconds, so the request gives up after 15 seconds and the
                // exception goes to the catch below.
                request.Timeout = 15000;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    Utility.WriteLog("SMS: " + reader.ReadToEnd());
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Used both in NextVoucherID's LIKE pattern and in its fallback id, so receipts and
        /// payments are numbered in separate series.
        /// </summary>
        private string Prefix { get { return Type == 1 ? "P" : "R"; } }

        private void frmVoucher_Load(object sender, EventArgs e)
        {
            try
            {
                // The title is chosen from Type, so Type must be assigned before Load fires.
                this.Text = Type == 1 ? Utility.GetTextLang("سند صرف") : Utility.GetTextLang("سند قبض");
                lblVoucher.Text = Utility.GetTextLang("رقم السند");
                lblDate.Text = Utility.GetTextLang("التاريخ");
                lblCustomer.Text = Utility.GetTextLang("الزبون");
                lblCustName.Text = Utility.GetTextLang("الإسم");
                lblCurr.Text = Utility.GetTextLang("العملة");
                lblAmount.Text = Utility.GetTextLang("المبلغ");
                lblNote.Text = Utility.GetTextLang("البيان");
                btnCustSearch.Text = Utility.GetTextLang("بحث");
                // For display only; OK stamps the rows with DateTime.Now at save time, not with
                // this text.
                txtDate.Text = DateTime.Now.ToString("dd/MM/yyyy");

                string connectionString = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location=" + Utility.ServerName.Trim() + ";User ID=<db-user>;Password=<db-password>";
                con = new OleDbConnection(connectionString);
                con.Open();

                // The cashier's currency is offered first.
                comboCurr.Items.Clear();
                using (OleDbCommand cmd = new OleDbCommand("select Curr from currency order by Pos", con))
                {
                    OleDbDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                        comboCurr.Items.Add(dr[0].ToString().Trim());
                    dr.Close();
                }
                // If the cashier's currency is missing or null, IndexOf gives -1 and the first
                // currency is selected instead; with an empty list no index is set.
                int i = comboCurr.Items.IndexOf((frmCashier.CashierCurr ?? "").Trim());
                if (comboCurr.Items.Count > 0)
                    comboCurr.SelectedIndex = i >= 0 ? i : 0;
                // Run without a transaction, so this id is only a preview; OK computes the id
                // again inside its transaction and shows the one it saved.
                txtVoucher.Text = NextVoucherID(null);
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                // Done in finally so that the theme and the focus are applied even when the
                // database could not be opened.
                frmCashier.ApplyDialogTheme(this, pnlButtons, btnOk, btnCancel);
                ActiveControl = txtCustomer;
            }
        }


        /// <summary>
        /// The next id of this voucher type: the highest R (or P) id in cpage plus one, or
        /// R0000001 for the first.
        /// </summary>
        private string NextVoucherID(OleDbTransaction transaction)
        {
            // max compares the ids as strings, so the result is right only while they have the
            // same zero-padded width (R0000009 sorts before R0000010). The highest id found is
            // passed to Utility.Inc_Code for the next one.
            using (OleDbCommand cmd = new OleDbCommand("select max(VoucherID) from cpage where VoucherID like ?", con))
            {
                // The transaction is null at load. On OK the command must join the pending
                // transaction, because OleDb refuses a command without it while the connection has
                // one open.
                cmd.Transaction = transaction;
                // OleDb ignores parameter names; the ? placeholders are bound by position.
                cmd.Parameters.AddWithValue("@id", Prefix + "%");
                object o = cmd.ExecuteScalar();
                // An empty table, a NULL, or a value shorter than two characters all start the
                // series at its first id.
                if (o == null || o == DBNull.Value || o.ToString().Trim().Length < 2)
                    return Prefix + "0000001";
                return Utility.Inc_Code(o.ToString().Trim());
            }
        }

        /// <summary>Fills the customer's name; an unknown code is cleared.</summary>
        private bool DisplayCustomer()
        {
            // Returns true only when the code exists in customer. On success the box is rewritten
            // with the adjusted code, so OK saves the code in the same form the lookup used. An
            // empty code clears the name and returns false without a query.
            string code = txtCustomer.Text.Trim();
            txtCustName.Text = "";
            if (string.IsNullOrEmpty(code)) return false;
            code = Utility.adjustCode(code, 8);
            using (OleDbCommand cmd = new OleDbCommand("select Com_name from customer where Code=?", con))
            {
                cmd.Parameters.AddWithValue("@code", code);
                object name = cmd.ExecuteScalar();
                // Only a missing row clears the code; a DBNull name still counts as found and
                // shows as empty text.
                if (name == null)
                {
                    txtCustomer.Text = "";
                    return false;
                }
                txtCustomer.Text = code;
                txtCustName.Text = name.ToString().Trim();
                return true;
            }
        }

        /// <summary>
        /// The base currency gives 1 without a query. Any other currency takes the first row
        /// ordered by date descending, the latest rate. A missing, unparsable or zero rate becomes
        /// 1, so the header never gets 0.
        /// </summary>
        private double GetRate(string curr, OleDbTransaction transaction)
        {
            double rate = 1;
            if (curr == frmCashier.Base_Curr) return 1;
            using (OleDbCommand cmd = new OleDbCommand("select Rate from rates where currency=? order by date desc", con))
            {
                cmd.Transaction = transaction;
                cmd.Parameters.AddWithValue("@currency", curr ?? "");
                object r = cmd.ExecuteScalar();
                if (r != null && r != DBNull.Value) double.TryParse(r.ToString(), out rate);
            }
            return rate == 0 ? 1 : rate;
        }

        private void btnCustSearch_Click(object sender, EventArgs e)
        {
            frmSearchCustomers frm = new frmSearchCustomers();
            frm.ShowDialog();
            // Only a confirmed pick fills both boxes; cancelling the search leaves them as they
            // were.
            if (frm.isDone)
            {
                txtCustomer.Text = frm.selectedCust;
                txtCustName.Text = frm.selectedCustName;
                txtAmount.Focus();
            }
        }

        private void txtCustomer_Leave(object sender, EventArgs e)
        {
            try
            {
                // Checking the code on leave shows the name before OK; lookup errors are only
                // logged here.
                DisplayCustomer();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// One KeyDown handler for several boxes: F10 opens the search only from txtCustomer,
        /// Return moves to the next control in tab order, and Escape closes the form.
        /// </summary>
        private void txt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F10 && sender == txtCustomer)
                btnCustSearch_Click(null, null);
            else if (e.KeyCode == Keys.Return)
                this.SelectNextControl((Control)sender, true, true, true, true);
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(null, null);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            OleDbTransaction transaction = null;
            try
            {
                // The connection may have been closed since Load, so it is reopened before any
                // query.
                if (con.State == ConnectionState.Closed) con.Open();
                // The customer is checked again even if Leave already ran, because the box can
                // change after it.
                if (!DisplayCustomer())
                {
                    MessageBox.Show(Utility.GetTextLang("يرجى اختيار الزبون"));
                    txtCustomer.Focus();
                    return;
                }
                double amount = 0;
                // Zero and negative amounts are rejected along with unparsable text; TryParse uses
                // the current culture.
                if (!double.TryParse(txtAmount.Text.Trim(), out amount) || amount <= 0)
                {
                    MessageBox.Show(Utility.GetTextLang("يرجى ادخال مبلغ صحيح"));
                    txtAmount.Focus();
                    return;
                }
                string curr = comboCurr.Text.Trim();
                DateTime now = DateTime.Now;
                // The id lookup, the rate lookup and both inserts share this transaction, so a
                // failure in either insert rolls back both rows.
                transaction = con.BeginTransaction();
                // The id is taken again inside the transaction instead of reusing the preview in
                // txtVoucher, so a voucher saved after the form opened is counted.
                string voucherID = NextVoucherID(transaction);
                double rate = GetRate(curr, transaction);

                using (OleDbCommand cmd = new OleDbCommand("insert into cpage (VoucherID,Date,Rate,Printed) values (?,?,?,0)", con))
                {
                    cmd.Transaction = transaction;
                    cmd.Parameters.AddWithValue("@id", voucherID);
                    // The date is written as yyyy-MM-dd text, the same as in the ctrans row.
                    cmd.Parameters.AddWithValue("@date", now.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@rate", rate);
                    // An insert that affects no rows is turned into an exception, so the catch
                    // rolls the transaction back.
                    if (cmd.ExecuteNonQuery() <= 0) throw new Exception("cpage insert failed");
                }
                // A receipt credits the customer (Kind 2), a payment debits it (Kind 1).
                string sql = "insert into ctrans (\"Vch. ID\",Code,Date,Pos,Curr,Amount,Kind,NoteOld,Note) values (?,?,?,0,?,?,?,?,?)";
                // The "Vch. ID" column name has a dot and a space, hence the double quotes in the
                // SQL.
                using (OleDbCommand cmd = new OleDbCommand(sql, con))
                {
                    cmd.Transaction = transaction;
                    cmd.Parameters.AddWithValue("@id", voucherID);
                    cmd.Parameters.AddWithValue("@code", txtCustomer.Text.Trim());
                    cmd.Parameters.AddWithValue("@date", now.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@curr", curr);
                    cmd.Parameters.AddWithValue("@amount", amount);
                    cmd.Parameters.AddWithValue("@kind", Type == 1 ? 1 : 2);
                    cmd.Parameters.AddWithValue("@noteold", frmCashier.OtherVch ?? "");
                    cmd.Parameters.AddWithValue("@note", txtNote.Text.Trim());
                    if (cmd.ExecuteNonQuery() <= 0) throw new Exception("ctrans insert failed");
                }
                transaction.Commit();
                // Cleared after Commit so that, if the message box or Close throws, the catch does
                // not try to roll back a committed transaction.
                transaction = null;
                txtVoucher.Text = voucherID;
                MessageBox.Show(Utility.GetTextLang("تم حفظ السند رقم ") + voucherID);
                this.Close();
            }
            catch (Exception ex)
            {
                // Before the transaction starts, this is still null, so validation or connection
                // errors only show the message and log.
                if (transaction != null) transaction.Rollback();
                MessageBox.Show(Utility.GetTextLang("لم يتم حفظ السند يرجى مراجعة ملف الأخطاء"));
                Utility.WriteLog(ex.ToString());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtAmount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control keys such as Backspace pass through. Other keys are kept only if they are
            // digits or the first dot, so typing '.' into "12.5" is dropped.
            if (char.IsControl(e.KeyChar)) return;
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.')
                e.Handled = true;
            else if (e.KeyChar == '.' && txtAmount.Text.IndexOf('.') > -1)
                e.Handled = true;
        }

        private void frmVoucher_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closes the connection opened in Load once the form is gone.
            if (con != null) con.Close();
        }
    }
}
