namespace CashierDLL
{
    partial class frmDiscount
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
            this.lblType = new System.Windows.Forms.Label();
            this.txtType = new System.Windows.Forms.TextBox();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.txtCustomer = new System.Windows.Forms.TextBox();
            this.lblBatchAmount = new System.Windows.Forms.Label();
            this.txtBatchAmount = new System.Windows.Forms.TextBox();
            this.lblItemsDiscount = new System.Windows.Forms.Label();
            this.txtItemsDiscount = new System.Windows.Forms.TextBox();
            this.lblWithoutExcluded = new System.Windows.Forms.Label();
            this.txtWithoutExcluded = new System.Windows.Forms.TextBox();
            this.lblMax = new System.Windows.Forms.Label();
            this.txtMax = new System.Windows.Forms.TextBox();
            this.lblCustDiscount = new System.Windows.Forms.Label();
            this.txtCustDiscount = new System.Windows.Forms.TextBox();
            this.lblDiscAmount = new System.Windows.Forms.Label();
            this.txtDiscAmount = new System.Windows.Forms.TextBox();
            this.lblDiscRatio = new System.Windows.Forms.Label();
            this.txtDiscRatio = new System.Windows.Forms.TextBox();
            this.lblNet = new System.Windows.Forms.Label();
            this.txtNet = new System.Windows.Forms.TextBox();
            this.btnCustDiscount = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.SuspendLayout();
            // 
            // lblType
            // 
            this.lblType.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblType.Location = new System.Drawing.Point(14, 17);
            this.lblType.Name = "lblType";
            this.lblType.Text = "نوع الفاتورة";
            this.lblType.AutoSize = true;
            // 
            // txtType
            // 
            this.txtType.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtType.Location = new System.Drawing.Point(190, 14);
            this.txtType.ReadOnly = true;
            this.txtType.TabStop = false;
            this.txtType.Name = "txtType";
            this.txtType.Size = new System.Drawing.Size(230, 26);
            this.txtType.TabIndex = 1;
            // 
            // lblCustomer
            // 
            this.lblCustomer.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCustomer.Location = new System.Drawing.Point(14, 51);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Text = "الزبون";
            this.lblCustomer.AutoSize = true;
            // 
            // txtCustomer
            // 
            this.txtCustomer.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCustomer.Location = new System.Drawing.Point(190, 48);
            this.txtCustomer.ReadOnly = true;
            this.txtCustomer.TabStop = false;
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.Size = new System.Drawing.Size(230, 26);
            this.txtCustomer.TabIndex = 2;
            // 
            // lblBatchAmount
            // 
            this.lblBatchAmount.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBatchAmount.Location = new System.Drawing.Point(14, 85);
            this.lblBatchAmount.Name = "lblBatchAmount";
            this.lblBatchAmount.Text = "مبلغ الفاتورة";
            this.lblBatchAmount.AutoSize = true;
            // 
            // txtBatchAmount
            // 
            this.txtBatchAmount.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBatchAmount.Location = new System.Drawing.Point(190, 82);
            this.txtBatchAmount.ReadOnly = true;
            this.txtBatchAmount.TabStop = false;
            this.txtBatchAmount.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtBatchAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBatchAmount.Name = "txtBatchAmount";
            this.txtBatchAmount.Size = new System.Drawing.Size(230, 26);
            this.txtBatchAmount.TabIndex = 3;
            // 
            // lblItemsDiscount
            // 
            this.lblItemsDiscount.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblItemsDiscount.Location = new System.Drawing.Point(14, 119);
            this.lblItemsDiscount.Name = "lblItemsDiscount";
            this.lblItemsDiscount.Text = "خصم الأصناف";
            this.lblItemsDiscount.AutoSize = true;
            // 
            // txtItemsDiscount
            // 
            this.txtItemsDiscount.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtItemsDiscount.Location = new System.Drawing.Point(190, 116);
            this.txtItemsDiscount.ReadOnly = true;
            this.txtItemsDiscount.TabStop = false;
            this.txtItemsDiscount.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtItemsDiscount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtItemsDiscount.Name = "txtItemsDiscount";
            this.txtItemsDiscount.Size = new System.Drawing.Size(230, 26);
            this.txtItemsDiscount.TabIndex = 4;
            // 
            // lblWithoutExcluded
            // 
            this.lblWithoutExcluded.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWithoutExcluded.Location = new System.Drawing.Point(14, 153);
            this.lblWithoutExcluded.Name = "lblWithoutExcluded";
            this.lblWithoutExcluded.Text = "المبلغ الخاضع للخصم";
            this.lblWithoutExcluded.AutoSize = true;
            // 
            // txtWithoutExcluded
            // 
            this.txtWithoutExcluded.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWithoutExcluded.Location = new System.Drawing.Point(190, 150);
            this.txtWithoutExcluded.ReadOnly = true;
            this.txtWithoutExcluded.TabStop = false;
            this.txtWithoutExcluded.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtWithoutExcluded.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtWithoutExcluded.Name = "txtWithoutExcluded";
            this.txtWithoutExcluded.Size = new System.Drawing.Size(230, 26);
            this.txtWithoutExcluded.TabIndex = 5;
            // 
            // lblMax
            // 
            this.lblMax.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMax.Location = new System.Drawing.Point(14, 187);
            this.lblMax.Name = "lblMax";
            this.lblMax.Text = "أعلى نسبة خصم";
            this.lblMax.AutoSize = true;
            // 
            // txtMax
            // 
            this.txtMax.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMax.Location = new System.Drawing.Point(190, 184);
            this.txtMax.ReadOnly = true;
            this.txtMax.TabStop = false;
            this.txtMax.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMax.Name = "txtMax";
            this.txtMax.Size = new System.Drawing.Size(230, 26);
            this.txtMax.TabIndex = 6;
            // 
            // lblCustDiscount
            // 
            this.lblCustDiscount.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCustDiscount.Location = new System.Drawing.Point(14, 221);
            this.lblCustDiscount.Name = "lblCustDiscount";
            this.lblCustDiscount.Text = "نسبة خصم الزبون";
            this.lblCustDiscount.AutoSize = true;
            // 
            // txtCustDiscount
            // 
            this.txtCustDiscount.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCustDiscount.Location = new System.Drawing.Point(190, 218);
            this.txtCustDiscount.ReadOnly = true;
            this.txtCustDiscount.TabStop = false;
            this.txtCustDiscount.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCustDiscount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCustDiscount.Name = "txtCustDiscount";
            this.txtCustDiscount.Size = new System.Drawing.Size(230, 26);
            this.txtCustDiscount.TabIndex = 7;
            // 
            // lblDiscAmount
            // 
            this.lblDiscAmount.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDiscAmount.Location = new System.Drawing.Point(14, 255);
            this.lblDiscAmount.Name = "lblDiscAmount";
            this.lblDiscAmount.Text = "مبلغ الخصم";
            this.lblDiscAmount.AutoSize = true;
            // 
            // txtDiscAmount
            // 
            this.txtDiscAmount.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDiscAmount.Location = new System.Drawing.Point(190, 252);
            this.txtDiscAmount.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDiscAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDiscAmount.Name = "txtDiscAmount";
            this.txtDiscAmount.Size = new System.Drawing.Size(230, 26);
            this.txtDiscAmount.TabIndex = 8;
            this.txtDiscAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDisc_KeyDown);
            this.txtDiscAmount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDisc_KeyPress);
            this.txtDiscAmount.TextChanged += new System.EventHandler(this.txtDiscAmount_TextChanged);
            // 
            // lblDiscRatio
            // 
            this.lblDiscRatio.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDiscRatio.Location = new System.Drawing.Point(14, 289);
            this.lblDiscRatio.Name = "lblDiscRatio";
            this.lblDiscRatio.Text = "نسبة الخصم %";
            this.lblDiscRatio.AutoSize = true;
            // 
            // txtDiscRatio
            // 
            this.txtDiscRatio.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDiscRatio.Location = new System.Drawing.Point(190, 286);
            this.txtDiscRatio.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDiscRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDiscRatio.Name = "txtDiscRatio";
            this.txtDiscRatio.Size = new System.Drawing.Size(230, 26);
            this.txtDiscRatio.TabIndex = 9;
            this.txtDiscRatio.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDisc_KeyDown);
            this.txtDiscRatio.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDisc_KeyPress);
            this.txtDiscRatio.TextChanged += new System.EventHandler(this.txtDiscRatio_TextChanged);
            // 
            // lblNet
            // 
            this.lblNet.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNet.Location = new System.Drawing.Point(14, 323);
            this.lblNet.Name = "lblNet";
            this.lblNet.Text = "الصافي";
            this.lblNet.AutoSize = true;
            // 
            // txtNet
            // 
            this.txtNet.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNet.Location = new System.Drawing.Point(190, 320);
            this.txtNet.ReadOnly = true;
            this.txtNet.TabStop = false;
            this.txtNet.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtNet.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNet.Name = "txtNet";
            this.txtNet.Size = new System.Drawing.Size(230, 26);
            this.txtNet.TabIndex = 10;
            // 
            // btnCustDiscount
            // 
            this.btnCustDiscount.BackColor = System.Drawing.Color.Silver;
            this.btnCustDiscount.FlatAppearance.BorderSize = 2;
            this.btnCustDiscount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCustDiscount.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCustDiscount.Location = new System.Drawing.Point(14, 354);
            this.btnCustDiscount.Name = "btnCustDiscount";
            this.btnCustDiscount.Size = new System.Drawing.Size(140, 30);
            this.btnCustDiscount.TabIndex = 30;
            this.btnCustDiscount.Text = "خصم الزبون";
            this.btnCustDiscount.UseVisualStyleBackColor = false;
            this.btnCustDiscount.Click += new System.EventHandler(this.btnCustDiscount_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.btnOk.FlatAppearance.BorderSize = 2;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.Image = global::CashierDLL.Properties.Resources.Yes1;
            this.btnOk.Location = new System.Drawing.Point(95, 410);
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
            this.btnCancel.Location = new System.Drawing.Point(228, 410);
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
            this.pnlButtons.Location = new System.Drawing.Point(0, 400);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(440, 58);
            this.pnlButtons.TabIndex = 52;
            this.pnlButtons.TabStop = false;
            // 
            // frmDiscount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 458);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.txtType);
            this.Controls.Add(this.lblCustomer);
            this.Controls.Add(this.txtCustomer);
            this.Controls.Add(this.lblBatchAmount);
            this.Controls.Add(this.txtBatchAmount);
            this.Controls.Add(this.lblItemsDiscount);
            this.Controls.Add(this.txtItemsDiscount);
            this.Controls.Add(this.lblWithoutExcluded);
            this.Controls.Add(this.txtWithoutExcluded);
            this.Controls.Add(this.lblMax);
            this.Controls.Add(this.txtMax);
            this.Controls.Add(this.lblCustDiscount);
            this.Controls.Add(this.txtCustDiscount);
            this.Controls.Add(this.lblDiscAmount);
            this.Controls.Add(this.txtDiscAmount);
            this.Controls.Add(this.lblDiscRatio);
            this.Controls.Add(this.txtDiscRatio);
            this.Controls.Add(this.lblNet);
            this.Controls.Add(this.txtNet);
            this.Controls.Add(this.btnCustDiscount);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlButtons);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDiscount";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "خصم على الفاتورة";
            this.Load += new System.EventHandler(this.frmDiscount_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.TextBox txtType;
        private System.Windows.Forms.Label lblCustomer;
        private System.Windows.Forms.TextBox txtCustomer;
        private System.Windows.Forms.Label lblBatchAmount;
        private System.Windows.Forms.TextBox txtBatchAmount;
        private System.Windows.Forms.Label lblItemsDiscount;
        private System.Windows.Forms.TextBox txtItemsDiscount;
        private System.Windows.Forms.Label lblWithoutExcluded;
        private System.Windows.Forms.TextBox txtWithoutExcluded;
        private System.Windows.Forms.Label lblMax;
        private System.Windows.Forms.TextBox txtMax;
        private System.Windows.Forms.Label lblCustDiscount;
        private System.Windows.Forms.TextBox txtCustDiscount;
        private System.Windows.Forms.Label lblDiscAmount;
        private System.Windows.Forms.TextBox txtDiscAmount;
        private System.Windows.Forms.Label lblDiscRatio;
        private System.Windows.Forms.TextBox txtDiscRatio;
        private System.Windows.Forms.Label lblNet;
        private System.Windows.Forms.TextBox txtNet;
        private System.Windows.Forms.Button btnCustDiscount;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.PictureBox pnlButtons;
    }
}
