namespace CampaignsDLL
{
    partial class frmSearchUnits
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
            this.gridUnits = new System.Windows.Forms.DataGridView();
            this.mnuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripUnSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripInvertSelection = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridUnits)).BeginInit();
            this.mnuGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.SuspendLayout();
            // 
            // gridUnits
            // 
            this.gridUnits.AllowUserToAddRows = false;
            this.gridUnits.AllowUserToDeleteRows = false;
            this.gridUnits.AllowUserToResizeColumns = false;
            this.gridUnits.AllowUserToResizeRows = false;
            this.gridUnits.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridUnits.ContextMenuStrip = this.mnuGrid;
            this.gridUnits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridUnits.Location = new System.Drawing.Point(0, 0);
            this.gridUnits.Name = "gridUnits";
            this.gridUnits.RowHeadersVisible = false;
            this.gridUnits.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gridUnits.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridUnits.Size = new System.Drawing.Size(451, 330);
            this.gridUnits.TabIndex = 31;
            this.gridUnits.DoubleClick += new System.EventHandler(this.gridUnits_DoubleClick);
            // 
            // mnuGrid
            // 
            this.mnuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSelectAll,
            this.toolStripUnSelectAll,
            this.toolStripInvertSelection});
            this.mnuGrid.Name = "mnuGrid";
            this.mnuGrid.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.mnuGrid.Size = new System.Drawing.Size(145, 70);
            // 
            // toolStripSelectAll
            // 
            this.toolStripSelectAll.Image = global::CampaignsDLL.Properties.Resources.select;
            this.toolStripSelectAll.Name = "toolStripSelectAll";
            this.toolStripSelectAll.Size = new System.Drawing.Size(144, 22);
            this.toolStripSelectAll.Text = "إختر الكل";
            // 
            // toolStripUnSelectAll
            // 
            this.toolStripUnSelectAll.Image = global::CampaignsDLL.Properties.Resources.deselect;
            this.toolStripUnSelectAll.Name = "toolStripUnSelectAll";
            this.toolStripUnSelectAll.Size = new System.Drawing.Size(144, 22);
            this.toolStripUnSelectAll.Text = "الغاء اختيار الكل";
            // 
            // toolStripInvertSelection
            // 
            this.toolStripInvertSelection.Image = global::CampaignsDLL.Properties.Resources.invert;
            this.toolStripInvertSelection.Name = "toolStripInvertSelection";
            this.toolStripInvertSelection.Size = new System.Drawing.Size(144, 22);
            this.toolStripInvertSelection.Text = "عكس الاختيار";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.btnCancel.FlatAppearance.BorderSize = 2;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Image = global::CampaignsDLL.Properties.Resources.delete;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(111, 336);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 37);
            this.btnCancel.TabIndex = 30;
            this.btnCancel.Text = "&اغلاق";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.btnOk.FlatAppearance.BorderSize = 2;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.btnOk.Image = global::CampaignsDLL.Properties.Resources.Yes1;
            this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOk.Location = new System.Drawing.Point(226, 336);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 37);
            this.btnOk.TabIndex = 29;
            this.btnOk.Text = "&موافق";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 330);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(451, 50);
            this.pnlButtons.TabIndex = 32;
            this.pnlButtons.TabStop = false;
            // 
            // frmSearchUnits
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(451, 380);
            this.Controls.Add(this.gridUnits);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.pnlButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSearchUnits";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "البحث عن الوحدات";
            this.Load += new System.EventHandler(this.frmSearchUnits_Load);
            this.Shown += new System.EventHandler(this.frmSearchUnits_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridUnits)).EndInit();
            this.mnuGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView gridUnits;
        private System.Windows.Forms.ContextMenuStrip mnuGrid;
        private System.Windows.Forms.ToolStripMenuItem toolStripSelectAll;
        private System.Windows.Forms.ToolStripMenuItem toolStripUnSelectAll;
        private System.Windows.Forms.ToolStripMenuItem toolStripInvertSelection;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.PictureBox pnlButtons;
    }
}
