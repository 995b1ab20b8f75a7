/*
 * Defines value-type records and two enumerations for the point-of-sale side: mirrored line items,
 * station settings, and per-user access and configuration entries. The structs carry only public
 * fields, so each copy is independent.
 */
namespace CashierDLL
{
    public struct MirrorItems
    {
        public string Name;
        public double Price;
        public string Unit;
        public double Qnty;
        public double Discount;
        public double CampDiscount;
        public double Amount;
    }

    public enum SystemCode
    {
        /// <summary>
        /// Numbering starts at 1, so default(SystemCode), which is 0, matches no named member; the
        /// same holds for SystemLanguage.
        /// </summary>
        PelvalixPro = 1,
        POS = 2
    }

    public enum SystemLanguage
    {
        Arabic = 1,
        English = 2
    }

    public struct posStation
    {
        public long Pos;
        public long Dungle;
        public string Name;
        public string DataPath;
        public string DataBase;
        public string ServerName;
        public long User1;
        public long User2;
        public string ComputerName;
    }

    public struct userAccess
    {
        public int UserID;
        public int Access;
        public int Value;
    }

    public struct userConfig
    {
        public int UserID;
        public int Option;
        public string Value;
    }
}
