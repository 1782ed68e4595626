/*
 * Lists the payment rows of one payment group, lets staff filter, export or delete them, and lets
 * staff set a review state on the checked rows. On first load, Page_Load fills the department and
 * term lists. It then calls UsLoadDefault, which reads the record named in the request, fills the
 * form, stores ID and sSPID in ViewState and locks the selection lists. BindRepeater then lists
 * the group's rows. Every later postback rebuilds the page object, so the handlers read ID and
 * sSPID back from ViewState rather than from the fields. btnNext_Click writes one log entry per
 * checked row through UpdateLog, then runs a single update statement that covers all of them.
 */
using System;
using System.Web.UI.WebControls;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extpay
{
    public partial class extstudentpaymanagerlistmxcx : BasePageV5
    {
        //声明缴费人员表业务类
        Us.BLL.Extend.extpay.TB_ExtStudentPayService tbStudentPayService;
        //声明实体类
        TB_ExtStudentPay TB_ExtStudentPayEntity;

        /// <summary>
        /// Set only by UsLoadDefault on first load; on postbacks it is back to "" and the handlers
        /// read the ViewState copy instead.
        /// </summary>
        string ID;
        /// <summary>
        /// Empty until UsLoadDefault or btnNext_Click copies the group id from the entity.
        /// </summary>
        public string sSPID;

        /// <summary>
        /// 初始化
        /// </summary>
        public extstudentpaymanagerlistmxcx()
            : base()
        {
            // The page object is new on every request, so the service and entity are too; anything
            // that must outlive a postback is kept in ViewState or Session.
            tbStudentPayService = new Us.BLL.Extend.extpay.TB_ExtStudentPayService();
            TB_ExtStudentPayEntity = new TB_ExtStudentPay();
            ID = "";
            sSPID = "";
        }
        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 赋值默认值
            // These defaults are set on every request, postbacks included, because the link-button
            // and delete handlers read pDefault; the edit URL is simply the add URL.
            pDefault.sSize = this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_1");
            pDefault.sTInfo = this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_29");
            pDefault.sAddUrl = this.GetResourceStr("~\\resource\\af\\1723_file\\af25.aspx.cs_1");
            pDefault.sExcelTitle = this.GetResourceStr("~\\resource\\af\\1723_file\\af25.aspx.cs_2");
            pDefault.sExcelValue = this.GetResourceStr("~\\resource\\af\\1723_file\\af25.aspx.cs_3");
            pDefault.sTName = TB_ExtStudentPayEntity.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

            #endregion
            // The lists are filled only on first load; refilling them on a postback would reset
            // the user's selections.
            if (!Page.IsPostBack)
            {
                #region 赋值默认值

                UsShowDefaultInfo();

                #endregion

                #region 部门班级专业学期初始化

                // The department list must be filled before UsLoadDefault, which selects a
                // department from the loaded record's class id.
                UsToolsInitDepartmentInfo(drpSkyDID);
                UsToolsInitTermInfo(drpSkyTID);

                #endregion
                // Order matters: BindRepeater returns without binding until UsLoadDefault has put
                // sSPID into ViewState.
                UsLoadDefault();
                BindRepeater();
            }
        }
        #endregion
        #region 装载消息
        /// <summary>
        /// 装载消息
        /// </summary>
        protected void UsLoadDefault()
        {
            // If the request value is missing or empty, nothing is loaded, sSPID never reaches
            // ViewState, and the repeater stays empty.
            ID = Request[this.GetResourceStr("~\\resource\\af\\1723_file\\af25.aspx.cs_5")];
            if (!string.IsNullOrEmpty(ID))
            {
                // The value returned by UsToolsMath_IsInt, not the raw request text, is the one
                // used for the lookup and kept in ViewState.
                ID = UsToolsMath_IsInt(ID);

                TB_ExtStudentPayEntity.iID = ID;
                // The entity is replaced by the lookup result, and the term, class and group
                // values used below come from it.
                TB_ExtStudentPayEntity = tbStudentPayService.GetEntityByEntity(TB_ExtStudentPayEntity);
                EntityToForm(Page, TB_ExtStudentPayEntity);

                // btnNext_Click needs ID, while BindRepeater and the delete need sSPID; only these
                // ViewState copies survive the postback.
                ViewState[this.GetResourceStr("~\\resource\\af\\1723_file\\af25.aspx.cs_6")] = ID;
                sSPID = TB_ExtStudentPayEntity.sSPID;
                ViewState[this.GetResourceStr("~\\resource\\af\\1723_file\\af25.aspx.cs_7")] = sSPID;

                // The format fills {0} with the record's term and {1} with its class id; the
                // scalar result goes to labCName, which the Excel title reuses.
                sSQL = this.GetResourceStr("~\\resource\\af\\1723_file\\af25.aspx.cs_8");
                sSQL = string.Format(sSQL, TB_ExtStudentPayEntity.sSkyTID, TB_ExtStudentPayEntity.sSkyCID);
                labCName.Text = tbStudentPayService.dbTools.ExecuteSQLScalar(sSQL);

                // The department is the first two characters of the class id, so class "0312"
                // selects department "03"; Substring needs sSkyCID to have at least two
                // characters.
                UsToolsDrpSetDefaultValue(drpSkyDID, TB_ExtStudentPayEntity.sSkyCID.Substring(0, 2));

                // The class id is saved first because the handler rebuilds drpSkyCID for the
                // chosen department; only after that can the class be selected.
                string sCID = TB_ExtStudentPayEntity.sSkyCID;
                drpSkyDID_SelectedIndexChanged(null, null);

                UsToolsDrpSetDefaultValue(drpSkyCID, sCID);

                // The three lists are locked so the page stays tied to the loaded record's
                // department, class and term.
                drpSkyDID.Enabled = false;
                drpSkyCID.Enabled = false;
                drpSkyTID.Enabled = false;
            }
        }
        #endregion
        #region 绑定数据
        /// <summary>
        /// 绑定数据
        /// </summary>
        protected override void BindRepeater()
        {
            // The entity is reused, so the record's own iID and dCreateDate are cleared to stop
            // them narrowing the list to that single row.
            TB_ExtStudentPayEntity.iID = null;
            TB_ExtStudentPayEntity.dCreateDate = null;
            TB_ExtStudentPayEntity.sSPID = Convert.ToString(ViewState[this.GetResourceStr("~\\resource\\af\\1723_file\\af25.aspx.cs_7")]);
            // Without a group id from ViewState nothing is bound at all.
            if (string.IsNullOrEmpty(TB_ExtStudentPayEntity.sSPID))
            {
                return;
            }

            // The filter text boxes travel to GetListStudentSalary in these entity fields; how
            // each one is matched is up to that method.
            TB_ExtStudentPayEntity.sCreateBy = UsToolsBadCharSQL(txtUserID.Text.Trim());
            TB_ExtStudentPayEntity.sUpdateBy = UsToolsBadCharSQL(txtUserName.Text.Trim());
            TB_ExtStudentPayEntity.sIsDel = UsToolsBadCharSQL(txtSInd.Text.Trim());
            TB_ExtStudentPayEntity.sISExempt = drpISExempt.SelectedItem.Value;
            TB_ExtStudentPayEntity.sSPState = drpSPState1.SelectedItem.Value;

            PaginationPage pgpPage = new PaginationPage();
            pgpPage.iPageIndex = Pager.CurrentPageIndex;
            // The page size is forced to 10000 on every bind, so a whole group normally fits on
            // one page.
            Pager.PageSize = 10000;
            pgpPage.iPageSize = Pager.PageSize;
            SkySortInit(ref pgpPage);

            // Only a return code of 0 binds. Any other code leaves the repeater, the Session table
            // and the stored SQL as they were.
            int sr = tbStudentPayService.GetListStudentSalary(TB_ExtStudentPayEntity, ref pgpPage);
            if (sr == 0)
            {
                Pager.RecordCount = pgpPage.iRecordCount;
                rptInfo.DataSource = pgpPage.dt;
                rptInfo.DataBind();
                //保存数据,用于导出数据表
                Session[this.GetResourceStr("~\\resource\\af\\1723_file\\af25.aspx.cs_9")] = pgpPage.dt;
                // The generated query text is kept in ViewState under its own key next to the
                // exported table.
                ViewState[this.GetResourceStr("~\\resource\\af\\1723_file\\af25.aspx.cs_10")] = pgpPage.sSQL;
            }
        }
        #endregion
        #region 查询
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage returns true, this method only moves the pager to page 1 and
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
        #endregion
        #region 导出成excel
        /// <summary>
        /// 导出成excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            // Several link buttons share this handler; the branch is chosen by comparing the
            // lower-cased control ID with resource strings.
            LinkButton x = (LinkButton)sender;
            string name = x.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;

            if (name == this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_2"))
            {
                if (pDefault.sAddUrl != "")
                {
                    Response.Redirect(pDefault.sAddUrl);
                }
            }
            else if (name == this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_3"))
            {
                UsDeleteList();
            }
            else if (name == this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_4"))
            {
                // Export takes the settings from UsExcelDataTable2017Get, replaces the title,
                // value and width keys with this page's resource strings, and titles the sheet
                // with the class name plus sTInfo.
                UsExcelSet UsExcelSetEntity = UsExcelDataTable2017Get();
                pDefault.sExcelTitle = this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_8");
                pDefault.sExcelValue = this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_9");
                UsExcelSetEntity.sExcelTitleKey = pDefault.sExcelTitle;
                UsExcelSetEntity.sExcelValueKey = pDefault.sExcelValue;
                UsExcelSetEntity.sExcelWidthKey = this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_10");
                UsExcelSetEntity.sTitle = labCName.Text + pDefault.sTInfo;
                UsExcelDataTable2017(UsExcelSetEntity);
            }
        }
        #endregion
        #region 分页事件
        /// <summary>
        /// 分页事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        #endregion
        #region 删除项
        /// <summary>
        /// 删除项
        /// </summary>
        protected void UsDeleteList()
        {
            // Passes the table name and log text set in Page_Load on to the two-argument overload.
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        #endregion
        #region 删除项
        /// <summary>
        /// 删除项
        /// </summary>
        /// <param name="sTName">表名</param>
        /// <param name="sLogInfo">日志信息</param>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The base delete works on the checked rows of rptInfo. An extra statement then runs
            // for the group id held in ViewState, and the rebind drops the deleted rows from view.
            UsDeleteList(FuncID.none, this.GetResourceStr("~\\resource\\af\\1723_file\\af25.aspx.cs_11"), sLogInfo, rptInfo, true);
            sSQL = this.GetResourceStr("~\\resource\\af\\1723_file\\af25.aspx.cs_12");
            sSQL = string.Format(sSQL, UsToolsBadCharSQL(Convert.ToString(ViewState[this.GetResourceStr("~\\resource\\af\\1723_file\\af25.aspx.cs_7")])));
            tbStudentPayService.dbTools.ExecuteSQLScalar(sSQL);
            BindRepeater();
        }
        #endregion
        #region 审核
        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnNext_Click(object sender, EventArgs e)
        {
            UsThreading();
            if (PageAuthentication(Page.Controls))
            {
                string id = string.Empty;
                string strLog = "";
                string successID = "";
                int sd = 0;
                //提交
                TB_ExtStudentPayEntity = (TB_ExtStudentPay)FormToEntity(Page, TB_ExtStudentPayEntity);
                TB_ExtStudentPayEntity.sSPID = Convert.ToString(ViewState[this.GetResourceStr("~\\resource\\af\\1723_file\\af25.aspx.cs_7")]);
                // An empty ID means the page was opened without a record, so an alert is shown and
                // nothing is updated.
                id = Convert.ToString(ViewState[this.GetResourceStr("~\\resource\\af\\1723_file\\af25.aspx.cs_6")]);

                if (!string.IsNullOrEmpty(id))
                {
                    CheckBox rp;
                    int i = 0;
                    foreach (RepeaterItem item in rptInfo.Items)
                    {
                        rp = (CheckBox)item.FindControl(this.GetResourceStr("~\\resource\\af\\1723_file\\af25.aspx.cs_13"));
                        // A row counts only if its checkbox is both checked and enabled; the
                        // checkbox ToolTip holds the row id. For rows 5 and 8 the list becomes
                        // "5", separator, "8", separator.
                        if (rp.Checked && rp.Enabled)
                        {
                            i++;
                            string sRowID = UsToolsMath_IsInt(rp.ToolTip.ToString());
                            successID = successID + sRowID + this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_12");
                            // Each row's log entry is written here, before the single update
                            // statement below runs.
                            UpdateLog(sRowID, TB_ExtStudentPayEntity.sSPState == this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_14") ? this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_15") : this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_16"));
                        }
                    }
                    // If no row was selected, an alert is shown and no SQL runs.
                    if (i == 0)
                    {
                        UsToolMessageArtAlert(this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_18"), 2);
                        return;
                    }
                }
                else
                {
                    UsToolMessageArtAlert(this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_17"), 2);
                    return;
                }
                // Trimming removes the trailing separator, so the example list becomes "5",
                // separator, "8".
                successID = successID.Trim(this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_12").ToCharArray());
                sSPID = TB_ExtStudentPayEntity.sSPID;
                strLog += this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_19");
                if (TB_ExtStudentPayEntity.sSPState == this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_14"))
                {
                    strLog += this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_15");
                }
                else
                {
                    strLog += this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_16");
                }

                if (sd == 0)
                {
                    strLog += this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_38");
                }
                else
                {
                    strLog += this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_39");
                }

                strLog += this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_20");
                sSQL = this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_21");
                // One statement covers every selected row: {0} is the group id, {1} the joined row
                // ids and {2} the new state.
                sSQL = string.Format(sSQL, UsToolsBadCharSQL(TB_ExtStudentPayEntity.sSPID ?? ""), successID, UsToolsBadCharSQL(TB_ExtStudentPayEntity.sSPState ?? ""));

                tbStudentPayService.dbTools.ExecuteSQLScalar(sSQL);
                // The composed message is both written to the log and shown to the user.
                Log(FuncID.none, strLog, TB_ExtStudentPayEntity);
                if (sd == 0)
                {
                    sd = 1;
                }
                else
                {
                    sd = 2;
                }

                UsToolMessageArtAlert(strLog, sd);
            }
        }
        #endregion
        #region 部门改变
        /// <summary>
        /// 部门改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills the class list for the selected department; UsLoadDefault also calls it
            // directly, with null arguments.
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }
        #endregion
        #region 审核日志写入
        /// <summary>
        /// 审核日志写入
        /// </summary>
        /// <param name="ID">缴费人员编号</param>
        /// <param name="state">审核结果</param>
        private void UpdateLog(string ID, string state)
        {
            // The student row is read by its id. Class, term, group and user id are copied into a
            // new log entry, and the operator comes from LoginUserInfo. The log text joins
            // resource fragments with the operator name, the state label, the student name and the
            // fee.
            Us.Entity.Extend.SkySalaryStudent user = new Us.Entity.Extend.SkySalaryStudent();
            user.iID = ID;
            tbStudentPayService.dbTools.GetEntityByEntity(user);
            TB_ExtStudentPayLog log = new TB_ExtStudentPayLog();
            log.sSkyCID = user.s所属班级;
            log.sSkyTID = user.s缴费学期;
            log.sSPID = user.sSPID;
            log.sUserID = user.s用户编号;
            log.sSPState = this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_23");
            log.sPLState = this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_14");
            log.sRoleID = LoginUserInfo.sRoleID;
            log.sOprID = LoginUserInfo.sUserID;
            log.sOprName = LoginUserInfo.sUserName;
            log.sPLInfo = this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_24") + log.sOprName + this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_25") + state + this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_26") + user.s姓名 + this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_27") + user.s学费 + this.GetResourceStr("~\\admin\\af\\1723_file\\af25.aspx.cs_28");
            tbStudentPayService.res.AddByEntity(log);
        }
        #endregion
    }
}
