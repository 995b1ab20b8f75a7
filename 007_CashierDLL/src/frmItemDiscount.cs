/*
 * Edits the discount on one invoice line. The caller sets the public fields, shows the form, and
 * reads the results back. Load fills the read-only boxes and seeds the amount and percentage boxes
 * while syncing is set. Editing either box recomputes the other and refreshes the invoice net
 * through ShowNet. OK runs its checks in order, writes the discount back and sets isDone; Enter
 * and Escape in either box act as OK and Cancel.
 */
using System;
using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// A discount on one invoice line, entered as an amount or as a percentage of the line
    /// amount, within the item's maximum percentage and not below its purchase price. The caller
    /// reads StockDiscountAmount and StockDiscountRatio only when isDone is true.
    /// </summary>
    public partial class frmItemDiscount : Form
    {
        /// <summary>
        /// Reset in Load and Cancel. It becomes true only after btnOk_Click passes every check.
        /// </summary>
        public bool isDone = false;
        public string StockId = "";
        public string StockName = "";
        public double StockPrice = 0;
        /// <summary>Price times quantity of the line, before its discounts.</summary>
        public double StockAmount = 0;
        /// <summary>
        /// On entry, the line's current discount, which ShowNet replaces in BatchTotal. On OK, the
        /// new amount rounded to three decimals.
        /// </summary>
        public double StockDiscountAmount = 0;
        /// <summary>
        /// Written on OK as amount * 100 / StockAmount, unrounded.
        /// </summary>
        public double StockDiscountRatio = 0;
        /// <summary>The highest discount percentage the item allows.</summary>
        public double StockMaxDiscount = 0;
        /// <summary>
        /// Per-unit purchase price. A value of 0 or below skips the below-cost check.
        /// </summary>
        public double PurPrice = 0;
        /// <summary>
        /// Invoice net that still includes the line's current discount StockDiscountAmount.
        /// </summary>
        public double BatchTotal = 0;
        /// <summary>
        /// True while code writes one discount box from the other. Both TextChanged handlers then
        /// return early, so the two updates cannot trigger each other.
        /// </summary>
        private bool syncing = false;

        public frmItemDiscount()
        {
            InitializeComponent();
        }

        private void frmItemDiscount_Load(object sender, EventArgs e)
        {
            isDone = false;
            this.Text = Utility.GetTextLang("خصم على الصنف");
            lblStock.Text = Utility.GetTextLang("الصنف");
            lblPrice.Text = Utility.GetTextLang("السعر");
            lblAmount.Text = Utility.GetTextLang("المبلغ");
            lblPurPrice.Text = Utility.GetTextLang("سعر الشراء");
            lblMax.Text = Utility.GetTextLang("أعلى نسبة خصم");
            lblBatchTotal.Text = Utility.GetTextLang("صافي الفاتورة");
            lblDiscAmount.Text = Utility.GetTextLang("مبلغ الخصم");
            lblDiscRatio.Text = Utility.GetTextLang("نسبة الخصم %");

            txtStock.Text = StockId.Trim() + " - " + StockName.Trim();
            txtPrice.Text = Math.Round(StockPrice, 3).ToString();
            txtAmount.Text = Math.Round(StockAmount, 3).ToString();
            txtPurPrice.Text = PurPrice.ToString();
            txtMax.Text = Math.Round(StockMaxDiscount, 2).ToString();
            txtBatchTotal.Text = Math.Round(BatchTotal, 3).ToString();
            syncing = true;
            txtDiscAmount.Text = Math.Round(StockDiscountAmount, 3).ToString();
            // Without a discount yet the percentage starts at zero, whatever the caller passed.
            txtDiscRatio.Text = StockDiscountAmount == 0 ? "0" : Math.Round(StockDiscountRatio, 2).ToString();
            syncing = false;
            frmCashier.ApplyDialogTheme(this, pnlButtons, btnOk, btnCancel);
            // Focusing and selecting the amount lets the first keystroke replace it.
            ActiveControl = txtDiscAmount;
            txtDiscAmount.SelectAll();
        }


        private void txtDiscAmount_TextChanged(object sender, EventArgs e)
        {
            if (syncing) return;
            double amount = 0;
            // Text that does not parse, such as "" or ".", counts as 0. Example: a line amount of
            // 200 and a discount of 30 give 15%.
            double.TryParse(txtDiscAmount.Text, out amount);
            syncing = true;
            // A zero line amount shows 0% instead of dividing by zero.
            txtDiscRatio.Text = StockAmount > 0 ? Math.Round(amount * 100 / StockAmount, 2).ToString() : "0";
            syncing = false;
            ShowNet(amount);
        }

        private void txtDiscRatio_TextChanged(object sender, EventArgs e)
        {
            if (syncing) return;
            double ratio = 0;
            double.TryParse(txtDiscRatio.Text, out ratio);
            // Example: a line amount of 200 at 12.5% gives a discount of 25.
            double amount = Math.Round(StockAmount * ratio / 100, 3);
            syncing = true;
            txtDiscAmount.Text = amount.ToString();
            syncing = false;
            ShowNet(amount);
        }

        /// <summary>The invoice net as it will be with this discount instead of the line's old one.</summary>
        private void ShowNet(double amount)
        {
            // Example: a net of 1000 with an old discount of 10 and a new one of 30 gives 1000 -
            // (30 - 10) = 980.
            txtBatchTotal.Text = Math.Round(BatchTotal - (amount - StockDiscountAmount), 3).ToString();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            double amount = 0;
            if (!double.TryParse(txtDiscAmount.Text.Trim(), out amount) || amount < 0)
            {
                MessageBox.Show(Utility.GetTextLang("يرجى ادخال مبلغ خصم صحيح"));
                txtDiscAmount.Focus();
                return;
            }
            // The amount is rounded to three decimals before every comparison and before it is
            // stored.
            amount = Math.Round(amount, 3);
            if (amount > StockAmount)
            {
                MessageBox.Show(Utility.GetTextLang("مبلغ الخصم اكبر من مبلغ الصنف"));
                txtDiscAmount.Focus();
                return;
            }
            double ratio = StockAmount > 0 ? amount * 100 / StockAmount : 0;
            // Both sides are rounded to two decimals, so 10.004% passes a maximum of 10. With a
            // maximum of 0, only discounts that round to 0.00% pass.
            if (Math.Round(ratio, 2) > Math.Round(StockMaxDiscount, 2))
            {
                MessageBox.Show(Utility.GetTextLang("نسبة الخصم اكبر من النسبة المسموحة للصنف ") + Math.Round(StockMaxDiscount, 2).ToString());
                txtDiscRatio.Focus();
                return;
            }
            // The line may not be sold below its purchase price: quantity is amount over price.
            double qnty = StockPrice != 0 ? StockAmount / StockPrice : 0;
            if (PurPrice > 0 && StockAmount - amount < Math.Round(PurPrice * qnty, 3))
            {
                MessageBox.Show(Utility.GetTextLang("السعر بعد الخصم اقل من سعر الشراء"));
                txtDiscAmount.Focus();
                return;
            }
            StockDiscountAmount = amount;
            StockDiscountRatio = ratio;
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
            // Both buttons' handlers ignore their arguments, so passing null is enough here.
            if (e.KeyCode == Keys.Return)
                btnOk_Click(null, null);
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(null, null);
        }

        private void txtDisc_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control keys such as Backspace pass through. Otherwise only digits and a single dot
            // can be typed, so no minus sign can be entered.
            if (char.IsControl(e.KeyChar)) return;
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.')
                e.Handled = true;
            else if (e.KeyChar == '.' && ((TextBox)sender).Text.IndexOf('.') > -1)
                e.Handled = true;
        }
    }
}
