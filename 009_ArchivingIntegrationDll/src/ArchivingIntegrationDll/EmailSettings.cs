/*
 * Shows, read-only, the e-mail account rows that sp_GetEmailData returns for the signed-in user.
 * The constructor builds the grid, and the data is loaded once when the form loads, over a
 * connection opened and closed inside that handler.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ELNONO_DB_Classes;

namespace ArchivingIntegrationDll
{
    /// <summary>The signed-in user's e-mail accounts (address, SMTP settings, signature), as the database holds them.</summary>
    internal class EmailSettings : Form
    {
        private readonly DataGridView dgv_Accounts = new DataGridView();

        public EmailSettings()
        {
            Text = "اعدادات البريد الالكتروني";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(640, 300);
            dgv_Accounts.Dock = DockStyle.Fill;
            dgv_Accounts.ReadOnly = true;
            dgv_Accounts.AllowUserToAddRows = false;
            dgv_Accounts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            Controls.Add(dgv_Accounts);
            Load += EmailSettings_Load;
        }

        private void EmailSettings_Load(object sender, EventArgs e)
        {
            ELNONO_Connection con = null;
            try
            {
                con = Util.OpenConnection();
                DataTable dt = BusinessLayer.UserEmailAccounts.GetData(con, BusinessLayer.UserEmailAccounts.StoreProcedures.sp_GetEmailData,
                    Util.Debug, null, Util.UserId, Util.UserId);
                // The password column is removed before binding so the grid never shows it; the
                // Contains check avoids an exception when the procedure doesn't return that
                // column.
                if (dt.Columns.Contains("EmailPassword"))
                    dt.Columns.Remove("EmailPassword");
                dgv_Accounts.DataSource = dt;
            }
            catch (Exception ex)
            {
                // Any error while opening or reading ends in the message and leaves the grid
                // empty.
                Util.LogException(ex, con);
                ArchiveMessageBox.Show("تعذر الاتصال بقاعدة البيانات");
            }
            finally
            {
                // Closed in finally so the connection is released whether or not the load
                // succeeded.
                if (con != null)
                    con.Close();
            }
        }
    }
}
