/*
 * Lists rewards in a paged, filterable table. The two text boxes and two drop-downs are copied
 * into a TB_ExtReward entity, which goes with a PaginationPage to TB_ExtRewardService.GetList. The
 * returned table fills the repeater, and the returned count sizes the pager. Page_Load fills the
 * shared pDefault settings on every request, and the add, delete and Excel actions read them later
 * in that same request. Search, paging and deletion all end in BindRepeater, so the filters are
 * read again from the controls each time the list is rebuilt.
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
    public class extrewardlist : BasePageV5
    {
        /// <summary>
        /// Created with each page instance, so once per request; the entity only carries the filter
        /// values of the current bind.
        /// </summary>
        Us.BLL.Extend.exttrain.TB_ExtRewardService bllTB_ExtReward = 
new Us.BLL.Extend.exttrain.TB_ExtRewardService();
        Us.Entity.Extend.TB_ExtReward modTB_ExtReward = new Us.Entity.Extend.TB_ExtReward();

        protected HtmlForm Form1;
        protected TextBox txtRID;
        protected TextBox txtRName;
        protected DropDownList drpRewardType;
        protected DropDownList drpRewardCType;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected AspNetPager Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "80";
            pDefault.sTInfo = "奖励列表";
            pDefault.sAddUrl = "extrewardmanager.aspx";
            // Titles and field names are two semicolon-separated lists of nine entries each, in
            // matching order; edit both together.
            pDefault.sExcelTitle = "奖励编号;奖励;奖励类型;奖励类别;奖励金额;奖励次数;本人是否获得;兑奖时间;兑奖单位";
            pDefault.sExcelValue = "RID;RName;RewardType;RewardCType;RewardMoney;RewardCount;IsGetOne;GetValiDate;RCompany";
            // The entity's class name, TB_ExtReward, which the delete routine receives as sTName.
            pDefault.sTName = modTB_ExtReward.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

            // Binding happens here only on the first request; postbacks rebuild the list through
            // the event handlers below.
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                // Runs once, before the first bind.
                SkyIsGoFunction(SkyRegisterModel.奖惩管理系统31);
                BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            modTB_ExtReward.sRID = UsToolsBadCharSQL(this.txtRID.Text.Trim());
            modTB_ExtReward.sRName = UsToolsBadCharSQL(this.txtRName.Text.Trim());
            // SelectedItem is null for a drop-down with no items, so both lists need at least one
            // item or these lines throw.
            modTB_ExtReward.sRewardType = this.drpRewardType.SelectedItem.Value.ToString();
            modTB_ExtReward.sRewardCType = this.drpRewardCType.SelectedItem.Value.ToString();
            Us.FrameWork.PaginationPage pp = new Us.FrameWork.PaginationPage();
            pp.iPageIndex = Pager.CurrentPageIndex;
            pp.iPageSize = Pager.PageSize;
            // SkySortInit receives the page object by ref and may change it before the query runs.
            SkySortInit(ref pp); //排序            

            int intBind = bllTB_ExtReward.GetList(modTB_ExtReward, ref pp);
            // Only return code 0 updates the pager, the repeater and the stored SQL; any other
            // code leaves the previously shown page and the earlier UsPSQL value in place.
            if (intBind == 0)
            {
                //数据绑定
                Pager.RecordCount = pp.iRecordCount;
                rptInfo.DataSource = pp.dt;
                rptInfo.DataBind();
                ViewState["UsPSQL"] = pp.sSQL;
            }

        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, only the page index is reset to 1 and no bind is
            // made here; otherwise the list is rebuilt at the current page with the new filters.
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
            // Dispatch uses the lower-cased control ID, so LnkBAdd matches "lnkbadd"; the edit
            // link and any unknown ID do nothing.
            string sID = lnkb.ID.ToLower();
            switch (sID)
            {
                case "lnkbadd":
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
            // Rebinding after the base delete keeps the repeater and the record count in step with
            // the remaining rows.
            base.UsDeleteList(Us.FrameWork.FuncID.extreward, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
    }
}
