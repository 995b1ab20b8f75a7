namespace CashierDLL
{
    partial class frmDecimalsQnty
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
            this.lblQnty = new System.Windows.Forms.Label();
            this.txtQnty = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.SuspendLayout();
            // 
            // lblQnty
            // 
            this.lblQnty.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQnty.Location = new System.Drawing.Point(16, 16);
            this.lblQnty.Name = "lblQnty";
            this.lblQnty.Text = "الكمية";
            this.lblQnty.AutoSize = true;
            // 
            // txtQnty
            // 
            this.txtQnty.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtQnty.Location = new System.Drawing.Point(16, 48);
            this.txtQnty.MaxLength = 9;
            this.txtQnty.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtQnty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtQnty.Name = "txtQnty";
            this.txtQnty.Size = new System.Drawing.Size(288, 26);
            this.txtQnty.TabIndex = 1;
            this.txtQnty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQnty_KeyDown);
            this.txtQnty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQnty_KeyPress);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.btnOk.FlatAppearance.BorderSize = 2;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.Image = global::CashierDLL.Properties.Resources.Yes1;
            this.btnOk.Location = new System.Drawing.Point(35, 122);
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
            this.btnCancel.Location = new System.Drawing.Point(168, 122);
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
            this.pnlButtons.Location = new System.Drawing.Point(0, 112);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(320, 58);
            this.pnlButtons.TabIndex = 52;
            this.pnlButtons.TabStop = false;
            // 
            // frmDecimalsQnty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 170);
            this.Controls.Add(this.lblQnty);
            this.Controls.Add(this.txtQnty);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlButtons);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDecimalsQnty";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "الكميات العشرية";
            this.Load += new System.EventHandler(this.frmDecimalsQnty_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblQnty;
        private System.Windows.Forms.TextBox txtQnty;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.PictureBox pnlButtons;
    }
}
