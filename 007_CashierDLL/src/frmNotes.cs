using System;
using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// The notes of the current invoice. The note is saved with the invoice (cashpage.NoteTable);
    /// it is written back to the cashier screen only on OK.
    /// </summary>
    public partial class frmNotes : Form
    {
        public frmNotes()
        {
            InitializeComponent();
        }

        private void frmNotes_Load(object sender, EventArgs e)
        {
            lblNote.Text = Utility.GetTextLang("ملاحظات الفاتورة");
            this.Text = Utility.GetTextLang("ملاحظات الفاتورة");
            frmCashier cashier = frmCashier.OpenCashier;
            if (cashier != null)
                txtNote.Text = (cashier.Note2 ?? "").Trim();
            frmCashier.ApplyDialogTheme(this, pnlButtons, btnOk, btnCancel);
            ActiveControl = txtNote;
        }


        private void btnOk_Click(object sender, EventArgs e)
        {
            frmCashier cashier = frmCashier.OpenCashier;
            if (cashier != null)
                cashier.Note2 = txtNote.Text.Trim();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmNotes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
    }
}
