/*
 * Switches the current Windows input language to the first installed layout whose layout name
 * matches the requested code: 0 selects Arabic, 1 selects US.
 */
using System.Windows.Forms;

namespace ChangeLanguageDll
{
    public interface IChangeLanguageClass
    {
        void ChangeLanguage(int lang);
    }

    public class ChangeLanguageClass : IChangeLanguageClass
    {
        public void ChangeLanguage(int lang)
        {
            // Any other code, or no matching layout, leaves the input language unchanged; the
            // first match in installed order wins.
            foreach (InputLanguage language in InputLanguage.InstalledInputLanguages)
            {
                if (lang == 0 && (language.LayoutName.Contains("Arabic") || language.LayoutName.Contains("عربي")))
                {
                    InputLanguage.CurrentInputLanguage = language;
                    break;
                }
                else if (lang == 1 && (language.LayoutName.Contains("US") || language.LayoutName.Contains("الولايات المتحدة")))
                {
                    InputLanguage.CurrentInputLanguage = language;
                    break;
                }
            }
        }
    }
}
