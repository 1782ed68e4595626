/*
 * Two admin pages work on student payment records held in TB_ExtStudentPay through
 * TB_ExtStudentPayService. StudentPayItemEditPage opens one record from the iID query value and
 * keeps its key and sSPID in ViewState. It lists the student rows under that sSPID, writes a
 * review state and a log entry for each ticked row, and moves the config row to state '1' with
 * history entries. extstudentpayeditsplist is a filtered, paged list with add, delete and Excel
 * export. Both pages rebuild their grid through BindRepeater on first load, search, paging and
 * delete.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Us.FrameWork;
using Us.FrameWork.WebTools;

using Us.BLL;
using Us.Entity;
using Us.BLL.Extend.extpay;
using Us.Entity.Extend;
using Wuqi.Webdiyer;

namespace LanviRen.Extend.admin.extpay
{
    /// <summary>
    /// Keeps state across postbacks in the ViewState keys sSalaryConfigID and sSalaryGenerationID,
    /// because the fields below are reset on every request.
    /// </summary>
    public class StudentPayItemEditPage : BasePageV5
    {
        private TB_ExtStudentPayService SkyServiceV5  = new TB_ExtStudentPayService();
        private TB_ExtStudentPay Entity =new TB_ExtStudentPay();
        /// <summary>
        /// Holds the iID from the query string only during the first request; postback handlers
        /// read it back from ViewState.
        /// </summary>
        private string sSalaryConfigID = "";
        public string sSPID = "";

        protected HtmlForm Form1;
        protected DropDownList drpSkyDID;
        protected DropDownList drpSkyCID;
        protected DropDownList drpSkyTID;
        protected TextBox txtUserID;
        protected TextBox txtUserName;
        protected TextBox txtSInd;
        protected DropDownList drpSPState1;
        protected DropDownList drpISExempt;
        protected Button btnSearch;
        protected Literal labCName;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected AspNetPager Pager;
        protected DropDownList drpSPState;
        protected Button btnSave;
        protected Button btnNext;
        protected HtmlGenericControl divEdit;

        /// <summary>
        /// The pDefault settings are applied on every request because the delete and export
        /// handlers read them on postbacks. The department and term lists are filled before
        /// UsLoadDefault selects values in them. UsLoadDefault must run before BindRepeater, which
        /// returns early until ViewState holds sSalaryGenerationID.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            pDefault.sSize = "16:9";
            pDefault.sTInfo = "缴费策略生成发起人";
            pDefault.sAddUrl = "../../admin/extpay/extstudentpayeditmxgsplist.aspx?Type=Add";
            pDefault.sExcelTitle = "序号,所属学期,所属班级,发起生成人,发起时间,状态";
            pDefault.sExcelValue = "No,s缴费学期,s所属班级,s创建人员,dc创建日期,s状态";
            pDefault.sTName = Entity.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                this.UsToolsInitDepartmentInfo(drpSkyDID);
                this.UsToolsInitTermInfo(drpSkyTID);
                UsLoadDefault();
                BindRepeater();
            }
        }

        /// <summary>
        /// Without an iID in the request nothing is loaded, the ViewState keys stay empty, and the
        /// grid stays unbound.
        /// </summary>
        protected void UsLoadDefault()
        {
            sSalaryConfigID = Request["iID"];

            if (!string.IsNullOrEmpty(sSalaryConfigID))
            {
                // The raw query value goes through UsToolsMath_IsInt before it is used as the
                // record key and later concatenated into SQL.
                sSalaryConfigID = UsToolsMath_IsInt(sSalaryConfigID);

                Entity.iID = sSalaryConfigID;

                Entity = SkyServiceV5.GetEntityByEntity(Entity);

                EntityToForm(Page, Entity);

                // Both ids go into ViewState so that BindRepeater, SaveData and btnNext_Click can
                // find the record again on postbacks.
                this.ViewState["sSalaryConfigID"] = sSalaryConfigID;

                sSPID = Entity.sSPID;
                this.ViewState["sSalaryGenerationID"] = sSPID;


                sSQL = @" select s班级编号,s姓名 as '学期' FROM dbo.Z1_SkySalaryConfigType where sSalaryConfigID={1}";
                // Two arguments are passed, but the text only contains {1}, so only sSkyCID is
                // placed in the query.
                sSQL = string.Format(sSQL, Entity.sSkyTID, Entity.sSkyCID);
                labCName.Text = SkyServiceV5.dbTools.ExecuteSQLScalar(sSQL) + "-" + Entity.sSPName;

                // Any state other than "0" disables Save and Next and shows divEdit, so only
                // records in state "0" can be reviewed or advanced here.
                if (Entity.sSPState != "0")
                {
                    btnNext.Enabled = false;
                    btnSave.Enabled = false;
                    divEdit.Visible = true;
                }

                // The department is taken from the first two characters of the class id: a class
                // id of "0312" selects department "03". sSkyCID must therefore be at least two
                // characters long, or Substring throws.
                this.UsToolsDrpSetDefaultValue(drpSkyDID, Entity.sSkyCID.Substring(0, 2));

                // The class id is saved first. The class list is then refilled for the chosen
                // department before that id is selected in it; otherwise the value would not exist
                // in the list.
                string sSkyCID1 = Entity.sSkyCID;
                drpSkyDID_SelectedIndexChanged(null, null);
                this.UsToolsDrpSetDefaultValue(drpSkyCID, sSkyCID1);

                // Locks department, class and term so that the loaded record's placement cannot be
                // changed from this page.
                drpSkyDID.Enabled = false;
                drpSkyCID.Enabled = false;
                drpSkyTID.Enabled = false;
            }
        }
      
        
        /// <summary>
        /// Clearing iID and dCreateDate leaves sSPID and the form filters as the only criteria
        /// passed to GetListStudentSalary. The entity fields carry the filters: txtUserID goes into
        /// sCreateBy, txtUserName into sUpdateBy and txtSInd into sIsDel.
        /// </summary>
        protected override void BindRepeater()
        {
            Entity.iID = null; //主键ID
            Entity.dCreateDate = null;
            Entity.sSPID = Convert.ToString(ViewState["sSalaryGenerationID"]);

            if (string.IsNullOrEmpty(Entity.sSPID))
            {
                return;
            }

            Entity.sCreateBy = base.UsToolsBadCharSQL(txtUserID.Text.Trim());
            Entity.sUpdateBy = base.UsToolsBadCharSQL(txtUserName.Text.Trim());
            Entity.sIsDel = base.UsToolsBadCharSQL(txtSInd.Text.Trim());
            Entity.sISExempt = drpISExempt.SelectedItem.Value;
            Entity.sSPState = drpSPState1.SelectedItem.Value; 


            PaginationPage objExamPage = new PaginationPage();

            objExamPage.iPageIndex = Pager.CurrentPageIndex;

            // A page size of 10000 puts up to 10000 rows on one page, so the ticked rows SaveData
            // walks are normally all the rows in the batch.
            Pager.PageSize = 10000;
            objExamPage.iPageSize = Pager.PageSize;



            this.SkySortInit(ref objExamPage);
            //获取数据
            int iResult = SkyServiceV5.GetListStudentSalary(Entity, ref objExamPage);

            // A result of 0 means success. The table is also kept in Session under
            // UT_FundCreateBase and the query text in ViewState.
            if (iResult == 0)
            {
                Pager.RecordCount = objExamPage.iRecordCount;
                rptInfo.DataSource = objExamPage.dt;
                rptInfo.DataBind();

                Session["UT_FundCreateBase"] = objExamPage.dt;
                ViewState["sSQL"] = objExamPage.sSQL;
            }
        }

        /// <summary>
        /// When UsIsMoveFirstPage is true, only the page index is reset to 1 here. BindRepeater
        /// runs only on the else branch.
        /// </summary>
        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            if (base.UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }

        /// <summary>
        /// One handler serves several link buttons and dispatches on the lowercased control ID, so
        /// LnkBExcel becomes "lnkbexcel". The "lnkbexcelnull" case does nothing.
        /// </summary>
        protected void SkyLnkBAMD_Click(object sender, System.EventArgs e)
        {
            LinkButton sLnk = (LinkButton)sender;
            string sLnkb = sLnk.ID.ToLower();
            int iIndex = Pager.CurrentPageIndex;

            UsExcelSet usExcel;
            switch (sLnkb)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }

                    break;
                case "lnkbdelete":
                    this.UsDeleteList();

                    break;
                case "lnkbexcelnull":

                    break;
                case "lnkbexcel":
                    usExcel = UsExcelDataTable2017Get();
                    // The per-student export replaces the list columns. The title list and the
                    // value list each have 27 entries and line up one to one; for example, the
                    // sixth title sits opposite s用户编号. An added column must go into both lists at
                    // the same position.
                    pDefault.sExcelTitle = "序号,所属部门,所属班级,缴费学期,学生姓名,学生编号,手机号码,身高,体重,鞋码,衣服尺码,身份证号,家长1电话,家长2电话,邮政编码,家庭住址,是否免单,班级人数,课程费用,是否余免,余免金额,实缴费用,回执编号,状态,缴费方式,创建人,创建日期";
                    pDefault.sExcelValue = "No,s学校名称,s班级名称,s缴费学期,s姓名,s用户编号,S电话1,n身高,n体重,s脚长标准,s衣服尺寸,身份证号,s电话1,s电话2,s邮政编码,s家庭住址,s是否免单,n班级总人数,n课程费用,s是否余免,n余免金额,n实缴费用,s回执编号,s状态,s缴费类型,s创建人员,dc创建日期";
                    
                    usExcel.sExcelTitleKey = pDefault.sExcelTitle;
                    usExcel.sExcelValueKey = pDefault.sExcelValue;
                    usExcel.sExcelWidthKey = "15";
                    // The sheet title starts with labCName, the class label built in
                    // UsLoadDefault.
                    usExcel.sTitle = labCName.Text + pDefault.sTInfo;

                    UsExcelDataTable2017(usExcel);

                    break;
            }
        }

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        /// <summary>
        /// The base helper deletes the rows ticked in rptInfo and logs them under the page's table
        /// name. The grid is rebuilt afterwards so the deleted rows disappear.
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            base.UsDeleteList(FuncID.Delete, sTName, sLogInfo, rptInfo);

            BindRepeater();
        }

        /// <summary>
        /// The record is reloaded by the ViewState key and its sSPState is set to "1" on the object
        /// that is then passed to Log.
        /// </summary>
        protected void btnNext_Click(object sender, EventArgs e)
        {
            sSalaryConfigID = Convert.ToString(this.ViewState["sSalaryConfigID"]);

            Entity.iID = sSalaryConfigID;
            Entity = SkyServiceV5.GetEntityByEntity(Entity);
            Entity.sSPState = "1";


            // The id is concatenated straight into the SQL, so it must be the numeric text stored
            // by UsLoadDefault.
            sSQL = @"UPDATE dbo.Z1_SkySalaryConfigType SET sState='1',TickePrintStatus ='1'
                     WHERE sSalaryConfigID=" + sSalaryConfigID;
            int r = SkyServiceV5.dbTools.ExecuteSQL(sSQL);

            // Adds one history entry for each non-deleted pay row in this sSPID whose state is
            // already '1'.
            InvoiceHistory_Add(Entity.sSPID);

            string sLogInfo = "缴费策略-缴费名单审核-进入发票管理,请到发票管理页面打打或入库";

            Log(FuncID.Update, sLogInfo, Entity);

            // ExecuteSQL returning 0 gives alert type 1; any other value gives type 2.
            if (r == 0)
            {
                r = 1;
            }
            else
            {
                r = 2;
            }

            base.UsToolMessageArtAlert(sLogInfo, r);
        }

        /// <summary>
        /// Refills the class list for the chosen department. UsLoadDefault also calls it directly
        /// with null arguments, which are not used.
        /// </summary>
        protected void drpSkyDID_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }

        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            SaveData(true);
        }

        /// <summary>
        /// FormToEntity copies the form into Entity, and sSPID then comes from ViewState. If
        /// sSalaryConfigID is missing from ViewState, because the page was opened without an iID,
        /// an error is shown and nothing is written.
        /// </summary>
        public void SaveData(bool bShow)
        {
            string sID = string.Empty;
            string strLog = "";
            string sShowError = "";
            int iResult = 0;
            Entity = (TB_ExtStudentPay)base.FormToEntity(Page, Entity);

            Entity.sSPID = Convert.ToString(ViewState["sSalaryGenerationID"]);

            sID = Convert.ToString(this.ViewState["sSalaryConfigID"]);

            if (!string.IsNullOrEmpty(sID))
            {
                CheckBox chk;
                int iCount = 0;
                // Each row checkbox cbSelect carries the row's iID in its ToolTip. Only rows that
                // are both checked and enabled are processed.
                foreach (RepeaterItem drw in rptInfo.Items)
                {
                    chk = (CheckBox)drw.FindControl("cbSelect");

                    if (chk.Checked && chk.Enabled == true)
                    {
                        // sUpdateBy is stored as "state text|user id|user name", with single
                        // quotes doubled by SqlQuote. dUpdateDate uses the "F" full date-and-time
                        // pattern of the current culture.
                        sSQL = @"update dbo.Z1_SkySalaryConfigTypeEdit Set sState='0',sUpdateBy ='" + SqlQuote(drpSPState.SelectedItem.Text +
                           "|" + LoginUserInfo.sUserID + "|" + LoginUserInfo.sUserName) + "'," +
                           "dUpdateDate='" + System.DateTime.Now.ToString("F") + "' where iID =" + chk.ToolTip.ToString();

                        SkyServiceV5.dbTools.ExecuteSQL(sSQL);

                        iCount++;
                        strLog += chk.ToolTip.ToString() + ",";
                        // A state value of "1" is logged as approved ("通过"); any other value is
                        // logged as rejected ("拒绝").
                        BanKSelect(chk.ToolTip.ToString(), drpSPState.SelectedItem.Value == "1" ? "通过" : "拒绝");
                    }
                }

                // If no row was ticked, the user is alerted and the method returns before any log
                // entry is written.
                if (iCount == 0)
                {
                    base.UsToolMessageArtAlert("请至少选择一条明细", 2);

                    return;
                }
            }
            else
            {
                base.UsToolMessageArtAlert("参数页面传递错误", 2);

                return;
            }
            // Trims the trailing comma from the id list, so "12,15," becomes "12,15".
            strLog = strLog.Trim(",".ToCharArray());
            sSPID = Entity.sSPID;

            sSQL = @"SELECT COUNT(*) FROM TB_ExtStudentPay where sSPState='0' and sSPID='{0}'";
            sSQL = string.Format(sSQL, SqlQuote(Entity.sSPID));
            SkyServiceV5.dbTools.ExecuteSQLScalar(sSQL);

            sShowError = "所有审核缴费操作成功";

            Log(FuncID.Add, sShowError, Entity);

            // iResult is never reassigned after starting at 0, so this branch always yields alert
            // type 1.
            if (iResult == 0)
            {
                iResult = 1;
            }
            else
            {
                iResult = 2;
            }

            if (bShow) base.UsToolMessageArtAlert(sShowError, iResult);
        }

        /// <summary>
        /// The fields of EntityS are read after GetEntityByEntity, so that call must fill the
        /// object it is given. The local Entity is a new log record and is separate from the page's
        /// Entity field.
        /// </summary>
        private void BanKSelect(string key, string content)
        {
            SkySalaryStudent EntityS = new SkySalaryStudent();
            EntityS.iID = key;
            SkyServiceV5.dbTools.GetEntityByEntity(EntityS);

            //通知中心/////////////////////////////////////////////////////////////////////
            TB_ExtStudentPayLog Entity = new TB_ExtStudentPayLog();
            Entity.sSkyCID = EntityS.s所属班级;
            Entity.sSkyTID = EntityS.s缴费学期;
            Entity.sSPID = EntityS.sSPID;
            Entity.sUserID = EntityS.s用户编号;

            // State "8" on the pay slip and "0" on the history entry mark a review notice.
            // InvoiceHistory_Add uses "1" and "1" instead.
            Entity.sSPState = "8";//缴费单的状态
            Entity.sPLState = "0";//历史信息的状态    
            Entity.sRoleID = base.LoginUserInfo.sRoleID;
            Entity.sOprID = base.LoginUserInfo.sUserID;
            Entity.sOprName = base.LoginUserInfo.sUserName;

            Entity.sPLInfo = "操作人:" + Entity.sOprName + "同意" + EntityS.s姓名 + "的缴费管理审核" + content + "," + EntityS.s实缴费用 + "已被冲抵";

            SkyServiceV5.res.AddByEntity(Entity);
        }
        /// <summary>
        /// When no row matches, the loop does not run and nothing is added. Each matching row's iID
        /// loads a SkySalaryStudent, and one invoice history entry is written for that student.
        /// </summary>
        private void InvoiceHistory_Add(string sSPID)
        {
            sSQL = @"select * from dbo.TB_ExtStudentPay where sIsDel=0 and sSPID ='" + SqlQuote(sSPID) + "' and sSPState='1' ";

            DataTable dt = new DataTable();
            SkyServiceV5.dbTools.ExecuteSQL(sSQL, ref dt);

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];


                    SkySalaryStudent EntityS = new SkySalaryStudent();
                    EntityS.iID = dr["iID"].ToString();

                    SkyServiceV5.dbTools.GetEntityByEntity(EntityS);

                    //通知中心/////////////////////////////////////////////////////////////////////
                    TB_ExtStudentPayLog Entity = new TB_ExtStudentPayLog();
                    Entity.sSkyCID = EntityS.s所属班级;
                    Entity.sSkyTID = EntityS.s缴费学期;
                    Entity.sSPID = EntityS.sSPID;
                    Entity.sUserID = EntityS.s用户编号;

                    Entity.sSPState = "1";//缴费单的状态
                    Entity.sPLState = "1";//历史信息的状态    
                    Entity.sRoleID = base.LoginUserInfo.sRoleID;
                    Entity.sOprID = base.LoginUserInfo.sUserID;
                    Entity.sOprName = base.LoginUserInfo.sUserName;

                    Entity.sPLInfo = "操作人:" + Entity.sOprName + "已生成" + EntityS.s姓名 + "的发票,实缴费用:" + EntityS.s实缴费用 + "已被冲抵";

                    SkyServiceV5.res.AddByEntity(Entity);
                }
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal; for example, O'Neil
        /// becomes O''Neil. A null input returns null.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }

    /// <summary>
    /// A list page of payment records, filtered by department, class, term, creator, class name,
    /// state, record name and date range.
    /// </summary>
    public class extstudentpayeditsplist : BasePageV5
    {

        private TB_ExtStudentPayService SkyServiceV5 = new TB_ExtStudentPayService();
        private TB_ExtStudentPay Entity = new TB_ExtStudentPay();

        #region 参数

        protected HtmlForm Form1;
        protected DropDownList drpSkyDID;
        protected DropDownList drpSkyCID;
        protected DropDownList drpSkyTID;
        protected TextBox txtSkyCName;
        protected TextBox txtSPName;
        protected TextBox txtUserName;
        protected DropDownList drpSPState;
        protected TextBox txtBeginDate;
        protected TextBox txtEndDate;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected AspNetPager Pager;
        #endregion

        protected void Page_Load(object sender, System.EventArgs e)
        {
            pDefault.sSize = "16:9";
            pDefault.sTInfo = "缴费策略生成";
            pDefault.sAddUrl = "../../admin/extpay/extstudentpayeditmxgsplist.aspx?Type=Add";
             pDefault.sExcelTitle = "序号,所属学期,所属班级,发起生成人,发起时间,状态";
            pDefault.sExcelValue = "No,s缴费学期,s所属班级,s创建人员,dc创建日期,s状态";
            pDefault.sTName = Entity.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                this.UsToolsInitDepartmentInfo(drpSkyDID);
                this.UsToolsInitTermInfoSelect(drpSkyTID);

                // Index 2 is removed before index 1, so both indexes still refer to the original
                // items; the reverse order would remove the original items 1 and 3. The list must
                // have at least three items.
                drpSPState.Items.RemoveAt(2);
                drpSPState.Items.RemoveAt(1);

                // Starts with the last department entry selected.
                drpSkyDID.SelectedIndex = drpSkyDID.Items.Count - 1;

                drpSkyDID.Enabled = true;

                this.BindRepeater();
            }
        }

        /// <summary>
        /// Entity fields carry the filters into GetList. iID holds the department value, sIsDel the
        /// class-name text, dCreateDate the start date and sSkyYID the end date. The date texts are
        /// passed without UsToolsBadCharSQL.
        /// </summary>
        protected override void BindRepeater()
        {
            Entity.iID = base.UsToolsBadCharSQL(drpSkyDID.SelectedItem.Value);
            Entity.sSkyCID = base.UsToolsBadCharSQL(drpSkyCID.SelectedItem.Value);
            Entity.sSkyTID = base.UsToolsBadCharSQL(drpSkyTID.SelectedItem.Value);
            Entity.sCreateBy = base.UsToolsBadCharSQL(txtUserName.Text.Trim());
            Entity.sIsDel = base.UsToolsBadCharSQL(txtSkyCName.Text.Trim());
            Entity.sSPState = drpSPState.SelectedItem.Value.ToString();
            Entity.sSPName = base.UsToolsBadCharSQL(txtSPName.Text.Trim());

            Entity.dCreateDate = txtBeginDate.Text.Trim();
            Entity.sSkyYID = txtEndDate.Text.Trim();

            PaginationPage objExamPage = new PaginationPage();
            objExamPage.iPageIndex = Pager.CurrentPageIndex;
            objExamPage.iPageSize = Pager.PageSize;

            this.SkySortInit(ref objExamPage);


            //获取数据
            int iResult = SkyServiceV5.GetList(Entity, ref objExamPage);

            if (iResult == 0)
            {
                Pager.RecordCount = objExamPage.iRecordCount;
                rptInfo.DataSource = objExamPage.dt;
                rptInfo.DataBind();

                ViewState["sSQL"] = objExamPage.sSQL;
            }
        }

        #region 页面事件

        /// <summary>
        /// When UsIsMoveFirstPage is true, only the page index is reset. BindRepeater runs only on
        /// the else branch.
        /// </summary>
        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            if (base.UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }

        /// <summary>
        /// Dispatches on the lowercased control ID. The export uses the list columns set in
        /// Page_Load.
        /// </summary>
        protected void SkyLnkBAMD_Click(object sender, System.EventArgs e)
        {
            LinkButton sLnk = (LinkButton)sender;
            string sLnkb = sLnk.ID.ToLower();
            int iIndex = Pager.CurrentPageIndex;

            switch (sLnkb)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }

                    break;
                case "lnkbdelete":
                    this.UsDeleteList();

                    break;
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);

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

        /// <summary>
        /// The base helper deletes the rows ticked in rptInfo and logs them, and the grid is then
        /// rebuilt.
        /// </summary>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            base.UsDeleteList(FuncID.Delete, sTName, sLogInfo, rptInfo);

            BindRepeater();
        }

        #endregion

        /// <summary>
        /// Refills the class list whenever the department selection changes.
        /// </summary>
        protected void drpSkyDID_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }
    }

   
}
