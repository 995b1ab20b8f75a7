using System;
using System.Drawing;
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
                txtNote.Text = (cashier.InvoiceFreezeNote ?? "").Trim();
            ApplyTheme();
            ActiveControl = txtNote;
        }

        private void ApplyTheme()
        {
            try
            {
                pnlButtons.BackColor = Color.FromArgb(69, 97, 157);
                btnOk.BackColor = Color.FromArgb(69, 97, 157);
                btnCancel.BackColor = Color.FromArgb(69, 97, 157);
                btnOk.ForeColor = Color.White;
                btnCancel.ForeColor = Color.White;
                if (frmCashier.DefaultColors == 0)
                {
                    // Colour values are packed with red in the low byte, then green, then blue.
                    int cl = Convert.ToInt32(Utility.Colors[0]) & 0xFF;
                    int cg = (Convert.ToInt32(Utility.Colors[0]) >> 8) & 0xFF;
                    int cb = (Convert.ToInt32(Utility.Colors[0]) >> 16) & 0xFF;
                    btnOk.ForeColor = Color.FromArgb(cl, cg, cb);
                    btnCancel.ForeColor = Color.FromArgb(cl, cg, cb);
                    if (Utility.Colors[2] > 0)
                    {
                        cl = Convert.ToInt32(Utility.Colors[2]) & 0xFF;
                        cg = (Convert.ToInt32(Utility.Colors[2]) >> 8) & 0xFF;
                        cb = (Convert.ToInt32(Utility.Colors[2]) >> 16) & 0xFF;
                        pnlButtons.BackColor = Color.FromArgb(cl, cg, cb);
                        btnOk.BackColor = Color.FromArgb(cl, cg, cb);
                        btnCancel.BackColor = Color.FromArgb(cl, cg, cb);
                    }
                    if (Utility.Colors[1] > 0)
                    {
                        cl = Convert.ToInt32(Utility.Colors[1]) & 0xFF;
                        cg = (Convert.ToInt32(Utility.Colors[1]) >> 8) & 0xFF;
                        cb = (Convert.ToInt32(Utility.Colors[1]) >> 16) & 0xFF;
                        this.BackColor = Color.FromArgb(cl, cg, cb);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            frmCashier cashier = frmCashier.OpenCashier;
            if (cashier != null)
            {
                cashier.InvoiceFreezeNote = txtNote.Text.Trim();
                cashier.InvoiceNote1 = txtNote.Text.Trim();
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
