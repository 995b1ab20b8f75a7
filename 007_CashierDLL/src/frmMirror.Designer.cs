namespace CashierDLL
{
    partial class frmMirror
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
            this.gridMirror = new System.Windows.Forms.DataGridView();
            this.lblTotal = new System.Windows.Forms.Label();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.txtDiscount = new System.Windows.Forms.TextBox();
            this.lblNet = new System.Windows.Forms.Label();
            this.txtNet = new System.Windows.Forms.TextBox();
            this.pnlTotals = new System.Windows.Forms.PictureBox();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridMirror)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTotals)).BeginInit();
            this.SuspendLayout();
            // 
            // gridMirror
            // 
            this.gridMirror.AllowUserToAddRows = false;
            this.gridMirror.AllowUserToDeleteRows = false;
            this.gridMirror.AllowUserToResizeRows = false;
            this.gridMirror.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridMirror.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.gridMirror.RowHeadersVisible = false;
            this.gridMirror.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridMirror.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMirror.Location = new System.Drawing.Point(0, 0);
            this.gridMirror.ReadOnly = true;
            this.gridMirror.TabStop = false;
            this.gridMirror.Name = "gridMirror";
            this.gridMirror.Size = new System.Drawing.Size(800, 470);
            this.gridMirror.TabIndex = 1;
            // 
            // lblTotal
            // 
            this.lblTotal.Font = new System.Drawing.Font("Neo Sans Arabic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.Location = new System.Drawing.Point(20, 476);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Text = "المجموع";
            this.lblTotal.AutoSize = true;
            // 
            // txtTotal
            // 
            this.txtTotal.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotal.Location = new System.Drawing.Point(20, 510);
            this.txtTotal.ReadOnly = true;
            this.txtTotal.TabStop = false;
            this.txtTotal.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Size = new System.Drawing.Size(220, 35);
            this.txtTotal.TabIndex = 2;
            // 
            // lblDiscount
            // 
            this.lblDiscount.Font = new System.Drawing.Font("Neo Sans Arabic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDiscount.Location = new System.Drawing.Point(290, 476);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Text = "الخصم";
            this.lblDiscount.AutoSize = true;
            // 
            // txtDiscount
            // 
            this.txtDiscount.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDiscount.Location = new System.Drawing.Point(290, 510);
            this.txtDiscount.ReadOnly = true;
            this.txtDiscount.TabStop = false;
            this.txtDiscount.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDiscount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.Size = new System.Drawing.Size(220, 35);
            this.txtDiscount.TabIndex = 3;
            // 
            // lblNet
            // 
            this.lblNet.Font = new System.Drawing.Font("Neo Sans Arabic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNet.Location = new System.Drawing.Point(560, 476);
            this.lblNet.Name = "lblNet";
            this.lblNet.Text = "الصافي";
            this.lblNet.AutoSize = true;
            // 
            // txtNet
            // 
            this.txtNet.ForeColor = System.Drawing.Color.DarkRed;
            this.txtNet.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNet.Location = new System.Drawing.Point(560, 510);
            this.txtNet.ReadOnly = true;
            this.txtNet.TabStop = false;
            this.txtNet.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtNet.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNet.Name = "txtNet";
            this.txtNet.Size = new System.Drawing.Size(220, 35);
            this.txtNet.TabIndex = 4;
            // 
            // pnlTotals
            // 
            this.pnlTotals.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTotals.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pnlTotals.Location = new System.Drawing.Point(0, 470);
            this.pnlTotals.Name = "pnlTotals";
            this.pnlTotals.Size = new System.Drawing.Size(800, 90);
            this.pnlTotals.TabIndex = 5;
            this.pnlTotals.TabStop = false;
            // 
            // timerRefresh
            // 
            this.timerRefresh.Interval = 300;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // frmMirror
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 560);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.lblDiscount);
            this.Controls.Add(this.txtDiscount);
            this.Controls.Add(this.lblNet);
            this.Controls.Add(this.txtNet);
            this.Controls.Add(this.gridMirror);
            this.Controls.Add(this.pnlTotals);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMirror";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "شاشة عرض الزبائن";
            this.ShowInTaskbar = true;
            this.Load += new System.EventHandler(this.frmMirror_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMirror_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.gridMirror)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTotals)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView gridMirror;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.Label lblDiscount;
        private System.Windows.Forms.TextBox txtDiscount;
        private System.Windows.Forms.Label lblNet;
        private System.Windows.Forms.TextBox txtNet;
        private System.Windows.Forms.PictureBox pnlTotals;
        private System.Windows.Forms.Timer timerRefresh;
    }
}
