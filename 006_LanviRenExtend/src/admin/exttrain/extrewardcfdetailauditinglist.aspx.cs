/*
 * Lists reward detail records for auditing. Page settings are refreshed on every request, and the
 * filter dropdowns are filled only on the first load. BindRepeater copies the current filter and
 * pager values into Md, queries DetailS and feeds the returned rows to the repeater and pager.
 * Search, paging and delete all lead back to BindRepeater, so whatever filter is in the controls
 * is reapplied each time.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

using Us.BLL;
using Us.BLL.Extend.exttrain;

using Us.Entity;
using Us.Entity.Extend;

using Us.FrameWork;


using Us.FrameWork.WebTools;

namespace LanviRen.Extend.admin.exttrain
{
    public partial class extrewardcfdetailauditinglist : LanviRen.Extend.admin.exttrain.BasePageRewardDetail
    {
        /// <summary>
        /// Md serves as the filter object, and its fields are overwritten on every BindRepeater
        /// call.
        /// </summary>
        TB_ExtRewardDetailService DetailS = new TB_ExtRewardDetailService();
        TB_ExtRewardDetail Md = new TB_ExtRewardDetail();

        protected void Page_Load(object sender, EventArgs e)
        {
            #region 列表初始化
            pDefault.sSize = "20";

            pDefault.sTInfo = "报送出国留学信息及审批登记管理(审核)";
            pDefault.sAddUrl = "extrewardcfdetailmanager.aspx";

            pDefault.sExcelTitle = "";
            pDefault.sExcelValue = "";

            // The table name is the entity's runtime type name, and UsDeleteList later receives
            // it.
            pDefault.sTName = Md.GetType().Name;

            pDefault.sEditUrl = pDefault.sAddUrl;
            #endregion

            // Filling the controls on postbacks would reset the user's selections, because view
            // state already restores them.
            if (!Page.IsPostBack)
            {
                UsToolsInitDepartmentInfo(drpSkyDID);

                UsShowDefaultInfo();

                SkyIsGoFunction(Us.Entity.SkyRegisterModel.奖惩管理系统31);

                // drpRID is filled for BaseRewardType2, and drpRewardType is preset to that same
                // value.
                UsToolsInitExtReward(drpRID, true, BaseRewardType2);             
                UsToolsDrpSetDefaultValue(drpRewardType, BaseRewardType2);

                BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            Md.sRID = drpRID.SelectedItem.Value.ToString();
            // Typed text is passed through UsToolsBadCharSQL before it enters the filter, while
            // dropdown values are used as they are.
            Md.sRDName = UsToolsBadCharSQL(txtRDName.Text.Trim());
            Md.sRewardType = drpRewardType.SelectedItem.Value.ToString();
            Md.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            Md.sUserName = UsToolsBadCharSQL(txtUserName.Text.Trim());
            Md.sWFState = drpWFState.SelectedItem.Value.ToString();

            Md.sSkyDID = drpSkyDID.SelectedItem.Value.ToString();
            Md.sSkyCID = drpSkyCID.SelectedItem.Value.ToString();

            Md.sIsDel = drpYesNo.SelectedItem.Value.ToString();

            Md.sCreateBy = LoginUserInfo.sUserID;

            PaginationPage PP = new PaginationPage();
            PP.iPageIndex = Pager.CurrentPageIndex;
            PP.iPageSize = Pager.PageSize;

            this.SkySortInit(ref PP);

            int i = DetailS.GetListWF(Md, ref PP);
            // The repeater and pager are updated only when GetListWF returns 0; any other value
            // rebinds nothing.
            if (i == 0)
            {
                Pager.RecordCount = PP.iRecordCount;

                rptInfo.DataSource = PP.dt;
                rptInfo.DataBind();

                // The generated SQL is kept in ViewState across postbacks.
                this.ViewState["sSQL"] = PP.sSQL;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, this method only resets the page index and does not
            // call BindRepeater.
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
            LinkButton btn = (LinkButton)sender;

            // IDs are compared in lower case, so the control LnkBAdd matches "lnkbadd".
            string sbID = btn.ID.ToLower();

            int iPageIndex = Pager.CurrentPageIndex;

            switch (sbID)
            {
                //添加
                case "lnkbadd":
                    // An empty add URL skips the redirect.
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl); //新增修改页面
                    }
                    break;
                //修改
                case "lnkbedit":
                    break;
                //删除
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                //导出
                case "lnkbexcel":

                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                default:
                    break;
            }
        }

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The rows are removed using the items in rptInfo, and the list is then rebound so the
            // deleted rows drop out.
            UsDeleteList(FuncID.SF0013100, sTName, sLogInfo, rptInfo);

            BindRepeater();
        }

        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The class dropdown is reloaded for the newly chosen department.
            this.UsToolsInitClassByDeptID(drpSkyCID, this.drpSkyDID.SelectedItem.Value);
        }
    }
}
