/*
 * Admin list page for sign-up records. On first load it fills the type dropdown and binds one page
 * of records. Later searches, pager moves and link-button commands arrive as postbacks and go
 * through the same BindRepeater. BindRepeater copies the filter controls into the shared
 * TB_ExtSignUp entity, asks TB_ExtSignUpService for one page, and binds the rows to rptInfo and
 * the total to Pager. The pDefault settings are written on every request, before the postback
 * check, so the add, delete and Excel handlers can read them.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extsignup;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.signup
{
    /// <summary>
    /// extsignuplist
    /// </summary>
    public partial class extsignuplist : BasePageV5
    {
        /// <summary>
        /// Both fields are created for each page instance, so the filter entity starts empty on
        /// every request and BindRepeater refills it.
        /// </summary>
        TB_ExtSignUpService TB_ExtSignUpService = new TB_ExtSignUpService();
        TB_ExtSignUp TB_ExtSignUp = new TB_ExtSignUp();

        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "A4横排";
            pDefault.sTInfo = "管理员查看查询报名列表";
            pDefault.sAddUrl = "extsignupmanager.aspx";

            // The eight Excel titles line up by position with the eight column expressions on the
            // next line.
            pDefault.sExcelTitle = "编号,报名分类,用户姓名,电话,用户主页地址,状态,填表时间,备注";
            // Type and state codes become display text through subqueries that read val from
            // TB_ExtSignUp rows whose sTID names the lookup list. CONVERT style 120 writes the
            // date as yyyy-mm-dd hh:mi:ss.
            pDefault.sExcelValue = "iid,(select val from TB_ExtSignUp where sTID='extsignuptype' and sID=sSUTid),sUserName,sUserTel,sIP,(select val from TB_ExtSignUp where sTID='extSignState' and sID=sSUState),CONVERT(varchar,dWriteDate,120),sUserNote";

            pDefault.sTName = TB_ExtSignUp.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

            if (Page.IsPostBack)
            {
                return;
            }
            UsShowDefaultInfo();
            UsToolsInitSignUpType(drpSUTID, true);
            BindRepeater();
        }

        /// <summary>
        /// BindRepeater
        /// </summary>
        protected override void BindRepeater()
        {
            // Free-text filters are trimmed and passed through UsToolsBadCharSQL, while the
            // dropdown values are used as selected.
            TB_ExtSignUp.sSUID = UsToolsBadCharSQL(txtSUID.Text.Trim());
            TB_ExtSignUp.sUserName = UsToolsBadCharSQL(txtUserName.Text.Trim());
            TB_ExtSignUp.sUserTel = UsToolsBadCharSQL(txtUserTel.Text.Trim());
            TB_ExtSignUp.sSUState = drpSUState.SelectedItem.Value.ToString();
            TB_ExtSignUp.sSUTID = drpSUTID.SelectedItem.Value;

            Us.FrameWork.PaginationPage PageInfo = new Us.FrameWork.PaginationPage();
            PageInfo.iPageIndex = Pager.CurrentPageIndex;
            PageInfo.iPageSize = Pager.PageSize;

            // SkySortInit gets PageInfo by ref after the page index and size are set and before
            // GetList reads it.
            SkySortInit(ref PageInfo);

            // A return of 0 means success, and only then are the pager count, rows and SQL
            // updated; any other value rebinds nothing.
            int i = TB_ExtSignUpService.GetList(TB_ExtSignUp, ref PageInfo);
            if (i == 0)
            {
                Pager.RecordCount = PageInfo.iRecordCount;
                rptInfo.DataSource = PageInfo.dt;
                rptInfo.DataBind();
                // The SQL behind the current page is kept in ViewState so it is still available on
                // later postbacks.
                ViewState["sSQLExcel"] = PageInfo.sSQL;
            }
        }

        /// <summary>
        /// btnSearch
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, this handler only moves the pager back to page 1 and
            // does not call BindRepeater itself.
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
        /// LnkBAMD_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton MyLnkB = (LinkButton)sender;
            string sCmd = MyLnkB.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;

            // The command is the clicked LinkButton's ID in lower case, so this one handler serves
            // LnkBAdd, LnkBEdit, LnkBDelete and LnkBExcel.
            switch (sCmd)
            {
                case "lnkbadd":
                    if ("" != pDefault.sAddUrl)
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

        /// <summary>
        /// Pager_PageChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        /// <summary>
        /// UsDeleteList
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName,pDefault.sTInfo);
        }
        /// <summary>
        /// Deletes through the base overload with FuncID.None and rptInfo, then rebinds with the
        /// current filters and page.
        /// </summary>
        protected void UsDeleteList(string sTName,string sLogInfo)
        {
            UsDeleteList(FuncID.None,sTName, sLogInfo, rptInfo);

            BindRepeater();
        }
    }
}
