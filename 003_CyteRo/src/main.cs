/*
 * Plain internal structs for database rows: priced items, POS stations, per-user option settings
 * and per-user access values.
 */
namespace CyteRo
{
    #region database
    internal struct Item
    {
        public string Code;
        public string Name;
        public string Unit;
        public double Price;
    }

    /// <summary>
    /// Fields match the parameters of AddPosstatConfig in IPelvalixTools one for one, in the same
    /// order.
    /// </summary>
    internal struct PosStation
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

    internal struct UserConfig
    {
        public int UserId;
        public int Option;
        public string Value;
    }

    internal struct UsersAccess
    {
        public int UserId;
        public int Access;
        public int Value;
    }
    #endregion
}
