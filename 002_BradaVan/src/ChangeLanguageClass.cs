/*
 * Switches the current Windows input language to the first installed layout whose name matches the
 * requested language; if nothing matches, the current input language stays as it was.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace BradaVan
{
    public class ChangeLanguageClass:IChangeLanguageClass
    {
        /// <summary>
        /// change languege 
        /// </summary>
        /// <param name="lang">0 Arabic 1 english</param>
        public void ChangeLanguage(int lang)
        {
            // Layouts are checked in installed order, and the loop stops at the first match. Any
            // lang other than 0 or 1 matches nothing.
            foreach (InputLanguage lng in InputLanguage.InstalledInputLanguages)
            {
                if (lang == 0)
                {
                    if (lng.LayoutName.Contains("Arabic") || lng.LayoutName.Contains("عربي"))
                    {
                        InputLanguage.CurrentInputLanguage = lng;
                        break;
                    }
                }
                if (lang == 1)
                {
                    if (lng.LayoutName.Contains("US") || lng.LayoutName.Contains("الولايات المتحدة"))
                    {
                        InputLanguage.CurrentInputLanguage = lng;
                        break;
                    }
                }
            }
        }
    }
}
