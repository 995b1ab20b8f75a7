/*
 * Sets up a new customer and saves it. Load opens the connection and proposes the next customer
 * code. OK checks the entered values and confirms the padded code is unused. It then inserts the
 * customer row and its csinfo discount row in one transaction and closes the form. The con field
 * is shared by Load, NextCode and the OK handler. OK relies on the connection that Load created,
 * and the connection is closed when the form closes.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// Defines a new customer from the cashier: code, name, phone, price class and discount
    /// percentage, written to customer and csinfo as the customer search reads them.
    /// </summary>
    public partial class frmDefineCustomer : Form
    {
        /// <summary>
        /// Opened in Load, reopened by OK if it has been closed, and closed in FormClosed.
        /// </summary>
        OleDbConnection con = null;

        public frmDefineCustomer()
        {
            InitializeComponent();
        }

        private void frmDefineCustomer_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = Utility.GetTextLang("تعريف زبون");
                lblCode.Text = Utility.GetTextLang("رقم الزبون");
                lblName.Text = Utility.GetTextLang("اسم الزبون");
                lblPhone.Text = Utility.GetTextLang("الهاتف");
                lblPriceClass.Text = Utility.GetTextLang("فئة السعر");
                lblDiscount.Text = Utility.GetTextLang("نسبة الخصم %");
                comboPriceClass.Items.Clear();
                // Offers price classes 0 to 5. The selected index itself is the value stored as
                // "Price class" when saving.
                for (int i = 0; i < 6; i++)
                    comboPriceClass.Items.Add(i.ToString());
                comboPriceClass.SelectedIndex = 0;
                // The discount starts at 0, so OK passes its range check without the user typing
                // one.
                txtDiscount.Text = "0";

                string connectionString = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location=" + Utility.ServerName.Trim() + ";User ID=<db-user>;Password=<db-password>";
                con = new OleDbConnection(connectionString);
                con.Open();
                // NextCode queries through con, so it must run after Open. If opening fails, the
                // catch logs the error and the code box stays empty, so OK then asks for a code.
                txtCode.Text = NextCode();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                // Runs even when the database work failed, so the dialog is always themed. Focus
                // goes to the name because the code is already filled in.
                frmCashier.ApplyDialogTheme(this, pnlButtons, btnOk, btnCancel);
                ActiveControl = txtName;
            }
        }


        /// <summary>The highest customer code plus one, or 00000001 for the first customer.</summary>
        private string NextCode()
        {
            using (OleDbCommand cmd = new OleDbCommand("select max(Code) from customer", con))
            {
                object o = cmd.ExecuteScalar();
                // An empty customer table makes max return DBNull, so the first code is 00000001.
                // Otherwise the highest code goes to Utility.Inc_Code.
                if (o == null || o == DBNull.Value || o.ToString().Trim() == "")
                    return "00000001";
                return Utility.Inc_Code(o.ToString().Trim());
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            double discount = 0;
            // Both fields are required. Focus goes to the code box if it is empty, otherwise to
            // the name.
            if (txtCode.Text.Trim() == "" || name == "")
            {
                MessageBox.Show(Utility.GetTextLang("يرجى ادخال رقم واسم الزبون"));
                (txtCode.Text.Trim() == "" ? txtCode : txtName).Focus();
                return;
            }
            // The discount must parse and lie within 0 to 100 inclusive. For example, "12.5" is
            // accepted, while "150" or "abc" is rejected.
            if (!double.TryParse(txtDiscount.Text.Trim(), out discount) || discount < 0 || discount > 100)
            {
                MessageBox.Show(Utility.GetTextLang("يرجى ادخال نسبة خصم صحيحة"));
                txtDiscount.Focus();
                return;
            }
            // The code is normalised with adjustCode to length 8 first. The duplicate check and
            // both inserts then use the same value, and it is written back to txtCode after the
            // save.
            string code = Utility.adjustCode(txtCode.Text.Trim(), 8);
            OleDbTransaction transaction = null;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                transaction = con.BeginTransaction();
                using (OleDbCommand cmd = new OleDbCommand("select Code from customer where Code=?", con))
                {
                    cmd.Transaction = transaction;
                    cmd.Parameters.AddWithValue("@code", code);
                    // ExecuteScalar gives null when no row matches, so any result means the code
                    // is taken. The transaction is rolled back and cleared before returning.
                    if (cmd.ExecuteScalar() != null)
                    {
                        transaction.Rollback();
                        transaction = null;
                        MessageBox.Show(Utility.GetTextLang("رقم الزبون موجود مسبقاً"));
                        txtCode.Focus();
                        return;
                    }
                }
                // Pos_cbal and lastUpdatedate are always written as 0 for a new customer.
                using (OleDbCommand cmd = new OleDbCommand("insert into customer (Code,Com_name,phone1,\"Price class\",Pos_cbal,lastUpdatedate) values (?,?,?,?,0,0)", con))
                {
                    cmd.Transaction = transaction;
                    cmd.Parameters.AddWithValue("@code", code);
                    cmd.Parameters.AddWithValue("@name", name);
                    cmd.Parameters.AddWithValue("@phone", txtPhone.Text.Trim());
                    // If no class is selected (index -1), class 0 is stored.
                    cmd.Parameters.AddWithValue("@class", comboPriceClass.SelectedIndex < 0 ? 0 : comboPriceClass.SelectedIndex);
                    // Zero affected rows is turned into an exception, so the catch rolls back the
                    // whole transaction.
                    if (cmd.ExecuteNonQuery() <= 0) throw new Exception("customer insert failed");
                }
                using (OleDbCommand cmd = new OleDbCommand("insert into csinfo (Code,Discount) values (?,?)", con))
                {
                    cmd.Transaction = transaction;
                    cmd.Parameters.AddWithValue("@code", code);
                    cmd.Parameters.AddWithValue("@discount", discount);
                    if (cmd.ExecuteNonQuery() <= 0) throw new Exception("csinfo insert failed");
                }
                // Clearing the transaction after Commit stops the catch from rolling back a
                // committed transaction if Close throws.
                transaction.Commit();
                transaction = null;
                txtCode.Text = code;
                this.Close();
            }
            catch (Exception ex)
            {
                // Rolls back only a transaction that is still open.
                if (transaction != null) transaction.Rollback();
                MessageBox.Show(Utility.GetTextLang("لم يتم حفظ الزبون يرجى مراجعة ملف الأخطاء"));
                Utility.WriteLog(ex.ToString());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txt_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves to the next control in tab order, and Escape closes the form without
            // saving.
            if (e.KeyCode == Keys.Return)
                this.SelectNextControl((Control)sender, true, true, true, true);
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(null, null);
        }

        private void frmDefineCustomer_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the connection that Load opened.
            if (con != null) con.Close();
        }
    }
}
