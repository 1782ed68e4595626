using System.Web.UI;
using System.Web.UI.WebControls;

namespace Us.FrameWork
{
    /// <summary>
    /// 表格控件（GridView）：回发时表头行（HeaderRow）总能取到，列表为空时也是（ShowHeaderWhenEmpty）。
    /// Mono's GridView gives its HeaderRow only once its rows have been made, and on a postback it makes an empty
    /// grid's rows only when asked for its controls; here HeaderRow asks first, as ASP.NET's own GridView does.
    /// </summary>
    [ToolboxData("<{0}:UsGridView runat=\"server\"></{0}:UsGridView>")]
    public class UsGridView : GridView
    {
        public override GridViewRow HeaderRow
        {
            get
            {
                EnsureChildControls();
                return base.HeaderRow;
            }
        }
    }
}
