/*
 * Adds or edits one course article. On the first request, UsLoadDefault fills the form from the
 * record named by the UsID query value. Without UsID it fills in defaults for a new record, taking
 * the navigation ID from Referrer. The record ID is kept in view state, and btnSubmit_Click reads
 * it to choose between insert and update. Before saving, the course ID is looked up from the
 * navigation record given by NID rather than taken from the drop-down.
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

using Aspose.Words;


using Us.Entity.Extend;
using ZXing;
using ZXing.Common;
using Us.BLL.Extend.extjpcourse;


namespace LanviRen.Extend.admin.extjpcourse
{
    public class extjpcoursearticlemanager : BasePageV5
    {
        TB_ExtJPCourseArticleService oBLL = new TB_ExtJPCourseArticleService();
        TB_ExtJPCourseArticle oE = new TB_ExtJPCourseArticle();
        /// <summary>
        /// These are set only on the first request; on postbacks they stay "" because page fields
        /// are created anew for each request.
        /// </summary>
        public string sPCourseID = "";
        public string sPCourseName = "";
        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected TextBox txtAName;
        protected TextBox txtAColor;
        protected TextBox txtCKeywords;
        protected TextBox txtCDescription;
        protected TextBox txtCURL;
        protected TextBox txtAImages;
        protected TextBox txtAFlux;
        protected TextBox txtAAuthor;
        protected TextBox txtASrc;
        protected DropDownList drpNTarget;
        protected DropDownList drpATop;
        protected DropDownList drpIsShow;
        protected TextBox txtShowID;
        protected DropDownList drpCourseID;
        protected TextBox txtNID;
        protected TextBox txtCToolTip;
        protected TextBox txtAInfo;
        protected Button btnSubmit;
        protected Button btnExit;


        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "专业理论知识栏目";

            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();

                UsToolsInitExtJPCourse(drpCourseID, false);

                sPCourseID = Request.Params["courseid"] ?? "";
                sPCourseName = Request.Params["coursename"] ?? "";

                // A courseid value presets the course drop-down and locks it.
                if (!string.IsNullOrEmpty(sPCourseID))
                {
                    drpCourseID.Enabled = false;
                    UsToolsDrpSetDefaultValue(drpCourseID, sPCourseID);
                }

                UsLoadDefault();
            }
        }

        protected void UsLoadDefault()
        {
            string sID = string.Empty;
            sID = Request.QueryString["UsID"] ?? "";
            if (!string.IsNullOrEmpty(sID))
            {
                // The UsID query value passes through UsToolsMath_IsInt before it is used as the
                // record key.
                sID = UsToolsMath_IsInt(sID);
                oE.iID = sID;
                oE = oBLL.GetEntityByEntity(oE);
                EntityToForm(Page, oE);
                // Storing the ID here is what makes a later submit update this record instead of
                // inserting a new one.
                ViewState["iID"] = sID;
            }
            else
            {
                string sNID = Request.Params["Referrer"] ?? "";
                txtNID.Text = sNID;

                // New records default to opening in a new window ("_blank") and to not being
                // pinned ("否").
                UsToolsDrpSetDefaultValue(drpNTarget, "_blank");
                UsToolsDrpSetDefaultValue(drpATop, "否");
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            // Nothing is read from the form or saved unless PageAuthentication accepts the page's
            // controls.
            if (PageAuthentication(Page.Controls))
            {
                string sID = string.Empty;
                string sLogInfo = "";
                int iR = 0;


                oE = (TB_ExtJPCourseArticle)FormToEntity(Page, oE);

                Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService oBLLNav=new Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService ();
                Us.Entity.Extend.TB_ExtJPCourseNavigation oENav = new Us.Entity.Extend.TB_ExtJPCourseNavigation();
                // The navigation entry matching the form's NID decides the course ID, overriding
                // any course ID that FormToEntity read from the form.
                oENav.sNID = oE.sNID;
                oENav = oBLLNav.GetEntityByEntitySQL(oENav);
                oE.sCourseID = oENav.sCourseID;

                sID = Convert.ToString(ViewState["iID"]);
                // An empty view state ID means the page was opened without UsID, so a new record
                // is inserted.
                if (sID == "")
                {


                    sLogInfo = "新增";
                    // New articles get a generated AID from the "ArticleID" sequence, a null iID
                    // and a starting flux of "5".
                    oE.sAID = SkyAutoIDGetSet("ArticleID");
                    oE.iID = null;
                    oE.iAFlux = "5";

                    iR = oBLL.AddByEntity(oE);
                }
                else
                {
                    sLogInfo = "修改";
                    oE.iID = sID;

                    iR = oBLL.UpdateByEntity(oE);
                }
                // The log text is action, then page title, then result, e.g. "新增" + "专业理论知识栏目" +
                // "成功".
                sLogInfo += pDefault.sTInfo;

                if (iR == 0)
                {
                    sLogInfo += "成功";
                }
                else
                {
                    sLogInfo += "失败";
                }

                Log(FuncID.Empty, sLogInfo, oE);
                // The service's 0-for-success code is mapped to 1 for success and 2 for failure
                // before it is passed to the alert.
                if (iR == 0)
                {
                    iR = 1;
                }
                else
                {
                    iR = 2;
                }
                UsToolMessageArtAlert(sLogInfo, iR);
            }
        }


    }
}
