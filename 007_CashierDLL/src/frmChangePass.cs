using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// Changes the logged-in user's password (Pusers.Password, hashed by
    /// Utility.Encode_Password). The old password must match and the new one be typed twice.
    /// </summary>
    public partial class frmChangePass : Form
    {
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
            ApplyTheme();
            ActiveControl = txtOldPass;
        }

        private void ApplyTheme()
        {
            try
            {
                pnlButtons.BackColor = Color.FromArgb(69, 97, 157);
                btnOk.BackColor = Color.FromArgb(69, 97, 157);
                btnCancel.BackColor = Color.FromArgb(69, 97, 157);
                btnOk.ForeColor = Color.White;
                btnCancel.ForeColor = Color.White;
                if (frmCashier.DefaultColors == 0)
                {
                    // Colour values are packed with red in the low byte, then green, then blue.
                    int cl = Convert.ToInt32(Utility.Colors[0]) & 0xFF;
                    int cg = (Convert.ToInt32(Utility.Colors[0]) >> 8) & 0xFF;
                    int cb = (Convert.ToInt32(Utility.Colors[0]) >> 16) & 0xFF;
                    btnOk.ForeColor = Color.FromArgb(cl, cg, cb);
                    btnCancel.ForeColor = Color.FromArgb(cl, cg, cb);
                    if (Utility.Colors[2] > 0)
                    {
                        cl = Convert.ToInt32(Utility.Colors[2]) & 0xFF;
                        cg = (Convert.ToInt32(Utility.Colors[2]) >> 8) & 0xFF;
                        cb = (Convert.ToInt32(Utility.Colors[2]) >> 16) & 0xFF;
                        pnlButtons.BackColor = Color.FromArgb(cl, cg, cb);
                        btnOk.BackColor = Color.FromArgb(cl, cg, cb);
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
                    if (o != null && o != DBNull.Value) stored = o.ToString().Trim();
                }
                if (stored == null || stored != Utility.Encode_Password(txtOldPass.Text))
                {
                    MessageBox.Show(Utility.GetTextLang("كلمة المرور الحالية غير صحيحة"));
                    txtOldPass.Focus();
                    txtOldPass.SelectAll();
                    return;
                }
                using (OleDbCommand cmd = new OleDbCommand("update Pusers set Password=? where ID=?", con))
                {
                    cmd.Parameters.AddWithValue("@pass", Utility.Encode_Password(txtNewPass.Text));
                    cmd.Parameters.AddWithValue("@id", Utility.UserId);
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
                if (sender == txtConfirmPass) btnOk_Click(null, null);
                else this.SelectNextControl((Control)sender, true, true, true, true);
            }
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(null, null);
        }

        private void frmChangePass_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (con != null) con.Close();
        }
    }
}
