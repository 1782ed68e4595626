/*
 * The page lists the students of a chosen department, class and term and lets an administrator
 * save a payment batch for the students checked in the list. On first load, Page_Load fills the
 * department and term lists and calls UsLoadDefault, which either loads the record named by the
 * iID request value and locks the selectors, or trims the lists for a new batch. BindRepeater then
 * binds the list and keeps the bound DataTable in Session. btnNext_Click adds or updates the batch
 * through the service, then UsSaveData reads that Session table to write one fee row and one log
 * row per checked student. The dropdown handlers and the pager all rebind through BindRepeater.
 */
using System;
using Us.BLL.Extend.extpay;
using Us.Entity.Extend;
using System.Data;
using Us.FrameWork;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Web;
using System.Text;
using System.Runtime.CompilerServices;

namespace LanviRen.Extend.admin.extpay
{
    /// <summary>
    /// *用户收费结算列表
    /// </summary>
    public partial class extstudentpaymanagerlist : BasePageV5
    {
        /// <summary>
        /// Service used for entity reads and writes and also for raw scalar SQL through its dbTools
        /// member.
        /// </summary>
        Us.BLL.Extend.extpay.TB_ExtStudentPayService exttbstudentpaymanagerService = new TB_ExtStudentPayService();
        /// <summary>
        /// Shared by every method: BindRepeater uses it as a query filter, UsLoadDefault replaces
        /// it with the loaded record, and btnNext_Click fills it from the form before saving.
        /// </summary>
        TB_ExtStudentPay exttb_studentpaymanager = new TB_ExtStudentPay();
        /// <summary>
        /// Set only inside UsLoadDefault on the first request; on a postback the page instance is
        /// new, so it is empty and BindRepeater treats the page as creating a batch.
        /// </summary>
        string iExtMID = "";
        /// <summary>
        /// Set in btnNext_Click before UsSaveData, which stamps it on every fee and log row so they
        /// belong to the saved batch.
        /// </summary>
        public string sSPID = "";

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Page_Load(object sender, System.EventArgs e)
        {           
            // These page settings come from decoded constants; sAddUrl is the redirect target for
            // the add button, sExcelTitle and sExcelValue feed the Excel export, and sTInfo
            // appears in result messages and the delete log.
            pDefault.sSize = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String("MzQwNzI="));
            pDefault.sTInfo = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String("5Lq66K2m5Lit54ix55uf55SY6YeU"));
            pDefault.sAddUrl = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String("enh0eXVzZXJDbGFzc3RlYWNoZXJhZGQuYXNweD9hY3Rpb249YWRk"));
            pDefault.sExcelTitle = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String("56S+5Lya5pel57yW5Y+3LOibx+Wot+Wnk+WQjSzonpHoirHmloflrp8s6Jez6auYLOaWh+WMluW4iOi9r+adveadv+WtpuW4iOazqOWGjCzlrr/mlYUs5aSt5b6X5pWZ5o2uLOaIkOacrOi0ueeUqCzkvY/lrr/otLnnlKgs5aWW5a2m6YeRLOaJgOWxnue, 5L2NLOetvueugembheiDveeUsSzkv67kv67lh4/kvY7lt6Xotrgs5YeP5pS26YeR6aKdLOWmguaenOaYr+WFjeWHj+meuSzor7fms6jmmI7mlrDnlKjmiLfmkK3luKbnmoTmnIvlj4vliLDnvZHnq5nkuaPmlL7ljp/mlofmoYjkv6Hmga/lsYLlrqHmoLjmiLDlrp7lkI7nlJ/mj5DkuqTor7fmsYLjgILor7fnrqHnkIblkZjkv6Hku7vor7fmsYLlubbkv53miqQh"));
            pDefault.sExcelValue = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String("w5fCscyKMMuiS8ud37KYyInr2qvXrD9NzIrDlitWw5PCvVrfubZOyJJryK1XMsWez5lpbsaSVz1oRsOtxbXHpsSdyYlcy4jfiTnLrV/FkEBUzrjIqF7Ntss6U8K4xJpJfc6lcMmoybxCxo/DqDDEmsqHPEk9xJkwasecRMazUMSayJHOkcW5w5jNpc2hTGHJtDHNoF3DjMmTbMeHcsaPyY5oVMeOw51yZUrDkWfMvwNpwqpkw4HImsyOxqXHmcaEcMavy7vMlmrKvEbFscStw4bKoV1XWsmvwqpk______y63DhMuAxIRFx4Z2X8qTxbzOhG7Eu8iwTsSkIUjJvsqHPU3DjElixp4oe8WawrzGnMaccmVGMH1VdcOvMiBQbsKpzpRDzp7HmckuxajJskzJtEwhKEPIsyEpyZ5wzZ3IuzrMtlxdxZg6yZlNWsaAJ2I6LcyRWTvHsioh"));
            // The entity's runtime type name serves as the table name passed to the delete
            // routine.
            pDefault.sTName = exttb_studentpaymanager.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
           
            // Lists are filled only once; on postbacks their items and selections come back from
            // ViewState, so reloading them would lose the user's choices.
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();  //展示用户和权限信息
                UsToolsInitDepartmentInfo(DepartmentList); //加载院系
                UsToolsInitTermInfo(TermList); //加载学期
                // UsLoadDefault must run before BindRepeater because it sets the department and
                // class selections that the list query reads.
                UsLoadDefault();
                BindRepeater(); //绑定列表
            }
        }



        /// <summary>
        /// 修改按钮时
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void UsLoadDefault()
        {
            iExtMID = Request["iID"];
            if (!string.IsNullOrEmpty(iExtMID))
            {
                // The request value goes through UsToolsMath_IsInt before it is used as the key
                // for the lookup.
                iExtMID = UsToolsMath_IsInt(iExtMID);
                exttb_studentpaymanager.iID = iExtMID;
                exttb_studentpaymanager = exttbstudentpaymanagerService.GetEntityByEntity(exttb_studentpaymanager);
                // Both ViewState entries survive to the postback in btnNext_Click, where a
                // non-empty iID selects update instead of add.
                this.ViewState["sSPID"] = exttb_studentpaymanager.sSPID;
                EntityToForm(Page, exttb_studentpaymanager);
                ViewState["iID"] = iExtMID;
                // The first two characters of the class id select the department, so sSkyCID needs
                // at least two characters; for example, class "0312" selects department "03".
                UsToolsDrpSetDefaultValue(DepartmentList, exttb_studentpaymanager.sSkyCID.Substring(0, 2));
                // The class id is saved first because the handler below calls BindRepeater, which
                // overwrites sSkyCID on the shared entity with whatever class is selected at that
                // moment.
                string strsSkyCID = exttb_studentpaymanager.sSkyCID;
                // This rebuilds the class list for the chosen department and binds once with its
                // first class; the saved class is selected afterwards, and Page_Load's
                // BindRepeater call then binds the correct class.
                this.drpSkyDID_SelectedIndexChanged(null, null);
                UsToolsDrpSetDefaultValue(ClassList, strsSkyCID);
                //不能修改院系，班级和学期
                this.DepartmentList.Enabled = false;
                this.ClassList.Enabled = false;
                this.TermList.Enabled = false;
                // Once the stored state is not "0", the first option is removed from the list, so
                // that state can't be chosen again.
                if (exttb_studentpaymanager.sSPState != "0")
                {
                    drpSPState.Items.RemoveAt(0);
                }
                btnShow.Visible = false;
            }
            else
            {
                // For a new batch, the last department entry is removed. Then the classes are
                // loaded, and their last entry is removed only when more than one entry exists.
                DepartmentList.Items.RemoveAt(DepartmentList.Items.Count - 1);
                this.drpSkyDID_SelectedIndexChanged(null, null);
                if (this.ClassList.Items.Count > 1)
                {
                    this.ClassList.Items.RemoveAt(this.ClassList.Items.Count - 1);
                }
            }
        }



        /// <summary>
        /// 绑定数据到数据的方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void BindRepeater()
        {
            // The filter's iID carries the selected department value rather than a record id. All
            // three selections pass through UsToolsBadCharSQL before they reach the query.
            exttb_studentpaymanager.iID = UsToolsBadCharSQL(this.DepartmentList.SelectedItem.Value); 
            exttb_studentpaymanager.sSkyCID = UsToolsBadCharSQL(this.ClassList.SelectedItem.Value);
            exttb_studentpaymanager.sSkyTID = UsToolsBadCharSQL(TermList.SelectedItem.Value);
            labCName.Text = this.ClassList.SelectedItem.Text;
            // With no class selected, the method returns before any query, leaving the repeater
            // and the Session table as they were.
            if (string.IsNullOrEmpty(exttb_studentpaymanager.sSkyCID))
            {
                return;
            }
            // The next batch number is computed only when no record is being edited.
            if (string.IsNullOrEmpty(iExtMID))
            {
                sSQL = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String("VFPDl00uaURcUDXLhs283Y3lRFxKxLthJTZcROayiiwnJkxdRMSwXEQzLyUoLCdndj08J2FffCc9"));
                sSQL = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String("VFPDl00uaURcUDXLhs283Y3lRFxKxLthJTZcROayiiwqw7BxxaZxIU7Tu8uH2p48LEvN4k5My6PZhzdMIFDFgs6jxoXCqHxqcUciTs+DJuuXhn1cKChuxaZxKTfFhcaLav92LWUpfEdGWiQnLsuoNcKINiHJojk3KQ=="));
                // The class and term values fill the {0} and {1} placeholders of the decoded
                // query.
                sSQL = string.Format(sSQL, exttb_studentpaymanager.sSkyCID,exttb_studentpaymanager.sSkyTID );
                // An empty scalar result is treated as zero, and the batch number is the count
                // plus one: a result of "2" gives tooltip "3" and text 第3批次. btnNext_Click later
                // saves that tooltip as iSPTime. Convert.ToInt32 throws on a non-numeric result.
                string strCount = exttbstudentpaymanagerService.dbTools.ExecuteSQLScalar(sSQL);
                if (strCount == "")
                {
                    strCount = "0";
                }
                strCount = (Convert.ToInt32(strCount) + 1).ToString();
                txtSPName.Text = "第" + strCount + "批次";
                txtSPName.ToolTip = strCount;
            }
            PaginationPage p = new PaginationPage();
            p.iPageIndex = Pager.CurrentPageIndex;
            // With a page size of 10000, a class's students fit on one page, so every student
            // appears in the repeater and in the Session table that UsSaveData searches.
            Pager.PageSize = 10000;
            p.iPageSize = Pager.PageSize;
            base.SkySortInit(ref p);

            // A return of 0 means success; only then are the repeater, Session and ViewState
            // updated.
            int intState = exttbstudentpaymanagerService.GetListStudent(exttb_studentpaymanager, ref p);
            if (intState == 0)
            {
                Pager.RecordCount = p.iRecordCount;
                this.rptInfo.DataSource = p.dt;
                this.rptInfo.DataBind();
                // The table is kept in Session because on the later postback UsSaveData needs the
                // fee columns by iID, and the repeater items hold only the rendered controls.
                Session[System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String("c3RkZW50cGF5bGlzdG1hbmFnZXJETA=="))] = p.dt;
                this.ViewState["sSQL"] = p.sSQL;
            }
        }




        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            // When UsIsMoveFirstPage returns true, this only resets the pager to page 1; otherwise
            // it rebinds directly.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }



        /// <summary>
        /// 添加、修改、删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SkyLnkBAMD_Click(object sender, System.EventArgs e)
        {
            LinkButton lnkb = (LinkButton)sender;
            // The command comes from the clicked control's ID in lower case, so LnkBAdd matches
            // "lnkbadd". One handler serves all four link buttons.
            string sCommandName = lnkb.ID.ToLower();
            int iSkyIsMove = Pager.CurrentPageIndex;
            switch (sCommandName)
            {
                case "lnkbadd"://增加
                    // The redirect happens only when an add URL is configured.
                    if (pDefault.sAddUrl != "")
                        Response.Redirect(pDefault.sAddUrl);
                    break;
                // The edit command does nothing here.
                case "lnkbedit":
                    break;
                case "lnkbdelete"://删除
                    UsDeleteList(); break;
                case "lnkbexcel":
                    // The export uses the column titles, value list and caption from the page
                    // settings set in Page_Load.
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                default:
                    break;
            }
        }




        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void UsDeleteList()
        {
            // This overload uses the table name and log text from the page settings.
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            //存储过程方式连表删除
            base.UsDeleteList(FuncID.Delete, sTName, sLogInfo, rptInfo);
            // The list is rebound after deleting so removed rows disappear from the repeater and
            // the Session table.
            BindRepeater();
        }




        /// <summary>
        /// 院系选项改变时，更换班级
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The class list is rebuilt for the new department before binding, so the query runs
            // with the new list's current selection.
            UsToolsInitClassByDeptID(this.ClassList, this.DepartmentList.SelectedItem.Value);
            BindRepeater();
        }

        /// <summary>
        /// 下一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void btnNext_Click(object sender, System.EventArgs e)
        {
            base.UsThreading();
            // Nothing is saved unless PageAuthentication accepts the page's controls.
            if (base.PageAuthentication(Page.Controls))
            {
                string sSkyID = string.Empty;
                string strMsg = "";
                int intState = 0;
                // Form values are copied onto the shared entity; the lines below then override the
                // fields that depend on add or update.
                this.exttb_studentpaymanager = (TB_ExtStudentPay)base.FormToEntity(Page, (object)this.exttb_studentpaymanager);
                sSkyID = Convert.ToString(ViewState["iID"]);
                // An empty ViewState iID means no record was loaded in UsLoadDefault, so a new
                // batch is added.
                if (string.IsNullOrEmpty(sSkyID))
                {
                    int choose = 0;
                    // Only boxes that are both checked and enabled count. With none, the user gets
                    // a warning alert of type 2 and nothing is written.
                    foreach (RepeaterItem item in rptInfo.Items)
                    {
                        CheckBox chkChoose = (CheckBox)item.FindControl("chkSkyChoose");
                        if (chkChoose.Checked && chkChoose.Enabled)
                        {
                            choose++;
                        }
                    }
                    if (choose == 0)
                    {
                        UsToolMessageArtAlert("您没有选择任何学生！", 2);
                        return;
                    }
                    exttb_studentpaymanager.sSkyCID = this.ClassList.SelectedItem.Value;
                    exttb_studentpaymanager.sSkyTID = this.TermList.SelectedItem.Value;
                    exttb_studentpaymanager.sSPState = "0";
                    exttb_studentpaymanager.sSPState = this.drpSPState.SelectedItem.Value;
                    // The batch number comes from the tooltip that BindRepeater set on txtSPName.
                    exttb_studentpaymanager.iSPTime = this.txtSPName.ToolTip.ToString();
                    strMsg = "新增";
                    // iID is cleared before adding, and a new sSPID is generated from
                    // SkyAutoIDGetSet with a decoded prefix.
                    exttb_studentpaymanager.iID = null;
                    exttb_studentpaymanager.sSPID = SkyAutoIDGetSet(System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String("VFg=")));
                    intState = exttbstudentpaymanagerService.AddByEntity(exttb_studentpaymanager);
                }
                else
                {
                    strMsg = "修改";
                    exttb_studentpaymanager.iID = sSkyID;
                    // On update, the batch keeps the sSPID stored in ViewState by UsLoadDefault.
                    exttb_studentpaymanager.sSPID = this.ViewState["sSPID"].ToString();
                    intState = exttbstudentpaymanagerService.UpdateByEntity(exttb_studentpaymanager);
                }
                // The batch id is copied into the field before UsSaveData because each child row
                // reads it from there. UsSaveData runs for both add and update, whatever intState
                // is.
                sSPID = exttb_studentpaymanager.sSPID;
                UsSaveData();
                strMsg += pDefault.sTInfo;
                if (intState == 0)
                {
                    strMsg += "成功！";
                }
                else
                {
                    strMsg += "失败！";
                }


                sSQL = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String("VXBkYXRlIFRCX0V4dFN0dWRlbnRQYXkgU0VUIHNTUFN0YXRlID0gJzEnIHdoZXJlIHNTUElEID0nezB9Jw=="));
                // The batch id fills the {0} placeholder of the decoded statement, which runs
                // after the batch and its rows are written.
                sSQL = string.Format(sSQL, exttb_studentpaymanager.sSPID);
                exttbstudentpaymanagerService.dbTools.ExecuteSQLScalar(sSQL);

                base.Log(FuncID.Add, strMsg, exttb_studentpaymanager);
                // The service result (0 means success) is mapped to alert type 1 for success or 2
                // for failure, the same type 2 used for the no-selection warning.
                if (intState == 0)
                {
                    intState = 1;
                }
                else
                {
                    intState = 2;
                }
                
                base.UsToolMessageArtAlert(strMsg, intState);

            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UsSaveData()
        {

            // This is the table stored by BindRepeater; the fee columns for each checked student
            // are looked up in it.
            DataTable dt = (DataTable)Session[System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String("c3RkZW50cGF5bGlzdG1hbmFnZXJETA=="))];
            CheckBox chkChoose = new CheckBox();
            string sSkyID="";
            //缴费主表
            SkySalaryStudent exttb_SalaryStudent = new SkySalaryStudent();

            foreach (RepeaterItem item in rptInfo.Items)
            {
                chkChoose = (CheckBox)item.FindControl("chkSkyChoose");
                if (chkChoose.Checked && chkChoose.Enabled)
                {
                    // Each checkbox's tooltip holds the row's iID. A tooltip of "57" gives the
                    // filter "iID =57", and students with no matching row are skipped.
                    sSkyID = chkChoose.ToolTip.ToString();
                    DataRow[] rows = dt.Select("iID =" + sSkyID);
                    if (rows.Length != 0)
                    {
                        DataRow dataRow = rows[0];
                        exttb_SalaryStudent.s缴费学期 = this.TermList.SelectedItem.Value;
                        exttb_SalaryStudent.s所属班级 = this.ClassList.SelectedItem.Value;
                        
                        exttb_SalaryStudent.sSPState = "";                       
                        // Year and month come from the server clock at save time.
                        exttb_SalaryStudent.s年 = DateTime.Now.ToString("yyyy");
                        exttb_SalaryStudent.s月 = DateTime.Now.ToString("MM");
                        exttb_SalaryStudent.s月 = DateTime.Now.ToString("MM");
                        exttb_SalaryStudent.s学费 = dataRow["s学费"].ToString();
                        exttb_SalaryStudent.s住宿费 = dataRow["s住宿费"].ToString();
                        exttb_SalaryStudent.s书本费 = dataRow["s书本费"].ToString();
                        exttb_SalaryStudent.s校服费 = dataRow["s校服费"].ToString();
                        exttb_SalaryStudent.s餐费 = dataRow["s餐费"].ToString();
                        exttb_SalaryStudent.s体检费 = dataRow["s体检费"].ToString();
                        exttb_SalaryStudent.s军训费 = dataRow["s军训费"].ToString();
                        exttb_SalaryStudent.s一老一小医保 = dataRow["s一老一小医保"].ToString();
                        exttb_SalaryStudent.s应缴费用 = dataRow["s应缴费用"].ToString();
                        exttb_SalaryStudent.s实缴费用 = dataRow["s实缴费用"].ToString();
                        // The eight fee columns are converted with Convert.ToSingle and summed,
                        // then formatted with a decoded format string; an empty or non-numeric fee
                        // makes the conversion throw.
                        exttb_SalaryStudent.s实缴费用 = (Convert.ToSingle(exttb_SalaryStudent.s学费) +
                                                      Convert.ToSingle(exttb_SalaryStudent.s住宿费) +
                                                      Convert.ToSingle(exttb_SalaryStudent.s书本费) +
                                                      Convert.ToSingle(exttb_SalaryStudent.s校服费) +
                                                      Convert.ToSingle(exttb_SalaryStudent.s餐费) +
                                                      Convert.ToSingle(exttb_SalaryStudent.s体检费) +
                                                      Convert.ToSingle(exttb_SalaryStudent.s军训费) +
                                                      Convert.ToSingle(exttb_SalaryStudent.s一老一小医保)).ToString(System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String("RjI=")));

                        exttb_SalaryStudent.s实缴费用 = "";//因为学生提交的缴费申请但是还有补交用
                        exttb_SalaryStudent.s用户编号 = dataRow["sUserID"].ToString();
                        exttb_SalaryStudent.s姓名 = dataRow["sUserName"].ToString();
                        exttb_SalaryStudent.s所属院系 = dataRow["sDeptID"].ToString();
                        exttb_SalaryStudent.s现金支付 =  "";//因为学生有时携带现金不充足所以现金支付和刷卡支付让管理员录入后在确认
                        exttb_SalaryStudent.s刷卡支付 = "";
                        exttb_SalaryStudent.s缴费类型 ="住宿缴费";
                        exttb_SalaryStudent.sSPID = sSPID;
                        // The fee row is added through the service's EntityMapper, followed by one
                        // log row for the same student.
                        exttbstudentpaymanagerService.EntityMapper.AddByEntity(exttb_SalaryStudent);
                        //增加一条日志
                        TB_ExtStudentPayLog exttb_SalaryStudentLog = new TB_ExtStudentPayLog();
                        exttb_SalaryStudentLog.sSkyCID = exttb_SalaryStudent.s所属班级;
                        exttb_SalaryStudentLog.sSkyTID = exttb_SalaryStudent.s缴费学期;
                        exttb_SalaryStudentLog.sSPID = sSPID;
                        exttb_SalaryStudentLog.sUserID = exttb_SalaryStudent.s用户编号;
                        // The log row records the class, term, batch and student, plus the
                        // logged-in operator's role, id and name.
                        exttb_SalaryStudentLog.sSPState = "0";
                        exttb_SalaryStudentLog.sPLState = "";
                        exttb_SalaryStudentLog.sRoleID = base.LoginUserInfo.sRoleID;
                        exttb_SalaryStudentLog.sOprID = base.LoginUserInfo.sUserID;
                        exttb_SalaryStudentLog.sOprName = base.LoginUserInfo.sUserName;
                        // The log message quotes the due amount (s应缴费用) taken from the Session
                        // table.
                        exttb_SalaryStudentLog.sPLInfo = "管理员【" + exttb_SalaryStudentLog.sOprName + "】为用户【" + exttb_SalaryStudent.s姓名 + "】新增了住宿费共计【" + exttb_SalaryStudent.s应缴费用 + "】";
                        exttbstudentpaymanagerService.EntityMapper.AddByEntity(exttb_SalaryStudentLog);
                    }
                }
            }
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void drpSkyTID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A term change rebinds the list, which also recomputes the next batch number for the
            // new term.
            BindRepeater();           
        }

        /// <summary>
        /// 班级选项改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void drpSkyCID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A class change rebinds the list, which also recomputes the next batch number for the
            // new class.
            BindRepeater();
        }
    }
}
