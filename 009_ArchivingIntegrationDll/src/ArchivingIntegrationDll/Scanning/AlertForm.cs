/*
 * A fixed-border progress dialog. The constructor picks a status line from a numeric code. While
 * work runs, callers push detail text through Message and the bar position through ProgressValue.
 * Layout, and any text not set in code, comes from the form's resources.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ArchivingIntegrationDll.Scanning
{
    internal class AlertForm : System.Windows.Forms.Form
    {
        #region Fields (2) 

        private IContainer components;
        private ProgressBar progressBar1;
        private GroupBox groupBox1;
        private Label lbl_value;
        /// <summary>
        /// Public, unlike the other controls, so callers can overwrite the status line after
        /// construction.
        /// </summary>
        public Label lbl_status;

        private string scanningMsg = "جاري ادخال الوثيقة من الماسح الضوئي";
        private string ocrMsg = "جاري قراءة الحقول تلقائيا";
        private string BrwosingMessg = "جاري انشاء وعرض الوثيقة";

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Status 1, 2 and 3 select the three messages below; any other value keeps the status text
        /// applied from resources in InitializeComponent.
        /// </summary>
        public AlertForm(int status)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Clear the detail label so no resource text shows until Message is set.
            lbl_value.Text = "";
            if (status == 1)
            {
                lbl_status.Text = ocrMsg;
            }
            else if (status == 2)
            {
                lbl_status.Text = scanningMsg;
            }
            else if (status == 3)
            {
                // Only status 3 also replaces the window title.
                lbl_status.Text = BrwosingMessg;
                this.Text = "انشاء الوثيقة";
            }
        }

        #endregion Constructors 

        #region Properties (2) 

        public string Message
        {
            set
            {
                lbl_value.Text = value;
            }
        }

        public int ProgressValue
        {
            set
            {
                // ProgressBar.Value throws ArgumentOutOfRangeException for values outside the
                // bar's Minimum..Maximum range.
                progressBar1.Value = value;
            }
        }

        #endregion Properties 

        #region Methods (3) 

        // Protected Methods (1) 

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // Private Methods (2) 

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertForm));
            this.lbl_status = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbl_value = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_status
            // 
            resources.ApplyResources(this.lbl_status, "lbl_status");
            this.lbl_status.Name = "lbl_status";
            // 
            // progressBar1
            // 
            this.progressBar1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(178)))), ((int)(((byte)(95)))));
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbl_value);
            this.groupBox1.Controls.Add(this.progressBar1);
            this.groupBox1.Controls.Add(this.lbl_status);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lbl_value
            // 
            resources.ApplyResources(this.lbl_value, "lbl_value");
            this.lbl_value.Name = "lbl_value";
            // 
            // AlertForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(250)))), ((int)(((byte)(245)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlertForm";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Methods 

    }
}
