/*
 * Edits one invoice-level discount through two linked boxes: an amount, and that amount as a
 * percentage of amountWithoutExcluded. The caller fills the public fields before showing the form.
 * Load copies them into the read-only boxes and seeds the editable pair through SetAmount. Each
 * TextChanged handler recomputes the other box and the net, with the syncing flag keeping the
 * programmatic write from firing back. OK validates the amount, checks the percentage limit
 * against an access right, and then writes batchDiscountAmount and isDone.
 */
using System;
using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// The discount on the whole invoice, entered as an amount or as a percentage of the amount
    /// that may be discounted (the lines not excluded from discount). Above the station's highest
    /// percentage it needs the exceed-discount right. The caller reads batchDiscountAmount only
    /// when isDone is true.
    /// </summary>
    public partial class frmDiscount : Form
    {
        public bool isDone = false;
        public string batchType = "";
        public string batchCustomer = "";
        /// <summary>The invoice total before the invoice discount.</summary>
        public double batchAmount = 0;
        public double itemsDiscount = 0;
        public double amountWithoutExcluded = 0;
        public double batchDiscountAmount = 0;
        public double maxDiscount = 0;
        public double custDiscount = 0;
        /// <summary>
        /// True while one discount box writes the other, so the second TextChanged returns early
        /// instead of recomputing the first box and overwriting what the user typed.
        /// </summary>
        private bool syncing = false;

        public frmDiscount()
        {
            InitializeComponent();
        }

        private void frmDiscount_Load(object sender, EventArgs e)
        {
            // Reset on every load, so the result reflects only this showing of the form.
            isDone = false;
            this.Text = Utility.GetTextLang("خصم على الفاتورة");
            lblType.Text = Utility.GetTextLang("نوع الفاتورة");
            lblCustomer.Text = Utility.GetTextLang("الزبون");
            lblBatchAmount.Text = Utility.GetTextLang("مبلغ الفاتورة");
            lblItemsDiscount.Text = Utility.GetTextLang("خصم الأصناف");
            lblWithoutExcluded.Text = Utility.GetTextLang("المبلغ الخاضع للخصم");
            lblMax.Text = Utility.GetTextLang("أعلى نسبة خصم");
            lblCustDiscount.Text = Utility.GetTextLang("نسبة خصم الزبون");
            lblDiscAmount.Text = Utility.GetTextLang("مبلغ الخصم");
            lblDiscRatio.Text = Utility.GetTextLang("نسبة الخصم %");
            lblNet.Text = Utility.GetTextLang("الصافي");
            btnCustDiscount.Text = Utility.GetTextLang("خصم الزبون");

            txtType.Text = batchType;
            txtCustomer.Text = batchCustomer;
            txtBatchAmount.Text = Math.Round(batchAmount, 3).ToString();
            txtItemsDiscount.Text = Math.Round(itemsDiscount, 3).ToString();
            txtWithoutExcluded.Text = Math.Round(amountWithoutExcluded, 3).ToString();
            txtMax.Text = maxDiscount.ToString();
            txtCustDiscount.Text = custDiscount.ToString();
            // The customer button only makes sense when the customer has a positive percentage.
            btnCustDiscount.Enabled = custDiscount > 0;
            // Seeds both boxes from the incoming discount. For example, 5 against
            // amountWithoutExcluded 40 shows a ratio of 12.5.
            SetAmount(batchDiscountAmount);
            frmCashier.ApplyDialogTheme(this, pnlButtons, btnOk, btnCancel);
            ActiveControl = txtDiscAmount;
            txtDiscAmount.SelectAll();
        }


        private void SetAmount(double amount)
        {
            syncing = true;
            txtDiscAmount.Text = Math.Round(amount, 3).ToString();
            // A zero or negative base shows ratio "0" rather than dividing by it.
            txtDiscRatio.Text = amountWithoutExcluded > 0 ? Math.Round(amount * 100 / amountWithoutExcluded, 2).ToString() : "0";
            syncing = false;
            // The net subtracts from the whole invoice total, while the ratio uses only the
            // discountable part. With batchAmount 100, base 80 and amount 8, the ratio is 10 and
            // the net is 92.
            txtNet.Text = Math.Round(batchAmount - amount, 3).ToString();
        }

        private void txtDiscAmount_TextChanged(object sender, EventArgs e)
        {
            if (syncing) return;
            double amount = 0;
            // A failed parse leaves amount at 0, so an empty box or a lone "." shows ratio 0 and a
            // net equal to batchAmount.
            double.TryParse(txtDiscAmount.Text, out amount);
            syncing = true;
            txtDiscRatio.Text = amountWithoutExcluded > 0 ? Math.Round(amount * 100 / amountWithoutExcluded, 2).ToString() : "0";
            syncing = false;
            txtNet.Text = Math.Round(batchAmount - amount, 3).ToString();
        }

        private void txtDiscRatio_TextChanged(object sender, EventArgs e)
        {
            if (syncing) return;
            double ratio = 0;
            double.TryParse(txtDiscRatio.Text, out ratio);
            // Rounded to 3 decimals like the amount box. For example, 12.5% of 40 gives 5.
            double amount = Math.Round(amountWithoutExcluded * ratio / 100, 3);
            syncing = true;
            txtDiscAmount.Text = amount.ToString();
            syncing = false;
            txtNet.Text = Math.Round(batchAmount - amount, 3).ToString();
        }

        /// <summary>The customer's percentage of the amount that may be discounted.</summary>
        private void btnCustDiscount_Click(object sender, EventArgs e)
        {
            SetAmount(amountWithoutExcluded * custDiscount / 100);
            txtDiscAmount.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            double amount = 0;
            // Rejects text that does not parse and negative amounts before any limit is checked.
            if (!double.TryParse(txtDiscAmount.Text.Trim(), out amount) || amount < 0)
            {
                MessageBox.Show(Utility.GetTextLang("يرجى ادخال مبلغ خصم صحيح"));
                txtDiscAmount.Focus();
                return;
            }
            // Rounding before the comparisons makes the checked value the same as the stored one.
            amount = Math.Round(amount, 3);
            if (amount > amountWithoutExcluded)
            {
                MessageBox.Show(Utility.GetTextLang("مبلغ الخصم اكبر من المبلغ الخاضع للخصم"));
                txtDiscAmount.Focus();
                return;
            }
            // The ratio is compared at 2 decimals to match the displayed percentage. A maxDiscount
            // of 0 turns the limit off. The access right is asked for only when the limit is
            // exceeded.
            double ratio = amountWithoutExcluded > 0 ? amount * 100 / amountWithoutExcluded : 0;
            if (maxDiscount > 0 && Math.Round(ratio, 2) > maxDiscount &&
                !Utility.GetAccess((int)frmCashier.enAccesses.SAV_EXCEED_DISCOUNT, 1))
            {
                MessageBox.Show(Utility.GetTextLang("نسبة الخصم اكبر من نسبة الخصم المسموحة ") + maxDiscount.ToString());
                txtDiscRatio.Focus();
                return;
            }
            batchDiscountAmount = amount;
            isDone = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            isDone = false;
            this.Close();
        }

        private void txtDisc_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter and Escape in either discount box act as OK and Close.
            if (e.KeyCode == Keys.Return)
                btnOk_Click(null, null);
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(null, null);
        }

        private void txtDisc_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters pass unchanged. Otherwise only digits and a single decimal point
            // are accepted, so a minus sign cannot be typed.
            if (char.IsControl(e.KeyChar)) return;
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.')
                e.Handled = true;
            else if (e.KeyChar == '.' && ((TextBox)sender).Text.IndexOf('.') > -1)
                e.Handled = true;
        }
    }
}
