namespace CampaignsDLL
{
    /// <summary>
    /// The system this part runs under; Utility._system holds it. Values as the POS part has them.
    /// </summary>
    internal enum SystemCode
    {
        PelvalixPro = 1,
        POS = 2
    }

    internal enum SystemLanguage
    {
        Arabic = 1,
        English = 2
    }

    /// <summary>
    /// One item picked in frmSearchItems: its code, name, unit and unit price.
    /// </summary>
    internal struct Item
    {
        public string Code;
        public string Name;
        public string Unit;
        public double Price;
    }

    /// <summary>
    /// Values of frmMain's operation: a new campaign or an existing one being edited.
    /// </summary>
    internal class Validation
    {
        public const int NEW = 0;
        public const int EDIT = 1;
    }
}
