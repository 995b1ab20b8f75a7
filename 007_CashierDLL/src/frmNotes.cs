using System;
using System.Drawing;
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
                txtNote.Text = (cashier.InvoiceNote2 ?? "").Trim();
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
                cashier.InvoiceNote2 = txtNote.Text.Trim();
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
