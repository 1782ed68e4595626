/*
 * Searches student records by text and dropdown filters, shows one page at a time in a repeater
 * with a pager, and offers save, delete and Excel export on the rows. The first load, a search, a
 * page change, a save and a delete all end in BindRepeater. BindRepeater copies the filters into
 * _Entity, asks ExtStudentService.GetListState for the page and binds the result.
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
    public partial class extstudentgraduationsearchlist : BasePageV5
    {
        private ExtStudentService bllInfo = new ExtStudentService();
        /// <summary>
        /// Carries the filters to the service; its type name also becomes pDefault.sTName, the
        /// table name handed to the delete helper.
        /// </summary>
        private SkyStudent _Entity = new SkyStudent();

        protected void Page_Load(object sender, EventArgs e)
        {
            //栏目和页面大小和表信息
            pDefault.sSize = "10";
            pDefault.sTInfo = "毕业生列表";
            pDefault.sAddUrl = "";
            // Titles and field names are paired by position after splitting on '|', so the first
            // title heads the SUserID column; both strings must keep the same count and order, six
            // here.
            pDefault.sExcelTitle = "学号|姓名|院系|专业|班级|毕业去向";
            pDefault.sExcelValue = "SUserID|SName|SkyDID|SkyPID|SkyCID|SGraduateState";
            pDefault.sTName = _Entity.GetType().Name;
            // With sAddUrl empty the edit URL is empty too, and the lnkbadd branch below redirects
            // nowhere.
            pDefault.sEditUrl = pDefault.sAddUrl;

            //在首次加载时执行哪些方法?
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                this.UsToolsInitSShengyuandi(drpSShengyuandi, true);

                UsToolsInitDepartmentInfo(drpSkyDID);
                // Bound last because BindRepeater reads SelectedItem.Value from each dropdown, and
                // SelectedItem is null on a list with no items.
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
            // The pager's index and size pick the slice to fetch; the service writes iRecordCount,
            // dt and sSQL back into pPage through the ref parameter.
            pPage.iPageIndex = this.Pager.CurrentPageIndex;
            pPage.iPageSize = this.Pager.PageSize;
            SkySortInit(ref pPage);

            //在这里实现查询的方法
            int iFlag = bllInfo.GetListState(_Entity, ref pPage);
            // Only a flag of 0 updates the view; any other result leaves the repeater, the record
            // count and the stored SQL from the previous successful bind.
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
            if (UsIsMoveFirstPage()) { this.Pager.CurrentPageIndex = 1; return; }
            else
            {
                this.BindRepeater();
            }
        }
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lBtn = (LinkButton)sender;
            string sLowerID = lBtn.ID.ToLower();
            int iCurrentPageIndex = this.Pager.CurrentPageIndex;

            string sTips;
            //添加按钮
            switch (sLowerID)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "") { Response.Redirect(pDefault.sAddUrl); }
                    return;
                case "lnkbsave":         //保存删除        
                    // UsUpdateList works over the repeater's current rows and returns one message
                    // that is both shown and logged, and the rebind afterwards shows the saved
                    // state.
                    sTips = bllInfo.UsUpdateList(this.rptInfo);
                    this.UsToolMessage(sTips );
                    Log(FuncID.批量删除, sTips, null);
                    BindRepeater();
                    return;
                case "lnkbedit":
                    //批量修改。在这么返回一些批量修改的方法
                    return;
                case "lnkbdelete":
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
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            UsDeleteList(FuncID.批量删除, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The repeater is not rebound here, so the results only change on the next search or
            // page change.
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
            UsToolsInitSkyProfessional(this.drpSkyPID, true);
            base.UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value);
        }

        protected void rptInfo_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {}
    }
}
