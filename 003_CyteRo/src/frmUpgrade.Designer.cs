namespace CyteRo
{
    partial class frmUpgrade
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
            this.lblCurrentVersion = new System.Windows.Forms.Label();
            this.lblLastVersion = new System.Windows.Forms.Label();
            this.txtLastVersion = new System.Windows.Forms.TextBox();
            this.txtCurrentVersion = new System.Windows.Forms.TextBox();
            this.txtActivationcode = new System.Windows.Forms.TextBox();
            this.lblActivationCode = new System.Windows.Forms.Label();
            this.picLine = new System.Windows.Forms.PictureBox();
            this.btnNewVersions = new System.Windows.Forms.Button();
            this.btnUpgrade = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblAnyQuestions = new System.Windows.Forms.Label();
            this.lblInfo1 = new System.Windows.Forms.Label();
            this.lblInfo2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picLine)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCurrentVersion
            // 
            this.lblCurrentVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.lblCurrentVersion.Location = new System.Drawing.Point(333, 14);
            this.lblCurrentVersion.Name = "lblCurrentVersion";
            this.lblCurrentVersion.Size = new System.Drawing.Size(100, 23);
            this.lblCurrentVersion.TabIndex = 13;
            this.lblCurrentVersion.Text = "الاصدار الحالي";
            // 
            // lblLastVersion
            // 
            this.lblLastVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblLastVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.lblLastVersion.Location = new System.Drawing.Point(115, 13);
            this.lblLastVersion.Name = "lblLastVersion";
            this.lblLastVersion.Size = new System.Drawing.Size(100, 23);
            this.lblLastVersion.TabIndex = 12;
            this.lblLastVersion.Text = "الاصدار الاخير";
            // 
            // txtLastVersion
            // 
            this.txtLastVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.txtLastVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLastVersion.ForeColor = System.Drawing.Color.Black;
            this.txtLastVersion.Location = new System.Drawing.Point(13, 12);
            this.txtLastVersion.Name = "txtLastVersion";
            this.txtLastVersion.ReadOnly = true;
            this.txtLastVersion.Size = new System.Drawing.Size(100, 20);
            this.txtLastVersion.TabIndex = 10;
            this.txtLastVersion.TabStop = false;
            // 
            // txtCurrentVersion
            // 
            this.txtCurrentVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.txtCurrentVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCurrentVersion.ForeColor = System.Drawing.Color.Black;
            this.txtCurrentVersion.Location = new System.Drawing.Point(231, 12);
            this.txtCurrentVersion.Name = "txtCurrentVersion";
            this.txtCurrentVersion.ReadOnly = true;
            this.txtCurrentVersion.Size = new System.Drawing.Size(100, 20);
            this.txtCurrentVersion.TabIndex = 11;
            this.txtCurrentVersion.TabStop = false;
            // 
            // txtActivationcode
            // 
            this.txtActivationcode.BackColor = System.Drawing.Color.White;
            this.txtActivationcode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtActivationcode.ForeColor = System.Drawing.Color.Black;
            this.txtActivationcode.Location = new System.Drawing.Point(273, 192);
            this.txtActivationcode.Name = "txtActivationcode";
            this.txtActivationcode.Size = new System.Drawing.Size(100, 20);
            this.txtActivationcode.TabIndex = 7;
            this.txtActivationcode.TabStop = false;
            this.txtActivationcode.Enter += new System.EventHandler(this.txtActivationcode_Enter);
            // 
            // lblActivationCode
            // 
            this.lblActivationCode.BackColor = System.Drawing.Color.Transparent;
            this.lblActivationCode.ForeColor = System.Drawing.Color.Black;
            this.lblActivationCode.Location = new System.Drawing.Point(115, 189);
            this.lblActivationCode.Name = "lblActivationCode";
            this.lblActivationCode.Size = new System.Drawing.Size(100, 23);
            this.lblActivationCode.TabIndex = 8;
            this.lblActivationCode.Text = "رمز التفعيل";
            // 
            // picLine
            // 
            this.picLine.BackgroundImage = global::CyteRo.Properties.Resources.line_pelvalix2;
            this.picLine.Location = new System.Drawing.Point(13, 38);
            this.picLine.Name = "picLine";
            this.picLine.Size = new System.Drawing.Size(398, 10);
            this.picLine.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLine.TabIndex = 6;
            this.picLine.TabStop = false;
            // 
            // btnNewVersions
            // 
            this.btnNewVersions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.btnNewVersions.FlatAppearance.BorderSize = 0;
            this.btnNewVersions.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(183)))), ((int)(((byte)(1)))));
            this.btnNewVersions.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(237)))), ((int)(((byte)(118)))));
            this.btnNewVersions.ForeColor = System.Drawing.Color.Black;
            this.btnNewVersions.Location = new System.Drawing.Point(296, 54);
            this.btnNewVersions.Name = "btnNewVersions";
            this.btnNewVersions.Size = new System.Drawing.Size(102, 26);
            this.btnNewVersions.TabIndex = 1;
            this.btnNewVersions.TabStop = false;
            this.btnNewVersions.Text = "جديد الاصدارات";
            this.btnNewVersions.UseVisualStyleBackColor = false;
            this.btnNewVersions.Click += new System.EventHandler(this.btnNewVersions_Click);
            // 
            // btnUpgrade
            // 
            this.btnUpgrade.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.btnUpgrade.FlatAppearance.BorderSize = 0;
            this.btnUpgrade.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(183)))), ((int)(((byte)(1)))));
            this.btnUpgrade.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(237)))), ((int)(((byte)(118)))));
            this.btnUpgrade.ForeColor = System.Drawing.Color.Black;
            this.btnUpgrade.Location = new System.Drawing.Point(141, 54);
            this.btnUpgrade.Name = "btnUpgrade";
            this.btnUpgrade.Size = new System.Drawing.Size(138, 26);
            this.btnUpgrade.TabIndex = 2;
            this.btnUpgrade.TabStop = false;
            this.btnUpgrade.Text = "الترقية للاصدار الاعلى";
            this.btnUpgrade.UseVisualStyleBackColor = false;
            this.btnUpgrade.Click += new System.EventHandler(this.btnUpgrade_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(212)))), ((int)(((byte)(1)))));
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(183)))), ((int)(((byte)(1)))));
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(237)))), ((int)(((byte)(118)))));
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(12, 54);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(114, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "تراجع";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblAnyQuestions
            // 
            this.lblAnyQuestions.BackColor = System.Drawing.Color.Transparent;
            this.lblAnyQuestions.ForeColor = System.Drawing.Color.Black;
            this.lblAnyQuestions.Location = new System.Drawing.Point(29, 83);
            this.lblAnyQuestions.Name = "lblAnyQuestions";
            this.lblAnyQuestions.Size = new System.Drawing.Size(382, 48);
            this.lblAnyQuestions.TabIndex = 1;
            this.lblAnyQuestions.Text = "في حين واجهتك أية مشــاكل أو استفسارات يمكنك التواصل مع طواقم الدعم الفني.يمكنك" +
    " الحصول على معلومات الاتصال من خلال شاشة اتصل بنـــا";
            this.lblAnyQuestions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblInfo1
            // 
            this.lblInfo1.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo1.ForeColor = System.Drawing.Color.Red;
            this.lblInfo1.Location = new System.Drawing.Point(167, 194);
            this.lblInfo1.Name = "lblInfo1";
            this.lblInfo1.Size = new System.Drawing.Size(100, 23);
            this.lblInfo1.TabIndex = 9;
            this.lblInfo1.Text = "معلومات";
            // 
            // lblInfo2
            // 
            this.lblInfo2.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo2.ForeColor = System.Drawing.Color.Red;
            this.lblInfo2.Location = new System.Drawing.Point(167, 228);
            this.lblInfo2.Name = "lblInfo2";
            this.lblInfo2.Size = new System.Drawing.Size(100, 23);
            this.lblInfo2.TabIndex = 2;
            this.lblInfo2.Text = "info2";
            // 
            // frmUpgrade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 130);
            this.Controls.Add(this.lblAnyQuestions);
            this.Controls.Add(this.lblInfo2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUpgrade);
            this.Controls.Add(this.btnNewVersions);
            this.Controls.Add(this.picLine);
            this.Controls.Add(this.txtActivationcode);
            this.Controls.Add(this.lblActivationCode);
            this.Controls.Add(this.lblInfo1);
            this.Controls.Add(this.txtLastVersion);
            this.Controls.Add(this.txtCurrentVersion);
            this.Controls.Add(this.lblLastVersion);
            this.Controls.Add(this.lblCurrentVersion);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "frmUpgrade";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowIcon = false;
            this.Text = "تحديث الاصدار";
            this.Load += new System.EventHandler(this.frmUpgrade_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picLine)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblCurrentVersion;
        private System.Windows.Forms.Label lblLastVersion;
        private System.Windows.Forms.TextBox txtLastVersion;
        private System.Windows.Forms.TextBox txtCurrentVersion;
        private System.Windows.Forms.TextBox txtActivationcode;
        private System.Windows.Forms.Label lblActivationCode;
        private System.Windows.Forms.PictureBox picLine;
        private System.Windows.Forms.Button btnNewVersions;
        private System.Windows.Forms.Button btnUpgrade;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblAnyQuestions;
        private System.Windows.Forms.Label lblInfo1;
        private System.Windows.Forms.Label lblInfo2;
    }
}
