using System;
using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// Asks for the note of the invoice being parked (saved as cashpage.NoteTempInv and shown on
    /// the notes button when the invoice is resumed). The save goes on only when isDone is true.
    /// </summary>
    public partial class frmFreezeInv : Form
    {
        public bool isDone = false;

        public frmFreezeInv()
        {
            InitializeComponent();
        }

        private void frmFreezeInv_Load(object sender, EventArgs e)
        {
            isDone = false;
            lblNote.Text = Utility.GetTextLang("ملاحظة الفاتورة المعلقة");
            this.Text = Utility.GetTextLang("تعليق الفاتورة");
            // A resumed invoice that is parked again starts from its old note.
            frmCashier cashier = frmCashier.OpenCashier;
            if (cashier != null)
                txtNote.Text = (cashier.FreezedInvNote ?? "").Trim();
            frmCashier.ApplyDialogTheme(this, pnlButtons, btnOk, btnCancel);
            ActiveControl = txtNote;
        }


        private void btnOk_Click(object sender, EventArgs e)
        {
            frmCashier cashier = frmCashier.OpenCashier;
            if (cashier != null)
            {
                cashier.FreezedInvNote = txtNote.Text.Trim();
                cashier.Note1 = txtNote.Text.Trim();
            }
            isDone = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            isDone = false;
            this.Close();
        }

        private void txtNote_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                btnOk_Click(null, null);
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(null, null);
        }
    }
}
