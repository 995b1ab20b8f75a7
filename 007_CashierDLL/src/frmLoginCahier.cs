/*
 * Runs the cashier's sign-in and then the cashier screen. Load fills the station list from
 * Utility.listOfPosStation, preselecting this machine's station. OK checks the input, then points
 * Utility.DBName and ServerName at the chosen station before CheckUser connects, so those steps
 * must stay in that order. A found user fills Utility.UserId, PosId and the UACCESS rights table
 * and calls Utility.LoadUserSetup; the login form is then hidden while frmCashier runs modally,
 * and it closes when that screen closes.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// The cashier's login: user name and password (checked against Pusers, the password hashed by
    /// Utility.Encode_Password) and the POS station (from Utility.listOfPosStation, which gives the
    /// station id and its database and server). A right login opens frmCashier.
    /// </summary>
    public partial class frmLoginCahier : Form
    {
        public frmLoginCahier()
        {
            InitializeComponent();
        }

        private void frmLoginCahier_Load(object sender, EventArgs e)
        {
            try
            {
                cmbPosStation.Items.Clear();
                // Stays 0 when no station names this computer, so the first station is chosen; if
                // several match, the last one wins.
                int selected = 0;
                for (int i = 0; i < Utility.listOfPosStation.Count; i++)
                {
                    cmbPosStation.Items.Add(Utility.listOfPosStation[i].Name);
                    // The station configured for this computer is offered first.
                    if (string.Equals((Utility.listOfPosStation[i].ComputerName ?? "").Trim(), Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                        selected = i;
                }
                // An empty list leaves SelectedIndex at -1, which btnOk_Click rejects.
                if (cmbPosStation.Items.Count > 0)
                    cmbPosStation.SelectedIndex = selected;
                txtUserName.Focus();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            // Combo indices line up with listOfPosStation because Load added the names in list
            // order, so the index below picks the same station.
            if (cmbPosStation.SelectedIndex < 0)
            {
                lblMessage.Text = Utility.GetTextLang("يجب اختيار نقطة البيع");
                cmbPosStation.Focus();
                return;
            }
            // Only the name is required; an empty password still goes to CheckUser.
            if (txtUserName.Text.Trim() == "")
            {
                lblMessage.Text = Utility.GetTextLang("يجب إدخال اسم المستخدم");
                txtUserName.Focus();
                return;
            }

            // These globals are set before CheckUser, which builds its connection from them, and
            // they keep the new station even when the login fails.
            posStation station = Utility.listOfPosStation[cmbPosStation.SelectedIndex];
            Utility.DBName = station.DataBase ?? "";
            Utility.ServerName = station.ServerName ?? "";

            int userId = CheckUser(txtUserName.Text.Trim(), txtPassword.Text);
            if (userId < 0)
            {
                txtPassword.Text = "";
                txtPassword.Focus();
                return;
            }

            Utility.UserId = userId;
            Utility.PosId = (int)station.Pos;
            // The rights of this user, as the host passed them (Access 0..999).
            Utility.UACCESS = new int[1000];
            foreach (userAccess access in Utility.listOfUsersAccess)
            {
                if (access.UserID == userId && access.Access >= 0 && access.Access < 1000)
                    Utility.UACCESS[access.Access] = access.Value;
            }
            Utility.LoadUserSetup();

            // The form is hidden rather than closed while frmCashier runs modally, then closed
            // once that dialog returns.
            this.Hide();
            frmCashier frm = new frmCashier();
            frm.ShowDialog();
            this.Close();
        }

        /// <summary>
        /// The Pusers ID of the user whose name and password match, or -1 (the reason is shown on
        /// the form).
        /// </summary>
        private int CheckUser(string userName, string password)
        {
            string conString = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location=" + Utility.ServerName.Trim() + ";User ID=<db-user>;Password=<db-password>";
            try
            {
                using (OleDbConnection con = new OleDbConnection(conString))
                {
                    con.Open();
                    using (OleDbCommand cmd = new OleDbCommand("select ID,Password from Pusers where Name=?", con))
                    {
                        cmd.Parameters.AddWithValue("?", userName);
                        using (OleDbDataReader dr = cmd.ExecuteReader())
                        {
                            // Same rule as the approval check: the stored password is trimmed and
                            // compared with the encoded typed text.
                            if (dr.Read() && dr["Password"].ToString().Trim() == Utility.Encode_Password(password))
                                return int.Parse(dr["ID"].ToString());
                        }
                    }
                }
                // Reached when no row matches the name or the password differs.
                lblMessage.Text = Utility.GetTextLang("اسم المستخدم او كلمة المرور غير صحيحة");
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
                lblMessage.Text = Utility.GetTextLang("لا يمكن الاتصال بقاعدة البيانات يرجى مراجعة ملف الأخطاء");
            }
            // Both failure paths return -1, and the caller only tests for a negative result.
            return -1;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmLoginCahier_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter submits from the password field and otherwise moves focus forward; Escape
                // closes the form.
                if (this.ActiveControl == txtPassword)
                    btnOk_Click(null, null);
                else
                    this.SelectNextControl(this.ActiveControl, true, true, true, true);
            }
            else if (e.KeyCode == Keys.Escape)
                this.Close();
        }
    }
}
