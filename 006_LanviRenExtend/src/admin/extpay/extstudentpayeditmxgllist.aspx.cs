/*
 * Code-behind for a page that shows and edits the per-student payment detail rows of one student
 * payment record, chosen by the sID query value. On the first request it fills the filter
 * dropdowns, loads the record into the form, keeps its iID and sSPID in ViewState and binds the
 * repeater. Later postbacks (search, paging, delete, export) rebuild the list from those ViewState
 * values, because the page's fields are reset on every request. Saving writes each editable
 * repeater row with direct SQL, then logs and, if any paid amount is negative, posts a notice;
 * btnNext saves and then sets the record's state to '2'.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.Entity;
using Us.Entity.Extend;
using Us.FrameWork;
using Aspose.Words;
namespace LanviRen.Extend.admin.extpay
{
    public partial class extstudentpayeditmxgllist : BasePageV5
    {
        private Us.BLL.Extend.extpay.TB_ExtStudentPayService service = null;
        private TB_ExtStudentPay modelSet = null;
        private string sID = "";
        public string sSPID = "";
        /// <summary>
        /// Set by SaveData when a row's paid amount is below zero and read by NotifyRefund
        /// afterwards in the same request.
        /// </summary>
        public bool isHaveSendMsg;
        /// <summary>
        /// A new page instance is built for each request, so these resets happen every time and
        /// values needed across postbacks must live in ViewState.
        /// </summary>
        public extstudentpayeditmxgllist()
        {
            service = new Us.BLL.Extend.extpay.TB_ExtStudentPayService();
            modelSet = new TB_ExtStudentPay();
            sID = "";
            sSPID = "";
            isHaveSendMsg = false;
        }

        #region Page_Load 页面加载
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "13";
            pDefault.sTInfo = "";
            pDefault.sAddUrl = "";
            pDefault.sExcelTitle = "序号,学号,班级,姓名,应缴费用,实缴费用,费用状态,备注";
            pDefault.sExcelValue = "sUserID,sSkyCIDName,sSkyUName,sPSPayMoney,sPSPaidMoney,sPSStateName,sPSRemark";
            pDefault.sTName = modelSet.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
            // On postbacks nothing here runs; lists are rebuilt by the event handlers from
            // ViewState instead.
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                // The order matters: the dropdowns must be filled before UsLoadDefault selects
                // values in them, and BindRepeater needs ViewState["PMsgV"], which UsLoadDefault
                // sets.
                UsToolsInitDepartmentInfo(drpSkyDID);
                UsToolsInitTermInfo(drpSkyTID);
                UsLoadDefault();
                BindRepeater();
            }
        }
        protected void UsLoadDefault()
        {
            // With no sID nothing is loaded and ViewState["PMsgV"] stays empty, so BindRepeater
            // returns without binding.
            sID = Request[P_QueryString.sID];
            if (!string.IsNullOrEmpty(sID))
            {
                sID = UsToolsMath_IsInt(sID);
                modelSet.iID = sID;
                modelSet = service.GetEntityByEntity(modelSet);
                EntityToForm(Page, modelSet);
                // Both keys are read back by BindRepeater, SaveData and btnNext_Click on later
                // postbacks.
                ViewState[P_Request.Model] = sID;
                sSPID = modelSet.sSPID;
                ViewState["PMsgV"] = sSPID;
                sSQL = @"select sSkyCName from TB_SkyClass where sSkyCID='{0}' and sSkyTID = '{1}'";
                // SqlText doubles single quotes so the ids stay inside the quoted literals.
                sSQL = string.Format(sSQL, SqlText(modelSet.sSkyCID), SqlText(modelSet.sSkyTID));
                // This header text is reused as the Excel title and as the start of the refund
                // notice title.
                labCName.Text = service.dbTools.ExecuteSQLScalar(sSQL) + " / 学员缴费明细 / " + modelSet.sSPName;
                // Any state other than "1" disables both save buttons and shows divEdit.
                if (modelSet.sSPState != "1")
                {
                    btnNext.Enabled = false;
                    btnSave.Enabled = false;
                    divEdit.Visible = true;
                }
                // The first two characters of the class id are used as the department id; a class
                // id shorter than two characters, or null, makes Substring throw.
                UsToolsDrpSetDefaultValue(drpSkyDID, modelSet.sSkyCID.Substring(0, 2));
                string ssSkyCID = modelSet.sSkyCID;
                // The handler is called directly to rebuild the class list for that department,
                // which must happen before the saved class id can be selected in it.
                drpSkyDID_SelectedIndexChanged(null, null);
                UsToolsDrpSetDefaultValue(drpSkyCID, ssSkyCID);
                drpSkyDID.Enabled = false;
                drpSkyCID.Enabled = false;
                drpSkyTID.Enabled = false;
                
            }
            else
            {
            }
        }
        #endregion
        #region BindRepeater 绑定列表
        /// <summary>
        /// 绑定列表
        /// </summary>
        protected override void BindRepeater()
        {
            // modelSet doubles as the filter object, so the loaded iID and date are cleared to
            // keep them out of the query.
            modelSet.iID = null;
            modelSet.dCreateDate = null;
            modelSet.sSPID = Convert.ToString(ViewState["PMsgV"]);
            if (string.IsNullOrEmpty(modelSet.sSPID))
            {
                return;
            }
            // The filter text boxes are carried into GetListStudentSalary through these entity
            // fields, after passing through UsToolsBadCharSQL.
            modelSet.sCreateBy = UsToolsBadCharSQL(txtUserID.Text.Trim());
            modelSet.sUpdateBy = UsToolsBadCharSQL(txtUserName.Text.Trim());
            modelSet.sIsDel = UsToolsBadCharSQL(txtSInd.Text.Trim());
            modelSet.sISExempt = drpISExempt.SelectedItem.Value;
            modelSet.sSPState = drpSPState1.SelectedItem.Value;

            PaginationPage resultPage = new PaginationPage();
            resultPage.iPageIndex = Pager.CurrentPageIndex;
            // A page size of 10000 keeps up to 10000 rows on one page.
            Pager.PageSize = 10000;
            resultPage.iPageSize = Pager.PageSize;
            SkySortInit(ref resultPage);
            int iResult = service.GetListStudentSalary(modelSet, ref resultPage);
            // Only a result of 0 rebinds; otherwise the repeater keeps its previous rows.
            if (iResult == 0)
            {
                Pager.RecordCount = resultPage.iRecordCount;
                rptInfo.DataSource = resultPage.dt;
                rptInfo.DataBind();
                Session[ESP.Finance.Utility.Define.SESSION_KEY1] = resultPage.dt;
                ViewState[P_Request.SQL] = resultPage.sSQL;
            }
        }
        #endregion
        #region btnSearch_Click 查询
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Only one branch runs: BindRepeater is called here only when UsIsMoveFirstPage
            // returns false.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        #endregion
        #region SkyLnkBAMD_Click 增加修改删除下载
        /// <summary>
        /// 增加修改删除下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton link = (LinkButton)sender;
            // The lower-cased LinkButton ID (LnkBAdd, LnkBDelete and so on) is the command
            // compared with the G_Command constants.
            string sCommand = link.ID.ToLower();
            int iCurrentPage = Pager.CurrentPageIndex;
            UsExcelSet model;
            switch (sCommand)
            {
                case G_Command.add:
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case G_Command.edit:
                    break;
                case G_Command.delete:
                    UsDeleteList();
                    break;
                case G_Command.excel:
                    model = UsExcelDataTable2017Get();
                    pDefault.sExcelTitle = "序号,学号,班级,姓名,应缴费用,实缴费用,费用状态,备注";
                    // The export uses these keys, with sUserID2 in place of the sUserID set in
                    // Page_Load, and seven column widths.
                    pDefault.sExcelValue = "sUserID2,sSkyCIDName,sSkyUName,sPSPayMoney,sPSPaidMoney,sPSStateName,sPSRemark";
                    model.sExcelTitleKey = pDefault.sExcelTitle;
                    model.sExcelValueKey = pDefault.sExcelValue;
                    model.sExcelWidthKey = "7.81,10,10,9.5,10,7,6.17";
                    model.sTitle = labCName.Text + pDefault.sTInfo;
                    UsExcelDataTable2017(model);
                    return;
                default:
                    break;
            }
        }
        #endregion
        #region Pager_PageChanged 翻页
        /// <summary>
        /// 翻页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        #endregion
        #region UsDeleteList 删除
        /// <summary>
        /// 删除
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sTName"></param>
        /// <param name="sLogInfo"></param>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            base.UsDeleteList(FuncID.none, sTName, sLogInfo, rptInfo);
            // Rebinding after the base delete shows the list without the removed rows.
            BindRepeater();
        }
        #endregion

        protected void btnNext_Click(object sender, EventArgs e)
        {
            #region 保存
            // With false, SaveData writes a per-row log and shows no alert of its own.
            SaveData(false);
            #endregion
            // The record id comes from ViewState, because sID was reset when this request began.
            sID = Convert.ToString(ViewState[P_Request.Model]);
            modelSet.iID = sID;
            modelSet = service.GetEntityByEntity(modelSet);
            modelSet.sSPState = "2";
            sSQL = "update TB_ExtStudentPay set sSPState = '2' where iID=" + sID;
            int ires = service.dbTools.ExecuteSQL(sSQL);
            string sLogInfo = "保存学员缴费明细";
            Log(FuncID.none, sLogInfo, modelSet);
            // A result of 0 maps to alert type 1 and any other result to type 2.
            if (ires == 0)
            {
                ires = 1;
            }
            else
            {
                ires = 2;
            }
            UsToolMessageArtAlert(sLogInfo, ires);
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
            string sLogInfo = "";
            string sMName = "";
            int ires = 0;
            isHaveSendMsg = false;
            // Form values are copied into the entity first; sSPID and the record id then come from
            // ViewState.
            modelSet = (TB_ExtStudentPay)FormToEntity(Page, modelSet);
            modelSet.sSPID = Convert.ToString(ViewState["PMsgV"]);
            sID = Convert.ToString(ViewState[P_Request.Model]);
            if (!string.IsNullOrEmpty(sID))
            {
                int idCount = 0;
                // Only rows whose CbSelect is enabled are written; the checkbox's checked state is
                // not read.
                foreach (RepeaterItem item in rptInfo.Items)
                {
                    CheckBox CbSelect = (CheckBox)item.FindControl("CbSelect");
                    if (CbSelect.Enabled == true)
                    {
                        var txt应缴费用 = (TextBox)item.FindControl("txt应缴费用"); ;
                        var txt应退费用 = (TextBox)item.FindControl("txt应退费用");
                        var txt备注 = (TextBox)item.FindControl("txt备注");
                        var txt实缴费用 = (TextBox)item.FindControl("txt实缴费用");
                        var text = txt实缴费用.Text.Trim();
                        if (!isHaveSendMsg)
                        {
                            // Convert.ToDecimal throws a FormatException on empty or non-numeric
                            // text, which ends the save partway through the rows. Only the first
                            // negative value sets the flag.
                            if (Convert.ToDecimal(text) < 0)
                            {
                                isHaveSendMsg = true;
                            }
                        }
        
                        // Three statements run per row, keyed by the row id kept in
                        // CbSelect.ToolTip. The detail row is updated only while it is still '未缴费'
                        // and not deleted. Its GDP rows are updated except the one for '合同预收'.
                        // Teacher contracts tied to the parent record move from pay state 3 to 2.
                        // For example, payable "100" and paid "80" store sPSPayMoney='100' and
                        // sPSPaidMoney='80' with state '1'.
                        sSQL = string.Format(@"update TB_ExtStudentPayDetail set sPSPayMoney = '{0}',sPSPaidMoney = '{1}',sPSState='1',sPSRemark='{5}',sUpdateDate=getdate() where iID = {2} and sPSStateName='未缴费' and sIsDel='0';
							update TB_ExtStudentPayGDP set sPSPayMoney = '{0}',sPSPaidMoney = '{1}',sPSState='1',sPSRemark='{5}',sUpdateDate=getdate() where sSPDID={2} and sPGDPVID !=(SELECT iID FROM dbo.TB_ExtPayGDPValue WHERE sGDPVName='合同预收') and sIsDel='0';
                        update dbo.TB_ExtTeacherContract SET sPTCPayState = 2,sUpdateBy='{3}',
                        sUpdateDate=GETDATE() WHERE sISDel=0 AND sPTCSignState=1 AND sPTCState=1  AND sPTCPayState=3 AND iID IN(
                        SELECT  TB_ExtTeacherContract.iID
                        FROM   dbo.TB_ExtTeacherContract   LEFT JOIN dbo.TB_ExtStudentPay ON dbo.TB_ExtTeacherContract.sSkyUID = dbo.TB_ExtStudentPay.sSPID
                        WHERE TB_ExtStudentPay.sSPID=(SELECT sSPID FROM dbo.TB_ExtStudentPayDetail where iID={2})) ; ", SqlText(txt应缴费用.Text.Trim()), SqlText(text), CbSelect.ToolTip.ToString(), SqlText(LoginUserInfo.sUserName), SqlText(txt应退费用.Text.Trim()), SqlText(txt备注.Text.Trim()));
                        service.dbTools.ExecuteSQL(sSQL);
                        idCount++;
                        // Collects the row ids, e.g. "12,15,", which become "12,15" after
                        // Trim(',').
                        sMName += CbSelect.ToolTip.ToString() + ",";
                        // Per-row logs are written only on the btnNext path.
                        if (!bShow)
                        {
                            operLog(CbSelect.ToolTip.ToString());
                        }
                    }
                }
                // When no row was editable, the method stops before logging and before any
                // notification.
                if (idCount == 0)
                {
                    UsToolMessageArtAlert("没有需要编辑的数据！", 2);
                    return;
                }
            }
            else
            {
                UsToolMessageArtAlert("缺少参数！", 2);
                return;
            }
            sMName = sMName.Trim(',');
            sSPID = modelSet.sSPID;
            sLogInfo += "编辑餐费";
            Log(FuncID.none, sLogInfo, modelSet);
            if (ires == 0)
            {
                ires = 1;
            }
            else
            {
                ires = 2;
            }
            ires = 2;
            // Only the btnSave path shows an alert here; btnNext shows its own after updating the
            // state.
            if (bShow)
                UsToolMessageArtAlert(sLogInfo, ires);

            // Runs on both save paths once at least one row was written.
            NotifyRefund();
        }

        /// <summary>
        /// Loads the detail row by id and writes a payment log entry with state "1", log state "2",
        /// the logged-in operator, and text built from the student's name and the payable and paid
        /// amounts.
        /// </summary>
        private void operLog(string id)
        {
            #region 添加operlogv6
            SkySalaryStudent ss = new SkySalaryStudent();
            ss.iID= id;
            service.dbTools.GetEntityByEntity(ss);
            TB_ExtStudentPayLog papay = new TB_ExtStudentPayLog();
            papay.sSkyCID = ss.s所属班级;
            papay.sSkyTID = ss.s缴费学期;
            papay.sSPID = ss.sSPID;
            papay.sUserID = ss.s用户编号;
            papay.sSPState = "1";
            papay.sPLState = "2";
            papay.sRoleID = LoginUserInfo.sRoleID;
            papay.sOprID = LoginUserInfo.sUserID;
            papay.sOprName = LoginUserInfo.sUserName;
            papay.sPLInfo = "操作人:" + papay.sOprName + ",学员姓名:" + ss.s姓名 + ",应缴费用:" + ss.s应缴费用 + ",实缴费用:" + ss.s实缴费用 + "";
            service.res.AddByEntity(papay);
            #endregion
        }

        private void NotifyRefund()
        {
            // Posts nothing unless SaveData found a negative paid amount.
            if (isHaveSendMsg)
            {
                string title = labCName.Text.Trim() + "有学员缴费明细被标记退费";
                SkyNNews model = new SkyNNews();
                model.sNTitle = title;
                model.sNState = "1";
                model.sNType = "0";
                model.sNSType = "1";
                model.sNRoleID = G_Role.xz;
                model.sNRoleIDName = "校长";
                // These configured values replace the principal role set just above, so the notice
                // goes to the role named by PayRoleID.
                model.sNRoleID = UsConfig.UsAppSettingsGet("PayRoleID");
                model.sNRoleIDName = UsConfig.UsAppSettingsGet("PayRoleName");
                String sNInfo = @"请尽快查看0元订单里面的退费信息";
                model.sNInfo = sNInfo;
                model.sNGrade = "0";
                service.dbTools.AddByEntity(model);
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a SQL string literal; for example
        /// a'b becomes a''b, and null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
