/*
 * Shows training plans in a paged list filtered by ID, name, user name and two state drop-downs.
 * BindRepeater copies those inputs into a TB_ExtTrainPlan entity and passes it with a
 * PaginationPage to TB_ExtTrainPlanService.GetList. A zero result code binds the returned table
 * and sets the pager's record count. Page_Load sets the pDefault values used by the add redirect,
 * the Excel export and the delete routine. The search button, the pager and deletion each lead
 * back to BindRepeater.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Us.Entity;
using Us.BLL;
using Us.Entity.Extend;
using Us.BLL.Extend;
using Us.BLL.Extend.exttrain;
using Wuqi.Webdiyer;

namespace LanviRen.Extend.admin.exttrain
{
    public class exttrainplanlist : BasePageV5
    {
        /// <summary>
        /// Both objects live only as long as this page instance; the entity is overwritten with the
        /// filter values on every bind.
        /// </summary>
        Us.BLL.Extend.exttrain.TB_ExtTrainPlanService bllTB_ExtTrainPlan = 
new Us.BLL.Extend.exttrain.TB_ExtTrainPlanService();
        Us.Entity.Extend.TB_ExtTrainPlan modTB_ExtTrainPlan = new Us.Entity.Extend.TB_ExtTrainPlan();

        protected HtmlForm Form1;
        protected TextBox txtTrainID;
        protected TextBox txtTrainName;
        protected TextBox txtUserName;
        protected DropDownList drpTPState;
        protected DropDownList drpExtTPState;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected AspNetPager Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "338";
            pDefault.sTInfo = "培训列表";
            pDefault.sAddUrl = "exttrainplanmanager.aspx";
            // Seventeen titles and seventeen field names, in matching order; keep both lists the
            // same length when adding or removing a column.
            pDefault.sExcelTitle = "培训编号;计划则别;计划名称;开始时间;结束时间;计划时长;计划人数;TrainCType;报名开始时间;报名截止时间;备注;审核状态;审核人;审核时间;审核意见;培训人姓名;保存日期";
            pDefault.sExcelValue = "TrainID;TPType;TrainName;BeginTime;EndTime;TrainTime;TrainCount;TrainCType;SignBTime;SignETime;sInfo;TPState;AuditUid;AuditInfo;AuditDate;UserName;CreateDate";
            // Evaluates to "TB_ExtTrainPlan" and is later handed to the base delete as the table
            // name.
            pDefault.sTName = modTB_ExtTrainPlan.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

            // The list is bound here only on the first request; later rebinds come from search,
            // paging or delete.
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            modTB_ExtTrainPlan.sTrainID = UsToolsBadCharSQL(this.txtTrainID.Text.Trim());
            modTB_ExtTrainPlan.sTrainName = UsToolsBadCharSQL(this.txtTrainName.Text.Trim());
            modTB_ExtTrainPlan.sUserName = UsToolsBadCharSQL(this.txtUserName.Text.Trim());
            // Both drop-downs must contain at least one item, because SelectedItem is null on an
            // empty list and this line would throw.
            modTB_ExtTrainPlan.sTPState = this.drpTPState.SelectedItem.Value.ToString();
            modTB_ExtTrainPlan.sExtTPState = this.drpExtTPState.SelectedItem.Value.ToString();

            Us.FrameWork.PaginationPage pp = new Us.FrameWork.PaginationPage();
            pp.iPageIndex = Pager.CurrentPageIndex;
            pp.iPageSize = Pager.PageSize;
            // The page object is passed by ref so that SkySortInit can set its sort before GetList
            // reads it.
            SkySortInit(ref pp); //排序            

            int intBind = bllTB_ExtTrainPlan.GetList(modTB_ExtTrainPlan, ref pp);
            // Any non-zero code skips binding, so the pager count, the rows and UsPSQL stay as the
            // previous request left them.
            if (intBind == 0)
            {
                //数据绑定
                Pager.RecordCount = pp.iRecordCount;
                rptInfo.DataSource = pp.dt;
                rptInfo.DataBind();
                // Keeps the SQL of this bind in view state under UsPSQL, overwriting the previous
                // value.
                ViewState["UsPSQL"] = pp.sSQL;
            }

        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // A true result only resets the pager to page 1, without binding here; a false result
            // rebinds at the current page.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnkb = (LinkButton)sender;
            // Lower-casing the ID lets the cases match LnkBAdd, LnkBDelete and LnkBExcel; the edit
            // case and unknown IDs do nothing.
            string sID = lnkb.ID.ToLower();
            switch (sID)
            {
                case "lnkbadd":
                    // Page_Load sets this to exttrainplanmanager.aspx on every request, so the
                    // redirect is taken.
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }
        }

        protected void Pager_PageChanged(object sender, System.EventArgs e)
        {
            BindRepeater();
        }

        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Deletion is recorded under FuncID.exttrainplan, and the following bind refreshes the
            // rows and the count.
            base.UsDeleteList(Us.FrameWork.FuncID.exttrainplan, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
    }
}
