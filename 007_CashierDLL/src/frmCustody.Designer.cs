namespace CashierDLL
{
    partial class frmCustody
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
            this.lblSerial = new System.Windows.Forms.Label();
            this.txtSerial = new System.Windows.Forms.TextBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lblFromDate = new System.Windows.Forms.Label();
            this.txtFromDate = new System.Windows.Forms.TextBox();
            this.gridCurrencies = new System.Windows.Forms.DataGridView();
            this.btnCount = new System.Windows.Forms.Button();
            this.lblTotal = new System.Windows.Forms.Label();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridCurrencies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSerial
            // 
            this.lblSerial.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSerial.Location = new System.Drawing.Point(14, 17);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Text = "رقم الوردية";
            this.lblSerial.AutoSize = true;
            // 
            // txtSerial
            // 
            this.txtSerial.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSerial.Location = new System.Drawing.Point(190, 14);
            this.txtSerial.ReadOnly = true;
            this.txtSerial.TabStop = false;
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.Size = new System.Drawing.Size(250, 26);
            this.txtSerial.TabIndex = 1;
            // 
            // lblUser
            // 
            this.lblUser.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUser.Location = new System.Drawing.Point(14, 51);
            this.lblUser.Name = "lblUser";
            this.lblUser.Text = "المستخدم";
            this.lblUser.AutoSize = true;
            // 
            // txtUser
            // 
            this.txtUser.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUser.Location = new System.Drawing.Point(190, 48);
            this.txtUser.ReadOnly = true;
            this.txtUser.TabStop = false;
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(250, 26);
            this.txtUser.TabIndex = 2;
            // 
            // lblFromDate
            // 
            this.lblFromDate.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFromDate.Location = new System.Drawing.Point(14, 85);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Text = "تاريخ الوردية";
            this.lblFromDate.AutoSize = true;
            // 
            // txtFromDate
            // 
            this.txtFromDate.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFromDate.Location = new System.Drawing.Point(190, 82);
            this.txtFromDate.ReadOnly = true;
            this.txtFromDate.TabStop = false;
            this.txtFromDate.Name = "txtFromDate";
            this.txtFromDate.Size = new System.Drawing.Size(250, 26);
            this.txtFromDate.TabIndex = 3;
            // 
            // gridCurrencies
            // 
            this.gridCurrencies.AllowUserToAddRows = false;
            this.gridCurrencies.AllowUserToDeleteRows = false;
            this.gridCurrencies.AllowUserToResizeRows = false;
            this.gridCurrencies.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCurrencies.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.gridCurrencies.RowHeadersVisible = false;
            this.gridCurrencies.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.gridCurrencies.Location = new System.Drawing.Point(8, 120);
            this.gridCurrencies.MultiSelect = false;
            this.gridCurrencies.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridCurrencies.Name = "gridCurrencies";
            this.gridCurrencies.Size = new System.Drawing.Size(504, 200);
            this.gridCurrencies.TabIndex = 10;
            this.gridCurrencies.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridCurrencies_CellEndEdit);
            this.gridCurrencies.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridCurrencies_DataError);
            // 
            // btnCount
            // 
            this.btnCount.BackColor = System.Drawing.Color.Silver;
            this.btnCount.FlatAppearance.BorderSize = 2;
            this.btnCount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCount.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCount.Location = new System.Drawing.Point(8, 328);
            this.btnCount.Name = "btnCount";
            this.btnCount.Size = new System.Drawing.Size(140, 30);
            this.btnCount.TabIndex = 11;
            this.btnCount.Text = "عد الفئات";
            this.btnCount.UseVisualStyleBackColor = false;
            this.btnCount.Click += new System.EventHandler(this.btnCount_Click);
            // 
            // lblTotal
            // 
            this.lblTotal.Font = new System.Drawing.Font("Neo Sans Arabic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.Location = new System.Drawing.Point(170, 333);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Text = "المجموع بعملة الصندوق";
            this.lblTotal.AutoSize = true;
            // 
            // txtTotal
            // 
            this.txtTotal.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotal.Location = new System.Drawing.Point(340, 330);
            this.txtTotal.ReadOnly = true;
            this.txtTotal.TabStop = false;
            this.txtTotal.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Size = new System.Drawing.Size(170, 26);
            this.txtTotal.TabIndex = 12;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.btnOk.FlatAppearance.BorderSize = 2;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("Neo Sans Arabic Bold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.Image = global::CashierDLL.Properties.Resources.Yes1;
            this.btnOk.Location = new System.Drawing.Point(135, 422);
            this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(117, 43);
            this.btnOk.TabIndex = 50;
            this.btnOk.Text = "&تسليم";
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
            this.btnCancel.Location = new System.Drawing.Point(268, 422);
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
            this.pnlButtons.Location = new System.Drawing.Point(0, 412);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(520, 58);
            this.pnlButtons.TabIndex = 52;
            this.pnlButtons.TabStop = false;
            // 
            // frmCustody
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 470);
            this.Controls.Add(this.lblSerial);
            this.Controls.Add(this.txtSerial);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.lblFromDate);
            this.Controls.Add(this.txtFromDate);
            this.Controls.Add(this.gridCurrencies);
            this.Controls.Add(this.btnCount);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlButtons);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCustody";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "تسليم العهدة";
            this.Load += new System.EventHandler(this.frmCustody_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCustody_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.gridCurrencies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSerial;
        private System.Windows.Forms.TextBox txtSerial;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.Label lblFromDate;
        private System.Windows.Forms.TextBox txtFromDate;
        private System.Windows.Forms.DataGridView gridCurrencies;
        private System.Windows.Forms.Button btnCount;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.PictureBox pnlButtons;
    }
}
