/*
 * Lists internal messages in a paged repeater filtered by six text boxes, and handles add, delete
 * and export. Page_Load sets the shared pDefault settings on every request but binds only on the
 * first. Search, paging and delete rebind through BindRepeater, which copies the filters into the
 * page entity and asks the service for one page.
 */
namespace LanviRen.Extend.admin.workflow
{
    //文件名：messagesendlist.cs
    //文件功能描述：站内信列表

    #region using

    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    //其他
    using Us.FrameWork;
    using Us.Entity.Extend;
    using Us.BLL.Extend.workflow;
    using Wuqi.Webdiyer;
    #endregion

    public class messagesendlist : BasePageV5
    {
        //数据库操作类
        private TB_MessageSendService tbService = new TB_MessageSendService();
        /// <summary>
        /// Reused as the filter object on each bind and recreated on every request.
        /// </summary>
        private TB_MessageSend entity = new TB_MessageSend();

        //页面控件
        protected HtmlForm Form1;
        protected TextBox txtMTID;
        protected TextBox txtMTTitle;
        protected TextBox txtUserTel;
        protected TextBox txtUserEmail;
        protected TextBox txtUserName;
        protected TextBox txtUserID;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected AspNetPager Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            //页面默认显示信息
            #region 页面默认显示信息
            pDefault.sSize = "160";
            pDefault.sTInfo = "站内信";
            pDefault.sAddUrl = "messagesendmanager.aspx";
            // Export headings, comma separated, with the field names semicolon separated below;
            // both hold 5 entries and end with a trailing separator.
            pDefault.sExcelTitle = "编号,标题,内容,接收人,发送时间,";
            pDefault.sExcelValue = "sMTID;sMTTitle;sMTInfo;sUserName;sSendTime;";
            // The type name TB_MessageSend is the table name handed to the delete path.
            pDefault.sTName = entity.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
            #endregion

            if (!Page.IsPostBack)
            {

                UsShowDefaultInfo();
                BindRepeater();
            }
        }


        //数据绑定
        protected override void BindRepeater()
        {
            #region 查询SQL拼接
            // Every filter box is trimmed and passed through UsToolsBadCharSQL before it becomes a
            // filter value.
            entity.sMTID = UsToolsBadCharSQL(txtMTID.Text.Trim());
            entity.sMTTitle = UsToolsBadCharSQL(txtMTTitle.Text.Trim());
            entity.sUserTel = UsToolsBadCharSQL(txtUserTel.Text.Trim());
            entity.sUserEmail = UsToolsBadCharSQL(txtUserEmail.Text.Trim());
            entity.sUserName = UsToolsBadCharSQL(txtUserName.Text.Trim());
            entity.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            #endregion

            #region 得到数据集
            Us.FrameWork.PaginationPage ppage = new Us.FrameWork.PaginationPage();
            ppage.iPageIndex = this.Pager.CurrentPageIndex;
            ppage.iPageSize = this.Pager.PageSize;

            //排序处理
            SkySortInit(ref ppage);
            // Only a return of 0 refreshes the pager count, the rows and the stored query;
            // otherwise the previous display stays.
            int num = tbService.GetList(entity, ref ppage);

            if (num == 0)
            {
                this.Pager.RecordCount = ppage.iRecordCount;
                rptInfo.DataSource = ppage.dt;
                rptInfo.DataBind();

                ViewState["sExcelSql"] = ppage.sSQL;
            }
            #endregion
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When this is true, the pager is reset to page 1 and this method binds nothing
            // itself; otherwise it rebinds at the current page.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }

        //事件总入口
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnkB = (LinkButton)sender;
            // The case comes from the clicked button's ID in lower case, so LnkBDelete maps to
            // lnkbdelete; edit clicks and unknown IDs do nothing.
            string sId = lnkB.ID.ToLower();
            int iPageIndex = this.Pager.CurrentPageIndex;

            switch (sId.ToLower())
            {
                case "lnkbadd":
                    #region 页面跳转
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    #endregion
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete":

                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;

                default:
                    break;
            }
        }

        //翻页
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        //删除
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // rptInfo is passed as the repeater whose rows the base method works on, and the
            // rebind afterwards shows the result.
            UsDeleteList(FuncID.Null, sTName, sLogInfo, rptInfo);

            BindRepeater();
        }

    }
}
