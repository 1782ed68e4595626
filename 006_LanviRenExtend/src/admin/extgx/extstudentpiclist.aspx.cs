/*
 * Lists students with a picture filter and exports only ID, name and picture columns. It uses the
 * same filter set, ExtStudentService.GetList query and pager flow as the other student lists. The
 * multiple-add link gets a client-side click script on first load, while its server-side branch
 * does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.FrameWork;
using Us.Entity.Extend.GX;
using Us.BLL.Extend.extgx;
using LanviRen;

namespace LanviRen.Extend.admin.extgx
{
    public partial class extstudentpiclist : BasePageV5
    {
        private ExtStudentService bllInfo = new ExtStudentService();
        private SkyStudent _Entity = new SkyStudent();

        protected void Page_Load(object sender, EventArgs e)
        {
            //栏目和页面大小和表信息
            pDefault.sSize = "10";
            pDefault.sTInfo = "学生列表";
            pDefault.sAddUrl = "/admin/student/studentmanage.aspx";
            // Three titles pair by position with three field names after splitting on '|'; adding
            // a column means extending both strings.
            pDefault.sExcelTitle = "学号|姓名|图片";
            pDefault.sExcelValue = "SUserID|SName|SPic";
            pDefault.sTName = _Entity.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

            //在首次加载时执行哪些方法?
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                this.UsToolsInitSShengyuandi(drpSShengyuandi, true);
                UsToolsInitDepartmentInfo(drpSkyDID);
                // Control attributes are kept in view state, so adding this once on first load
                // keeps the script on later postbacks while view state is on.
                LnkBAddMul.Attributes.Add("OnClick", "OnaddmulClick();");
                BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            _Entity.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            _Entity.sUserName = UsToolsBadCharSQL(txtUserName.Text.Trim());
            _Entity.sSInd = UsToolsBadCharSQL(txtSInd.Text.Trim());
            _Entity.sSkyDID = drpSkyDID.SelectedItem.Value;
            _Entity.sSkyPID = drpSkyPID.SelectedItem.Value;
            _Entity.sSkyCID = drpSkyCID.SelectedItem.Value;
            _Entity.sSShengyuandi = drpSShengyuandi.SelectedItem.Value;
            _Entity.sSSex = drpSSex.SelectedItem.Value;
            _Entity.sSState = drpSState.SelectedItem.Value;
            _Entity.sUState2013 = drpUState2013.SelectedItem.Value;
            _Entity.sSPic = drpSPic.SelectedItem.Value;
            _Entity.sSDNote = drpSDNote.SelectedItem.Value;
            _Entity.sSZhengzhi = drpSZhengzhi.SelectedItem.Value;
            _Entity.sSNational = drpSNational.SelectedItem.Value;

            //初始化分页参数,并调用方法实现该页数据绑定
            Us.FrameWork.PaginationPage pPage = new Us.FrameWork.PaginationPage();
            pPage.iPageIndex = this.Pager.CurrentPageIndex;
            pPage.iPageSize = this.Pager.PageSize;
            SkySortInit(ref pPage);

            //在这里实现查询的方法
            int iFlag = bllInfo.GetList(_Entity, ref pPage);
            // The SQL is stored only on success, so after a failing query the ViewState entry
            // still holds the last good query.
            if (iFlag == 0)
            {
                // The pager derives its page count from this value, e.g. 45 records with a page
                // size of 10 give 5 pages.
                this.Pager.RecordCount = pPage.iRecordCount;
                this.rptInfo.DataSource = pPage.dt;
                this.rptInfo.DataBind();

                //将查询数据库的SQL存在ViewState_SkyInfo里面
                this.ViewState[SkyInfo.ViewState_SkyInfo] = pPage.sSQL;
            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            if (UsIsMoveFirstPage()) { this.Pager.CurrentPageIndex = 1; return; }
            else
            {
                this.BindRepeater();
            }
        }
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            // Shared handler for the toolbar links; the cast throws if it is wired to a control
            // that isn't a LinkButton.
            LinkButton lBtn = (LinkButton)sender;
            string sLowerID = lBtn.ID.ToLower();
            int iCurrentPageIndex = this.Pager.CurrentPageIndex;

            //添加按钮
            switch (sLowerID)
            {
                case "lnkbadd":
                    // The redirect runs only when sAddUrl is not empty; both outcomes leave the
                    // handler.
                    if (pDefault.sAddUrl != "") { Response.Redirect( pDefault.sAddUrl); }
                    return;
                case "lnkbaddmul":
                    break;
                case "lnkbedit":
                    //批量修改。在这么返回一些批量修改的方法
                    break;
                case "lnkbdelete":
                    // Deletes through the overloads below, which rebind once the delete is done.
                    UsDeleteList();
                    return;
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }
        }

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            this.BindRepeater();
        }
        protected void UsDeleteList()
        {
            // Passes the entity type name as the table name and the page caption as the log text.
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            UsDeleteList(FuncID.批量删除, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills the class list for the chosen department; the repeater keeps its rows until
            // the next search or page change.
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
            UsToolsInitSkyProfessional(this.drpSkyPID, true);
            base.UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value);
        }
    }
}
