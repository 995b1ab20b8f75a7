/*
 * Checks the new-password fields locally, then reads the stored password for Utility.UserId,
 * compares it with the encoded old entry, and writes the encoded new one. One OleDb connection is
 * opened on the first OK click, kept in a field, and closed when the form closes. Enter moves
 * through the three boxes and submits from the last; Escape closes. Exceptions in the OK handler
 * are logged via Utility.WriteLog and shown only as a generic message.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// Changes the logged-in user's password (Pusers.Password, hashed by
    /// Utility.Encode_Password). The old password must match and the new one be typed twice.
    /// </summary>
    public partial class frmChangePass : Form
    {
        /// <summary>
        /// Created on the first OK click and reused by later attempts on the same form.
        /// </summary>
        OleDbConnection con = null;

        public frmChangePass()
        {
            InitializeComponent();
        }

        private void frmChangePass_Load(object sender, EventArgs e)
        {
            this.Text = Utility.GetTextLang("تغيير كلمة المرور");
            lblOldPass.Text = Utility.GetTextLang("كلمة المرور الحالية");
            lblNewPass.Text = Utility.GetTextLang("كلمة المرور الجديدة");
            lblConfirmPass.Text = Utility.GetTextLang("تأكيد كلمة المرور");
            frmCashier.ApplyDialogTheme(this, pnlButtons, btnOk, btnCancel);
            ActiveControl = txtOldPass;
        }


        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txtNewPass.Text))
                {
                    MessageBox.Show(Utility.GetTextLang("يرجى ادخال كلمة المرور الجديدة"));
                    txtNewPass.Focus();
                    return;
                }
                // An empty confirm box with a non-empty new password also fails here.
                if (txtNewPass.Text != txtConfirmPass.Text)
                {
                    MessageBox.Show(Utility.GetTextLang("كلمة المرور الجديدة وتأكيدها غير متطابقتين"));
                    txtConfirmPass.Focus();
                    return;
                }
                if (con == null)
                {
                    string connectionString = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location=" + Utility.ServerName.Trim() + ";User ID=<db-user>;Password=<db-password>";
                    con = new OleDbConnection(connectionString);
                }
                if (con.State == ConnectionState.Closed) con.Open();
                string stored = null;
                using (OleDbCommand cmd = new OleDbCommand("select Password from Pusers where ID=?", con))
                {
                    cmd.Parameters.AddWithValue("@id", Utility.UserId);
                    object o = cmd.ExecuteScalar();
                    // A missing row or a NULL column leaves stored null, which the next check
                    // treats as a wrong current password.
                    if (o != null && o != DBNull.Value) stored = o.ToString().Trim();
                }
                // Only encoded forms are compared; the stored value is never decoded.
                if (stored == null || stored != Utility.Encode_Password(txtOldPass.Text))
                {
                    MessageBox.Show(Utility.GetTextLang("كلمة المرور الحالية غير صحيحة"));
                    txtOldPass.Focus();
                    txtOldPass.SelectAll();
                    return;
                }
                // OleDb binds ? placeholders by position, not by name, so @pass must be added
                // before @id.
                using (OleDbCommand cmd = new OleDbCommand("update Pusers set Password=? where ID=?", con))
                {
                    cmd.Parameters.AddWithValue("@pass", Utility.Encode_Password(txtNewPass.Text));
                    cmd.Parameters.AddWithValue("@id", Utility.UserId);
                    // Zero affected rows is sent to the catch block, so it is logged and reported
                    // like a database error.
                    if (cmd.ExecuteNonQuery() <= 0)
                        throw new Exception("Pusers update failed");
                }
                MessageBox.Show(Utility.GetTextLang("تم تغيير كلمة المرور"));
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Utility.GetTextLang("لم تنجح العملية يرجى مراجعة ملف الأخطاء"));
                Utility.WriteLog(ex.ToString());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtPass_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // This handler serves all three password boxes; SelectNextControl moves forward
                // through tab stops and wraps at the end.
                if (sender == txtConfirmPass) btnOk_Click(null, null);
                else this.SelectNextControl((Control)sender, true, true, true, true);
            }
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(null, null);
        }

        private void frmChangePass_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close path, including the Close after a successful update.
            if (con != null) con.Close();
        }
    }
}
