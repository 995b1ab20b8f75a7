/*
 * Lets a user edit SMTP server and sender settings and stores them per user as a seven-line text
 * file in a Settings folder under the current working directory. Loading runs when the form opens
 * and saving when the save button is clicked. Both build the same file name from userID, and the
 * order of lines written in SaveSettings must match the order read in LoadSettings. The password
 * passes through Utility.Encrypt before writing and Utility.Decrypt after reading.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace SendEmailDLL
{
    public partial class frmSettings : Form
    {
        /// <summary>
        /// Appended to the settings file name, so each user ID gets its own file; an empty ID gives
        /// Settings.bin.
        /// </summary>
        private string userID = "";

        public frmSettings(string userID)
        {
            InitializeComponent();
            
            this.userID = userID;
        }

        private void frmSendEmail_Load(object sender, EventArgs e)
        {
            LoadSettings();
        }

        private void frmSendEmail_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form, and Return moves focus to the next tab stop, wrapping after
            // the last control. KeyPreview lets the form see these keys before the focused control
            // does.
            if (e.KeyCode == Keys.Escape) Close();
            else if (e.KeyCode == Keys.Return) this.SelectNextControl(this.ActiveControl, true, true, true, true); 
        }

        private void btnSaveSettings_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SaveSettings()
        {
            bool saved = false;
            StreamWriter sw = null;
            try
            {
                String path = Directory.GetCurrentDirectory();
                path += "\\Settings";
                System.IO.Directory.CreateDirectory(path);
                path += "\\Settings" + userID + ".bin";

                // The writer overwrites any earlier file. The lines go in this order: server,
                // port, SSL flag, relay flag, sender email, sender name, encrypted password.
                sw = new StreamWriter(path);
                sw.WriteLine(txtSmtp.Text.Trim());
                sw.WriteLine(txtPort.Text.Trim());
                // Booleans are stored as lowercase "true" or "false", matching the comparison in
                // LoadSettings.
                sw.WriteLine(chkSLLEncryption.Checked.ToString().Trim().ToLower());
                sw.WriteLine(chkRelayServer.Checked.ToString().Trim().ToLower());
                sw.WriteLine(txtSenderEmail.Text.Trim());
                sw.WriteLine(txtSenderName.Text.Trim());

                string pwd = txtPwd.Text.Trim();

                string encrypted = Utility.Encrypt(pwd);

                sw.WriteLine(encrypted);

                saved = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                if (sw != null) sw.Close();

                // The form closes only when every line was written; any failure is swallowed and
                // leaves it open.
                if (saved) Close();
            }
        }

        private void LoadSettings()
        {
            StreamReader sr = null;
            try
            {
                String path = Directory.GetCurrentDirectory();
                path += "\\Settings";

                System.IO.Directory.CreateDirectory(path);

                path += "\\Settings" + userID + ".bin";

                // Without a saved file, the designer defaults stay in place.
                if (!File.Exists(path)) return;

                sr = new StreamReader(path);
                txtSmtp.Text = sr.ReadLine();

                txtPort.Text = sr.ReadLine();

                // Each checkbox is cleared first, so any stored value other than "true" leaves it
                // unchecked. If the file ends before a flag line, ReadLine returns null and Trim
                // throws. The catch then stops loading, and fields already filled keep their
                // values.
                chkSLLEncryption.Checked = false;
                if (sr.ReadLine().Trim().ToLower() == "true") chkSLLEncryption.Checked = true;
                chkRelayServer.Checked = false;
                if (sr.ReadLine().Trim().ToLower() == "true") chkRelayServer.Checked = true;
                txtSenderEmail.Text = sr.ReadLine();
                txtSenderName.Text = sr.ReadLine();
 
                string encrypted = sr.ReadLine();

                txtPwd.Text = Utility.Decrypt(encrypted);
            }
            catch (Exception)
            {
            }
            finally
            {
                if (sr != null) sr.Close();
            }
        }
    }
}
