namespace ArchivingIntegrationDll
{
    partial class ArchiveMessageBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btn_title;
        private System.Windows.Forms.Panel pnl_title;
        private System.Windows.Forms.Button btn_yes;
        private System.Windows.Forms.Button btn_No;
        private System.Windows.Forms.Panel pnl_buttons;
        private System.Windows.Forms.Panel pnl_content;
        private System.Windows.Forms.Button btn_msgTitle;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Panel pnl_msgContent;
        private System.Windows.Forms.Button btn_msgText;
        private System.Windows.Forms.PictureBox pbx_icon;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArchiveMessageBox));
            this.pnl_title = new System.Windows.Forms.Panel();
            this.btn_msgTitle = new System.Windows.Forms.Button();
            this.btn_No = new System.Windows.Forms.Button();
            this.pnl_buttons = new System.Windows.Forms.Panel();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_yes = new System.Windows.Forms.Button();
            this.pnl_content = new System.Windows.Forms.Panel();
            this.pnl_msgContent = new System.Windows.Forms.Panel();
            this.btn_msgText = new System.Windows.Forms.Button();
            this.pbx_icon = new System.Windows.Forms.PictureBox();
            this.pnl_title.SuspendLayout();
            this.pnl_buttons.SuspendLayout();
            this.pnl_content.SuspendLayout();
            this.pnl_msgContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbx_icon)).BeginInit();
            this.SuspendLayout();
            // 
            // pnl_title
            // 
            this.pnl_title.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(95)))), ((int)(((byte)(95)))));
            this.pnl_title.Controls.Add(this.btn_msgTitle);
            resources.ApplyResources(this.pnl_title, "pnl_title");
            this.pnl_title.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pnl_title.Name = "pnl_title";
            // 
            // btn_msgTitle
            // 
            resources.ApplyResources(this.btn_msgTitle, "btn_msgTitle");
            this.btn_msgTitle.FlatAppearance.BorderSize = 0;
            this.btn_msgTitle.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(95)))), ((int)(((byte)(95)))));
            this.btn_msgTitle.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(95)))), ((int)(((byte)(95)))));
            this.btn_msgTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(160)))), ((int)(((byte)(47)))));
            this.btn_msgTitle.Name = "btn_msgTitle";
            this.btn_msgTitle.UseVisualStyleBackColor = true;
            // 
            // btn_No
            // 
            resources.ApplyResources(this.btn_No, "btn_No");
            this.btn_No.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(178)))), ((int)(((byte)(95)))));
            this.btn_No.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btn_No.FlatAppearance.BorderSize = 0;
            this.btn_No.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.btn_No.Name = "btn_No";
            this.btn_No.UseVisualStyleBackColor = false;
            this.btn_No.Click += new System.EventHandler(this.btn_No_Click);
            this.btn_No.KeyPress += new System.Windows.Forms.KeyPressEventHandler(btn_No_KeyPress);
            this.btn_No.MouseEnter += new System.EventHandler(this.btn_ok_MouseEnter);
            this.btn_No.MouseLeave += new System.EventHandler(this.btn_ok_MouseLeave);
            // 
            // pnl_buttons
            // 
            resources.ApplyResources(this.pnl_buttons, "pnl_buttons");
            this.pnl_buttons.Controls.Add(this.btn_ok);
            this.pnl_buttons.Controls.Add(this.btn_yes);
            this.pnl_buttons.Controls.Add(this.btn_No);
            this.pnl_buttons.Name = "pnl_buttons";
            // 
            // btn_ok
            // 
            this.btn_ok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(178)))), ((int)(((byte)(95)))));
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btn_ok.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btn_ok, "btn_ok");
            this.btn_ok.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.UseVisualStyleBackColor = false;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            this.btn_ok.KeyPress += new System.Windows.Forms.KeyPressEventHandler(btn_ok_KeyPress);
            this.btn_ok.MouseEnter += new System.EventHandler(this.btn_ok_MouseEnter);
            this.btn_ok.MouseLeave += new System.EventHandler(this.btn_ok_MouseLeave);
            // 
            // btn_yes
            // 
            resources.ApplyResources(this.btn_yes, "btn_yes");
            this.btn_yes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(178)))), ((int)(((byte)(95)))));
            this.btn_yes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btn_yes.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(178)))), ((int)(((byte)(95)))));
            this.btn_yes.FlatAppearance.BorderSize = 0;
            this.btn_yes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.btn_yes.Name = "btn_yes";
            this.btn_yes.UseVisualStyleBackColor = false;
            this.btn_yes.Click += new System.EventHandler(this.btn_yes_Click);
            this.btn_yes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(btn_yes_KeyPress);
            this.btn_yes.MouseEnter += new System.EventHandler(this.btn_ok_MouseEnter);
            this.btn_yes.MouseLeave += new System.EventHandler(this.btn_ok_MouseLeave);
            // 
            // pnl_content
            // 
            resources.ApplyResources(this.pnl_content, "pnl_content");
            this.pnl_content.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.pnl_content.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnl_content.Controls.Add(this.pnl_msgContent);
            this.pnl_content.Controls.Add(this.pnl_buttons);
            this.pnl_content.Controls.Add(this.pnl_title);
            this.pnl_content.Name = "pnl_content";
            // 
            // pnl_msgContent
            // 
            this.pnl_msgContent.Controls.Add(this.btn_msgText);
            this.pnl_msgContent.Controls.Add(this.pbx_icon);
            resources.ApplyResources(this.pnl_msgContent, "pnl_msgContent");
            this.pnl_msgContent.Name = "pnl_msgContent";
            // 
            // btn_msgText
            // 
            this.btn_msgText.FlatAppearance.BorderSize = 0;
            this.btn_msgText.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.btn_msgText.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.btn_msgText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(95)))), ((int)(((byte)(95)))));
            resources.ApplyResources(this.btn_msgText, "btn_msgText");
            this.btn_msgText.Name = "btn_msgText";
            this.btn_msgText.UseVisualStyleBackColor = true;
            // 
            // pbx_icon
            // 
            resources.ApplyResources(this.pbx_icon, "pbx_icon");
            this.pbx_icon.Name = "pbx_icon";
            this.pbx_icon.TabStop = false;
            // 
            // ArchiveMessageBox
            // 
            this.AcceptButton = this.btn_yes;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_No;
            this.Controls.Add(this.pnl_content);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArchiveMessageBox";
            this.Load += new System.EventHandler(this.ArchiveMessageBox_Load);
            this.pnl_title.ResumeLayout(false);
            this.pnl_buttons.ResumeLayout(false);
            this.pnl_buttons.PerformLayout();
            this.pnl_content.ResumeLayout(false);
            this.pnl_content.PerformLayout();
            this.pnl_msgContent.ResumeLayout(false);
            this.pnl_msgContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbx_icon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
