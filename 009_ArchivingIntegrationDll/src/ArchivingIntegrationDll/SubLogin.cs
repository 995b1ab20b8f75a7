/*
 * A modal second sign-in. OK opens a connection, looks up the typed user name with the encoded
 * password, then loads that user's row and asks Accepts whether its role may pass; only then does
 * the dialog close with OK. Wrong credentials and a refused role both give the same message, and a
 * database error gives another, leaving the dialog open in both cases. TPSubLogin reuses the whole
 * flow, pre-filling the signed-in user's name and accepting a different role.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ELNONO_DB_Classes;

namespace ArchivingIntegrationDll
{
    /// <summary>
    /// A second sign-in that unlocks a setting the user's own rights hide: OK when the user name
    /// and password belong to a user whose role passes <see cref="Accepts"/> (an administrator or
    /// a supervisor).
    /// </summary>
    internal class SubLogin : Form
    {
        /// <summary>
        /// Protected so that TPSubLogin can pre-fill the user name.
        /// </summary>
        protected readonly TextBox txt_UserName = new TextBox();
        protected readonly TextBox txt_Password = new TextBox();
        private readonly Button btn_OK = new Button();
        private readonly Button btn_Cancel = new Button();

        public SubLogin()
        {
            Text = "تسجيل دخول";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 130);
            Label l1 = new Label { Text = "اسم المستخدم", Location = new Point(200, 15), AutoSize = true };
            Label l2 = new Label { Text = "كلمة المرور", Location = new Point(200, 50), AutoSize = true };
            txt_UserName.SetBounds(15, 12, 170, 22);
            txt_Password.SetBounds(15, 47, 170, 22);
            txt_Password.PasswordChar = '*';
            btn_OK.Text = "دخول";
            btn_OK.SetBounds(110, 90, 80, 26);
            btn_OK.Click += btn_OK_Click;
            btn_Cancel.Text = "الغاء";
            btn_Cancel.SetBounds(15, 90, 80, 26);
            btn_Cancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { l1, l2, txt_UserName, txt_Password, btn_OK, btn_Cancel });
            // Enter triggers OK, and Esc cancels through btn_Cancel's DialogResult.
            AcceptButton = btn_OK;
            CancelButton = btn_Cancel;
        }

        /// <summary>Whether a user of this role may unlock the setting.</summary>
        protected virtual bool Accepts(string role)
        {
            // Compares the exact string against entries 0 and 1 of Util.Roles; a subclass
            // overrides this to change who passes.
            return role == Util.Roles[0] || role == Util.Roles[1];
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            ELNONO_Connection con = null;
            try
            {
                con = Util.OpenConnection();
                // The password goes through Util.EncodePassword before it reaches the procedure,
                // so the typed text itself is not passed.
                DataTable dt = BusinessLayer.LoginInfo.GetData(con, BusinessLayer.LoginInfo.StoreProcedures.StoredProcedure2, Util.Debug, null,
                    Util.UserId, txt_UserName.Text, Util.EncodePassword(txt_Password.Text));
                // Any returned row counts as a match; only the first row's UserID is used.
                if (dt.Rows.Count > 0)
                {
                    int userId = Convert.ToInt32(dt.Rows[0]["UserID"]);
                    DataTable user = BusinessLayer.Users.GetData(con, BusinessLayer.Users.StoreProcedures.StoredProcedure21, Util.Debug, null, Util.UserId, userId);
                    // A missing user row and a refused role both fall through to the same
                    // wrong-credentials message below.
                    if (user.Rows.Count > 0 && Accepts(Convert.ToString(user.Rows[0]["UserRole"])))
                    {
                        DialogResult = DialogResult.OK;
                        Close();
                        return;
                    }
                }
                ArchiveMessageBox.Show("اسم المستخدم او كلمة المرور غير صحيحة");
            }
            catch (Exception ex)
            {
                // The error is logged over the same connection, and the dialog stays open for
                // another try.
                Util.LogException(ex, con);
                ArchiveMessageBox.Show("تعذر الاتصال بقاعدة البيانات");
            }
            finally
            {
                if (con != null)
                    con.Close();
            }
        }
    }

    /// <summary>The sub sign-in of the third-party (integration) user: unlocks the e-mail settings.</summary>
    internal class TPSubLogin : SubLogin
    {
        public TPSubLogin()
        {
            // Pre-filled with the signed-in user's name, which can still be edited.
            txt_UserName.Text = Util.UserName;
        }

        protected override bool Accepts(string role)
        {
            // Replaces the base test entirely: only Util.Roles[4] passes, and roles 0 and 1 are
            // refused unless they equal it.
            return role == Util.Roles[4];
        }
    }
}
