/*
 * Lists students' fee records for search, paging, deletion and Excel export, and marks checked
 * students as exempt. Page_Load sets the page titles, the add/edit URLs and the export column map,
 * then redirects to another payment page. BindRepeater is the one method that reads the filter
 * controls, queries TB_ExtStudentPayService and binds the repeater; paging and delete rebind
 * through it. btnNext_Click and SaveData depend on ids kept in ViewState (iID, sSPID01).
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Us.FrameWork;
using Us.Entity;
using Us.FrameWork.WebTools;
using Us.BLL.Extend.extpay;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extpay
{
    public partial class extstudentpaystudentsearchlist : BasePageV5
    {
        TB_ExtStudentPayService bll = new TB_ExtStudentPayService();
        TB_ExtStudentPay model = new TB_ExtStudentPay();
        string id = "";
        /// <summary>
        /// Set by SaveData to the sSPID of the payment it processed.
        /// </summary>
        public string sSPID = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "98";
            pDefault.sTInfo = "缴费学生信息管理";
            pDefault.sAddUrl = "/admin/extpay/extstudentpaystudentmanager.aspx";
            // Column headers are separated by '|' and the entity field names by '^_^'; both
            // strings go to the Excel export in SkyLnkBAMD_Click.
            pDefault.sExcelTitle = "学工号|姓名|性别|标准类型|保险类型|所属院系|所属班级|准考证号|身份证|是否贫困家庭|贫困证|缴费学期|全日制/业余|缴费类型|学费应缴（元）|住宿费应缴（元）|书本费应缴（元）|校服费应缴（元）|餐费应缴（元）|体检费应缴（元）|军训费应缴（元）|一老一小医保应缴（元）|其他费用应缴（元）|应缴费用合计|实缴费用|应补费用合计|优惠费用合计|折后应缴汇总|已缴费用|欠缴费用|余额|收费人|说明|费用状态|创建人|创建时间|更新人|更新时间|删除标记";
            pDefault.sExcelValue = "s用户编号^_^s名称^_^s性别^_^s欠费状态^_^s保险状态^_^s所属院系^_^s所属班级^_^s准考证号^_^s身份证^_^s是否贫困家庭^_^s贫困证^_^s缴费学期名称^_^s全日制或业余^_^s缴费类型^_^s学费应缴^_^s住宿费应缴^_^s书本费应缴^_^s校服费应缴^_^s餐费应缴^_^s体检费应缴^_^s军训费应缴^_^s财政减免^_^s六年级放弃医保^_^s其他费用应缴^_^s应缴费用合计^_^s实缴费用^_^s欠缴费用^_^s优惠费用合计^_^s折后应缴汇总^_^s缴费费用^_^s欠缴费用^_^s余额^_^s收费人^_^s说明^_^费用状态^_^s创建人^_^d创建时间^_^s更新人^_^d更新时间^_^is删除标记";
            // The entity's type name, TB_ExtStudentPay, is what UsDeleteList receives as the table
            // name.
            pDefault.sTName = model.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
            // Every request to this page is sent on to extstudentpay2.aspx.
            Response.Redirect("/admin/Extend/extpay/extstudentpay2.aspx");
            if (!IsPostBack)
            {
                UsShowDefaultInfo();
                txtUserID.Text = LoginUserInfo.sUserID;
                txtUserID.Enabled = false;
                // Non-admin users are locked to their own user ID as the filter, while the admin
                // role starts with an empty, editable box.
                if (LoginUserInfo.sRoleID == "admin")
                {
                    txtUserID.Text = "";
                    txtUserID.Enabled = true;
                }
                UsToolsInitDepartmentInfo(drpSkyDID);
                UsToolsInitTermInfoSelect(drpSkyTID);
                UsLoadDefault();
                BindRepeater();
            }
        }

        protected void UsLoadDefault()
        {

        }

        protected override void BindRepeater()
        {
            // Each filter text is trimmed and passed through UsToolsBadCharSQL before it goes on
            // the model, whose fields the service reads as search conditions.
            model.sCreateBy = UsToolsBadCharSQL(txtUserID.Text.Trim());
            model.sUpdateBy = UsToolsBadCharSQL(txtUserName.Text.Trim());
            model.sIsDel = UsToolsBadCharSQL(txtSInd.Text.Trim());
            model.sISExempt = drpISExempt.SelectedItem.Value;
            model.sSPState = drpSPState1.SelectedItem.Value;
            model.sSPName = UsToolsBadCharSQL(txtSPName.Text.Trim());
            // The sid request parameter narrows the list to one payment and is empty when absent.
            model.sSPID = Request.Params["sid"] ?? "";
            PaginationPage p = new PaginationPage();
            p.iPageIndex = Pager.CurrentPageIndex;
            p.iPageSize = Pager.PageSize;
            SkySortInit(ref p);
            // A nonzero result leaves the repeater, the pager count and the Session and ViewState
            // copies as they were.
            int flag = bll.GetListStudentSalary(model, ref p);
            if (flag == 0)
            {
                Pager.RecordCount = p.iRecordCount;
                rptInfo.DataSource = p.dt;
                rptInfo.DataBind();
                // The bound page of rows is kept in Session under sqldt1, and the query text is
                // kept in ViewState.
                Session["sqldt1"] = p.dt;
                ViewState["sSQL"] = p.sSQL;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage reports true, only the pager is moved back to page 1 and no
            // rebind is made here.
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
            LinkButton lnkB = (LinkButton)sender;
            // The link buttons share this handler and are told apart by lower-cased ID, e.g.
            // LnkBExcel gives "lnkbexcel"; an ID with no case, such as lnkbedit, does nothing.
            string s = lnkB.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;
            UsExcelSet excelSet;
            switch (s)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "":
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    excelSet = UsExcelDataTable2017Get();
                    excelSet.sExcelTitleKey = pDefault.sExcelTitle;
                    excelSet.sExcelValueKey = pDefault.sExcelValue;
                    excelSet.sExcelWidthKey = "15|15^_^0^_^^_^20^_^22";
                    excelSet.sTitle = pDefault.sTInfo;
                    UsExcelDataTable2017(excelSet);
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
            // After UsDeleteList has run against the repeater's rows, the list is rebound so the
            // page shows the result.
            UsDeleteList(0, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }

        protected void btnNext_Click(object sender, EventArgs e)
        {
            // The record is fetched by the ViewState iID, and the update matches sSPID against
            // that same value to set state 2. The alert is type 1 when ExecuteSQL returns 0 and
            // type 2 otherwise.
            id = Convert.ToString(ViewState["iID"]);
            model.iID = id;
            model = bll.GetEntityByEntity(model);
            model.sSPState = "2";
            sSQL = @"update tb_ExtStudentPay set sSPState='2' where sSPID='" + id.Replace("'", "''") + "'";
            int i = bll.dbTools.ExecuteSQL(sSQL);
            string sLog = "余额结转";
            Log(0, sLog, model);
            if (i == 0)
            {
                i = 1;
            }
            else
            {
                i = 2;
            }
            UsToolMessageArtAlert(sLog, i);
        }
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            SaveData(true);
        }
        public void SaveData(bool bShow)
        {
            string sID = string.Empty;
            string sLog = "";
            string userlist = "";
            int flag = 0;
            model = (TB_ExtStudentPay)FormToEntity(Page, model);
            // ViewState sSPID01 must already be set, because calling ToString on a missing entry
            // throws before anything is written.
            model.sSPID = this.ViewState["sSPID01"].ToString();
            sID = Convert.ToString(ViewState["iID"]);
            string updateSql = @"update tb_ExtStudentPay set ISExempt='{0}' Where sSPS01='{1}'";
            if (!string.IsNullOrEmpty(sID))
            {
                CheckBox ck;
                int nCk = 0;
                // A box counts only if it is both checked and enabled. Its ToolTip holds the
                // sSPS01 key whose rows get ISExempt '1', and the keys are gathered
                // space-separated in userlist.
                foreach (RepeaterItem repeater in rptInfo.Items)
                {
                    ck = (CheckBox)repeater.FindControl("ck缴费状态");
                    if (ck.Checked && ck.Enabled)
                    {
                        sSQL = string.Format(updateSql, "1",ck.ToolTip.ToString().Replace("'", "''"));
                        bll.dbTools.ExecuteSQL(sSQL);
                        nCk++;
                        userlist += ck.ToolTip.ToString() + " ";
                    }
                }
                // If no box is ticked, the user is asked to pick students and nothing below runs.
                if (nCk == 0)
                {
                    UsToolMessageArtAlert("请先选择要操作的学生", 2);
                    return;
                }
            }
            else
            {
                UsToolMessageArtAlert("缴费信息不存在，请刷新页面", 2);
                return;
            }
            userlist = userlist.Trim(' ');

            sSPID = model.sSPID;
            // The payment amount is the part of 应缴费用 above 原缴费用, rounded to one decimal, or 0 when
            // it is not higher. For example, 1250.37 due against 1000 gives 250.4, and 900 against
            // 1000 gives 0.
            sSQL = @"update TB_ExtStudentPay set Amount支付金额=case when 应缴费用>原缴费用 then round(应缴费用-原缴费用,1) else 0 end
                where sSPID='{0}'";
            sSQL = string.Format(sSQL, model.sSPID.Replace("'", "''"));
            bll.dbTools.ExecuteSQLScalar(sSQL);

            sLog += "缴费费用";
            Log(0, sLog, model);
            
            // flag stays 0 in this method, so the alert shown is type 1; callers passing false for
            // bShow get no alert.
            if (flag == 0)
            {
                flag = 1;
            }
            else
            {
                flag = 2;
            }
            if (bShow) UsToolMessageArtAlert(sLog, flag);
        }
    }
}
