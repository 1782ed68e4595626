/*
 * Lists company records in a paged repeater, filtered by the search fields, and sends add, delete
 * and Excel export through one link handler. The pDefault settings are set on every request and
 * read later by the export, delete and add paths. On first load, a user whose role is "JS003" is
 * redirected to the edit page for their own department ID instead of seeing the list. BindRepeater
 * builds the filter entity and the page request, and it runs again after search, paging and
 * delete.
 */
using System;
using System.Web.UI.WebControls;
using Us.Entity;
using Us.Entity.Extend;
using Us.FrameWork;
using Us.BLL.Extend.extjob;
using Wuqi.Webdiyer;

namespace LanviRen.Extend.admin.extjob
{
    public partial class extjobcompanylist : BasePageV5
    {
        private TB_ExtJobCompanyService companyService = new TB_ExtJobCompanyService();
        private TB_ExtJobCompany company = new TB_ExtJobCompany();
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "100% ";
            pDefault.sTInfo = "公司信息";
            pDefault.sAddUrl = "extjobcompanymanager.aspx";
            // Titles and values are paired by position, ten of each, so the first column, "公司名",
            // shows field sCName. Adding a column needs an entry in both lists.
            pDefault.sExcelTitle = "公司名,公司账号,联系人,电话,邮箱,公司规模（人数）,公司类型,行业领域,公司状态,信息审核";
            pDefault.sExcelValue = "sCName,sUserID,sCUser,sCTel,sCEmail,sCSScale,sCompanyType,sIndustry,sActive,sVerify";
            pDefault.sTName = company.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                SkyIsGoFunction(SkyRegisterModel.就业信息系统22);
                // Response.Redirect(string) ends the response, so this user never reaches the
                // binding below.
                if (LoginUserInfo.sRoleID == "JS003")//招聘企业
                {
                    Response.Redirect("extjobcompanymanager.aspx?m=" + LoginUserInfo.sPUserDepartmentID);
                }
                UsShowDefaultInfo();
                BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            // Each filter value passes through UsToolsBadCharSQL before it is set on the entity
            // handed to GetList.
            company.sCName = UsToolsBadCharSQL(txtCName.Text.Trim());
            company.sCUser = UsToolsBadCharSQL(txtCUser.Text.Trim());
            company.sCTel = UsToolsBadCharSQL(txtCTel.Text.Trim());
            company.sCEmail = UsToolsBadCharSQL(txtCEmail.Text.Trim());
            company.sCompanyType = UsToolsBadCharSQL(drpCompanyType.SelectedItem.Value);
            company.sCSScale = UsToolsBadCharSQL(drpCSScale.SelectedItem.Value);
            company.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            company.sActive = UsToolsBadCharSQL(drpActive.SelectedItem.Value);
            company.sVerify = UsToolsBadCharSQL(drpVerify.SelectedItem.Value);
            PaginationPage page = new PaginationPage();
            page.iPageIndex = Pager.CurrentPageIndex;
            page.iPageSize = Pager.PageSize;

            // The sort settings go into the page request before the query, so GetList receives
            // them.
            SkySortInit(ref page);
            int iReturn = companyService.GetList(company, ref page);
            // On a non-zero result the repeater and pager keep their previous binding.
            if (iReturn == 0)
            {
                Pager.RecordCount = page.iRecordCount;
                rptInfo.DataSource = page.dt;
                rptInfo.DataBind();
                // The query text is kept in ViewState under "sTableName" across postbacks.
                ViewState["sTableName"] = page.sSQL;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, only the page index is reset to 1, and no bind call
            // is made in this branch.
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
            LinkButton lnkButton = (LinkButton)sender;
            // Matching uses the lower-cased control ID, so LnkBAdd matches "lnkbadd".
            string sLnkID = lnkButton.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;
            switch (sLnkID)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit":
                    // The edit link takes no action here.
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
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
            // Rebinding after the delete refreshes the rows and the record count shown.
            UsDeleteList(FuncID.课程资源管理, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
    }
}
