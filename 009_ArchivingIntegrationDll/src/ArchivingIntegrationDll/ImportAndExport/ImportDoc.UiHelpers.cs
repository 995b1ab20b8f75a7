/*
 * Nests three UI helpers inside the import form. It keeps an ordered list of accepted date
 * patterns, a grid localization provider that replaces one prompt string, and a tool-strip
 * renderer that paints hovered buttons with a solid fill.
 */
using ELNONO_DB_Classes;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Localization;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using Microsoft.Win32;


namespace ArchivingIntegrationDll.ImportAndExport
{
    internal partial class ImportDoc : System.Windows.Forms.Form
    {
        #region Maping

        /// <summary>
        /// The patterns are in a fixed order, and some inputs fit more than one. For example,
        /// 01/02/2020 matches both MM/dd/yyyy and dd/MM/yyyy, so code that tries them in sequence
        /// takes the earliest match.
        /// </summary>
        private static string[] dateFormat = { "MM/dd/yyyy", "yyyy/MM/dd", "MM-dd-yyyy", "MM-d-yyyy", "M-dd-yyyy", "M-d-yyyy", "MM/d/yyyy", "M/dd/yyyy", "M/d/yyyy", "MM.dd.yyyy", "d/M/yyyy", "dd/M/yyyy", "dd/MM/yyyy", "dd.MM.yyyy", "dd/MM/yy", "MM/dd/yy", "yy/MM/dd", "yy/dd/MM", "dddd, MMMM/dd/yyyy", "dddd, dd/MMMM/yyyy"};



        public class MyLocalizationProvider : RadGridLocalizationProvider
        {
            public override string GetLocalizedString(string id)
            {
                // Only the add-new-row prompt is replaced, with a fixed Arabic caption; every
                // other id falls through to the default grid text.
                if (id == RadGridStringId.AddNewRowString)
                {
                    return "حقل جديد";
                }
                return base.GetLocalizedString(id);
            }
        }
        #endregion



        class MyRenderer : ToolStripProfessionalRenderer
        {
            protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
            {
                var button = e.Item as ToolStripButton;
                // A hovered (Selected) button gets a solid fill over its whole size, starting from
                // the item's origin. Unselected buttons and non-button items keep the default
                // professional rendering.
                if (button != null && button.Selected)
                {
                    var rc = new Rectangle(Point.Empty, e.Item.Size);
                    var brush = new SolidBrush(Color.FromArgb(252, 157, 36));
                    e.Graphics.FillRectangle(brush, rc);
                }
                else
                    base.OnRenderButtonBackground(e);
            }
        }

    }
}
