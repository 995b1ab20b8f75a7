namespace CashierDLL
{
    partial class frmNotification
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
            this.components = new System.ComponentModel.Container();
            this.gridNotifications = new System.Windows.Forms.DataGridView();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridNotifications)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.SuspendLayout();
            // 
            // gridNotifications
            // 
            this.gridNotifications.AllowUserToAddRows = false;
            this.gridNotifications.AllowUserToDeleteRows = false;
            this.gridNotifications.AllowUserToResizeRows = false;
            this.gridNotifications.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridNotifications.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.gridNotifications.RowHeadersVisible = false;
            this.gridNotifications.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridNotifications.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridNotifications.Location = new System.Drawing.Point(0, 0);
            this.gridNotifications.ReadOnly = true;
            this.gridNotifications.Name = "gridNotifications";
            this.gridNotifications.Size = new System.Drawing.Size(460, 302);
            this.gridNotifications.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.btnCancel.FlatAppearance.BorderSize = 2;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Image = global::CashierDLL.Properties.Resources.delete;
            this.btnCancel.Location = new System.Drawing.Point(172, 312);
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(117, 43);
            this.btnCancel.TabIndex = 51;
            this.btnCancel.Text = "&اغلاق";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.pnlButtons.Location = new System.Drawing.Point(0, 302);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(460, 58);
            this.pnlButtons.TabIndex = 52;
            this.pnlButtons.TabStop = false;
            // 
            // frmNotification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 360);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gridNotifications);
            this.Controls.Add(this.pnlButtons);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNotification";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "التنبيهات";
            this.Load += new System.EventHandler(this.frmNotification_Load);
            this.Shown += new System.EventHandler(this.frmNotification_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmNotification_KeyDown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmNotification_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.gridNotifications)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView gridNotifications;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.PictureBox pnlButtons;
    }
}
