/*
 * Lists outbound order headers (TB_ExtBookOutMain) with search, paging, delete and Excel export.
 * Page_Load fills pDefault with the title, add/edit URL, Excel header and table name, which the
 * shared BasePageV5 helpers read. BindRepeater copies the search controls into EntityM as filters
 * and asks the service for one page into a PaginationPage. On success it binds the repeater and
 * keeps the query in ViewState. Search, page changes and delete all end by calling BindRepeater
 * again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.Entity;
using Us.FrameWork;
using Us.BLL;
using Us.Entity.Extend;
using Us.FrameWork.WebTools;
using Us.BLL.Extend.extbook;
namespace LanviRen.Extend.admin.extbook
{
    /// <summary>
    /// 页面功能 extbookoutmainlist 页面 列表显示与搜索 －模块 extbook
    /// 页面文件 extbook/extbookoutmainlist.aspx
    /// </summary>	
    public partial class extbookoutmainlist : BasePageV5
    {
        #region 函数定义
        Us.Entity.Extend.TB_ExtBookOutMain EntityM;
        Us.BLL.Extend.extbook.TB_ExtBookOutMainService BLLManager;
        #endregion

        #region 初始化
        public extbookoutmainlist()
        {
            BLLManager = new Us.BLL.Extend.extbook.TB_ExtBookOutMainService();
            EntityM = new TB_ExtBookOutMain();
        }
        #endregion
        #region 模板函数
        /// <summary>
        /// 页面初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "P";
            pDefault.sTInfo = "图书出库登记";
            pDefault.sAddUrl = "extbookoutmainmanager.aspx";
            pDefault.sExcelTitle = "图书出库登记";
            // Comma-separated column titles passed with sExcelTitle to UsExcelDataTable when the
            // Excel link is clicked.
            pDefault.sExcelValue = "出库单号,出库项目,出库类型(0团队/1单项),安排部门iD,项目主任,联系电话,工作流程任务单iD,工作流程任务单状态(未登记/进行中/已审批/修改中/已作废),出库时间,查看附件,登记人,登记时间,登记IP,登记计算机,备注"; //Excel文件Head导航	
            // The entity class name, used as the table name when rows are deleted.
            pDefault.sTName = EntityM.GetType().Name;
            // Editing opens the same manager page, which switches to edit mode when an iID query
            // value is present.
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                BindRepeater();//绑定显示列表
            }
        }

        #endregion

        #region 列表显示与搜索
        protected override void BindRepeater()
        {
            #region 搜索条件处理
            // Free-text filters pass through UsToolsBadCharSQL; dropdown values are copied as they
            // are.
            EntityM.sBSID = UsToolsBadCharSQL(txtBSID.Text.Trim());
            EntityM.sBSName = UsToolsBadCharSQL(txtBSName.Text.Trim());
            EntityM.sBSType = drpBSType.SelectedItem.Value.ToString();
            EntityM.sSkyDID = UsToolsBadCharSQL(txtSkyDID.Text.Trim());
            EntityM.sBSUser = UsToolsBadCharSQL(txtBSUser.Text.Trim());
            EntityM.sBSUserTel = UsToolsBadCharSQL(txtBSUserTel.Text.Trim());
            EntityM.sBSState = drpBSState.SelectedItem.Value.ToString();
            EntityM.sWFState = drpWFState.SelectedItem.Value.ToString();


            #endregion 搜索条件处理
            #region 绑定排序约束条件
            Us.FrameWork.PaginationPage pageCur = new Us.FrameWork.PaginationPage();
            // GetList receives this object by ref and fills its dt, iRecordCount and sSQL for the
            // requested page.
            pageCur.iPageIndex = Pager.CurrentPageIndex;
            pageCur.iPageSize = Pager.PageSize;
            SkySortInit(ref pageCur); //绑定排序约束条件
            #endregion
            int i = BLLManager.GetList(EntityM, ref pageCur);
            #region 验证提示信息
            // On any non-zero result the repeater and pager keep their previous contents.
            if (i == 0)
            {
                Pager.RecordCount = pageCur.iRecordCount;
                rptInfo.DataSource = pageCur.dt;
                rptInfo.DataBind();
                // Keeps the query behind the shown list in ViewState under GV.sSessionSQL.
                this.ViewState[GV.sSessionSQL] = pageCur.sSQL;
            }
            #endregion 验证提示信息
        }

        #endregion

        #region 按钮操作
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, the pager is reset to page 1 rather than rebinding
            // the current page with the new filters.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }

        /// <summary>
        /// 新增、删除、导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            #region 获取页面选项
            LinkButton btn = (LinkButton)sender;
            // The clicked link's ID, lowercased, selects the action from the SkyLnkID constants;
            // an ID matching no case does nothing.
            string sCmd = btn.ID.ToLower();
            int iCPage = Pager.CurrentPageIndex;//获取所在当前分页页数
            #endregion
            switch (sCmd)
            {
                case SkyLnkID.Add:
                    // Add redirects only when an add URL is configured.
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case SkyLnkID.Delete:
                    UsDeleteList();
                    break;

                case SkyLnkID.Excel:
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;

            }
        }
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
            // The base method deletes the rows selected in rptInfo and writes the log; rebinding
            // afterwards removes them from the list.
            base.UsDeleteList(FuncID.ExtBook, sTName, sLogInfo, rptInfo);//更新日志和删除
            BindRepeater();
        }

        #endregion
    }
}
