/*
 * Admin list page for public messages. It filters by title, IP, name, phone, email, reply state
 * and course, and shows one page of rows in a repeater with a pager. Page_Load sets the list
 * settings in pDefault on every request. Only on the first request does it fill the course list,
 * lock it to a given PID and bind. Search, page changes and deletes all rebind through
 * BindRepeater, which rebuilds the filter from the current controls each time. The four link
 * buttons share one handler that picks its action from the button ID.
 */
using System;

namespace LanviRen.Extend.admin.extjpcourse
{
    public class extmessagelist : BasePageV5
    {
        Us.BLL.Extend.extjpcourse.TB_ExtMessageService pBLL = new Us.BLL.Extend.extjpcourse.TB_ExtMessageService();

        Us.Entity.Extend.TB_ExtMessage pRow = new Us.Entity.Extend.TB_ExtMessage();

        /*业务分类别设置 开始*/
        public string sPCourseID = "";

        public string sPCourseName = "";

        /*栏目设置 结束*/

        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.TextBox txtMTitle;
        protected System.Web.UI.WebControls.TextBox txtMIP;
        protected System.Web.UI.WebControls.TextBox txtMUserName;
        protected System.Web.UI.WebControls.TextBox txtMUserTel;
        protected System.Web.UI.WebControls.TextBox txtMUserEmail;
        protected System.Web.UI.WebControls.DropDownList drpMIsReplay;
        protected System.Web.UI.WebControls.DropDownList drpCourseID;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.LinkButton LnkBAdd;
        protected System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected System.Web.UI.WebControls.Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        /// <summary>
        /// pDefault is set before the postback check, so delete and Excel export on later postbacks
        /// still have the table name, title and column lists.
        /// </summary>
        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
            pDefault.sSize = "30";//以下是设置列表信息
            pDefault.sTInfo = "公共留言";
            pDefault.sAddUrl = "extmessagemanager.aspx";
            // Titles here and field names in sExcelValue pair up by position, ten each; a new
            // column must go into both at the same place.
            pDefault.sExcelTitle = "编号,业务类别,留言标题,留言内容,留言会员,联系电话,联系Email,留言IP,是否回复,回复内容";//标题用,号分开
            pDefault.sExcelValue = "iRowID,sCourseID,sMTitle,sMInfo,sMUserName,sMUserTel,sMUserEmail,sMIP,sMIsReplay,sMReplayInfo";//标题用,号分开 对应数据库的字段名称
            /***************************************************/

            pDefault.sTName = pRow.GetType().Name;

            //---判断自定义部分
            this.pDefault.sEditUrl = this.pDefault.sAddUrl;
            //---判断自定义部分

            if (!this.Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                this.UsToolsInitExtJPCourse(drpCourseID, true);

                //初始化业务类别参数
                this.sPCourseID = this.Request.Params["PID"] ?? "";
                this.sPCourseName = this.Request.Params["PName"] ?? "";

                if (!string.IsNullOrEmpty(sPCourseID))
                {
                    this.drpCourseID.Enabled = false;
                    this.UsToolsDrpSetDefaultValue(drpCourseID, this.sPCourseID);
                }

                // Binding comes after the PID selection, so the first list shown is already
                // filtered to that course.
                this.BindRepeater();
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        protected override void BindRepeater()
        {
            // Each text filter is trimmed and passed through UsToolsBadCharSQL into the entity
            // used as the query filter; an empty box gives an empty filter value.
            this.pRow.sMTitle = this.UsToolsBadCharSQL(txtMTitle.Text.Trim());
            this.pRow.sMIP = this.UsToolsBadCharSQL(txtMIP.Text.Trim());
            this.pRow.sMUserName = this.UsToolsBadCharSQL(txtMUserName.Text.Trim());
            this.pRow.sMUserTel = this.UsToolsBadCharSQL(txtMUserTel.Text.Trim());
            this.pRow.sMUserEmail = this.UsToolsBadCharSQL(txtMUserEmail.Text.Trim());
            // Reply state and course come from the selected items of the drop-downs, which are
            // filled on the first request.
            this.pRow.sMIsReplay = this.drpMIsReplay.SelectedItem.Value.ToString();
            this.pRow.sCourseID = this.UsToolsBadCharSQL(drpCourseID.SelectedItem.Value);
            // Page index and size come from the pager, and SkySortInit adds the sort settings
            // before the query runs.
            Us.FrameWork.PaginationPage pagList = new Us.FrameWork.PaginationPage();
            pagList.iPageIndex = this.Pager.CurrentPageIndex;
            pagList.iPageSize = this.Pager.PageSize;
            this.SkySortInit(ref pagList);

            int iRet = this.pBLL.GetList(this.pRow, ref pagList);
            // When GetList returns non-zero, the pager and repeater keep what they showed before.
            if (iRet == 0)
            {
                this.Pager.RecordCount = pagList.iRecordCount;
                this.rptInfo.DataSource = pagList.dt;
                this.rptInfo.DataBind();
                // The SQL text returned with the page is kept in view state under "Sort".
                this.ViewState["Sort"] = pagList.sSQL;
            }
        }

        /// <summary>
        /// 查询按键
        /// </summary>
        protected void btnSearch_Click(Object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage returns true, the pager is moved to page 1 instead of binding
            // here; otherwise the current page is rebound with the new filter.
            if (this.UsIsMoveFirstPage())
            {
                this.Pager.CurrentPageIndex = 1;
            }
            else
            {
                this.BindRepeater();
            }
        }

        /// <summary>
        /// 增加，修改，删除按键
        /// </summary>
        protected void SkyLnkBAMD_Click(System.Object sender, System.EventArgs e)
        {
            // Actions are keyed on the lower-cased control ID, so renaming a link button changes
            // which case it runs.
            System.Web.UI.WebControls.LinkButton btn = ((System.Web.UI.WebControls.LinkButton)(sender));
            string sCommandName = btn.ID.ToLower();

            switch (sCommandName)
            {
                case "lnkbadd":
                    // Redirects to the add page only when an add URL is set.
                    if (pDefault.sAddUrl != "")
                    {
                        this.Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    this.UsDeleteList();
                    break;
                case "lnkbexcel":
                    // Export uses the paired title and field lists set in Page_Load together with
                    // the page title.
                    this.UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, this.pDefault.sTInfo);
                    break;
            }
        }

        /// <summary>
        /// 绑定列表
        /// </summary>
        protected void Pager_PageChanged(System.Object sender, System.EventArgs e)
        {
            this.BindRepeater();
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        protected void UsDeleteList()
        {
            // Passes the table name and title from pDefault to the overload below.
            this.UsDeleteList(this.pDefault.sTName, this.pDefault.sTInfo);
        }

        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Rebinding after the delete removes the deleted rows from the list shown.
            this.UsDeleteList(0, sTName, sLogInfo, this.rptInfo);
            this.BindRepeater();
        }
    }
}
