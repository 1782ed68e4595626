/*
 * Lists student profiles in a paged repeater, filtered by department, user ID, name and sex, with
 * add, delete and Excel export actions. For any role other than "root", the user-ID filter is
 * prefilled with the logged-in user's ID and locked. Each search, page change and delete goes back
 * through BindRepeater.
 */
using System;
using LanviRen.Extend;
using Us.Entity;
using Us.FrameWork.WebTools;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extjob;
using System.Web.UI;
using Us.BLL.Extend;

namespace LanviRen.Extend.admin.extjob
{
    public partial class extstudentprofilelist : BasePageV5
    {
        TB_ExtStudentProfileService bll = new TB_ExtStudentProfileService();
        Us.Entity.Extend.TB_ExtStudentProfile model = new Us.Entity.Extend.TB_ExtStudentProfile();

        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "550";
            pDefault.sTInfo = "学生简历";
            pDefault.sAddUrl = "extstudentprofilemanager.aspx";
            // The seven headings and the seven aliases on the next line pair up by position; for
            // example, the first heading goes with sUserID.
            pDefault.sExcelTitle = "学号,姓名,专业,院系,性别,联系电话,学习经历";//英文逗号隔开，也可以数据库字段
            pDefault.sExcelValue = "sUserID,sUserName,sPName,sDName,sSex,sSPTel,sEducation";//英文逗号隔开，查询别名
            // The entity's type name is passed on as the table name when deleting.
            pDefault.sTName = model.GetType().Name;
            // Editing opens the same page as adding.
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                SkyIsGoFunction(Us.Entity.SkyRegisterModel.就业信息系统22);
               
                UsToolsInitDepartmentInfo(drpSkyDID);
                txtUserID.Text = LoginUserInfo.sUserID;
                // Only root may change the user-ID filter.
                if (LoginUserInfo.sRoleID != "root")
                {
                    txtUserID.Enabled = false;
                }
                UsShowDefaultInfo();
                BindRepeater();
            }
        }

        #endregion

        #region 查询绑定




        /// <summary>
        /// The filter model is built from the current control values and queried one page at a
        /// time. On a zero (success) return, the record count, rows and generated SQL are stored;
        /// on any other return, the previous list stays on screen.
        /// </summary>
        protected override void BindRepeater()
        {
            model.sSkyDID = drpSkyDID.SelectedItem.Value.ToString();
            model.sUserID =UsToolsBadCharSQL( txtUserID.Text.Trim());
            model.sUserName = UsToolsBadCharSQL(txtUserName.Text.Trim());
            model.sUserSex = drpUserSex.SelectedItem.Value.ToString();
            Us.FrameWork.PaginationPage pager = new Us.FrameWork.PaginationPage();
            pager.iPageIndex = Pager.CurrentPageIndex;
            pager.iPageSize = Pager.PageSize;
            // The sort settings are applied to the pager before the query runs.
            SkySortInit(ref pager);
          
          
                    int ornum = bll.GetList(model, ref pager);
         
            if (ornum == 0)
            {
                Pager.RecordCount = pager.iRecordCount;
                this.rptInfo.DataSource = pager.dt;
                this.rptInfo.DataBind();

                ViewState["sSQL"] = pager.sSQL;
            }
        }

        #region 按钮行为
        /// <summary>
        /// 查询
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When the page must reset, only the index is set and nothing is rebound here;
            // otherwise the list is rebound at the current page.
            if (this.UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                this.BindRepeater();
            }
        }
        /// <summary>
        /// 列表增删改
        /// </summary>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnk = (LinkButton)sender;
            // Actions are chosen by the lower-cased ID of the clicked LinkButton; "lnkbedit" and
            // unknown IDs do nothing.
            string commandName = lnk.ID.ToLower();
            int ornum = Pager.CurrentPageIndex;
            switch (commandName)
            {
                case "lnkbadd":
                    if (!String.IsNullOrEmpty(pDefault.sAddUrl))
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
                    this.UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// page控件重定义
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            this.BindRepeater();
        }
        #endregion
        #endregion

        #region 删除
        protected void UsDeleteList()
        {
            // The entity type name and the page title feed the shared delete routine.
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        /// <summary>
        /// 删除
        /// </summary>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Rows selected in rptInfo are deleted and logged under the 在线实习 function ID, then the
            // list is rebound so removed rows disappear.
            UsDeleteList(Us.FrameWork.FuncID.在线实习, sTName, sLogInfo, this.rptInfo);
            BindRepeater();
        }
        #endregion

        #region 下拉框行为
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the class list follows the department here; this page has no professional list.
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }
        #endregion
    }
}
