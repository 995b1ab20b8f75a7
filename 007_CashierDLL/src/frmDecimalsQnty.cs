using System;
using System.Drawing;
using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// Takes a decimal quantity (up to three decimals) for the current line. The caller writes
    /// DecimalQnty into the line only when isDone is true.
    /// </summary>
    public partial class frmDecimalsQnty : Form
    {
        public bool isDone = false;
        public double DecimalQnty = 0;

        public frmDecimalsQnty()
        {
            InitializeComponent();
        }

        private void frmDecimalsQnty_Load(object sender, EventArgs e)
        {
            isDone = false;
            lblQnty.Text = Utility.GetTextLang("الكمية");
            this.Text = Utility.GetTextLang("الكميات العشرية");
            ApplyTheme();
            ActiveControl = txtQnty;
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
            double qnty = 0;
            // Only a positive number is taken; anything else keeps the dialog open.
            if (!double.TryParse(txtQnty.Text.Trim(), out qnty) || qnty <= 0)
            {
                MessageBox.Show(Utility.GetTextLang("يرجى ادخال كمية صحيحة"));
                txtQnty.Focus();
                return;
            }
            DecimalQnty = Math.Round(qnty, 3);
            isDone = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            isDone = false;
            this.Close();
        }

        private void txtQnty_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                btnOk_Click(null, null);
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(null, null);
        }

        /// <summary>
        /// Digits, one dot and at most three decimals, as the cashier's quantity box allows.
        /// </summary>
        private void txtQnty_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
                return;
            TextBox box = (TextBox)sender;
            int dot = box.Text.IndexOf('.');
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.')
                e.Handled = true;
            else if (e.KeyChar == '.' && dot > -1)
                e.Handled = true;
            else if (dot > -1 && box.SelectionStart > dot && box.Text.Length - dot > 3)
                e.Handled = true;
        }
    }
}
