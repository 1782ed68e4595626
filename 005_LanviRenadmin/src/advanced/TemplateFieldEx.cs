/*
 * Defines a GridView template column whose header and item cells both use GridViewItemTemplate,
 * and whose controls and cells share one pixel width.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LanviRen.admin.advanced
{
    public class TemplateFieldEx : TemplateField
    {
        public TemplateFieldEx()
        {

        }
        public TemplateFieldEx(int nWidth, string strColumnText, string strTxtID, string strField, bool bReadOnly)
        {
            // The same pixel width goes on both the controls and their cells, so they line up.
            ControlStyle.Width = Unit.Pixel(nWidth);
            ItemStyle.Width = Unit.Pixel(nWidth);
            ShowHeader = true;
            HeaderTemplate = new GridViewItemTemplate(strColumnText);
            ItemTemplate = new GridViewItemTemplate(strTxtID, strField, bReadOnly);
        }
    }
}
