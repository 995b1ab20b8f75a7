namespace CashierDLL
{
    /// <summary>
    /// Screen rights and the permission kind that frmCustodyDetails passes to
    /// Utility.GetAccess(AccessID, ShowMsg).
    /// </summary>
    class Users
    {
        public static class Screens
        {
            public const int frmRestCashierCount = 326;
            public const int frmPrintCashierCount = 327;
        }

        public static class Permissions
        {
            // Viewing shows the refusal message (ShowMsg 0).
            public const int View = 0;
        }
    }
}
