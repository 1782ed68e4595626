/*
 * Edits one professional record and its course plan. On first load, the record named by the SkyPID
 * request value fills the form, and its id is kept in ViewState["ID"]. The repeater is then bound
 * from the plan service, filtered by the drop-down and the SkyPID text box. Submitting saves the
 * record, rewrites the plan rows for that SkyPID from the repeater text boxes, runs a stored
 * procedure and shows an alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Sql;
using System.Data.SqlClient;
using Us.BLL;
using Us.FrameWork;
using Us.BLL.Extend.extcourse;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extcourse
{
    public partial class extcourseplanmanager : BasePageV5
    {
        TB_ExtCoursePlanService bll = new TB_ExtCoursePlanService();
        TB_ExtCoursePlan entity = new TB_ExtCoursePlan();

        SkyProfessionalService proBLL = new SkyProfessionalService();
        SkyProfessional proEntity = new SkyProfessional();

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "开课计划";

            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
            }
        }

        protected void UsLoadDefault()
        {
            String sSkyPID = string.Empty;

            // When SkyPID is absent, nothing is loaded and ViewState["ID"] stays unset, so a later
            // submit reads it as empty and adds a record.
            sSkyPID = Request["SkyPID"];
            if (sSkyPID != null)
            {
                proEntity.sSkyPID = sSkyPID;
                proEntity = proBLL.GetEntityByEntitySQL(proEntity);
                EntityToForm(Page, proEntity);

                ViewState["ID"] = proEntity.iID;
                BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            PaginationPage page = new PaginationPage();
            page.iPageIndex = 1;
            page.iPageSize = 1000;

            proEntity.sSkyTID = drpSkyTID.SelectedItem.Value;
            proEntity.sSkyPID = txtSkyPID.Text.Trim();


            // The repeater and the SQL kept in ViewState are refreshed only when GetListAll
            // returns 0.
            var iCount = bll.GetListAll(proEntity, ref page);
            if (iCount == 0)
            {
                rptInfo.DataSource = page.dt;
                rptInfo.DataBind();
                ViewState[Keys.SQL] = page.sSQL;
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            if (!PageAuthentication(Page.Controls)) return;


            String sID = string.Empty;
            String sMessage = "";
            int iRes = 0;

            proEntity = (SkyProfessional)FormToEntity(Page, proEntity);
            sID = Convert.ToString(ViewState["ID"]);
            // An empty ID means no record was loaded, so the record is added without an id;
            // otherwise it is updated under the stored id.
            if (sID == "")
            {
                sMessage = "增加";
                proEntity.iID = null;
                iRes = proBLL.AddByEntity(proEntity);
            }
            else
            {
                sMessage = "更新";
                proEntity.iID = sID;
                iRes = proBLL.UpdateByEntity(proEntity);
            }
            sMessage += pDefault.sTInfo;
            // The message is the action, then pDefault.sTInfo, then a suffix; a nonzero add or
            // update result gets Keys.FAIL.
            if (iRes != 0)
            {
                sMessage += Keys.FAIL;
            }
            else
            {
                sMessage += Keys.SUCCESS;
            }

            Log(FuncID.TB_EXTCOURSEPLAN, sMessage, entity);

            // The add/update result (0 for success) becomes the alert style passed to
            // UsToolMessageArtAlert: 0 gives 1, any other value gives 2.
            if (iRes == 0)
            {
                iRes = 1;
            }
            else
            {
                iRes = 2;
            }


            TextBox objText;


            string strCourseID = "";

            TB_ExtCoursePlan sqlEntity = new TB_ExtCoursePlan();
            sqlEntity.sSkyPID = txtSkyPID.Text.Trim();
            string strSkyTID = "";

            long lSkyPID;
            // TryParse leaves 0 when the text is not a whole number, so 12a makes the update
            // target sSkyPID '0'.
            long.TryParse(sqlEntity.sSkyPID, out lSkyPID);
            sSQL = "update tb_extcourseplan set istatus=1,dupdatetime=getdate() where sSkyPID='" + lSkyPID + "' ";
            bll.dbTools.ExecuteSQL(sSQL);

            foreach (RepeaterItem irep in rptInfo.Items)
            {
                objText = (TextBox)irep.FindControl("textBox1");
                strSkyTID = objText.ClientID;
                // The TB id comes from the text box ClientID: removing rptInfo_textBox1_ and every
                // _0 turns rptInfo_textBox1_12_0 into 12, and Convert.ToInt32 drops leading zeros
                // and throws on non-numeric text.
                strSkyTID = strSkyTID.Replace("rptInfo_textBox1_", "").Replace("_0", "");
                strSkyTID = Convert.ToInt32(strSkyTID).ToString();
                strCourseID = objText.Text.Trim();
                if (!string.IsNullOrEmpty(strCourseID))
                {
                    // Each comma-separated entry becomes its own plan row, with iShowID as its
                    // 1-based position, so 7,9 inserts course 7 with 1 and course 9 with 2.
                    string[] sCourseIDS = strCourseID.Split(",".ToCharArray());
                    for (int i = 0; i < sCourseIDS.Length; i++)
                    {
                        sqlEntity.sCourseID = sCourseIDS[i];
                        sqlEntity.sSkyTID = strSkyTID;
                        sqlEntity.iShowID = ((i + 1)).ToString();
                        bll.AddByEntity(sqlEntity);
                    }
                }

            }


            // Runs once, after all inserts, through bll.res rather than bll.dbTools.
            sSQL = "exec prc_js_ExtProCourseNum -1";
            bll.res.ExecuteSQL(sSQL);


            UsToolMessageArtAlert(sMessage, iRes);
        }

        protected void drpSkyTID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebinding applies the newly selected drop-down value as the sSkyTID filter.
            BindRepeater();
        }
    }
}
