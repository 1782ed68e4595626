/*
 * Lists the current login's exam score items whose sEESIsRight equals string-table entry 566, ten
 * per page, in the rptInfo repeater. On the first request Page_Load loads the shared page info and
 * then calls BindRepeater. BindRepeater reads page and docstatus from the request, cleans both,
 * fills the filter entity and asks the service for one page. sPage and sPageAll are public so the
 * markup can show the current page and the total count.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Runtime.CompilerServices;

using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.Entity;
using Us.Entity.Extend;
using Us.BLL;
using Us.BLL.Extend.extexam;

namespace LanviRen.Extend.vip.exam
{
    public class examerrorlist : BasePageV5
    {
        #region 变量定义
        TB_ExtExamScoreItemService c_TB_ExtExamScoreItemService = new TB_ExtExamScoreItemService();
        TB_ExtExamScoreItem enTB_ExtExamScoreItem = new TB_ExtExamScoreItem();
        /// <summary>
        /// Default page value, also used when the request has no page parameter.
        /// </summary>
        public string sPage = StringTable.StringLookup.GetString(7134);
        public string sPageAll = StringTable.StringLookup.GetString(7134);
        public string status = "";
        protected examusertop examusertop;
        protected Repeater rptInfo;
        protected examuserfoot examuserfoot;
        #endregion

        #region Page_Load(页面初始化)事件
        /// <summary>
        /// 功能：Page_Load(页面初始化)事件
        /// </summary>
        /// <param name="sender">发送者(控件)</param>
        /// <param name="e">发送参数</param>		
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                //加载页面模板
                base.UsShowDefaultInfo();
                //加载列表
                BindRepeater();
            }
        }
        #endregion

        #region BindRepeater(显示列表)方法
        /// <summary>
        /// 功能：BindRepeater(显示列表)方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void BindRepeater()
        {
            // Request.Params searches the query string, form, cookies and server variables, so
            // page may come from any of them.
            sPage = Request.Params["page"] ?? StringTable.StringLookup.GetString(7134);
            status = Request.Params["docstatus"] ?? "";
            //检查数据
            sPage = base.UsToolsMath_IsInt(sPage);
            status = base.UsToolsBadCharSQL(status);
            //基本
            enTB_ExtExamScoreItem.sCreateBy = LoginUserInfoRoleIDUserID();
            enTB_ExtExamScoreItem.sEESIsRight = StringTable.StringLookup.GetString(566);
            //分页(获得数据)
            PaginationPage p = new PaginationPage();
            // A page size of 10 with index 3 asks the service for the third block of ten rows.
            p.iPageIndex = Convert.ToInt32(sPage);
            p.iPageSize = 10;
            // GetList returns the rows and the total count through the ref parameter. On a return
            // of 0 the repeater is bound; on any other value it stays unbound and sPageAll keeps
            // its default.
            int iResult = c_TB_ExtExamScoreItemService.GetList(enTB_ExtExamScoreItem, ref p);
            //判断是否有正确的结果
            if (iResult == 0)
            {
                rptInfo.DataSource = p.dt;
                sPageAll = p.iRecordCount.ToString();
                rptInfo.DataBind();
            }
        }
        #endregion

    }
}
