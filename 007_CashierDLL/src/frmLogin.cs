/*
 * Approves one action by a second user: it reads the Pusers row for the typed name from the
 * database in Utility.DBName on Utility.ServerName, then requires both a password match and a
 * nonzero AdminAccess. The caller sets Type before showing the form and reads isDone after it
 * closes. Every failed try keeps the form open, shows the reason in lblMessage and clears the
 * password for another attempt. frmLogin_KeyDown maps Enter and Escape to the same paths as the
 * buttons.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// The supervisor check: a user with administrative access (Pusers.AdminAccess) approves an
    /// action that the cashier has no right to (Utility.GetAccess), or the opening of the drawer
    /// (Type 1). isDone is set only when the name and password match; Utility.grantUserId then
    /// holds the approving user.
    /// </summary>
    public partial class frmLogin : Form
    {
        /// <summary>
        /// Only 1 changes anything: Load then replaces the title with the drawer-approval text, and
        /// any other value keeps the designer title.
        /// </summary>
        public int Type = 0;
        public bool isDone = false;

        public frmLogin()
        {
            InitializeComponent();
        }

        private void frmLogin_Load(object sender, EventArgs e)
        {
            // Reset on every load, so a form shown again does not report an earlier approval.
            isDone = false;
            if (Type == 1)
                this.Text = Utility.GetTextLang("فتح الدرج - موافقة المسؤول");
            txtUserName.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            // Uses the station database and server that frmLoginCahier stored in Utility at
            // cashier login.
            string conString = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location=" + Utility.ServerName.Trim() + ";User ID=<db-user>;Password=<db-password>";
            try
            {
                using (OleDbConnection con = new OleDbConnection(conString))
                {
                    con.Open();
                    using (OleDbCommand cmd = new OleDbCommand("select ID,Password,AdminAccess from Pusers where Name=?", con))
                    {
                        cmd.Parameters.AddWithValue("?", txtUserName.Text.Trim());
                        using (OleDbDataReader dr = cmd.ExecuteReader())
                        {
                            // Only the first row for the name is read; the user name is trimmed
                            // but the typed password is encoded untrimmed, while the stored
                            // password is trimmed.
                            if (dr.Read() && dr["Password"].ToString().Trim() == Utility.Encode_Password(txtPassword.Text))
                            {
                                int admin = 0;
                                // A null or non-numeric AdminAccess parses as 0 and refuses
                                // approval, so "1" approves while "0" or "" does not.
                                int.TryParse(dr["AdminAccess"].ToString(), out admin);
                                if (admin != 0)
                                {
                                    // grantUserId is written before isDone, so a caller that sees
                                    // isDone true also finds the approver's ID.
                                    Utility.grantUserId = int.Parse(dr["ID"].ToString());
                                    isDone = true;
                                    this.Close();
                                    return;
                                }
                                lblMessage.Text = Utility.GetTextLang("هذا المستخدم لا يملك صلاحية الموافقة");
                            }
                            else
                                lblMessage.Text = Utility.GetTextLang("اسم المستخدم او كلمة المرور غير صحيحة");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Connection or query failures are logged and isDone stays false.
                Utility.WriteLog(ex.ToString());
                lblMessage.Text = Utility.GetTextLang("لا يمكن الاتصال بقاعدة البيانات يرجى مراجعة ملف الأخطاء");
            }
            // Reached only on failure, because success returns early.
            txtPassword.Text = "";
            txtPassword.Focus();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            isDone = false;
            this.Close();
        }

        private void frmLogin_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter on the password field submits; on any other control it moves to the next
                // tab stop, wrapping at the end.
                if (this.ActiveControl == txtPassword)
                    btnOk_Click(null, null);
                else
                    this.SelectNextControl(this.ActiveControl, true, true, true, true);
            }
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(null, null);
        }
    }
}
