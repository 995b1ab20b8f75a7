// Stand-in for Telerik UI for WinForms' grid localization (Telerik.WinControls.UI.Localization),
// a commercial suite that no registry serves: the grid's strings by id, which a subclass may
// replace.
namespace Telerik.WinControls.UI.Localization
{
    public static class RadGridStringId
    {
        public const string AddNewRowString = "AddNewRowString";
    }

    public class RadGridLocalizationProvider
    {
        public virtual string GetLocalizedString(string id)
        {
            switch (id)
            {
                case RadGridStringId.AddNewRowString:
                    return "Click here to add a new row";
                default:
                    return "";
            }
        }
    }
}
