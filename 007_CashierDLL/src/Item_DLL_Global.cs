/*
 * Declares plain value-type records for item data: campaign rows, expiry-dated quantities, unit
 * barcodes and campaign item keys. Each struct holds only public fields with no behavior.
 * Assigning one copies all its fields, and a default instance has zero numbers and null strings.
 */
namespace CashierDLL
{
    public struct CampTbl
    {
        public string Code;
        public int Type;
        public double FromAmount;
        public double ToAmount;
        public double DiscountPerc;
        public int ConditionItemsOpt;
        public double ConditionItemsVal;
        public int AddedItemsOption;
        public double AddedItemsValue;
        public int MaxCampaigns;
        public string ItemCode;
        public int Unit;
        public int DiscountType;
        public double OriginalUnitPrice;
        public double UnitDiscountValue;
        public double CampaignQnty;
        public int ItemType;
    }

    public struct ExpiryDateItem
    {
        public string Code;
        public int Unit;
        /// <summary>
        /// Held as a string, so the struct itself enforces no date format.
        /// </summary>
        public string ExpiryDate;
        public double Qnty;
    }

    public struct ItemBarcodes
    {
        public string UnitBarcode;
        public int Pos;
        public int PelvalixUnit;
    }

    public struct CampItem
    {
        public string ItemCode;
        public int ItemUnit;
    }
}
