namespace SendEmailDLL
{
    partial class frmSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.grpServerSettings = new System.Windows.Forms.GroupBox();
            this.chkRelayServer = new System.Windows.Forms.CheckBox();
            this.chkSLLEncryption = new System.Windows.Forms.CheckBox();
            this.txtPort = new MyTextBox();
            this.txtSmtp = new MyTextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblSmtp = new System.Windows.Forms.Label();
            this.grpSender = new System.Windows.Forms.GroupBox();
            this.txtPwd = new MyTextBox();
            this.lblPwd = new System.Windows.Forms.Label();
            this.txtSenderName = new MyTextBox();
            this.lblSenderName = new System.Windows.Forms.Label();
            this.txtSenderEmail = new MyTextBox();
            this.lblSenderMail = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.lblHint = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSaveSettings = new System.Windows.Forms.Button();
            this.grpServerSettings.SuspendLayout();
            this.grpSender.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpServerSettings
            // 
            this.grpServerSettings.Controls.Add(this.chkRelayServer);
            this.grpServerSettings.Controls.Add(this.chkSLLEncryption);
            this.grpServerSettings.Controls.Add(this.txtPort);
            this.grpServerSettings.Controls.Add(this.txtSmtp);
            this.grpServerSettings.Controls.Add(this.lblPort);
            this.grpServerSettings.Controls.Add(this.lblSmtp);
            this.grpServerSettings.Location = new System.Drawing.Point(12, 34);
            this.grpServerSettings.Name = "grpServerSettings";
            this.grpServerSettings.Size = new System.Drawing.Size(303, 71);
            this.grpServerSettings.TabIndex = 6;
            this.grpServerSettings.TabStop = false;
            this.grpServerSettings.Text = "Server Settings";
            // 
            // chkRelayServer
            // 
            this.chkRelayServer.AutoSize = true;
            this.chkRelayServer.Checked = true;
            this.chkRelayServer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRelayServer.Location = new System.Drawing.Point(198, 44);
            this.chkRelayServer.Name = "chkRelayServer";
            this.chkRelayServer.Size = new System.Drawing.Size(88, 17);
            this.chkRelayServer.TabIndex = 9;
            this.chkRelayServer.Text = "Server Relay";
            this.chkRelayServer.UseVisualStyleBackColor = true;
            // 
            // chkSLLEncryption
            // 
            this.chkSLLEncryption.AutoSize = true;
            this.chkSLLEncryption.Checked = true;
            this.chkSLLEncryption.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSLLEncryption.Location = new System.Drawing.Point(48, 44);
            this.chkSLLEncryption.Name = "chkSLLEncryption";
            this.chkSLLEncryption.Size = new System.Drawing.Size(96, 17);
            this.chkSLLEncryption.TabIndex = 8;
            this.chkSLLEncryption.Text = "SLL Encryption";
            this.chkSLLEncryption.UseVisualStyleBackColor = true;
            // 
            // txtPort
            // 
            this.txtPort.BackColor = System.Drawing.Color.White;
            this.txtPort.borderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPort.Decimals = 0;
            this.txtPort.ForeColor = System.Drawing.Color.Black;
            this.txtPort.LetterCase = CharCase.None;
            this.txtPort.Location = new System.Drawing.Point(250, 18);
            this.txtPort.MaxValue = 0D;
            this.txtPort.MinValue = 0D;
            this.txtPort.Name = "txtPort";
            this.txtPort.ShowOnScreenKeyBoard = false;
            this.txtPort.Size = new System.Drawing.Size(36, 20);
            this.txtPort.StartCharacter = null;
            this.txtPort.TabIndex = 7;
            this.txtPort.Text = "587";
            this.txtPort.ToolTip = null;
            this.txtPort.Type = TextBoxType.Integer;
            // 
            // txtSmtp
            // 
            this.txtSmtp.BackColor = System.Drawing.Color.White;
            this.txtSmtp.borderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSmtp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSmtp.Decimals = 0;
            this.txtSmtp.ForeColor = System.Drawing.Color.Black;
            this.txtSmtp.LetterCase = CharCase.None;
            this.txtSmtp.Location = new System.Drawing.Point(48, 17);
            this.txtSmtp.MaxValue = 0D;
            this.txtSmtp.MinValue = 0D;
            this.txtSmtp.Name = "txtSmtp";
            this.txtSmtp.ShowOnScreenKeyBoard = false;
            this.txtSmtp.Size = new System.Drawing.Size(163, 20);
            this.txtSmtp.StartCharacter = null;
            this.txtSmtp.TabIndex = 5;
            this.txtSmtp.Text = "smtp.gmail.com";
            this.txtSmtp.ToolTip = null;
            this.txtSmtp.Type = TextBoxType.String;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(217, 20);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(27, 13);
            this.lblPort.TabIndex = 6;
            this.lblPort.Text = "Port";
            // 
            // lblSmtp
            // 
            this.lblSmtp.AutoSize = true;
            this.lblSmtp.Location = new System.Drawing.Point(8, 20);
            this.lblSmtp.Name = "lblSmtp";
            this.lblSmtp.Size = new System.Drawing.Size(31, 13);
            this.lblSmtp.TabIndex = 4;
            this.lblSmtp.Text = "Smtp";
            // 
            // grpSender
            // 
            this.grpSender.Controls.Add(this.txtPwd);
            this.grpSender.Controls.Add(this.lblPwd);
            this.grpSender.Controls.Add(this.txtSenderName);
            this.grpSender.Controls.Add(this.lblSenderName);
            this.grpSender.Controls.Add(this.txtSenderEmail);
            this.grpSender.Controls.Add(this.lblSenderMail);
            this.grpSender.Location = new System.Drawing.Point(12, 111);
            this.grpSender.Name = "grpSender";
            this.grpSender.Size = new System.Drawing.Size(303, 95);
            this.grpSender.TabIndex = 7;
            this.grpSender.TabStop = false;
            this.grpSender.Text = "Sender Settings";
            // 
            // txtPwd
            // 
            this.txtPwd.BackColor = System.Drawing.Color.White;
            this.txtPwd.borderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPwd.Decimals = 0;
            this.txtPwd.ForeColor = System.Drawing.Color.Black;
            this.txtPwd.LetterCase = CharCase.None;
            this.txtPwd.Location = new System.Drawing.Point(48, 43);
            this.txtPwd.MaxValue = 0D;
            this.txtPwd.MinValue = 0D;
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.ShowOnScreenKeyBoard = false;
            this.txtPwd.Size = new System.Drawing.Size(238, 20);
            this.txtPwd.StartCharacter = null;
            this.txtPwd.TabIndex = 7;
            this.txtPwd.ToolTip = null;
            this.txtPwd.Type = TextBoxType.String;
            // 
            // lblPwd
            // 
            this.lblPwd.AutoSize = true;
            this.lblPwd.Location = new System.Drawing.Point(8, 46);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(30, 13);
            this.lblPwd.TabIndex = 8;
            this.lblPwd.Text = "PWD";
            // 
            // txtSenderName
            // 
            this.txtSenderName.BackColor = System.Drawing.Color.White;
            this.txtSenderName.borderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSenderName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSenderName.Decimals = 0;
            this.txtSenderName.ForeColor = System.Drawing.Color.Black;
            this.txtSenderName.LetterCase = CharCase.None;
            this.txtSenderName.Location = new System.Drawing.Point(48, 69);
            this.txtSenderName.MaxValue = 0D;
            this.txtSenderName.MinValue = 0D;
            this.txtSenderName.Name = "txtSenderName";
            this.txtSenderName.ShowOnScreenKeyBoard = false;
            this.txtSenderName.Size = new System.Drawing.Size(238, 20);
            this.txtSenderName.StartCharacter = null;
            this.txtSenderName.TabIndex = 8;
            this.txtSenderName.ToolTip = null;
            this.txtSenderName.Type = TextBoxType.String;
            // 
            // lblSenderName
            // 
            this.lblSenderName.AutoSize = true;
            this.lblSenderName.Location = new System.Drawing.Point(8, 71);
            this.lblSenderName.Name = "lblSenderName";
            this.lblSenderName.Size = new System.Drawing.Size(34, 13);
            this.lblSenderName.TabIndex = 6;
            this.lblSenderName.Text = "Name";
            // 
            // txtSenderEmail
            // 
            this.txtSenderEmail.BackColor = System.Drawing.Color.White;
            this.txtSenderEmail.borderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSenderEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSenderEmail.Decimals = 0;
            this.txtSenderEmail.ForeColor = System.Drawing.Color.Black;
            this.txtSenderEmail.LetterCase = CharCase.None;
            this.txtSenderEmail.Location = new System.Drawing.Point(48, 17);
            this.txtSenderEmail.MaxValue = 0D;
            this.txtSenderEmail.MinValue = 0D;
            this.txtSenderEmail.Name = "txtSenderEmail";
            this.txtSenderEmail.ShowOnScreenKeyBoard = false;
            this.txtSenderEmail.Size = new System.Drawing.Size(238, 20);
            this.txtSenderEmail.StartCharacter = null;
            this.txtSenderEmail.TabIndex = 5;
            this.txtSenderEmail.ToolTip = null;
            this.txtSenderEmail.Type = TextBoxType.Email;
            // 
            // lblSenderMail
            // 
            this.lblSenderMail.AutoSize = true;
            this.lblSenderMail.Location = new System.Drawing.Point(8, 20);
            this.lblSenderMail.Name = "lblSenderMail";
            this.lblSenderMail.Size = new System.Drawing.Size(31, 13);
            this.lblSenderMail.TabIndex = 4;
            this.lblSenderMail.Text = "Email";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // lblHint
            // 
            this.lblHint.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHint.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblHint.ForeColor = System.Drawing.Color.Red;
            this.lblHint.Location = new System.Drawing.Point(0, 0);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(327, 28);
            this.lblHint.TabIndex = 12;
            this.lblHint.Text = "Gmail port 587 SSL Encryption and Server Relay Required, port 465 Just SSL Encryption Required.";
            // 
            // btnClose
            // 
            this.btnClose.Image = global::SendEmailDLL.Properties.Resources.delete_new;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(117, 212);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(66, 26);
            this.btnClose.TabIndex = 13;
            this.btnClose.Text = "&Close";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSaveSettings
            // 
            this.btnSaveSettings.Image = global::SendEmailDLL.Properties.Resources.save_new;
            this.btnSaveSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveSettings.Location = new System.Drawing.Point(12, 212);
            this.btnSaveSettings.Name = "btnSaveSettings";
            this.btnSaveSettings.Size = new System.Drawing.Size(99, 26);
            this.btnSaveSettings.TabIndex = 11;
            this.btnSaveSettings.Text = "&Save Settings";
            this.btnSaveSettings.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSaveSettings.UseVisualStyleBackColor = true;
            this.btnSaveSettings.Click += new System.EventHandler(this.btnSaveSettings_Click);
            // 
            // frmSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(327, 246);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblHint);
            this.Controls.Add(this.btnSaveSettings);
            this.Controls.Add(this.grpSender);
            this.Controls.Add(this.grpServerSettings);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Email Settings";
            this.Load += new System.EventHandler(this.frmSendEmail_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSendEmail_KeyDown);
            this.grpServerSettings.ResumeLayout(false);
            this.grpServerSettings.PerformLayout();
            this.grpSender.ResumeLayout(false);
            this.grpSender.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox grpServerSettings;
        private MyTextBox txtSmtp;
        private System.Windows.Forms.Label lblSmtp;
        private System.Windows.Forms.CheckBox chkSLLEncryption;
        private MyTextBox txtPort;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.GroupBox grpSender;
        private MyTextBox txtPwd;
        private System.Windows.Forms.Label lblPwd;
        private MyTextBox txtSenderName;
        private System.Windows.Forms.Label lblSenderName;
        private MyTextBox txtSenderEmail;
        private System.Windows.Forms.Label lblSenderMail;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button btnSaveSettings;
        private System.Windows.Forms.CheckBox chkRelayServer;
        private System.Windows.Forms.Label lblHint;
        private System.Windows.Forms.Button btnClose;
    }
}
