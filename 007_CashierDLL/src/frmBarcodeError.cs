/*
 * Shows a scanned barcode that matched no item, with a Close button and, when the open cashier
 * screen allows it, a button that opens frmDefineItem for that barcode. The button, Escape and
 * Return all close the dialog; KeyPreview lets the form see those keys before the focused button
 * does.
 */
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// Tells the cashier that a scanned barcode is not defined. Where the station allows items
    /// to be defined from the cashier (posstat DefineStockFromCashierBarCode), it offers to define
    /// one with this barcode.
    /// </summary>
    public partial class frmBarcodeError : Form
    {
        public string Barcode = "";

        public frmBarcodeError()
        {
            InitializeComponent();
        }

        private void frmBarcodeError_Load(object sender, EventArgs e)
        {
            this.Text = Utility.GetTextLang("خطأ في الباركود");
            lblMessage.Text = Utility.GetTextLang("الباركود غير معرف");
            lblBarcode.Text = (Barcode ?? "").Trim();
            btnDefine.Text = Utility.GetTextLang("تعريف صنف");
            frmCashier cashier = frmCashier.OpenCashier;
            // With no cashier screen open, or its setting not 1, only Close shows and it is
            // centred: a 460-pixel client and a 117-pixel button give Left 171, which stays
            // centred under the mirrored layout.
            btnDefine.Visible = cashier != null && cashier.DefineStockFromCashierBarCode == 1;
            if (!btnDefine.Visible)
                btnCancel.Left = (ClientSize.Width - btnCancel.Width) / 2;
            pnlButtons.BackColor = Color.FromArgb(69, 97, 157);
            btnCancel.BackColor = Color.FromArgb(69, 97, 157);
            btnCancel.ForeColor = Color.White;
            btnDefine.BackColor = Color.FromArgb(69, 97, 157);
            btnDefine.ForeColor = Color.White;
            SystemSounds.Hand.Play();
        }

        private void btnDefine_Click(object sender, EventArgs e)
        {
            frmDefineItem frm = new frmDefineItem();
            frm.Barcode = (Barcode ?? "").Trim();
            // This dialog stays open beneath frmDefineItem and closes only after that dialog
            // returns.
            frm.ShowDialog();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmBarcodeError_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return)
                this.Close();
        }
    }
}
