/*
 * Edits one student's fee record. On first load it fills the term, department and rule dropdowns.
 * When the query string carries an id, it loads that SkySalaryStudent into the form, lists its
 * payment log rows and reads the rule, sex and sInd from tb_Student. The id is kept in ViewState,
 * so on submit an empty id means insert and a set id means update.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Us.FrameWork;
using Us.Entity;
using System.Data;
using Us.FrameWork.WebTools;
using Us.BLL.Extend.extpay;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extpay
{
    public partial class extstudentpaystudentmanager : BasePageV5
    {
        SkySalaryStudentService bll = new SkySalaryStudentService();
        SkySalaryStudent model = new SkySalaryStudent();

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "学生缴费情况维护";
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsToolsInitTermInfoSelect(drp缴费学期);
                UsToolsInitDepartmentInfo(drp所属院系);
                SkyInitSalaryRule(drpRuleID);
                UsLoadDefault();
            }
        }

        protected void UsLoadDefault()
        {
            string sID = string.Empty;
            // Without an id parameter nothing is loaded and ViewState iID stays unset, so a later
            // submit adds a new record.
            sID = Request["id"];
            if (sID != null)
            {
                sID = UsToolsMath_IsInt(sID);
                model.iID = sID;
                model = bll.GetEntityByEntity(model);
                EntityToForm(Page, model);
                // The record's department is now selected, so this fills the class list for it;
                // the second EntityToForm then sets the class value, which could not match before
                // those items existed.
                drpSkyDID_SelectedIndexChanged(null, null);
                EntityToForm(Page, model);
                // An exempt record (sISExempt "1") shows tuition as 0 whatever amount is stored.
                if (model.sISExempt == "1")
                {
                    txt学费.Text = "0";
                }
                ViewState["iID"] = sID;
                SkyGetDetailInfo(model);

                Us.Entity.Extend.SkyStudent stu = new Us.Entity.Extend.SkyStudent();
                stu.sUserID = model.s用户编号;
                // Single quotes in the user ID are doubled so the value stays inside the SQL
                // literal, e.g. O'Neil becomes O''Neil; a null user ID becomes an empty string.
                sSQL = @"select * from tb_Student where UserID='" + (stu.sUserID ?? "").Replace("'", "''") + "'";
                DataTable dt = new DataTable();
                bll.dbTools.ExecuteSQL(sSQL,ref dt);
                // With no matching tb_Student row, the rule, sex and sInd controls keep what
                // EntityToForm put in them.
                if(dt.Rows.Count>0)
                {
                    bll.dbTools.DataRowToEntity(dt.Rows[0], stu);
                    UsToolsDrpSetDefaultValue(drpRuleID, stu.sRuleID);
                    UsToolsDrpSetDefaultValue(drpSSex, stu.sSSex);
                    txtsInd.Text = stu.sSInd;
                }
                
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            if (PageAuthentication(Page.Controls))
            {
                string sID = string.Empty;
                string sLog = "";
                int flag = 0;
                model = (SkySalaryStudent)FormToEntity(Page, model);
                sID = Convert.ToString(ViewState["iID"]);
                if (sID == "")
                {
                    sLog = "添加";
                    model.iID = null;
                    flag = bll.AddByEntity(model);
                }
                else
                {
                    sLog = "修改";
                    model.iID = sID;
                    flag = bll.UpdateByEntity(model);
                }
                sLog += pDefault.sTInfo;
                // The services return 0 on success; that result is logged, then mapped to the
                // alert type, 1 for success and 2 for failure.
                if (flag == 0)
                {
                    sLog += "成功";
                }
                else
                {
                    sLog += "失败";
                }
                Log(0, sLog, model);
                if (flag == 0)
                {
                    flag = 1;
                }
                else
                {
                    flag = 2;
                }
                UsToolMessageArtAlert(sLog, flag);
            }

        }

        void SkyGetDetailInfo(SkySalaryStudent e)
        {
            TB_ExtStudentPayLogService bllD = new TB_ExtStudentPayLogService();
            TB_ExtStudentPayLog modelD = new TB_ExtStudentPayLog();
            modelD.sSPID = e.sSPID;
            modelD.sUserID = e.s用户编号;
            PaginationPage p = new PaginationPage();
            p.iPageIndex = 1;
            // Page 1 with a size of 10000 loads this student's log for the payment in a single
            // page.
            p.iPageSize = 10000;
            int flag = bllD.GetList(modelD, ref p);
            if (flag == 0)
            {
                rptInfo.DataSource = p.dt;
                rptInfo.DataBind();
                ViewState["sSQL"] = p.sSQL;

            }
        }

        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            UsToolsInitClassByDeptID(drp所属班级, drp所属院系.SelectedItem.Value);
        }
    }
}
