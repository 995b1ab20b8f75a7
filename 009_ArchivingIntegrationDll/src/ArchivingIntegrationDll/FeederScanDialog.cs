/*
 * Modal dialog that asks for a positive page count. Clicking OK runs ValidateNumber, which parses
 * the text box into numberPages and stores the outcome in status. Only a valid number lets the
 * dialog close with OK; otherwise the result is reset so the dialog stays open. Callers read
 * GetNumberValue and GetStatus after it closes. The remaining handlers only recolour the text box
 * and the buttons on focus and hover.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ArchivingIntegrationDll.ImportAndExport;

namespace ArchivingIntegrationDll
{
    internal partial class FeederScanDialog : Form
    {
        /// <summary>
        /// Holds the parsed value even when it is zero or negative and therefore rejected, and
        /// holds 0 when the text did not parse.
        /// </summary>
        private int numberPages;
        /// <summary>
        /// Result of the last OK click, and false if the dialog is cancelled before OK is ever
        /// clicked.
        /// </summary>
        private bool status;
        public ImportDoc ptrImport;        

        /// <summary>
        /// constractor to initialize dialog to show the number of pages
        /// default text is for scaning dialog
        /// </summary>
        public FeederScanDialog()
        {           
            InitializeComponent();
            // OK returns DialogResult.OK unless btn_ok_Click resets it after validation fails.
            btn_ok.DialogResult = DialogResult.OK;
            btn_cancel.DialogResult = DialogResult.Cancel;
            // In add-pages mode the label shows an alternative prompt in place of the designer
            // text.
            if (Util.AddPagesMode) 
            {
                lbl_pagesCount.Text = "الرجاء ادخال عدد الاوراق التي ترغب باضافتها";
            }
        }
      
        /// <summary>
        /// constractor to initialize dialog to show the number of pages
        /// with costume text 
        /// </summary>
        /// <param name="Text"></param>
        public FeederScanDialog(String Text)
        {
            InitializeComponent();
            btn_ok.DialogResult = DialogResult.OK;
            btn_cancel.DialogResult = DialogResult.Cancel;
            // The caller's text replaces the prompt, and Util.AddPagesMode is not checked.
            lbl_pagesCount.Text = Text;
        }

        public int GetNumberValue()
        {
            return numberPages;
        }
                
        public Boolean ValidateNumber()
        {
            numberPages = 0;
            String strNumberPages = tbx_pagesCount.Text;
            // TryParse already stores the value and sets it to 0 on failure. For example, "3"
            // returns true with 3, and "0" or "-2" show one message and return false. "abc" shows
            // the other message and puts focus back in the box.
            if (int.TryParse(strNumberPages, out numberPages))
            {             
                numberPages = Convert.ToInt32(strNumberPages);
                if (numberPages <= 0)
                {
                    ArchiveMessageBox.Show("الرجاء ادخال رقم صحيح اكبر من صفر ");
                    return false;
                }
                return true;
            }
            ArchiveMessageBox.Show("الرجاء ادخال عدد اوراق صحيح");
            tbx_pagesCount.Select();
            return false;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            status = ValidateNumber();
            if (status) 
            {
                this.Close();
            }
            else
            {
                // Setting the result to None keeps the modal dialog open so the entry can be
                // corrected.
                this.DialogResult = DialogResult.None;
            }
        }
        
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Read after the dialog closes to tell a validated OK from a cancel.
        /// </summary>
        public Boolean GetStatus() 
        {
            return status;
        }

        private void tbx_pagesCount_Enter(object sender, EventArgs e)
        {
            (sender as TextBox).BackColor = Color.FromArgb(251, 224, 190);
        }

        private void tbx_pagesCount_Leave(object sender, EventArgs e)
        {
            (sender as TextBox).BackColor = Color.FromArgb(255, 255, 255);
        }

        private void btn_ok_MouseEnter(object sender, EventArgs e)
        {
            btn_ok.BackColor = Color.FromArgb(252, 157, 36);
            btn_ok.ForeColor = Color.White;
            btn_ok.FlatAppearance.BorderColor = Color.FromArgb(252, 157, 36);
        }

        private void btn_ok_MouseLeave(object sender, EventArgs e)
        {
            btn_ok.BackColor = Color.FromArgb(244, 178, 95);
            btn_ok.ForeColor = Color.FromArgb(75, 74, 74);
            btn_ok.FlatAppearance.BorderColor =Color.FromArgb(244, 178, 95);
        }

        private void btn_cancel_MouseEnter(object sender, EventArgs e)
        {
            btn_cancel.BackColor = Color.FromArgb(252, 157, 36);
            btn_cancel.ForeColor = Color.White;
            btn_cancel.FlatAppearance.BorderColor = Color.FromArgb(252, 157, 36);
        }

        private void btn_cancel_MouseLeave(object sender, EventArgs e)
        {
            btn_cancel.BackColor = Color.FromArgb(244, 178, 95);
            btn_cancel.ForeColor = Color.FromArgb(75, 74, 74);
            btn_cancel.FlatAppearance.BorderColor = Color.FromArgb(244, 178, 95);
        }
    }
}
