/*
 * Builds an announcement for one lecture and hands it to release.aspx. On first load, when the
 * query string has an ID, the lecture entity is fetched and copied into the form, and a joined
 * query then reads four more fields. A name text and an info text are composed from these. Both
 * texts go into Session under "sName" and "sinfo" before the redirect, so release.aspx gets them
 * from Session, not from this page's form.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Us.BLL.Extend.extlecture;
using Us.Entity.Extend;
using Us.FrameWork;
using Us.BLL.Extend;

namespace LanviRen.Extend.admin.extlecture
{
	public partial class extv2lecturemessage : BasePageV5
    {
        TB_ExtV2LectureService m_TB_ExtV2LectureService = new TB_ExtV2LectureService();
        /// <summary>
        /// Shared by the load steps: it is first filled with the ID, then replaced by the fetched
        /// entity, then patched from the query row.
        /// </summary>
        TB_ExtV2Lecture m_TB_ExtV2LectureModel = new TB_ExtV2Lecture();

        protected void Page_Load(object sender, System.EventArgs e)
        {
            pDefault.sTInfo = "系列讲座维护";
            if (!Page.IsPostBack) 
            {
                UsShowDefaultInfo();
                UsLoadDefault();
            }
        }

        protected void UsLoadDefault()
        {
            string sTempID = "";
            // A missing ID becomes empty, so the whole load is skipped and the page renders
            // unfilled.
            sTempID = Request.QueryString["ID"] ?? "";
            if (sTempID != "") 
            {
                sTempID = UsToolsMath_IsInt(sTempID);
                m_TB_ExtV2LectureModel.iID = sTempID;
                // The fetched entity replaces the probe entity, so later steps read the stored
                // values.
                m_TB_ExtV2LectureModel = m_TB_ExtV2LectureService.GetEntityByEntity(m_TB_ExtV2LectureModel);
                EntityToForm(this.Page, m_TB_ExtV2LectureModel);
                ViewState["iID"] = sTempID;

                m_TB_ExtV2LectureModel.dUpdateDate = System.DateTime.Now.ToString();
                sSQL = "Select b.sSkyDID, b.sSkyCID, b.sSkyDepartCourseID, b.sLecType From dbo.oa2005_user.TB_Extlecture_info a inner join "
                    + "dbo.oa2005_user.TB_ExtV2Lecture b on a.sExtlecture_infoID = b.iID where b.iID =" + m_TB_ExtV2LectureModel.iID;

                DataTable dtTemp = new DataTable();
                m_TB_ExtV2LectureService.res.ExecuteSQL(sSQL, ref dtTemp);
                // When the join finds no row, the four fields keep whatever the fetched entity
                // held.
                if (dtTemp.Rows.Count > 0)
                {
                    DataRow dr = dtTemp.Rows[0];
                    m_TB_ExtV2LectureModel.sSkyDID = dr["sSkyDID"].ToString();
                    m_TB_ExtV2LectureModel.sSkyCID = dr["sSkyCID"].ToString();
                    m_TB_ExtV2LectureModel.sSkyDepartCourseID = dr["sSkyDepartCourseID"].ToString();
                    m_TB_ExtV2LectureModel.sLecType = dr["sLecType"].ToString();
                }

                string sName, sContent, sinfo, sintroduction;
                sName = "";
                sContent = "";
                sinfo = "";
                sintroduction = "";

                sinfo = "本讲座由XX学院XX系/部/中心/教研室于XX年X月X日(星期X)于XX校区XX教学楼XXX教室举办。欢迎大家！\r\n主讲人介绍: ";
                sName = m_TB_ExtV2LectureModel.sLecName;

                // Placeholders map to lecture fields: {0} name, {1} date, {2} type, {3}
                // department, {4} college, {5} the course ID and sLecJieName joined by a
                // full-width comma, and {7} the current time.
                sinfo = sinfo.Replace("{0}", m_TB_ExtV2LectureModel.sLecName).Replace("{1}", m_TB_ExtV2LectureModel.sLecDate)
                    .Replace("{2}", m_TB_ExtV2LectureModel.sLecType).Replace("{3}", m_TB_ExtV2LectureModel.sSkyDID)
                    .Replace("{4}", m_TB_ExtV2LectureModel.sSkyCID).Replace("{5}", m_TB_ExtV2LectureModel.sSkyDepartCourseID + "，" + m_TB_ExtV2LectureModel.sLecJieName)
                    .Replace("{7}", System.DateTime.Now.ToString());
                txtEppName.Text = sName;
                txtEppInfo.Text = sinfo;

                // Session carries both texts across the redirect, and Response.Redirect ends this
                // response here.
                Session["sName"] = sName;
                Session["sinfo"] = sinfo;
                Response.Redirect("release.aspx");
            }
        }
    }
}
