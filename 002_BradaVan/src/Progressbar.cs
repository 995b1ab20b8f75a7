/*
 * A small form holding one progress bar, which the caller advances with StepIt. The constructor
 * stores the expected file count. The Load handler then applies that count as the bar's maximum,
 * with minimum, value and step all set to 1. SetMaxValue and Reset can change the range
 * afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BradaVan
{
    public class Progressbar : Form
    {
        private System.ComponentModel.IContainer components;

        private ProgressBar pBar1;
        private int numberOfFiles;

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
            this.pBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // pBar1
            // 
            this.pBar1.Location = new System.Drawing.Point(3, 1);
            this.pBar1.Name = "pBar1";
            this.pBar1.Size = new System.Drawing.Size(226, 23);
            this.pBar1.TabIndex = 1;
            // 
            // Progressbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(234, 28);
            this.Controls.Add(this.pBar1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Progressbar";
            this.Text = "export to pdf ...";
            this.Load += new System.EventHandler(this.ProgressBar_Load);
            this.ResumeLayout(false);
        }


        public Progressbar(int filesnumber)
        {
            InitializeComponent();
            numberOfFiles = filesnumber;
        }

        public void SetMaxValue(int value)
        {
            pBar1.Maximum = value;
        }

        public void SetDlgTitle(string t)
        {
            this.Text = t;
        }

        public void Reset()
        {            
            // Reset uses a fixed maximum of 500 rather than the stored file count.
            pBar1.Maximum = 500;
            pBar1.Minimum = 1;
            // Value is assigned after Minimum and Maximum so that it falls inside the new range.
            pBar1.Value = 1;
            pBar1.Step = 1;
        }

        private void ProgressBar_Load(object sender, EventArgs e)
        {
            pBar1.Visible = true;
            pBar1.Minimum = 1;
            pBar1.Maximum = numberOfFiles;
            pBar1.Value = 1;
            pBar1.Step = 1;
        }

        public void StepIt()
        {
            // PerformStep adds Step to Value and stops at Maximum.
            pBar1.PerformStep();
        }

    }
}
