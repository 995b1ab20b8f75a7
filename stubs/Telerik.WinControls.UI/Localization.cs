// Stand-in for Telerik UI for WinForms' grid localization (Telerik.WinControls.UI.Localization),
// a commercial suite that no registry serves: the grid's strings by id, which a subclass set as
// CurrentProvider replaces.
namespace Telerik.WinControls.UI.Localization
{
    public static class RadGridStringId
    {
        public const string AddNewRowString = "AddNewRowString";
        public const string NoDataText = "NoDataText";
    }

    public class RadGridLocalizationProvider
    {
        private static RadGridLocalizationProvider currentProvider = new RadGridLocalizationProvider();

        public static RadGridLocalizationProvider CurrentProvider
        {
            get { return currentProvider; }
            set { currentProvider = value ?? new RadGridLocalizationProvider(); }
        }

        public virtual string GetLocalizedString(string id)
        {
            switch (id)
            {
                case RadGridStringId.AddNewRowString:
                    return "Click here to add a new row";
                case RadGridStringId.NoDataText:
                    return "No data to display";
                default:
                    return "";
            }
        }
    }
}
