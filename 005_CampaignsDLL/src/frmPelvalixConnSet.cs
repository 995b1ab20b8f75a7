using System;
using System.Windows.Forms;

namespace CampaignsDLL
{
    /// <summary>
    /// Connection settings of the campaign manager: the server and the database (ODBC DSN) name
    /// this part connects with, kept in Utility.ServerName and Utility.DBName.
    /// </summary>
    internal partial class frmPelvalixConnSet : Form
    {
        public frmPelvalixConnSet()
        {
            InitializeComponent();
            if (Utility._systemLanguage == SystemLanguage.English)
            {
                this.RightToLeft = RightToLeft.No;
                this.RightToLeftLayout = false;
                this.Text = "Connection Settings";
                lblServer.Text = "Server name";
                lblDatabase.Text = "Database name";
                btnOk.Text = "&OK";
                btnCancel.Text = "&Exit";
            }
            txtServer.Text = Utility.ServerName;
            txtDatabase.Text = Utility.DBName;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Utility.ServerName = txtServer.Text.Trim();
            Utility.DBName = txtDatabase.Text.Trim();
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
