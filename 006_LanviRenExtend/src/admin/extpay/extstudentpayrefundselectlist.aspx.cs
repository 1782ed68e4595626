/*
 * Lists student pay records with filters and paging, offers add, delete and Excel export, and
 * holds two review actions. BindRepeater copies the filter controls into a TB_ExtStudentPay
 * entity, asks GetListStudentSalary for one page with sorting, and binds the result only when that
 * call returns 0; the bound table is also stored in Session for export and the generated SQL in
 * ViewState. Search, paging and delete each end by rebinding. The review handlers read the record
 * ID and batch ID from ViewState "id" and "sSPID" and update TB_ExtStudentPay rows directly by
 * SQL.
 */
using Us.BLL.Extend.extpay;
using Us.FrameWork;
using Us.Entity.Extend;
using Wuqi.Webdiyer;
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace LanviRen.Extend.admin.extpay {
    public class extstudentpayrefundselectlist : BasePageV5 {
        TB_ExtStudentPayService bllTB_ExtStudentPayService = new TB_ExtStudentPayService();
        TB_ExtStudentPay model = new TB_ExtStudentPay();

        /// <summary>
        /// Holds the batch ID once SaveData has run.
        /// </summary>
        public string sSPID = "";
        protected HtmlForm Form1;
        protected DropDownList drpSkyDID;
        protected DropDownList drpSkyCID;
        protected DropDownList drpSkyTID;
        protected TextBox txtUserID;
        protected TextBox txtUserName;
        protected TextBox txtSPName;
        protected TextBox txtSInd;
        protected DropDownList drpSPState1;
        protected DropDownList drpISExempt;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected AspNetPager Pager;
        protected void Page_Load(object sender, EventArgs e) {
            pDefault.sSize = "1224*568";
            pDefault.sTInfo = "应收校服费管理（测试）";
            pDefault.sAddUrl = "extstudentpayrefundbatchmanager.aspx";
            // The title list and the field list each hold 16 comma-separated entries and are
            // handed to the Excel export below.
            pDefault.sExcelTitle = "用户编号,学生姓名,所属专业,所属院系,所属班级,缴费学期,缴费类型,实收学费,应收学费,收费标准,减免标准,监管人,减免备注,收费人,收费状态,批次";
            pDefault.sExcelValue = "s用户编号,s学生姓名,s所属专业,s学院名称,s班级名称,sSPTypeName,s缴费学期,d实收学费,d应收学费,s收费标准,s减免标准,sUnit,s减免备注,sReviewName,sSPStateName,iRID";
            pDefault.sTName = model.GetType().Name;
            // Editing goes to the same page as adding.
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack) {
                UsShowDefaultInfo();
                // Users whose role is not "0" are locked to their own user ID as the filter; role
                // "0" gets an empty field it can edit.
                txtUserID.Text = LoginUserInfo.sUserID;
                txtUserID.Enabled = false;
                if (LoginUserInfo.sRoleID == "0")
                {
                    txtUserID.Text = "";
                    txtUserID.Enabled = true;
                }
                // The state filter starts on "1", so the first listing already uses it.
                UsToolsDrpSetDefaultValue(drpSPState1, "1");
                UsToolsInitDepartmentInfo(drpSkyDID);
                UsToolsInitTermInfoSelect(drpSkyTID);
                UsLoadDefault();
                BindRepeater();
            }
        }
        protected void UsLoadDefault() {
        }
        protected override void BindRepeater() {
            // The user ID, name and sInd filters are carried in the sCreateBy, sUpdateBy and
            // sIsDel fields of the filter entity.
            model.sCreateBy = UsToolsBadCharSQL(txtUserID.Text.Trim());
            model.sUpdateBy = UsToolsBadCharSQL(txtUserName.Text.Trim());
            model.sIsDel = UsToolsBadCharSQL(txtSInd.Text.Trim());

            model.sISExempt = drpISExempt.SelectedItem.Value;
            model.sSPState = drpSPState1.SelectedItem.Value;

            model.sSPName = UsToolsBadCharSQL(txtSPName.Text.Trim());

            // Batch ID from the request; an absent value becomes "" rather than null.
            model.sSPID = Request.Params[EnumSkyStudent.FindField] ?? ""; //添加批次ID查询

            PaginationPage ppage = new PaginationPage();
            ppage.iPageIndex = this.Pager.CurrentPageIndex;
            ppage.iPageSize = this.Pager.PageSize;
            SkySortInit(ref ppage);

            int resultMark = bllTB_ExtStudentPayService.GetListStudentSalary(model, ref ppage);

            // On any non-zero result the repeater, pager count, Session table and stored SQL are
            // all left as they were.
            if (resultMark == 0)
            {
                Pager.RecordCount = ppage.iRecordCount;
                this.rptInfo.DataSource = ppage.dt;
                this.rptInfo.DataBind();
                // Keeps the table just bound, so export covers what the last search returned.
                Session["ExcelTable"] = ppage.dt;
                ViewState[SkyEnumValue.sSQL] = ppage.sSQL;
            }

        }
        protected void btnSearch_Click(object sender, EventArgs e) {
            // When UsIsMoveFirstPage returns true, this branch only resets the pager to page 1 and
            // makes no BindRepeater call itself.
            if (UsIsMoveFirstPage()) {
                Pager.CurrentPageIndex = 1;
            } else {
                BindRepeater();
            }
        }
        protected void SkyLnkBAMD_Click(object sender, EventArgs e) {
            LinkButton lnkbtn = (LinkButton)sender;
            // Cases match the lowercased control ID, so LnkBAdd becomes "lnkbadd"; LnkBEdit has no
            // case and does nothing here.
            string sClicked = lnkbtn.ID.ToLower();
            int iCur = Pager.CurrentPageIndex;
            switch (sClicked)  //菜单操作
            {
                case "lnkbadd":
                    // With an empty add URL the click does nothing.
                    if (pDefault.sAddUrl != "") {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    UsExcelSet excelClass = UsExcelDataTable2017Get();
                    excelClass.sExcelTitleKey = pDefault.sExcelTitle;
                    excelClass.sExcelValueKey = pDefault.sExcelValue;
                    excelClass.sExcelWidthKey = StudentDefault.sExcelWidth;
                    excelClass.sTitle = pDefault.sTInfo;
                    UsExcelDataTable2017(excelClass);
                    break;
                default:
                    break;
            }
        }
        protected void Pager_PageChanged(object sender, EventArgs e) {
            BindRepeater();
        }
        /// <summary>
        /// 删除
        /// </summary>
        protected void UsDeleteList() {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        /// <summary>
        /// 删除
        /// </summary>
        protected void UsDeleteList(string sTName, string sLogInfo) {
            // Deletes using the repeater's rows, then rebinds so the deleted rows leave the list.
            this.UsDeleteList(FuncID.Brower, sTName, sLogInfo, this.rptInfo);
            BindRepeater();
        }

        //审核
        protected void btnNext_Click(object sender, EventArgs e) {
            // A missing ViewState "id" becomes "", which leaves the WHERE clause without a value.
            string id = Convert.ToString(this.ViewState["id"]);
            model.iID = id;
            model = bllTB_ExtStudentPayService.GetEntityByEntity(model) as TB_ExtStudentPay;
            model.sSPState = "5";
            sSQL = "UPDATE TB_ExtStudentPay set sSPState=5,sReviewDate=getdate() where iID=" + id;
            int rslt = bllTB_ExtStudentPayService.dbTools.ExecuteSQL(sSQL);
            string sInfo = "添加学生应收校服费审核";
            // The log entry is written before the result is checked and carries the same text
            // either way; only a return of 0 gives the failure alert.
            Log(FuncID.Brower, sInfo, model);
            if (rslt == 0) {
                rslt = MsgType.AlertFalse;
            } else {
                rslt = MsgType.AlertTrue;
            }

            UsToolMessageArtAlert(sInfo, rslt);
        }
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e) {
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }
        //审核不对
        protected void btnSave_Click(object sender, EventArgs e) {
            // Passing true makes SaveData show its result alert.
            SaveData(true);
        }
        public void SaveData(bool bShow) {
            string fid = string.Empty;
            string sInfo = "";
            string sMoneyinfo = "";
            int id = 0;
            model = (TB_ExtStudentPay)FormToEntity(Page, model);
            model.sSPID = Convert.ToString(this.ViewState["sSPID"]);
            fid = Convert.ToString(this.ViewState["id"]);

            string sSQLUpdateuser = @"update TB_ExtStudentPay set
             sUpdateDate = getdate()
            ,sSPState = '{0}'
            ,sReviewDate = getdate()
             where iId = '{1}' and sIsDel=0";
            // With no record ID in ViewState nothing is updated and the user is told to refresh.
            if (!string.IsNullOrEmpty(fid)) {
                foreach (RepeaterItem item in rptInfo.Items) {
                    CheckBox cbx = (CheckBox)item.FindControl(SkyEnumValue.CB_Choice);
                    // Each checked and enabled row has its ToolTip taken as the record iID and its
                    // state set to '1'; id counts those rows.
                    if (cbx.Checked && cbx.Enabled) {
                        sSQL = string.Format(sSQLUpdateuser, "1", cbx.ToolTip.ToString());
                        bllTB_ExtStudentPayService.dbTools.ExecuteSQL(sSQL);
                        id++;

                        sMoneyinfo += cbx.ToolTip.ToString() + ",";
                    } else {
                        continue;
                    }
                }
                // If no row was checked the batch update below is skipped.
                if (id == 0) {
                    UsToolMessageArtAlert("未选择人员。", MsgType.AlertTrue);
                    return;
                }
            } else {
                UsToolMessageArtAlert("特殊操作：刷新后设置ID再操作。", MsgType.AlertTrue);
                return;
            }
            sMoneyinfo = sMoneyinfo.Trim(",".ToCharArray());
            sSPID = model.sSPID;
            // After the per-row updates, every row of this batch with sSPType 1 goes to state 5,
            // including rows just set to '1'; for example a checked row of type 1 ends in state 5,
            // while a type 2 row stays at '1'.
            sSQL = @"update TB_ExtStudentPay set sSPState=5,sReviewDate=getdate() where sSPType=1 and sSPID='{0}'";
            sSQL = string.Format(sSQL, model.sSPID);
            bllTB_ExtStudentPayService.dbTools.ExecuteSQLScalar(sSQL);
            sInfo += "校服费审核";
            Log(FuncID.Brower, sInfo, model);
            // The earlier return guarantees id is at least 1 here, so the success alert type is
            // chosen.
            if (id == 0) {
                id = MsgType.AlertFalse;
            } else {
                id = MsgType.AlertTrue;
            }
            if (bShow) UsToolMessageArtAlert(sInfo, id);
        }
    }
}
