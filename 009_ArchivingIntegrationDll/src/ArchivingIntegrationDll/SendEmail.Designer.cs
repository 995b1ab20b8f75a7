namespace ArchivingIntegrationDll
{
    partial class SendEmail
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendEmail));
            this.msrp_toolBox = new System.Windows.Forms.MenuStrip();
            this.tsmi_SendEmail = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_cancel = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rtbx_MessageText = new System.Windows.Forms.RichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.isco_SenderEmail = new ISCO_Search.ISCO_Search();
            this.lbl_to = new System.Windows.Forms.Label();
            this.ractbx_CC = new Telerik.WinControls.UI.RadAutoCompleteBox();
            this.btn_Attachments = new System.Windows.Forms.Button();
            this.ractbx_Bcc = new Telerik.WinControls.UI.RadAutoCompleteBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ractbx_To = new Telerik.WinControls.UI.RadAutoCompleteBox();
            this.lbl_cc = new System.Windows.Forms.Label();
            this.tbx_Subject = new System.Windows.Forms.TextBox();
            this.lbl_Attachments = new System.Windows.Forms.Label();
            this.tbx_AttachesNames = new System.Windows.Forms.TextBox();
            this.btn_CC = new System.Windows.Forms.Button();
            this.btn_To = new System.Windows.Forms.Button();
            this.lbl_bcc = new System.Windows.Forms.Label();
            this.lbl_Subject = new System.Windows.Forms.Label();
            this.btn_BCC = new System.Windows.Forms.Button();
            this.pnl_statusBar = new System.Windows.Forms.Panel();
            this.lbl_status = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.msrp_toolBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ractbx_CC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ractbx_Bcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ractbx_To)).BeginInit();
            this.pnl_statusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // msrp_toolBox
            // 
            resources.ApplyResources(this.msrp_toolBox, "msrp_toolBox");
            this.msrp_toolBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            this.msrp_toolBox.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_SendEmail,
            this.tsmi_cancel});
            this.msrp_toolBox.Name = "msrp_toolBox";
            this.msrp_toolBox.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // tsmi_SendEmail
            // 
            resources.ApplyResources(this.tsmi_SendEmail, "tsmi_SendEmail");
            this.tsmi_SendEmail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.tsmi_SendEmail.Name = "tsmi_SendEmail";
            this.tsmi_SendEmail.Click += new System.EventHandler(this.tsmi_SendEmail_Click);
            // 
            // tsmi_cancel
            // 
            resources.ApplyResources(this.tsmi_cancel, "tsmi_cancel");
            this.tsmi_cancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.tsmi_cancel.Name = "tsmi_cancel";
            this.tsmi_cancel.Click += new System.EventHandler(this.tsmi_cancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.rtbx_MessageText);
            this.groupBox1.Controls.Add(this.panel1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rtbx_MessageText
            // 
            resources.ApplyResources(this.rtbx_MessageText, "rtbx_MessageText");
            this.rtbx_MessageText.Name = "rtbx_MessageText";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.isco_SenderEmail);
            this.panel1.Controls.Add(this.lbl_to);
            this.panel1.Controls.Add(this.ractbx_CC);
            this.panel1.Controls.Add(this.btn_Attachments);
            this.panel1.Controls.Add(this.ractbx_Bcc);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.ractbx_To);
            this.panel1.Controls.Add(this.lbl_cc);
            this.panel1.Controls.Add(this.tbx_Subject);
            this.panel1.Controls.Add(this.lbl_Attachments);
            this.panel1.Controls.Add(this.tbx_AttachesNames);
            this.panel1.Controls.Add(this.btn_CC);
            this.panel1.Controls.Add(this.btn_To);
            this.panel1.Controls.Add(this.lbl_bcc);
            this.panel1.Controls.Add(this.lbl_Subject);
            this.panel1.Controls.Add(this.btn_BCC);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // isco_SenderEmail
            // 
            this.isco_SenderEmail.AllowAddNew = false;
            resources.ApplyResources(this.isco_SenderEmail, "isco_SenderEmail");
            this.isco_SenderEmail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(169)))), ((int)(((byte)(169)))));
            this.isco_SenderEmail.FillOneTimeOnly = false;
            this.isco_SenderEmail.IntFirstParameter = -1;
            this.isco_SenderEmail.ISCO__SqlConnection = null;
            this.isco_SenderEmail.ISCO_DisplayColumnName = null;
            this.isco_SenderEmail.ISCO_DisplayValue = "";
            this.isco_SenderEmail.ISCO_ISCustomerSearch = false;
            this.isco_SenderEmail.ISCO_MemberValue = null;
            this.isco_SenderEmail.ISCO_RightToLeft = false;
            this.isco_SenderEmail.ISCO_RowValue = null;
            this.isco_SenderEmail.ISCO_TableName = null;
            this.isco_SenderEmail.ISCO_ToolTip = null;
            this.isco_SenderEmail.ISCO_Trans = null;
            this.isco_SenderEmail.ISCO_UserID = 0;
            this.isco_SenderEmail.ISCO_UseStoredProcedure = false;
            this.isco_SenderEmail.ISCO_ValueColumnName = null;
            this.isco_SenderEmail.Name = "isco_SenderEmail";
            this.isco_SenderEmail.MemberValue_Changed += new System.ComponentModel.PropertyChangedEventHandler(this.isco_SenderEmail_MemberValue_Changed);
            this.isco_SenderEmail.Enter += new System.EventHandler(this.isco_SenderEmail_Enter);
            // 
            // lbl_to
            // 
            resources.ApplyResources(this.lbl_to, "lbl_to");
            this.lbl_to.Name = "lbl_to";
            // 
            // ractbx_CC
            // 
            resources.ApplyResources(this.ractbx_CC, "ractbx_CC");
            this.ractbx_CC.Name = "ractbx_CC";
            // 
            // 
            // 
            this.ractbx_CC.RootElement.AccessibleDescription = resources.GetString("ractbx_CC.RootElement.AccessibleDescription");
            this.ractbx_CC.RootElement.AccessibleName = resources.GetString("ractbx_CC.RootElement.AccessibleName");
            this.ractbx_CC.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("ractbx_CC.RootElement.Alignment")));
            this.ractbx_CC.RootElement.AngleTransform = ((float)(resources.GetObject("ractbx_CC.RootElement.AngleTransform")));
            this.ractbx_CC.RootElement.FlipText = ((bool)(resources.GetObject("ractbx_CC.RootElement.FlipText")));
            this.ractbx_CC.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("ractbx_CC.RootElement.Margin")));
            this.ractbx_CC.RootElement.Text = resources.GetString("ractbx_CC.RootElement.Text");
            this.ractbx_CC.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("ractbx_CC.RootElement.TextOrientation")));
            this.ractbx_CC.TextChanged += new System.EventHandler(this.ractbx_CC_TextChanged);
            // 
            // btn_Attachments
            // 
            resources.ApplyResources(this.btn_Attachments, "btn_Attachments");
            this.btn_Attachments.FlatAppearance.BorderSize = 0;
            this.btn_Attachments.Name = "btn_Attachments";
            this.btn_Attachments.UseVisualStyleBackColor = true;
            this.btn_Attachments.Click += new System.EventHandler(this.btn_Attachments_Click);
            this.btn_Attachments.MouseEnter += new System.EventHandler(this.btn_Attachments_MouseEnter);
            this.btn_Attachments.MouseLeave += new System.EventHandler(this.btn_Attachments_MouseLeave);
            // 
            // ractbx_Bcc
            // 
            resources.ApplyResources(this.ractbx_Bcc, "ractbx_Bcc");
            this.ractbx_Bcc.Name = "ractbx_Bcc";
            // 
            // 
            // 
            this.ractbx_Bcc.RootElement.AccessibleDescription = resources.GetString("ractbx_Bcc.RootElement.AccessibleDescription");
            this.ractbx_Bcc.RootElement.AccessibleName = resources.GetString("ractbx_Bcc.RootElement.AccessibleName");
            this.ractbx_Bcc.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("ractbx_Bcc.RootElement.Alignment")));
            this.ractbx_Bcc.RootElement.AngleTransform = ((float)(resources.GetObject("ractbx_Bcc.RootElement.AngleTransform")));
            this.ractbx_Bcc.RootElement.FlipText = ((bool)(resources.GetObject("ractbx_Bcc.RootElement.FlipText")));
            this.ractbx_Bcc.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("ractbx_Bcc.RootElement.Margin")));
            this.ractbx_Bcc.RootElement.Text = resources.GetString("ractbx_Bcc.RootElement.Text");
            this.ractbx_Bcc.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("ractbx_Bcc.RootElement.TextOrientation")));
            this.ractbx_Bcc.TextChanged += new System.EventHandler(this.ractbx_Bcc_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // ractbx_To
            // 
            resources.ApplyResources(this.ractbx_To, "ractbx_To");
            this.ractbx_To.Name = "ractbx_To";
            // 
            // 
            // 
            this.ractbx_To.RootElement.AccessibleDescription = resources.GetString("ractbx_To.RootElement.AccessibleDescription");
            this.ractbx_To.RootElement.AccessibleName = resources.GetString("ractbx_To.RootElement.AccessibleName");
            this.ractbx_To.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("ractbx_To.RootElement.Alignment")));
            this.ractbx_To.RootElement.AngleTransform = ((float)(resources.GetObject("ractbx_To.RootElement.AngleTransform")));
            this.ractbx_To.RootElement.FlipText = ((bool)(resources.GetObject("ractbx_To.RootElement.FlipText")));
            this.ractbx_To.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("ractbx_To.RootElement.Margin")));
            this.ractbx_To.RootElement.Text = resources.GetString("ractbx_To.RootElement.Text");
            this.ractbx_To.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("ractbx_To.RootElement.TextOrientation")));
            this.ractbx_To.TextChanged += new System.EventHandler(this.ractbx_To_TextChanged);
            // 
            // lbl_cc
            // 
            resources.ApplyResources(this.lbl_cc, "lbl_cc");
            this.lbl_cc.BackColor = System.Drawing.Color.Transparent;
            this.lbl_cc.Name = "lbl_cc";
            // 
            // tbx_Subject
            // 
            resources.ApplyResources(this.tbx_Subject, "tbx_Subject");
            this.tbx_Subject.BackColor = System.Drawing.Color.White;
            this.tbx_Subject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbx_Subject.Name = "tbx_Subject";
            // 
            // lbl_Attachments
            // 
            resources.ApplyResources(this.lbl_Attachments, "lbl_Attachments");
            this.lbl_Attachments.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Attachments.Name = "lbl_Attachments";
            // 
            // tbx_AttachesNames
            // 
            resources.ApplyResources(this.tbx_AttachesNames, "tbx_AttachesNames");
            this.tbx_AttachesNames.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(243)))));
            this.tbx_AttachesNames.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbx_AttachesNames.Name = "tbx_AttachesNames";
            this.tbx_AttachesNames.ReadOnly = true;
            // 
            // btn_CC
            // 
            resources.ApplyResources(this.btn_CC, "btn_CC");
            this.btn_CC.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.btn_CC.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btn_CC.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btn_CC.Name = "btn_CC";
            this.btn_CC.UseVisualStyleBackColor = true;
            this.btn_CC.Click += new System.EventHandler(this.btn_CC_Click);
            // 
            // btn_To
            // 
            resources.ApplyResources(this.btn_To, "btn_To");
            this.btn_To.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.btn_To.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btn_To.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btn_To.Name = "btn_To";
            this.btn_To.UseVisualStyleBackColor = true;
            this.btn_To.Click += new System.EventHandler(this.btn_To_Click);
            // 
            // lbl_bcc
            // 
            resources.ApplyResources(this.lbl_bcc, "lbl_bcc");
            this.lbl_bcc.BackColor = System.Drawing.Color.Transparent;
            this.lbl_bcc.Name = "lbl_bcc";
            // 
            // lbl_Subject
            // 
            resources.ApplyResources(this.lbl_Subject, "lbl_Subject");
            this.lbl_Subject.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Subject.Name = "lbl_Subject";
            // 
            // btn_BCC
            // 
            resources.ApplyResources(this.btn_BCC, "btn_BCC");
            this.btn_BCC.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.btn_BCC.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btn_BCC.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btn_BCC.Name = "btn_BCC";
            this.btn_BCC.UseVisualStyleBackColor = true;
            this.btn_BCC.Click += new System.EventHandler(this.btn_BCC_Click);
            // 
            // pnl_statusBar
            // 
            this.pnl_statusBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.pnl_statusBar.Controls.Add(this.lbl_status);
            resources.ApplyResources(this.pnl_statusBar, "pnl_statusBar");
            this.pnl_statusBar.Name = "pnl_statusBar";
            // 
            // lbl_status
            // 
            resources.ApplyResources(this.lbl_status, "lbl_status");
            this.lbl_status.ForeColor = System.Drawing.Color.White;
            this.lbl_status.Name = "lbl_status";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // SendEmail
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(250)))), ((int)(((byte)(245)))));
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pnl_statusBar);
            this.Controls.Add(this.msrp_toolBox);
            this.Name = "SendEmail";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SendEmail_Load);
            this.msrp_toolBox.ResumeLayout(false);
            this.msrp_toolBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ractbx_CC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ractbx_Bcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ractbx_To)).EndInit();
            this.pnl_statusBar.ResumeLayout(false);
            this.pnl_statusBar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MenuStrip msrp_toolBox;
        private System.Windows.Forms.ToolStripMenuItem tsmi_SendEmail;
        private System.Windows.Forms.ToolStripMenuItem tsmi_cancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox tbx_AttachesNames;
        private System.Windows.Forms.Button btn_Attachments;
        private System.Windows.Forms.Label lbl_Attachments;
        private System.Windows.Forms.TextBox tbx_Subject;
        private System.Windows.Forms.Label lbl_Subject;
        private System.Windows.Forms.Label lbl_bcc;
        private System.Windows.Forms.Label lbl_cc;
        private System.Windows.Forms.Label lbl_to;
        private System.Windows.Forms.RichTextBox rtbx_MessageText;
        private System.Windows.Forms.Panel pnl_statusBar;
        private System.Windows.Forms.Label lbl_status;
        private System.Windows.Forms.Label label1;
        private ISCO_Search.ISCO_Search isco_SenderEmail;
        private System.Windows.Forms.Button btn_To;
        private System.Windows.Forms.Button btn_BCC;
        private System.Windows.Forms.Button btn_CC;
        private Telerik.WinControls.UI.RadAutoCompleteBox ractbx_To;
        private Telerik.WinControls.UI.RadAutoCompleteBox ractbx_CC;
        private Telerik.WinControls.UI.RadAutoCompleteBox ractbx_Bcc;
        private System.Windows.Forms.Panel panel1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
