/*
 * Lists course articles (TB_ExtJPCourseArticle rows) in a paged, filterable repeater and links to
 * extjpcoursearticlemanager.aspx for adding and editing. Page_Load rebuilds the shared pDefault
 * settings on every request. On the first request it also fills the course drop-down and binds the
 * list. Later postbacks rebind through the search button, the pager and the delete action. All of
 * these paths end in BindRepeater, the one place that turns the filter controls into a query. The
 * Referrer, courseid and coursename query values preset the filters and are carried into the add
 * URL.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Wuqi.Webdiyer;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.Entity;
using ICSharpCode.SharpZipLib.Zip;
using System.Data.SqlClient;
using System.IO.Compression;

using Us.Entity.Extend;
using Us.BLL.Extend.extjpcourse;

namespace LanviRen.Extend.admin.extjpcourse
{
    public class extjpcoursearticlelist : BasePageV5
    {
        TB_ExtJPCourseArticleService oBLL = new TB_ExtJPCourseArticleService();
        TB_ExtJPCourseArticle oE = new TB_ExtJPCourseArticle();

        protected HtmlForm Form1;
        protected TextBox txtAID;
        protected TextBox txtAName;
        protected DropDownList drpIsShow;
        protected TextBox txtNID;
        protected DropDownList drpCourseID;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;

        /// <summary>
        /// Query values default to "" when absent, so the later emptiness checks and string
        /// concatenation never meet null.
        /// </summary>
        string sReferrer = "";
        public string sPCourseID = "";
        public string sPCourseName = "";

        protected AspNetPager Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "338";
            pDefault.sTInfo = "专业理论知识栏目";

            pDefault.sAddUrl = "extjpcoursearticlemanager.aspx";
            pDefault.sExcelTitle = "编号,栏目编号,栏目名称,专业编号,所属栏目编号,是否显示(可视)";
            pDefault.sExcelValue = "AID,AName,NName,CourseName,NID,sIsShow";

            sReferrer = Request.Params["Referrer"] ?? "";
            sPCourseID = Request.Params["courseid"] ?? "";
            sPCourseName = Request.Params["coursename"] ?? "";

            pDefault.sTName = oE.GetType().Name;
            // The edit URL must be copied before the next line appends the query string to
            // sAddUrl. Swapping the two lines would give edit links the add parameters as well.
            pDefault.sEditUrl = pDefault.sAddUrl;
            pDefault.sAddUrl = "extjpcoursearticlemanager.aspx?Referrer=" + sReferrer + "&courseid=" + sPCourseID + "&coursename=" + sPCourseName;
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                // Referrer prefills the NID filter, so a page opened from a navigation entry
                // starts out filtered to that entry.
                txtNID.Text = sReferrer;

                UsToolsInitExtJPCourse(drpCourseID, true);
                // When a course is given, the drop-down is preset to it and disabled, so the list
                // stays within that course.
                if (!string.IsNullOrEmpty(sPCourseID))
                {
                    drpCourseID.Enabled = false;
                    UsToolsDrpSetDefaultValue(drpCourseID, sPCourseID);
                }

                BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            oE.sAID = UsToolsBadCharSQL(txtAID.Text.Trim());
            oE.sAName = UsToolsBadCharSQL(txtAName.Text.Trim());
            oE.sIsShow = drpIsShow.SelectedItem.Value.ToString();
            oE.sNID = UsToolsBadCharSQL(txtNID.Text.Trim());
            oE.sCourseID = drpCourseID.SelectedItem.Value;

            PaginationPage oPage = new PaginationPage
            {
                iPageIndex = Pager.CurrentPageIndex,
                iPageSize = Pager.PageSize
            };

            // SkySortInit receives oPage by reference before GetList, so whatever it sets on the
            // paging object takes part in the query.
            SkySortInit(ref oPage);
            int iR = oBLL.GetList(oE, ref oPage);
            // A return of 0 counts as success; any other value leaves the pager count and the
            // repeater as they were.
            if (iR == 0)
            {
                Pager.RecordCount = oPage.iRecordCount;
                rptInfo.DataSource = oPage.dt;
                rptInfo.DataBind();
                // The SQL text of the last query is kept in view state so it survives postbacks.
                ViewState["sSQL"] = oPage.sSQL;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, the page index is only reset to 1 and BindRepeater
            // is not called here. Otherwise the current page is rebound with the new filters.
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
            // One handler serves all four link buttons and tells them apart by the lower-cased
            // control ID, e.g. LnkBExcel becomes "lnkbexcel".
            LinkButton onlinkbutton = (LinkButton)sender;
            string sAMDType = onlinkbutton.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;
            switch (sAMDType)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }

                    break;

                // The edit button has no action in this handler.
                case "lnkbedit":

                    break;

                case "lnkbdelete":
                    UsDeleteList();
                    break;

                case "lnkbexcel":
                    // The export pairs the titles and field names set in Page_Load by position,
                    // e.g. the first title "编号" goes with AID.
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
            // Deletion is keyed on the entity's type name, TB_ExtJPCourseArticle, and logged with
            // the page title.
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Rebinding after the delete makes removed rows disappear from the current page.
            UsDeleteList(FuncID.Empty, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
    }
}
