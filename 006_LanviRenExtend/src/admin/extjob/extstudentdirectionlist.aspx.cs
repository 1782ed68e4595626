/*
 * Lists student direction records in a paged repeater with add, delete and Excel export actions.
 * The list is filtered by text fields and by department, professional, class and salary dropdowns.
 * Page_Load fills pDefault on every request; on the first load it also applies the role rules,
 * fills the department list and binds page one. Changing the department refills the class and
 * professional lists for that department. The search, pager and delete paths all rebind through
 * BindRepeater.
 */
using System;
using System.Data.SqlClient;
using Us.FrameWork;
using Us.BLL.Extend.extjob;
using System.Web;
using System.Web.UI;

using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extjob
{
    public partial class extstudentdirectionlist : BasePageV5
    {
        TB_ExtStudentDirectionService TBExtStudentDirectionService = new TB_ExtStudentDirectionService();
        Us.Entity.Extend.TB_ExtStudentDirection TBExtStudentDirection = new Us.Entity.Extend.TB_ExtStudentDirection();
        
        

        protected void Page_Load(object sender, EventArgs e)
        {
            // pDefault is set on postbacks as well, because the delete and Excel handlers read its
            // table name, info text and Excel keys.
            pDefault.sSize = eCf.Key("SkySize");
            pDefault.sTInfo = eCf.Key("UsInfo_TB_ExtStudentDirectionList");
            pDefault.sAddUrl = eCf.Key("UsUrl_TB_ExtStudentDirectionList");
            pDefault.sExcelTitle = eCf.Key("UsInfo_TB_ExtStudentDirectionExcelTitle");
            pDefault.sExcelValue = eCf.Key("UsInfo_TB_ExtStudentDirectionExcelValue");
            pDefault.sTName = TBExtStudentDirection.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
            
            if (!Page.IsPostBack)
            {
                
                UsShowDefaultInfo();

                UsToolsDrpSetDefaultValue(drpWNature, eCf.Key("Work_exist"));

                // Institute users get the user-ID filter fixed to their own ID and disabled, so
                // each later bind returns only their records.
                if (LoginUserInfo.sRoleID == eCf.Key("Key_Institute"))
                {
                    txtUserID.Text = LoginUserInfo.sUserID;
                    txtUserID.Enabled = false;
                }

                // The department list is filled before the first bind because BindRepeater reads
                // drpSkyDID's selected value.
                UsToolsInitDepartmentInfo(drpSkyDID);
                BindRepeater();
            }
        }

        #region 分页控件事件

        protected override void BindRepeater()
        {
            TBExtStudentDirection.sDNumber = UsToolsBadCharSQL(txtDNumber.Text.Trim());
            TBExtStudentDirection.sUserName = UsToolsBadCharSQL(txtUserName.Text.Trim());
            TBExtStudentDirection.sCName = UsToolsBadCharSQL(txtCName.Text.Trim());
            TBExtStudentDirection.sJName = UsToolsBadCharSQL(txtJName.Text.Trim());
            TBExtStudentDirection.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            // SelectedItem is null on a dropdown with no items, so the department, professional,
            // class and salary lists each need at least one item before any bind.
            TBExtStudentDirection.sSkyDID = drpSkyDID.SelectedItem.Value.ToString();
            TBExtStudentDirection.sSkyPID = drpSkyPID.SelectedItem.Value.ToString();
            TBExtStudentDirection.sSkyCID = drpSkyCID.SelectedItem.Value.ToString();
            TBExtStudentDirection.sWSalary = drpWSalary.SelectedItem.Value.ToString();
            // Department users are scoped to their department ID on every bind, in addition to any
            // department chosen in drpSkyDID.
            if (LoginUserInfo.sRoleID == eCf.Key("Key_Department"))
            {
                TBExtStudentDirection.iCID = LoginUserInfo.sPUserDepartmentID;
            }
            PaginationPage PageInfo = new PaginationPage();
            PageInfo.iPageIndex = Pager.CurrentPageIndex;
            PageInfo.iPageSize = Pager.PageSize;
            SkySortInit(ref PageInfo);
            // Only a result of 0 refreshes the pager count and the rows and saves the query SQL in
            // ViewState under PageSql.
            int iR = TBExtStudentDirectionService.GetList(TBExtStudentDirection, ref PageInfo);
            if (iR == 0)
            {
                Pager.RecordCount = PageInfo.iRecordCount;
                rptInfo.DataSource = PageInfo.dt;
                rptInfo.DataBind();
                ViewState[eCf.Key("PageSql")] = PageInfo.sSQL;
            }
        }

        #endregion

        #region 查询
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage returns true, only the page index is reset to 1 here and this
            // branch makes no BindRepeater call.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        #endregion

        #region 增加、删除、导出V4

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            System.Web.UI.WebControls.LinkButton BtnH = (System.Web.UI.WebControls.LinkButton)sender;
            // The shared handler dispatches on the lowercased button ID, so LnkBDelete matches
            // "lnkbdelete".
            string sBtnID = BtnH.ID.ToLower();
            int iCurrentPageIndex = Pager.CurrentPageIndex;
            switch (sBtnID)
            {
                //增加
                case "lnkbadd":
                    // With an empty add URL, the add button does nothing.
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                //编辑
                case "lnkbedit":
                    break;
                //删除
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                //Excel导出
                case "lnkbexcel":
                    //以Excel导出;  流导出
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;

            }
        }
        #endregion

        #region 分页控件
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        #endregion
        #region 自定义函数


        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            UsDeleteList(FuncID.UpdateUserDelByID, sTName, sLogInfo, rptInfo);
            // Rebinding after the delete makes the shown page reflect the removed rows.
            BindRepeater();

        }

        #endregion

        #region 数据联动

        /// <summary>
        /// Cascade for the department dropdown. The class list is reloaded for the chosen
        /// department. The professional list is then reset through UsToolsInitSkyProfessional,
        /// which runs before UsToolsInitProfessional refills it for the same department.
        /// </summary>
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
            UsToolsInitSkyProfessional(drpSkyPID, true);
            UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value);
        }

        #endregion
    }
}
