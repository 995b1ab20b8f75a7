namespace ArchivingIntegrationDll
{
    partial class Annnotations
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Annnotations));
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewImageColumn gridViewImageColumn1 = new Telerik.WinControls.UI.GridViewImageColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.Data.SortDescriptor sortDescriptor1 = new Telerik.WinControls.Data.SortDescriptor();
            Telerik.WinControls.Data.SortDescriptor sortDescriptor2 = new Telerik.WinControls.Data.SortDescriptor();
            this.pnl_Butom = new System.Windows.Forms.Panel();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rgv_addField = new Telerik.WinControls.UI.RadGridView();
            this.pnl_Butom.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgv_addField)).BeginInit();
            this.SuspendLayout();
            // 
            // pnl_Butom
            // 
            this.pnl_Butom.Controls.Add(this.btn_ok);
            this.pnl_Butom.Controls.Add(this.btn_cancel);
            resources.ApplyResources(this.pnl_Butom, "pnl_Butom");
            this.pnl_Butom.Name = "pnl_Butom";
            // 
            // btn_ok
            // 
            this.btn_ok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(178)))), ((int)(((byte)(95)))));
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(178)))), ((int)(((byte)(95)))));
            this.btn_ok.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btn_ok, "btn_ok");
            this.btn_ok.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.UseVisualStyleBackColor = false;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            this.btn_ok.MouseEnter += new System.EventHandler(this.btn_ok_MouseEnter);
            this.btn_ok.MouseLeave += new System.EventHandler(this.btn_ok_MouseLeave);
            // 
            // btn_cancel
            // 
            this.btn_cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(178)))), ((int)(((byte)(95)))));
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btn_cancel, "btn_cancel");
            this.btn_cancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.UseVisualStyleBackColor = false;
            this.btn_cancel.MouseEnter += new System.EventHandler(this.btn_ok_MouseEnter);
            this.btn_cancel.MouseLeave += new System.EventHandler(this.btn_ok_MouseLeave);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rgv_addField);
            this.groupBox1.Controls.Add(this.pnl_Butom);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rgv_addField
            // 
            resources.ApplyResources(this.rgv_addField, "rgv_addField");
            this.rgv_addField.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(250)))), ((int)(((byte)(245)))));
            this.rgv_addField.Cursor = System.Windows.Forms.Cursors.Default;
            this.rgv_addField.ForeColor = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.rgv_addField.MasterTemplate.AddNewRowPosition = Telerik.WinControls.UI.SystemRowPosition.Bottom;
            this.rgv_addField.MasterTemplate.AllowDeleteRow = false;
            this.rgv_addField.MasterTemplate.AutoGenerateColumns = false;
            this.rgv_addField.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewTextBoxColumn1.EnableExpressionEditor = false;
            resources.ApplyResources(gridViewTextBoxColumn1, "gridViewTextBoxColumn1");
            gridViewTextBoxColumn1.Name = "Number";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.SortOrder = Telerik.WinControls.UI.RadSortOrder.None;
            gridViewTextBoxColumn1.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            gridViewTextBoxColumn1.Width = 29;
            resources.ApplyResources(gridViewImageColumn1, "gridViewImageColumn1");
            gridViewImageColumn1.Name = "Delete";
            gridViewImageColumn1.Width = 56;
            resources.ApplyResources(gridViewTextBoxColumn2, "gridViewTextBoxColumn2");
            gridViewTextBoxColumn2.Name = "AnnotationText";
            gridViewTextBoxColumn2.Width = 447;
            resources.ApplyResources(gridViewTextBoxColumn3, "gridViewTextBoxColumn3");
            gridViewTextBoxColumn3.Name = "EntryUser";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 187;
            resources.ApplyResources(gridViewTextBoxColumn4, "gridViewTextBoxColumn4");
            gridViewTextBoxColumn4.Name = "EntryDate";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 132;
            resources.ApplyResources(gridViewTextBoxColumn5, "gridViewTextBoxColumn5");
            gridViewTextBoxColumn5.IsVisible = false;
            gridViewTextBoxColumn5.Name = "FlagNew";
            gridViewTextBoxColumn5.Width = 48;
            this.rgv_addField.MasterTemplate.Columns.Add(gridViewTextBoxColumn1);
            this.rgv_addField.MasterTemplate.Columns.Add(gridViewImageColumn1);
            this.rgv_addField.MasterTemplate.Columns.Add(gridViewTextBoxColumn2);
            this.rgv_addField.MasterTemplate.Columns.Add(gridViewTextBoxColumn3);
            this.rgv_addField.MasterTemplate.Columns.Add(gridViewTextBoxColumn4);
            this.rgv_addField.MasterTemplate.Columns.Add(gridViewTextBoxColumn5);
            this.rgv_addField.MasterTemplate.EnableSorting = false;
            this.rgv_addField.MasterTemplate.ShowFilteringRow = false;
            sortDescriptor1.PropertyName = "Number";
            sortDescriptor2.Direction = System.ComponentModel.ListSortDirection.Descending;
            sortDescriptor2.PropertyName = "DrawField";
            this.rgv_addField.MasterTemplate.SortDescriptors.AddRange(new Telerik.WinControls.Data.SortDescriptor[] {
            sortDescriptor1,
            sortDescriptor2});
            this.rgv_addField.Name = "rgv_addField";
            this.rgv_addField.RootElement.AccessibleDescription = resources.GetString("rgv_addField.RootElement.AccessibleDescription");
            this.rgv_addField.RootElement.AccessibleName = resources.GetString("rgv_addField.RootElement.AccessibleName");
            this.rgv_addField.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("rgv_addField.RootElement.Alignment")));
            this.rgv_addField.RootElement.AngleTransform = ((float)(resources.GetObject("rgv_addField.RootElement.AngleTransform")));
            this.rgv_addField.RootElement.FlipText = ((bool)(resources.GetObject("rgv_addField.RootElement.FlipText")));
            this.rgv_addField.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("rgv_addField.RootElement.Margin")));
            this.rgv_addField.RootElement.Text = resources.GetString("rgv_addField.RootElement.Text");
            this.rgv_addField.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rgv_addField.RootElement.TextOrientation")));
            this.rgv_addField.ShowGroupPanel = false;
            this.rgv_addField.ThemeName = "Office2010Silver";
            this.rgv_addField.UserAddingRow += new Telerik.WinControls.UI.GridViewRowCancelEventHandler(this.rgv_addField_UserAddingRow);
            this.rgv_addField.CellClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.rgv_addField_CellClick);
            // 
            // Annnotations
            // 
            this.AcceptButton = this.btn_ok;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(250)))), ((int)(((byte)(245)))));
            this.CancelButton = this.btn_cancel;
            this.Controls.Add(this.groupBox1);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Annnotations";
            this.Load += new System.EventHandler(this.Annnotations_Load);
            this.pnl_Butom.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgv_addField)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnl_Butom;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Button btn_ok;
        private Telerik.WinControls.UI.RadGridView rgv_addField;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
