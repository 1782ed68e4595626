// Stand-in for the AspNetPager paging control (Wuqi.Webdiyer.AspNetPager), which NuGet does not serve.
// It holds what the pages use: CurrentPageIndex (1-based), PageSize, RecordCount, PageCount, CustomInfoHTML
// and the PageChanged event. It renders first/previous/numbered/next/last links that post back to the
// control; the postback (or a page setting CurrentPageIndex to another page, as the search buttons do to
// go back to page 1) moves to the new page and raises PageChanged, whose handler rebinds the list.
// Its state lives in ViewState, so paging works across postbacks.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer
{
    /// <summary>分页控件：渲染翻页链接，翻页时引发 PageChanged。</summary>
    [DefaultProperty("PageSize")]
    [DefaultEvent("PageChanged")]
    [ToolboxData("<{0}:AspNetPager runat=\"server\"></{0}:AspNetPager>")]
    public class AspNetPager : WebControl, IPostBackEventHandler
    {
        /// <summary>
        /// Fixed at ten numbered links here, while the real AspNetPager has a settable
        /// NumericButtonCount property whose default is 10.
        /// </summary>
        private const int NumericButtonCount = 10;
        private static readonly object EventPageChanged = new object();

        public AspNetPager() : base(HtmlTextWriterTag.Div)
        {
        }

        /// <summary>翻页后引发（页号已经改为新页）。</summary>
        public event EventHandler PageChanged
        {
            add { Events.AddHandler(EventPageChanged, value); }
            remove { Events.RemoveHandler(EventPageChanged, value); }
        }

        /// <summary>
        /// 当前页号，从 1 开始。设为另一页时即翻到该页并引发 PageChanged；设为当前页不引发。
        /// </summary>
        public int CurrentPageIndex
        {
            get
            {
                object o = ViewState["CurrentPageIndex"];
                return o == null ? 1 : (int)o;
            }
            set
            {
                int page = value < 1 ? 1 : value;
                int old = CurrentPageIndex;
                ViewState["CurrentPageIndex"] = page;
                if (page != old)
                {
                    OnPageChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>每页记录数，默认 10。</summary>
        public int PageSize
        {
            get
            {
                object o = ViewState["PageSize"];
                return o == null ? 10 : (int)o;
            }
            set { ViewState["PageSize"] = value < 1 ? 1 : value; }
        }

        /// <summary>记录总数（由页面在绑定数据后设置）。</summary>
        public int RecordCount
        {
            get
            {
                object o = ViewState["RecordCount"];
                return o == null ? 0 : (int)o;
            }
            set { ViewState["RecordCount"] = value < 0 ? 0 : value; }
        }

        /// <summary>总页数（至少 1）。</summary>
        [Browsable(false)]
        public int PageCount
        {
            get
            {
                int n = (RecordCount + PageSize - 1) / PageSize;
                return n < 1 ? 1 : n;
            }
        }

        /// <summary>
        /// 自定义信息区的 HTML；%CurrentPageIndex%、%PageCount%、%RecordCount%、%PageSize% 换成当前值。
        /// 为空时不显示信息区。
        /// </summary>
        public string CustomInfoHTML
        {
            get { return (string)ViewState["CustomInfoHTML"] ?? ""; }
            set { ViewState["CustomInfoHTML"] = value; }
        }

        protected virtual void OnPageChanged(EventArgs e)
        {
            EventHandler h = (EventHandler)Events[EventPageChanged];
            if (h != null)
            {
                h(this, e);
            }
        }

        /// <summary>翻页链接回发时调用：参数是新页号。</summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            if (Page != null)
            {
                Page.ClientScript.ValidateEvent(UniqueID, eventArgument);
            }
            int page;
            if (!int.TryParse(eventArgument, NumberStyles.Integer, CultureInfo.InvariantCulture, out page))
            {
                return;
            }
            if (page > PageCount) page = PageCount;
            if (page < 1) page = 1;
            ViewState["CurrentPageIndex"] = page;
            OnPageChanged(EventArgs.Empty);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null)
            {
                // Makes the page emit __doPostBack, which the links call.
                Page.ClientScript.GetPostBackEventReference(this, "");
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int count = PageCount;
            int current = Math.Min(Math.Max(CurrentPageIndex, 1), count);

            string info = CustomInfoHTML;
            if (info.Length > 0)
            {
                info = info.Replace("%CurrentPageIndex%", current.ToString(CultureInfo.InvariantCulture))
                           .Replace("%PageCount%", count.ToString(CultureInfo.InvariantCulture))
                           .Replace("%RecordCount%", RecordCount.ToString(CultureInfo.InvariantCulture))
                           .Replace("%PageSize%", PageSize.ToString(CultureInfo.InvariantCulture));
                writer.Write("<span class=\"pagerinfo\">");
                writer.Write(info);
                writer.Write("</span> ");
            }

            RenderLink(writer, 1, "首页", current > 1);
            RenderLink(writer, current - 1, "上一页", current > 1);

            int first = Math.Max(1, current - NumericButtonCount / 2);
            int last = Math.Min(count, first + NumericButtonCount - 1);
            first = Math.Max(1, last - NumericButtonCount + 1);
            if (first > 1)
            {
                RenderLink(writer, first - 1, "...", true);
            }
            for (int i = first; i <= last; i++)
            {
                if (i == current)
                {
                    writer.Write("<span class=\"current\" style=\"font-weight:bold\">" + i.ToString(CultureInfo.InvariantCulture) + "</span> ");
                }
                else
                {
                    RenderLink(writer, i, i.ToString(CultureInfo.InvariantCulture), true);
                }
            }
            if (last < count)
            {
                RenderLink(writer, last + 1, "...", true);
            }

            RenderLink(writer, current + 1, "下一页", current < count);
            RenderLink(writer, count, "尾页", current < count);
        }

        private void RenderLink(HtmlTextWriter writer, int page, string text, bool enabled)
        {
            if (!enabled || Page == null)
            {
                writer.Write("<span class=\"disabled\">" + HttpUtility.HtmlEncode(text) + "</span> ");
                return;
            }
            string href = Page.ClientScript.GetPostBackClientHyperlink(this, page.ToString(CultureInfo.InvariantCulture), true);
            writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(href) + "\">" + HttpUtility.HtmlEncode(text) + "</a> ");
        }
    }
}
