namespace CashierDLL
{
    partial class frmItemDiscount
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
            this.lblStock = new System.Windows.Forms.Label();
            this.txtStock = new System.Windows.Forms.TextBox();
            this.lblPrice = new System.Windows.Forms.Label();
            this.txtPrice = new System.Windows.Forms.TextBox();
            this.lblAmount = new System.Windows.Forms.Label();
            this.txtAmount = new System.Windows.Forms.TextBox();
            this.lblPurPrice = new System.Windows.Forms.Label();
            this.txtPurPrice = new System.Windows.Forms.TextBox();
            this.lblMax = new System.Windows.Forms.Label();
            this.txtMax = new System.Windows.Forms.TextBox();
            this.lblDiscAmount = new System.Windows.Forms.Label();
            this.txtDiscAmount = new System.Windows.Forms.TextBox();
            this.lblDiscRatio = new System.Windows.Forms.Label();
            this.txtDiscRatio = new System.Windows.Forms.TextBox();
            this.lblBatchTotal = new System.Windows.Forms.Label();
            this.txtBatchTotal = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStock
            // 
            this.lblStock.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStock.Location = new System.Drawing.Point(14, 17);
            this.lblStock.Name = "lblStock";
            this.lblStock.Text = "الصنف";
            this.lblStock.AutoSize = true;
            // 
            // txtStock
            // 
            this.txtStock.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStock.Location = new System.Drawing.Point(170, 14);
            this.txtStock.ReadOnly = true;
            this.txtStock.TabStop = false;
            this.txtStock.Name = "txtStock";
            this.txtStock.Size = new System.Drawing.Size(250, 26);
            this.txtStock.TabIndex = 1;
            // 
            // lblPrice
            // 
            this.lblPrice.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrice.Location = new System.Drawing.Point(14, 51);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Text = "السعر";
            this.lblPrice.AutoSize = true;
            // 
            // txtPrice
            // 
            this.txtPrice.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPrice.Location = new System.Drawing.Point(170, 48);
            this.txtPrice.ReadOnly = true;
            this.txtPrice.TabStop = false;
            this.txtPrice.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new System.Drawing.Size(250, 26);
            this.txtPrice.TabIndex = 2;
            // 
            // lblAmount
            // 
            this.lblAmount.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAmount.Location = new System.Drawing.Point(14, 85);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Text = "المبلغ";
            this.lblAmount.AutoSize = true;
            // 
            // txtAmount
            // 
            this.txtAmount.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAmount.Location = new System.Drawing.Point(170, 82);
            this.txtAmount.ReadOnly = true;
            this.txtAmount.TabStop = false;
            this.txtAmount.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new System.Drawing.Size(250, 26);
            this.txtAmount.TabIndex = 3;
            // 
            // lblPurPrice
            // 
            this.lblPurPrice.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPurPrice.Location = new System.Drawing.Point(14, 119);
            this.lblPurPrice.Name = "lblPurPrice";
            this.lblPurPrice.Text = "سعر الشراء";
            this.lblPurPrice.AutoSize = true;
            // 
            // txtPurPrice
            // 
            this.txtPurPrice.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPurPrice.Location = new System.Drawing.Point(170, 116);
            this.txtPurPrice.ReadOnly = true;
            this.txtPurPrice.TabStop = false;
            this.txtPurPrice.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtPurPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPurPrice.Name = "txtPurPrice";
            this.txtPurPrice.Size = new System.Drawing.Size(250, 26);
            this.txtPurPrice.TabIndex = 4;
            // 
            // lblMax
            // 
            this.lblMax.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMax.Location = new System.Drawing.Point(14, 153);
            this.lblMax.Name = "lblMax";
            this.lblMax.Text = "أعلى نسبة خصم";
            this.lblMax.AutoSize = true;
            // 
            // txtMax
            // 
            this.txtMax.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMax.Location = new System.Drawing.Point(170, 150);
            this.txtMax.ReadOnly = true;
            this.txtMax.TabStop = false;
            this.txtMax.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMax.Name = "txtMax";
            this.txtMax.Size = new System.Drawing.Size(250, 26);
            this.txtMax.TabIndex = 5;
            // 
            // lblDiscAmount
            // 
            this.lblDiscAmount.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDiscAmount.Location = new System.Drawing.Point(14, 187);
            this.lblDiscAmount.Name = "lblDiscAmount";
            this.lblDiscAmount.Text = "مبلغ الخصم";
            this.lblDiscAmount.AutoSize = true;
            // 
            // txtDiscAmount
            // 
            this.txtDiscAmount.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDiscAmount.Location = new System.Drawing.Point(170, 184);
            this.txtDiscAmount.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDiscAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDiscAmount.Name = "txtDiscAmount";
            this.txtDiscAmount.Size = new System.Drawing.Size(250, 26);
            this.txtDiscAmount.TabIndex = 6;
            this.txtDiscAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDisc_KeyDown);
            this.txtDiscAmount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDisc_KeyPress);
            this.txtDiscAmount.TextChanged += new System.EventHandler(this.txtDiscAmount_TextChanged);
            // 
            // lblDiscRatio
            // 
            this.lblDiscRatio.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDiscRatio.Location = new System.Drawing.Point(14, 221);
            this.lblDiscRatio.Name = "lblDiscRatio";
            this.lblDiscRatio.Text = "نسبة الخصم %";
            this.lblDiscRatio.AutoSize = true;
            // 
            // txtDiscRatio
            // 
            this.txtDiscRatio.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDiscRatio.Location = new System.Drawing.Point(170, 218);
            this.txtDiscRatio.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDiscRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDiscRatio.Name = "txtDiscRatio";
            this.txtDiscRatio.Size = new System.Drawing.Size(250, 26);
            this.txtDiscRatio.TabIndex = 7;
            this.txtDiscRatio.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDisc_KeyDown);
            this.txtDiscRatio.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDisc_KeyPress);
            this.txtDiscRatio.TextChanged += new System.EventHandler(this.txtDiscRatio_TextChanged);
            // 
            // lblBatchTotal
            // 
            this.lblBatchTotal.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBatchTotal.Location = new System.Drawing.Point(14, 255);
            this.lblBatchTotal.Name = "lblBatchTotal";
            this.lblBatchTotal.Text = "صافي الفاتورة";
            this.lblBatchTotal.AutoSize = true;
            // 
            // txtBatchTotal
            // 
            this.txtBatchTotal.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBatchTotal.Location = new System.Drawing.Point(170, 252);
            this.txtBatchTotal.ReadOnly = true;
            this.txtBatchTotal.TabStop = false;
            this.txtBatchTotal.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtBatchTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBatchTotal.Name = "txtBatchTotal";
            this.txtBatchTotal.Size = new System.Drawing.Size(250, 26);
            this.txtBatchTotal.TabIndex = 8;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.btnOk.FlatAppearance.BorderSize = 2;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.Image = global::CashierDLL.Properties.Resources.Yes1;
            this.btnOk.Location = new System.Drawing.Point(95, 308);
            this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(117, 43);
            this.btnOk.TabIndex = 50;
            this.btnOk.Text = "&موافق";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.btnCancel.FlatAppearance.BorderSize = 2;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Image = global::CashierDLL.Properties.Resources.delete;
            this.btnCancel.Location = new System.Drawing.Point(228, 308);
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
            this.pnlButtons.Location = new System.Drawing.Point(0, 298);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(440, 58);
            this.pnlButtons.TabIndex = 52;
            this.pnlButtons.TabStop = false;
            // 
            // frmItemDiscount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 356);
            this.Controls.Add(this.lblStock);
            this.Controls.Add(this.txtStock);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.txtPrice);
            this.Controls.Add(this.lblAmount);
            this.Controls.Add(this.txtAmount);
            this.Controls.Add(this.lblPurPrice);
            this.Controls.Add(this.txtPurPrice);
            this.Controls.Add(this.lblMax);
            this.Controls.Add(this.txtMax);
            this.Controls.Add(this.lblDiscAmount);
            this.Controls.Add(this.txtDiscAmount);
            this.Controls.Add(this.lblDiscRatio);
            this.Controls.Add(this.txtDiscRatio);
            this.Controls.Add(this.lblBatchTotal);
            this.Controls.Add(this.txtBatchTotal);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlButtons);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmItemDiscount";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "خصم على الصنف";
            this.Load += new System.EventHandler(this.frmItemDiscount_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblStock;
        private System.Windows.Forms.TextBox txtStock;
        private System.Windows.Forms.Label lblPrice;
        private System.Windows.Forms.TextBox txtPrice;
        private System.Windows.Forms.Label lblAmount;
        private System.Windows.Forms.TextBox txtAmount;
        private System.Windows.Forms.Label lblPurPrice;
        private System.Windows.Forms.TextBox txtPurPrice;
        private System.Windows.Forms.Label lblMax;
        private System.Windows.Forms.TextBox txtMax;
        private System.Windows.Forms.Label lblDiscAmount;
        private System.Windows.Forms.TextBox txtDiscAmount;
        private System.Windows.Forms.Label lblDiscRatio;
        private System.Windows.Forms.TextBox txtDiscRatio;
        private System.Windows.Forms.Label lblBatchTotal;
        private System.Windows.Forms.TextBox txtBatchTotal;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.PictureBox pnlButtons;
    }
}
