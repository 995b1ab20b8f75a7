/*
 * Holds value-type records for sales input: cheque and card payment details and an item
 * description. Each is made only of public fields with no validation.
 */
namespace CashierDLL
{
    public struct Cheq
    {
        public string Account;
        public string CheqNum;
        public string Bank;
        public string Branch;
        public string CustCode;
        public string Curr;
        public double Amount;
        /// <summary>
        /// Stored as a string, so the type enforces no date format.
        /// </summary>
        public string dueDate;
    }

    public struct Card
    {
        public string id;
        public int Type;
        public string CustCode;
        public string Expdate;
        public string CardCurr;
        public double Amount;
    }

    public struct Item
    {
        public string Code;
        public string Name;
        public string Unit;
        public int UnitID;
        public double Price;
        public string Barcode;
        public string HaveDiscount;
        public string ExcludedDiscount;
    }
}
