/*
 * Holds the values of one item line: barcode, name, unit, price, quantity, discounts, amount,
 * stock, campaign and expiry, all as mutable public properties. Only the constructor does
 * anything; it copies its arguments into the properties. Flag-like values (HaveDiscount,
 * ExcludedDiscount) and ExpiryDate are kept as text, and numeric values as double.
 */
namespace CashierDLL
{
    internal class ItemStruct
    {
        public int index { get; set; }
        public string Barcode { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public int UnitID { get; set; }
	    public double Price { get; set; }
        public double Qnty { get; set; }
        public double Discount { get; set; }
        public double CampDiscount { get; set; }
        public double Amount { get; set; }
        public string StockID { get; set; }
        public string Campaign { get; set; }
        public string HaveDiscount { get; set; }
        public string ExcludedDiscount { get; set; }
        public string ExpiryDate { get; set; }
        
        /// <summary>
        /// Takes all fifteen values in the same order as the properties. Many neighbouring
        /// parameters share a type (five doubles from Price to Amount, four strings from StockID to
        /// ExpiryDate), so swapped arguments still compile and land in the wrong property.
        /// </summary>
        public ItemStruct(int index, string Barcode, string Name, string Unit, int UnitID,
            double Price, double Qnty, double Discount, double CampDiscount, double Amount,
            string StockID, string Campaign, string HaveDiscount, string ExcludedDiscount, string ExpiryDate)
        {
            this.index = index;
            this.Barcode = Barcode;
            this.Name = Name;
            this.Unit = Unit;
            this.UnitID = UnitID;
	        this.Price = Price;
            this.Qnty = Qnty;
            this.Discount = Discount;
            this.CampDiscount = CampDiscount;
            this.Amount = Amount;
            this.StockID = StockID;
            this.Campaign = Campaign;
            this.HaveDiscount = HaveDiscount;
            this.ExcludedDiscount = ExcludedDiscount;
            this.ExpiryDate = ExpiryDate;
        }
    }
}
