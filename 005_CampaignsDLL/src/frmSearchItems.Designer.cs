namespace CampaignsDLL
{
    partial class frmSearchItems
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
            this.components = new System.ComponentModel.Container();
            this.lblCode = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.gridItems = new System.Windows.Forms.DataGridView();
            this.mnuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripUnSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripInvertSelection = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            this.mnuGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCode
            // 
            this.lblCode.Location = new System.Drawing.Point(560, 12);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(70, 20);
            this.lblCode.Text = "رقم الصنف";
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(430, 9);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(125, 20);
            this.txtCode.TabIndex = 0;
            this.txtCode.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(350, 12);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(70, 20);
            this.lblName.Text = "اسم الصنف";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(10, 9);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(335, 20);
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
            // 
            // gridItems
            // 
            this.gridItems.AllowUserToAddRows = false;
            this.gridItems.AllowUserToDeleteRows = false;
            this.gridItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridItems.ContextMenuStrip = this.mnuGrid;
            this.gridItems.Location = new System.Drawing.Point(0, 38);
            this.gridItems.Name = "gridItems";
            this.gridItems.RowHeadersVisible = false;
            this.gridItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridItems.Size = new System.Drawing.Size(640, 330);
            this.gridItems.TabIndex = 2;
            this.gridItems.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridItems_CellDoubleClick);
            // 
            // mnuGrid
            // 
            this.mnuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSelectAll,
            this.toolStripUnSelectAll,
            this.toolStripInvertSelection});
            this.mnuGrid.Name = "mnuGrid";
            this.mnuGrid.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            // 
            // toolStripSelectAll
            // 
            this.toolStripSelectAll.Image = global::CampaignsDLL.Properties.Resources.select;
            this.toolStripSelectAll.Name = "toolStripSelectAll";
            this.toolStripSelectAll.Text = "إختر الكل";
            this.toolStripSelectAll.Click += new System.EventHandler(this.toolStripSelectAll_Click);
            // 
            // toolStripUnSelectAll
            // 
            this.toolStripUnSelectAll.Image = global::CampaignsDLL.Properties.Resources.deselect;
            this.toolStripUnSelectAll.Name = "toolStripUnSelectAll";
            this.toolStripUnSelectAll.Text = "الغاء اختيار الكل";
            this.toolStripUnSelectAll.Click += new System.EventHandler(this.toolStripUnSelectAll_Click);
            // 
            // toolStripInvertSelection
            // 
            this.toolStripInvertSelection.Image = global::CampaignsDLL.Properties.Resources.invert;
            this.toolStripInvertSelection.Name = "toolStripInvertSelection";
            this.toolStripInvertSelection.Text = "عكس الاختيار";
            this.toolStripInvertSelection.Click += new System.EventHandler(this.toolStripInvertSelection_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnOk.Location = new System.Drawing.Point(325, 376);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 37);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "&موافق";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Location = new System.Drawing.Point(215, 376);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 37);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&اغلاق";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 370);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(640, 50);
            this.pnlButtons.TabStop = false;
            // 
            // frmSearchItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 420);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.gridItems);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlButtons);
            this.KeyPreview = true;
            this.Name = "frmSearchItems";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "البحث عن الأصناف";
            this.Shown += new System.EventHandler(this.frmSearchItems_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSearchItems_KeyDown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSearchItems_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            this.mnuGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.DataGridView gridItems;
        private System.Windows.Forms.ContextMenuStrip mnuGrid;
        private System.Windows.Forms.ToolStripMenuItem toolStripSelectAll;
        private System.Windows.Forms.ToolStripMenuItem toolStripUnSelectAll;
        private System.Windows.Forms.ToolStripMenuItem toolStripInvertSelection;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.PictureBox pnlButtons;
    }
}
