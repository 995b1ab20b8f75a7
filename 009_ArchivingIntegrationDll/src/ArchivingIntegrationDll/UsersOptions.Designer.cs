namespace ArchivingIntegrationDll
{
    internal partial class UsersOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UsersOptions));
            this.pnl_titleBar = new System.Windows.Forms.Panel();
            this.btn_close = new System.Windows.Forms.Button();
            this.lbl_loginTitle = new System.Windows.Forms.Label();
            this.pbx_logo = new System.Windows.Forms.PictureBox();
            this.pnl_content = new System.Windows.Forms.Panel();
            this.pnl_buttons = new System.Windows.Forms.Panel();
            this.tsmi_TestConnection = new System.Windows.Forms.Button();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.tbx_Password = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.tbx_UserName = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.tbx_DataBaseName = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.tbx_InstanceNAme = new System.Windows.Forms.TextBox();
            this.tbx_message = new System.Windows.Forms.TextBox();
            this.btn_sendToAdmin = new System.Windows.Forms.Button();
            this.txb_serverIP = new System.Windows.Forms.TextBox();
            this.pnl_titleBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbx_logo)).BeginInit();
            this.pnl_content.SuspendLayout();
            this.pnl_buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_titleBar
            // 
            this.pnl_titleBar.BackColor = System.Drawing.Color.FromArgb(95, 95, 95);
            this.pnl_titleBar.Controls.Add(this.btn_close);
            this.pnl_titleBar.Controls.Add(this.lbl_loginTitle);
            this.pnl_titleBar.Controls.Add(this.pbx_logo);
            resources.ApplyResources(this.pnl_titleBar, "pnl_titleBar");
            this.pnl_titleBar.Name = "pnl_titleBar";
            // 
            // btn_close
            // 
            this.btn_close.BackColor = System.Drawing.Color.FromArgb(95, 95, 95);
            resources.ApplyResources(this.btn_close, "btn_close");
            this.btn_close.FlatAppearance.BorderSize = 0;
            this.btn_close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(157, 146, 137);
            this.btn_close.Name = "btn_close";
            this.btn_close.UseVisualStyleBackColor = false;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // lbl_loginTitle
            // 
            resources.ApplyResources(this.lbl_loginTitle, "lbl_loginTitle");
            this.lbl_loginTitle.ForeColor = System.Drawing.Color.FromArgb(249, 159, 47);
            this.lbl_loginTitle.Name = "lbl_loginTitle";
            // 
            // pbx_logo
            // 
            resources.ApplyResources(this.pbx_logo, "pbx_logo");
            this.pbx_logo.Name = "pbx_logo";
            this.pbx_logo.TabStop = false;
            // 
            // pnl_content
            // 
            this.pnl_content.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            resources.ApplyResources(this.pnl_content, "pnl_content");
            this.pnl_content.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnl_content.Controls.Add(this.pnl_buttons);
            this.pnl_content.Name = "pnl_content";
            // 
            // pnl_buttons
            // 
            resources.ApplyResources(this.pnl_buttons, "pnl_buttons");
            this.pnl_buttons.Controls.Add(this.tsmi_TestConnection);
            this.pnl_buttons.Controls.Add(this.textBox5);
            this.pnl_buttons.Controls.Add(this.tbx_Password);
            this.pnl_buttons.Controls.Add(this.textBox2);
            this.pnl_buttons.Controls.Add(this.tbx_UserName);
            this.pnl_buttons.Controls.Add(this.button1);
            this.pnl_buttons.Controls.Add(this.textBox3);
            this.pnl_buttons.Controls.Add(this.tbx_DataBaseName);
            this.pnl_buttons.Controls.Add(this.textBox1);
            this.pnl_buttons.Controls.Add(this.tbx_InstanceNAme);
            this.pnl_buttons.Controls.Add(this.tbx_message);
            this.pnl_buttons.Controls.Add(this.btn_sendToAdmin);
            this.pnl_buttons.Controls.Add(this.txb_serverIP);
            this.pnl_buttons.Name = "pnl_buttons";
            // 
            // tsmi_TestConnection
            // 
            this.tsmi_TestConnection.BackColor = System.Drawing.Color.FromArgb(244, 178, 95);
            this.tsmi_TestConnection.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.tsmi_TestConnection.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(244, 178, 95);
            this.tsmi_TestConnection.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.tsmi_TestConnection, "tsmi_TestConnection");
            this.tsmi_TestConnection.ForeColor = System.Drawing.Color.FromArgb(90, 88, 88);
            this.tsmi_TestConnection.Name = "tsmi_TestConnection";
            this.tsmi_TestConnection.UseVisualStyleBackColor = false;
            this.tsmi_TestConnection.Click += new System.EventHandler(this.tsmi_TestConnection_Click);
            this.tsmi_TestConnection.MouseEnter += new System.EventHandler(this.btn_sendToAdmin_MouseEnter);
            this.tsmi_TestConnection.MouseLeave += new System.EventHandler(this.btn_sendToAdmin_MouseLeave);
            // 
            // textBox5
            // 
            this.textBox5.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.textBox5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBox5, "textBox5");
            this.textBox5.ForeColor = System.Drawing.Color.FromArgb(104, 104, 104);
            this.textBox5.Name = "textBox5";
            this.textBox5.ReadOnly = true;
            // 
            // tbx_Password
            // 
            this.tbx_Password.BackColor = System.Drawing.Color.FromArgb(95, 95, 95);
            resources.ApplyResources(this.tbx_Password, "tbx_Password");
            this.tbx_Password.ForeColor = System.Drawing.Color.FromArgb(237, 235, 235);
            this.tbx_Password.Name = "tbx_Password";
            this.tbx_Password.TextChanged += new System.EventHandler(this.tbx_Password_TextChanged);
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.ForeColor = System.Drawing.Color.FromArgb(104, 104, 104);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            // 
            // tbx_UserName
            // 
            this.tbx_UserName.BackColor = System.Drawing.Color.FromArgb(95, 95, 95);
            resources.ApplyResources(this.tbx_UserName, "tbx_UserName");
            this.tbx_UserName.ForeColor = System.Drawing.Color.FromArgb(237, 235, 235);
            this.tbx_UserName.Name = "tbx_UserName";
            this.tbx_UserName.TextChanged += new System.EventHandler(this.tbx_UserName_TextChanged);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.FromArgb(244, 178, 95);
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(244, 178, 95);
            this.button1.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.button1, "button1");
            this.button1.ForeColor = System.Drawing.Color.FromArgb(90, 88, 88);
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.MouseEnter += new System.EventHandler(this.btn_sendToAdmin_MouseEnter);
            this.button1.MouseLeave += new System.EventHandler(this.btn_sendToAdmin_MouseLeave);
            // 
            // textBox3
            // 
            this.textBox3.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.ForeColor = System.Drawing.Color.FromArgb(104, 104, 104);
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            // 
            // tbx_DataBaseName
            // 
            this.tbx_DataBaseName.BackColor = System.Drawing.Color.FromArgb(95, 95, 95);
            resources.ApplyResources(this.tbx_DataBaseName, "tbx_DataBaseName");
            this.tbx_DataBaseName.ForeColor = System.Drawing.Color.FromArgb(237, 235, 235);
            this.tbx_DataBaseName.Name = "tbx_DataBaseName";
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.ForeColor = System.Drawing.Color.FromArgb(104, 104, 104);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // tbx_InstanceNAme
            // 
            this.tbx_InstanceNAme.BackColor = System.Drawing.Color.FromArgb(95, 95, 95);
            resources.ApplyResources(this.tbx_InstanceNAme, "tbx_InstanceNAme");
            this.tbx_InstanceNAme.ForeColor = System.Drawing.Color.FromArgb(237, 235, 235);
            this.tbx_InstanceNAme.Name = "tbx_InstanceNAme";
            // 
            // tbx_message
            // 
            this.tbx_message.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.tbx_message.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.tbx_message, "tbx_message");
            this.tbx_message.ForeColor = System.Drawing.Color.FromArgb(104, 104, 104);
            this.tbx_message.Name = "tbx_message";
            this.tbx_message.ReadOnly = true;
            // 
            // btn_sendToAdmin
            // 
            this.btn_sendToAdmin.BackColor = System.Drawing.Color.FromArgb(244, 178, 95);
            this.btn_sendToAdmin.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(244, 178, 95);
            this.btn_sendToAdmin.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btn_sendToAdmin, "btn_sendToAdmin");
            this.btn_sendToAdmin.ForeColor = System.Drawing.Color.FromArgb(90, 88, 88);
            this.btn_sendToAdmin.Name = "btn_sendToAdmin";
            this.btn_sendToAdmin.UseVisualStyleBackColor = false;
            this.btn_sendToAdmin.Click += new System.EventHandler(this.btn_sendToAdmin_Click);
            this.btn_sendToAdmin.MouseEnter += new System.EventHandler(this.btn_sendToAdmin_MouseEnter);
            this.btn_sendToAdmin.MouseLeave += new System.EventHandler(this.btn_sendToAdmin_MouseLeave);
            // 
            // txb_serverIP
            // 
            this.txb_serverIP.BackColor = System.Drawing.Color.FromArgb(95, 95, 95);
            resources.ApplyResources(this.txb_serverIP, "txb_serverIP");
            this.txb_serverIP.ForeColor = System.Drawing.Color.FromArgb(237, 235, 235);
            this.txb_serverIP.Name = "txb_serverIP";
            // 
            // UsersOptions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnl_content);
            this.Controls.Add(this.pnl_titleBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "UsersOptions";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UsersOptions_FormClosing);
            this.Load += new System.EventHandler(this.UsersOptions_Load);
            this.pnl_titleBar.ResumeLayout(false);
            this.pnl_titleBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbx_logo)).EndInit();
            this.pnl_content.ResumeLayout(false);
            this.pnl_buttons.ResumeLayout(false);
            this.pnl_buttons.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnl_titleBar;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.Label lbl_loginTitle;
        private System.Windows.Forms.PictureBox pbx_logo;
        private System.Windows.Forms.Panel pnl_content;
        private System.Windows.Forms.Panel pnl_buttons;
        private System.Windows.Forms.Button btn_sendToAdmin;
        private System.Windows.Forms.TextBox txb_serverIP;
        private System.Windows.Forms.TextBox tbx_message;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.TextBox tbx_DataBaseName;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox tbx_InstanceNAme;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.TextBox tbx_Password;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox tbx_UserName;
        private System.Windows.Forms.Button tsmi_TestConnection;
    }
}
