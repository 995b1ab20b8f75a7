/*
 * Collects a title, notes and an optional file path, then sends them through AddFeedBack together
 * with the values the constructor stored. Browse only fills the path box, and the file is read
 * only when Send is pressed. A success closes the form; a refusal or an error leaves it open with
 * the entries kept.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CyteRo
{
    /// <summary>
    /// A new request (feedback) to the vendor: a title, notes and an optional attached file, sent
    /// with the key, user, product and release through the update service's AddFeedBack. The
    /// service answers the new request's id, or "0"/"false" when it was not saved.
    /// </summary>
    public partial class frmFeedBack : Form
    {
        private string _haspCode;
        private string _userName;
        private int _userID;
        private string _productName;
        private string _release;

        private Label lblTitle;
        private TextBox txtTitle;
        private Label lblNotes;
        private TextBox txtNotes;
        private Label lblAttachment;
        private TextBox txtAttachment;
        private Button btnBrowse;
        private Button btnSend;

        public frmFeedBack(string haspCode, string userName, int userID, string productName, string release)
        {
            InitializeComponent();
            _haspCode = haspCode;
            _userName = userName;
            _userID = userID;
            _productName = productName;
            _release = release;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    txtAttachment.Text = dlg.FileName;
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // A title or notes of only whitespace count as empty, so this check runs before any
            // file read or service call.
            if (txtTitle.Text.Trim() == "" || txtNotes.Text.Trim() == "")
            {
                MessageBox.Show(this, "يجب ادخال العنوان والملاحظات");
                return;
            }
            try
            {
                string path = txtAttachment.Text.Trim();
                // An empty path sends a null attachment and an empty file name. A missing or
                // unreadable file throws here and is handled by the catch below.
                byte[] attachment = path != "" ? File.ReadAllBytes(path) : null;
                string fileName = path != "" ? Path.GetFileName(path) : "";
                UpdateService.Service1 client = new UpdateService.Service1();
                string id = client.AddFeedBack("", _userName, _haspCode, _userID, DateTime.Now, txtNotes.Text, txtTitle.Text,
                    attachment, fileName, "", _productName, _release, DateTime.Now);
                // Any other answer is taken as the new request's id: for example, "57" shows a
                // message with 57 and closes the form.
                if (id != "0" && id != "false")
                {
                    MessageBox.Show(this, "تم ارسال الطلب رقم " + id);
                    Close();
                }
                else
                    MessageBox.Show(this, "لم يتم ارسال الطلب");
            }
            catch (Exception ex)
            {
                // The full exception text goes to the log, while the user sees only its message.
                Utility.WriteLog(ex.ToString());
                MessageBox.Show(this, ex.Message);
            }
        }

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblNotes = new System.Windows.Forms.Label();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.lblAttachment = new System.Windows.Forms.Label();
            this.txtAttachment = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblTitle.Location = new System.Drawing.Point(12, 15);
            this.lblTitle.Size = new System.Drawing.Size(80, 20);
            this.lblTitle.Text = "العنوان";
            this.txtTitle.Location = new System.Drawing.Point(100, 12);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(370, 20);
            this.lblNotes.Location = new System.Drawing.Point(12, 45);
            this.lblNotes.Size = new System.Drawing.Size(80, 20);
            this.lblNotes.Text = "ملاحظات";
            this.txtNotes.Location = new System.Drawing.Point(100, 42);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new System.Drawing.Size(370, 140);
            this.lblAttachment.Location = new System.Drawing.Point(12, 195);
            this.lblAttachment.Size = new System.Drawing.Size(80, 20);
            this.lblAttachment.Text = "المرفقات";
            this.txtAttachment.Location = new System.Drawing.Point(100, 192);
            this.txtAttachment.Name = "txtAttachment";
            this.txtAttachment.Size = new System.Drawing.Size(300, 20);
            this.btnBrowse.Location = new System.Drawing.Point(410, 190);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(60, 24);
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            this.btnSend.Location = new System.Drawing.Point(370, 225);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(100, 28);
            this.btnSend.Text = "ارسال";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            this.ClientSize = new System.Drawing.Size(484, 265);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblTitle, this.txtTitle, this.lblNotes, this.txtNotes,
                this.lblAttachment, this.txtAttachment, this.btnBrowse, this.btnSend });
            this.Name = "frmFeedBack";
            this.Text = "طلب جديد";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
