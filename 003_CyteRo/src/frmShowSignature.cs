using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CyteRo
{
    /// <summary>
    /// Shows a stored image (a signature or a counter reading) with its caption as the title. The
    /// image is read from the stream when the form is created.
    /// </summary>
    public partial class frmShowSignature : Form
    {
        private PictureBox picImage;

        public frmShowSignature(MemoryStream image, string caption)
        {
            InitializeComponent();
            this.Text = caption;
            picImage.Image = Image.FromStream(image);
        }

        private void InitializeComponent()
        {
            this.picImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.SuspendLayout();
            this.picImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picImage.Name = "picImage";
            this.picImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picImage.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(500, 350);
            this.Controls.Add(this.picImage);
            this.Name = "frmShowSignature";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
