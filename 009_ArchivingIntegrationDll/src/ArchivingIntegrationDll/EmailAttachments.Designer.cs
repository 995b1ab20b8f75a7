namespace ArchivingIntegrationDll
{
    partial class EmailAttachments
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmailAttachments));
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn2 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn3 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn4 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rgv_addedFiles = new Telerik.WinControls.UI.RadGridView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btn_ImportAttach = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.btn_ok = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgv_addedFiles)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.rgv_addedFiles);
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rgv_addedFiles
            // 
            resources.ApplyResources(this.rgv_addedFiles, "rgv_addedFiles");
            this.rgv_addedFiles.AllowDrop = true;
            // 
            // 
            // 
            this.rgv_addedFiles.MasterTemplate.AddNewRowPosition = Telerik.WinControls.UI.SystemRowPosition.Bottom;
            this.rgv_addedFiles.MasterTemplate.AllowAddNewRow = false;
            this.rgv_addedFiles.MasterTemplate.AllowColumnReorder = false;
            this.rgv_addedFiles.MasterTemplate.AllowColumnResize = false;
            this.rgv_addedFiles.MasterTemplate.AllowDeleteRow = false;
            this.rgv_addedFiles.MasterTemplate.AllowDragToGroup = false;
            this.rgv_addedFiles.MasterTemplate.AllowRowReorder = true;
            this.rgv_addedFiles.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            resources.ApplyResources(this.rgv_addedFiles.MasterTemplate, "rgv_addedFiles");
            resources.ApplyResources(gridViewTextBoxColumn1, "gridViewTextBoxColumn1");
            gridViewTextBoxColumn1.Name = "Number";
            gridViewTextBoxColumn1.Width = 28;
            resources.ApplyResources(gridViewTextBoxColumn2, "gridViewTextBoxColumn2");
            gridViewTextBoxColumn2.Name = "FileName";
            gridViewTextBoxColumn2.Width = 126;
            resources.ApplyResources(gridViewTextBoxColumn3, "gridViewTextBoxColumn3");
            gridViewTextBoxColumn3.Name = "FileType";
            gridViewTextBoxColumn3.Width = 83;
            resources.ApplyResources(gridViewCheckBoxColumn1, "gridViewCheckBoxColumn1");
            gridViewCheckBoxColumn1.Name = "Original";
            gridViewCheckBoxColumn1.Width = 83;
            resources.ApplyResources(gridViewCheckBoxColumn2, "gridViewCheckBoxColumn2");
            gridViewCheckBoxColumn2.Name = "PDF";
            gridViewCheckBoxColumn2.Width = 83;
            resources.ApplyResources(gridViewCheckBoxColumn3, "gridViewCheckBoxColumn3");
            gridViewCheckBoxColumn3.Name = "ConvertedMedia";
            gridViewCheckBoxColumn3.Width = 91;
            resources.ApplyResources(gridViewCheckBoxColumn4, "gridViewCheckBoxColumn4");
            gridViewCheckBoxColumn4.Name = "SendFile";
            gridViewCheckBoxColumn4.Width = 56;
            resources.ApplyResources(gridViewTextBoxColumn4, "gridViewTextBoxColumn4");
            gridViewTextBoxColumn4.IsVisible = false;
            gridViewTextBoxColumn4.Name = "ID";
            gridViewTextBoxColumn4.Width = 44;
            this.rgv_addedFiles.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewCheckBoxColumn1,
            gridViewCheckBoxColumn2,
            gridViewCheckBoxColumn3,
            gridViewCheckBoxColumn4,
            gridViewTextBoxColumn4});
            this.rgv_addedFiles.Name = "rgv_addedFiles";
            // 
            // 
            // 
            this.rgv_addedFiles.RootElement.AccessibleDescription = resources.GetString("rgv_addedFiles.RootElement.AccessibleDescription");
            this.rgv_addedFiles.RootElement.AccessibleName = resources.GetString("rgv_addedFiles.RootElement.AccessibleName");
            this.rgv_addedFiles.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("rgv_addedFiles.RootElement.Alignment")));
            this.rgv_addedFiles.RootElement.AngleTransform = ((float)(resources.GetObject("rgv_addedFiles.RootElement.AngleTransform")));
            this.rgv_addedFiles.RootElement.FlipText = ((bool)(resources.GetObject("rgv_addedFiles.RootElement.FlipText")));
            this.rgv_addedFiles.RootElement.KeyTip = resources.GetString("rgv_addedFiles.RootElement.KeyTip");
            this.rgv_addedFiles.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("rgv_addedFiles.RootElement.Margin")));
            this.rgv_addedFiles.RootElement.Text = resources.GetString("rgv_addedFiles.RootElement.Text");
            this.rgv_addedFiles.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rgv_addedFiles.RootElement.TextOrientation")));
            this.rgv_addedFiles.RootElement.ToolTipText = resources.GetString("rgv_addedFiles.RootElement.ToolTipText");
            this.rgv_addedFiles.ShowGroupPanel = false;
            this.rgv_addedFiles.ThemeName = "Office2010Silver";
            this.rgv_addedFiles.ValueChanging += new Telerik.WinControls.UI.ValueChangingEventHandler(this.rgv_addedFiles_ValueChanging);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.btn_ImportAttach);
            this.panel2.Name = "panel2";
            // 
            // btn_ImportAttach
            // 
            resources.ApplyResources(this.btn_ImportAttach, "btn_ImportAttach");
            this.btn_ImportAttach.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(178)))), ((int)(((byte)(95)))));
            this.btn_ImportAttach.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(178)))), ((int)(((byte)(95)))));
            this.btn_ImportAttach.FlatAppearance.BorderSize = 0;
            this.btn_ImportAttach.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.btn_ImportAttach.Name = "btn_ImportAttach";
            this.btn_ImportAttach.UseVisualStyleBackColor = false;
            this.btn_ImportAttach.Click += new System.EventHandler(this.btn_ImportAttach_Click);
            this.btn_ImportAttach.MouseEnter += new System.EventHandler(this.btn_ImportAttach_MouseEnter);
            this.btn_ImportAttach.MouseLeave += new System.EventHandler(this.btn_ImportAttach_MouseLeave);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btn_cancel);
            this.panel1.Controls.Add(this.btn_ok);
            this.panel1.Name = "panel1";
            // 
            // btn_cancel
            // 
            resources.ApplyResources(this.btn_cancel, "btn_cancel");
            this.btn_cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(178)))), ((int)(((byte)(95)))));
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.FlatAppearance.BorderSize = 0;
            this.btn_cancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.UseVisualStyleBackColor = false;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            this.btn_cancel.MouseEnter += new System.EventHandler(this.btn_cancel_MouseEnter);
            this.btn_cancel.MouseLeave += new System.EventHandler(this.btn_cancel_MouseLeave);
            // 
            // btn_ok
            // 
            resources.ApplyResources(this.btn_ok, "btn_ok");
            this.btn_ok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(178)))), ((int)(((byte)(95)))));
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(178)))), ((int)(((byte)(95)))));
            this.btn_ok.FlatAppearance.BorderSize = 0;
            this.btn_ok.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.UseVisualStyleBackColor = false;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            this.btn_ok.MouseEnter += new System.EventHandler(this.btn_ok_MouseEnter);
            this.btn_ok.MouseLeave += new System.EventHandler(this.btn_ok_MouseLeave);
            // 
            // EmailAttachments
            // 
            this.AcceptButton = this.btn_ok;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(250)))), ((int)(((byte)(245)))));
            this.CancelButton = this.btn_cancel;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EmailAttachments";
            this.Load += new System.EventHandler(this.EmailAttachments_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgv_addedFiles)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private Telerik.WinControls.UI.RadGridView rgv_addedFiles;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btn_ImportAttach;
        private System.Windows.Forms.Panel panel2;
    }
}
