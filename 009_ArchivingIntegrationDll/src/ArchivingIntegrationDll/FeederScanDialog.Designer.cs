namespace ArchivingIntegrationDll
{
    partial class FeederScanDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeederScanDialog));
            this.gbx_content = new System.Windows.Forms.GroupBox();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_ok = new System.Windows.Forms.Button();
            this.tbx_pagesCount = new System.Windows.Forms.TextBox();
            this.lbl_pagesCount = new System.Windows.Forms.Label();
            this.gbx_content.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbx_content
            // 
            this.gbx_content.Controls.Add(this.btn_cancel);
            this.gbx_content.Controls.Add(this.btn_ok);
            this.gbx_content.Controls.Add(this.tbx_pagesCount);
            this.gbx_content.Controls.Add(this.lbl_pagesCount);
            this.gbx_content.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.gbx_content, "gbx_content");
            this.gbx_content.Name = "gbx_content";
            this.gbx_content.TabStop = false;
            // 
            // btn_cancel
            // 
            this.btn_cancel.BackColor = System.Drawing.Color.FromArgb(244, 178, 95);
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btn_cancel, "btn_cancel");
            this.btn_cancel.ForeColor = System.Drawing.Color.FromArgb(75, 74, 74);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.UseVisualStyleBackColor = false;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            this.btn_cancel.MouseEnter += new System.EventHandler(this.btn_cancel_MouseEnter);
            this.btn_cancel.MouseLeave += new System.EventHandler(this.btn_cancel_MouseLeave);
            // 
            // btn_ok
            // 
            this.btn_ok.BackColor = System.Drawing.Color.FromArgb(244, 178, 95);
            this.btn_ok.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btn_ok, "btn_ok");
            this.btn_ok.ForeColor = System.Drawing.Color.FromArgb(75, 74, 74);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.UseVisualStyleBackColor = false;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            this.btn_ok.MouseEnter += new System.EventHandler(this.btn_ok_MouseEnter);
            this.btn_ok.MouseLeave += new System.EventHandler(this.btn_ok_MouseLeave);
            // 
            // tbx_pagesCount
            // 
            this.tbx_pagesCount.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.tbx_pagesCount, "tbx_pagesCount");
            this.tbx_pagesCount.Name = "tbx_pagesCount";
            this.tbx_pagesCount.Enter += new System.EventHandler(this.tbx_pagesCount_Enter);
            this.tbx_pagesCount.Leave += new System.EventHandler(this.tbx_pagesCount_Leave);
            // 
            // lbl_pagesCount
            // 
            resources.ApplyResources(this.lbl_pagesCount, "lbl_pagesCount");
            this.lbl_pagesCount.ForeColor = System.Drawing.Color.Black;
            this.lbl_pagesCount.Name = "lbl_pagesCount";
            // 
            // FeederScanDialog
            // 
            this.AcceptButton = this.btn_ok;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(255, 250, 245);
            this.CancelButton = this.btn_cancel;
            this.Controls.Add(this.gbx_content);
            this.ForeColor = System.Drawing.Color.FromArgb(92, 90, 90);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FeederScanDialog";
            this.gbx_content.ResumeLayout(false);
            this.gbx_content.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbx_content;
        private System.Windows.Forms.TextBox tbx_pagesCount;
        private System.Windows.Forms.Label lbl_pagesCount;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_cancel;
    }
}
