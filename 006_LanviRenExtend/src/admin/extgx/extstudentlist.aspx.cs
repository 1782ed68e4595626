/*
 * Lists student records in a repeater with a pager, filtered by three text boxes and several
 * dropdowns, with add, delete and Excel export actions. Page_Load sets the shared pDefault values
 * on every request and fills the lookup lists only on the first one. Searching, paging and
 * deleting all re-run BindRepeater, which builds the filter entity and asks
 * ExtStudentService.GetList for one page.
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
    public partial class extstudentlist : BasePageV5
    {
        private ExtStudentService bllInfo = new ExtStudentService();
        private SkyStudent _Entity = new SkyStudent();

        protected void Page_Load(object sender, EventArgs e)
        {
            //栏目和页面大小和表信息
            pDefault.sSize = "10";
            pDefault.sTInfo = "学生列表";
            // Because this URL is not empty, the lnkbadd branch redirects here, and editing uses
            // the same page.
            pDefault.sAddUrl = "/admin/student/studentmanage.aspx";
            pDefault.sExcelTitle = "学号|姓名|院系|专业|班级|毕业去向";
            pDefault.sExcelValue = "SUserID|SName|SkyDID|SkyPID|SkyCID|SGraduateState";
            pDefault.sTName = _Entity.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

             //在首次加载时执行哪些方法?
             if (!Page.IsPostBack)
             {
                 UsShowDefaultInfo();
                 this.UsToolsInitSShengyuandi(drpSShengyuandi, true);
                 UsToolsInitDepartmentInfo(drpSkyDID);
                 BindRepeater();
             }
   
        }

        protected override void BindRepeater()
        {
            // Only the free-text filters pass through UsToolsBadCharSQL; the dropdown values below
            // are copied as selected.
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
            _Entity.sSDNote = drpSDNote.SelectedItem.Value;
            _Entity.sSPic = drpSPic.SelectedItem.Value;

            //初始化分页参数,并调用方法实现该页数据绑定
            Us.FrameWork.PaginationPage pPage = new Us.FrameWork.PaginationPage();
            pPage.iPageIndex = this.Pager.CurrentPageIndex;
            pPage.iPageSize = this.Pager.PageSize;
            // Sort settings are applied after the paging values and before GetList reads pPage.
            SkySortInit(ref pPage);

            //在这里实现查询的方法
            int iFlag = bllInfo.GetList(_Entity, ref pPage);
            if (iFlag == 0)
            {
                this.Pager.RecordCount = pPage.iRecordCount;
                this.rptInfo.DataSource = pPage.dt;
                this.rptInfo.DataBind();

                //将查询数据库的SQL存在ViewState_SkyInfo里面
                this.ViewState[SkyInfo.ViewState_SkyInfo] = pPage.sSQL;
            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage returns true the index is reset to 1 and this handler returns
            // without calling BindRepeater itself; otherwise the current page is rebound with the
            // new filters.
            if (UsIsMoveFirstPage()) { this.Pager.CurrentPageIndex = 1; return; }
            else
            {
                this.BindRepeater();
            }
        }
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lBtn = (LinkButton)sender;
            // Dispatch is on the lowercased control ID, so LnkBDelete matches "lnkbdelete"; an ID
            // with no case does nothing.
            string sLowerID = lBtn.ID.ToLower();
            int iCurrentPageIndex = this.Pager.CurrentPageIndex;

            //添加按钮
            switch (sLowerID)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "") { Response.Redirect(pDefault.sAddUrl); }
                    return;
                // The lnkbaddmul and lnkbedit branches do no server-side work.
                case "lnkbaddmul":
                    break;
                case "lnkbedit":
                    //批量修改。在这么返回一些批量修改的方法
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    return;
                case "lnkbexcel":
                    // The export uses the paired title and field strings from Page_Load and does
                    // not rebind the repeater.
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
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            UsDeleteList(FuncID.批量删除, sTName, sLogInfo, rptInfo);
            // Rebinding after the delete drops the removed rows and refreshes the pager's record
            // count.
            BindRepeater();
        }
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value); 

            // This call and the next both fill drpSkyPID, in this order; the second uses the
            // selected department value.
            UsToolsInitSkyProfessional(this.drpSkyPID, true);
            base.UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value);
        }
    }
}
