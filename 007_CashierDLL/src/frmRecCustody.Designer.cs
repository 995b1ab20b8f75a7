namespace CashierDLL
{
    partial class frmRecCustody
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
            this.lblUser = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.lblBook = new System.Windows.Forms.Label();
            this.txtBook = new System.Windows.Forms.TextBox();
            this.lblStore = new System.Windows.Forms.Label();
            this.txtStore = new System.Windows.Forms.TextBox();
            this.lblStartBalance = new System.Windows.Forms.Label();
            this.txtStartBalance = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUser
            // 
            this.lblUser.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUser.Location = new System.Drawing.Point(14, 17);
            this.lblUser.Name = "lblUser";
            this.lblUser.Text = "المستخدم";
            this.lblUser.AutoSize = true;
            // 
            // txtUser
            // 
            this.txtUser.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUser.Location = new System.Drawing.Point(170, 14);
            this.txtUser.ReadOnly = true;
            this.txtUser.TabStop = false;
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(230, 26);
            this.txtUser.TabIndex = 1;
            // 
            // lblDate
            // 
            this.lblDate.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDate.Location = new System.Drawing.Point(14, 51);
            this.lblDate.Name = "lblDate";
            this.lblDate.Text = "التاريخ";
            this.lblDate.AutoSize = true;
            // 
            // txtDate
            // 
            this.txtDate.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDate.Location = new System.Drawing.Point(170, 48);
            this.txtDate.ReadOnly = true;
            this.txtDate.TabStop = false;
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(230, 26);
            this.txtDate.TabIndex = 2;
            // 
            // lblBook
            // 
            this.lblBook.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBook.Location = new System.Drawing.Point(14, 85);
            this.lblBook.Name = "lblBook";
            this.lblBook.Text = "دفتر السندات";
            this.lblBook.AutoSize = true;
            // 
            // txtBook
            // 
            this.txtBook.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBook.Location = new System.Drawing.Point(170, 82);
            this.txtBook.ReadOnly = true;
            this.txtBook.TabStop = false;
            this.txtBook.Name = "txtBook";
            this.txtBook.Size = new System.Drawing.Size(230, 26);
            this.txtBook.TabIndex = 3;
            // 
            // lblStore
            // 
            this.lblStore.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStore.Location = new System.Drawing.Point(14, 119);
            this.lblStore.Name = "lblStore";
            this.lblStore.Text = "المستودع";
            this.lblStore.AutoSize = true;
            // 
            // txtStore
            // 
            this.txtStore.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStore.Location = new System.Drawing.Point(170, 116);
            this.txtStore.ReadOnly = true;
            this.txtStore.TabStop = false;
            this.txtStore.Name = "txtStore";
            this.txtStore.Size = new System.Drawing.Size(230, 26);
            this.txtStore.TabIndex = 4;
            // 
            // lblStartBalance
            // 
            this.lblStartBalance.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStartBalance.Location = new System.Drawing.Point(14, 153);
            this.lblStartBalance.Name = "lblStartBalance";
            this.lblStartBalance.Text = "المبلغ المستلم";
            this.lblStartBalance.AutoSize = true;
            // 
            // txtStartBalance
            // 
            this.txtStartBalance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStartBalance.Location = new System.Drawing.Point(170, 150);
            this.txtStartBalance.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtStartBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtStartBalance.Name = "txtStartBalance";
            this.txtStartBalance.Size = new System.Drawing.Size(230, 26);
            this.txtStartBalance.TabIndex = 5;
            this.txtStartBalance.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtStartBalance_KeyDown);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.btnOk.FlatAppearance.BorderSize = 2;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.Image = global::CashierDLL.Properties.Resources.Yes1;
            this.btnOk.Location = new System.Drawing.Point(85, 206);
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
            this.btnCancel.Location = new System.Drawing.Point(218, 206);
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
            this.pnlButtons.Location = new System.Drawing.Point(0, 196);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(420, 58);
            this.pnlButtons.TabIndex = 52;
            this.pnlButtons.TabStop = false;
            // 
            // frmRecCustody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 254);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.lblBook);
            this.Controls.Add(this.txtBook);
            this.Controls.Add(this.lblStore);
            this.Controls.Add(this.txtStore);
            this.Controls.Add(this.lblStartBalance);
            this.Controls.Add(this.txtStartBalance);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlButtons);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRecCustody";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "استلام العهدة";
            this.Load += new System.EventHandler(this.frmRecCustody_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmRecCustody_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.TextBox txtDate;
        private System.Windows.Forms.Label lblBook;
        private System.Windows.Forms.TextBox txtBook;
        private System.Windows.Forms.Label lblStore;
        private System.Windows.Forms.TextBox txtStore;
        private System.Windows.Forms.Label lblStartBalance;
        private System.Windows.Forms.TextBox txtStartBalance;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.PictureBox pnlButtons;
    }
}
