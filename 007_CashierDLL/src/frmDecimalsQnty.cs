using System;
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
            frmCashier.ApplyDialogTheme(this, pnlButtons, btnOk, btnCancel);
            ActiveControl = txtQnty;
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
