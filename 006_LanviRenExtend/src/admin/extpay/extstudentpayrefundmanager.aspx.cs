/*
 * Shows one student's payment record and captures a refund entry against it. On first load the
 * term, department and rule lists are filled, then UsLoadDefaultSrc loads the source record named
 * by the "idsrc" request value, fills the form, works out the amount already refunded and the
 * amount left, and keeps the source IDs in ViewState. UsLoadDefault then loads an existing refund
 * named by "id", or enables the refund inputs for a new one. On submit, btnSubmit_Click builds the
 * refund from the form and those ViewState IDs, and then adds or updates it depending on whether
 * ViewState "id" is set.
 */
using Us.BLL.Extend.extpay;
using Us.FrameWork;
using Us.Entity.Extend;
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
namespace LanviRen.Extend.admin.extpay {
    public class extstudentpayrefundmanager : BasePageV5 {
        /// <summary>
        /// Service and entity shared by the load path and the submit handler; modelinfo is replaced
        /// by the loaded or form-built entity in each.
        /// </summary>
        TB_ExtStudentPayRefundService bll = new TB_ExtStudentPayRefundService();
        TB_ExtStudentPayRefund modelinfo = new TB_ExtStudentPayRefund();
        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected Literal litBack;
        protected TextBox txt年;
        protected TextBox txt月;
        protected TextBox txt用户编号;
        protected TextBox txt姓名;
        protected DropDownList drpSSex;
        protected TextBox txtsInd;
        protected DropDownList drp所属院系;
        protected DropDownList drp所属班级;
        protected DropDownList drp缴费类型;
        protected DropDownList drp缴费学期;
        protected DropDownList drpSPState;
        protected DropDownList drpRuleID;
        protected DropDownList drpISExempt;
        protected TextBox txt学费;
        protected TextBox txt住宿费;
        protected TextBox txt书本费;
        protected TextBox txt校服费;
        protected TextBox txt餐费;
        protected TextBox txt体检费;
        protected TextBox txt军训费;
        protected TextBox txt一老一小医保;
        protected TextBox txt余额;
        protected TextBox txt应缴费用;
        protected TextBox txt实缴费用;
        protected TextBox txtYTMoney;
        protected TextBox txtKTMoney;
        protected TextBox txt收费人;
        protected TextBox txt说明;
        protected DropDownList drpRefundType;
        protected TextBox txtRefundMoney;
        protected TextBox txtRefundInfo;
        protected Button btnSubmit;
        protected Button btnExit;
        protected void Page_Load(object sender, EventArgs e) {
            pDefault.sTInfo = "应收校服费退费";
            if (!Page.IsPostBack) {
                UsShowDefaultInfo();
                // The drop-downs are filled before the two loaders run, so the loaders have items
                // to select.
                UsToolsInitTermInfoSelect(drp缴费学期);
                UsToolsInitDepartmentInfo(drp所属院系);
                SkyInitSalaryRule(drpRuleID);
                UsLoadDefaultSrc();
                // This runs after UsLoadDefaultSrc, so anything it writes to the form replaces
                // what the source load wrote.
                UsLoadDefault();
            }
        }
        protected void UsLoadDefaultSrc() {
            Us.BLL.Extend.extpay.SkySalaryStudentService skySS = new Us.BLL.Extend.extpay.SkySalaryStudentService();
            Us.Entity.Extend.SkySalaryStudent model = new Us.Entity.Extend.SkySalaryStudent();
            string sID = string.Empty;
            sID = Request["idsrc"];
            if (sID != null) {
                sID = UsToolsMath_IsInt(sID);
                model.iID = sID;
                model = skySS.GetEntityByEntity(model) as Us.Entity.Extend.SkySalaryStudent;
                // The first fill selects the department, the class list is then rebuilt for that
                // department, and the second fill lets the class drop-down take its value from the
                // newly loaded items.
                EntityToForm(Page, model);
                drpSkyDID_SelectedIndexChanged(null, null);
                EntityToForm(Page, model);

                // When the exempt flag is "1", txt学费 shows 0 whatever the record holds.
                if (model.sISExempt == "1") {
                    txt学费.Text = "0";
                }

                // These IDs are not read back from the form; they are carried across the postback
                // and copied into sRID and sSPID on submit.
                this.ViewState["sRID"] = sID;
                this.ViewState["sSPID"] = model.sSPID;

                Us.Entity.Add.SkyStudent stu = new Us.Entity.Add.SkyStudent();
                stu.sUserID = model.s用户编号;
                // Rows are ordered newest first and only the first row is used, so the latest
                // non-deleted student row for this user supplies rule, sex and sInd.
                sSQL = "select iID,sRuleID,sSSex,sSInd from TB_Student where sIsDel=0 and sUserID='" + UsToolsBadCharSQL(stu.sUserID) + "' order by sCreateDate desc";
                DataTable dtStu = new DataTable();
                skySS.dbTools.ExecuteSQL(sSQL, ref dtStu);
                if (dtStu.Rows.Count > 0) {
                    skySS.dbTools.DataRowToEntity(dtStu.Rows[0], stu);
                    UsToolsDrpSetDefaultValue(drpRuleID, stu.sRuleID);
                    UsToolsDrpSetDefaultValue(drpSSex, stu.sSSex);
                    txtsInd.Text = stu.sSInd;
                }
                // Sums dSkySum over rows linked to this source record, leaving out rows with
                // dSkySum of 0 or less, exempt rows and rows in state '0'.
                sSQL = "select sum(dSkySum) from TB_ExtStudentPay where sIsDel=0 and dSkySum>0 and sISExempt<>'1' and sSPState<>'0' and sRID=" + model.iID;
                string stotal = skySS.res.ExecuteSQLScalar(sSQL);
                string sresultMoney = "";
                // With no matching rows the sum comes back empty and is taken as 0.
                if (string.IsNullOrEmpty(stotal)) {
                    stotal = "0";
                }
                // Example: s实缴费用 500 and stotal 120 show 120 in txtYTMoney and 380 in txtKTMoney;
                // a non-numeric s实缴费用 makes Convert.ToDecimal throw.
                sresultMoney = (Convert.ToDecimal(model.s实缴费用) - Convert.ToDecimal(stotal)).ToString();
                txtYTMoney.Text = stotal;
                txtKTMoney.Text = sresultMoney;

                UsToolsSetTxtDrpEnable(Page.Controls);
            }
        }
        protected void UsLoadDefault() {
            string sid = string.Empty;
            sid = Request["id"];
            if (sid != null) {
                sid = UsToolsMath_IsInt(sid);
                modelinfo.iID = sid;
                modelinfo = bll.GetEntityByEntity(modelinfo) as TB_ExtStudentPayRefund;
                EntityToForm(Page, modelinfo);

                this.ViewState["id"] = sid;
            } else {
                // Only these three refund inputs are turned on, and only for a new refund; litBack
                // gets the back link in the same case.
                drpRefundType.Enabled = true;
                txtRefundMoney.Enabled = true;
                txtRefundInfo.Enabled = true;
                litBack.Text = sGoBack;
            }
        }
        protected void btnSubmit_Click(object sender, EventArgs e) {
            UsThreading();
            // Nothing is saved or logged unless PageAuthentication passes for the page controls.
            if (PageAuthentication(Page.Controls)) {
                string sid = string.Empty;
                string sInfo = "";
                int id = 0;
                modelinfo = (TB_ExtStudentPayRefund)FormToEntity(Page, modelinfo);
                modelinfo.sUserID = txt用户编号.Text.Trim();
                // Department, class and term are copied from the selected items after
                // FormToEntity; an empty list leaves SelectedItem null and throws here.
                modelinfo.sSkyDID = drp所属院系.SelectedItem.Value;
                modelinfo.sSkyCID = drp所属班级.SelectedItem.Value;
                modelinfo.sSkyTID = drp缴费学期.SelectedItem.Value;
                modelinfo.sRID = (string)ViewState["sRID"];
                modelinfo.sSPID = (string)ViewState["sSPID"];
                // Convert.ToString turns a missing ViewState entry into "", so a page opened
                // without "id" takes the add branch.
                sid = Convert.ToString(this.ViewState["id"]);
                if (sid == "") {
                    sInfo = "添加";
                    modelinfo.iID = null;
                    id = bll.AddByEntity(modelinfo);
                } else {
                    sInfo = "修改";
                    modelinfo.iID = sid;
                    id = bll.UpdateByEntity(modelinfo);
                }
                sInfo += pDefault.sTInfo;
                // A return of 0 from AddByEntity or UpdateByEntity counts as success and any other
                // value as failure.
                if (id != 0) {
                    sInfo += "失败";
                } else {
                    sInfo += "成功";
                }
                Log(FuncID.Brower, sInfo, modelinfo);
                // id is reused here to hold the alert type chosen from the save result.
                if (id != 0) {
                    id = MsgType.AlertFalse;
                } else {
                    id = MsgType.AlertTrue;
                }
                UsToolMessageArtAlert(sInfo, id);
            }
        }
        /// <summary>
        /// Also called directly with null arguments from UsLoadDefaultSrc, so it must not use
        /// sender or e.
        /// </summary>
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e) {
            UsToolsInitClassByDeptID(drp所属班级, drp所属院系.SelectedItem.Value);
        }
    }
}
