/*
 * Code-behind for a page that edits one course attendance record and the per-student detail rows
 * under it. On the first request UsLoadDefault either loads an existing record by the id query
 * value or prepares a new one for the course entry given in sid. It then fills the key textboxes
 * (course entry, course id, attendance id) and binds the repeater. Those textboxes carry the keys
 * across postbacks, and the init, sync, save, import and listing code all read them.
 * btnSubmit_Click adds or updates the header record, choosing by the id kept in ViewState, and
 * then saves the detail rows as well.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.Entity.Extend;
using Us.Entity;
using Us.BLL.Extend.extcourse;
using Us.FrameWork;
using System.Collections.Generic;
using Us.BLL.ver3.clsV3Basic;
using Us.BLL;
using Us.BLL.clsResults;
using System.Dynamic;
using System.Reflection;

namespace LanviRen.Extend.admin.extcourse
{
    public partial class courseattendancemanager : BasePageV3
    {
        #region 字段-------------------------------
        //初始化工具等
        SkyCourseAttendanceService bllSAt = new SkyCourseAttendanceService();
        /// <summary>
        /// Working entity shared by the methods of one request: UsLoadDefault fills it,
        /// btnSubmit_Click rebuilds it from the form, and BindRepeater overwrites its filter fields
        /// before querying.
        /// </summary>
        Us.Entity.Extend.SkyCourseAttendance eResult = new Us.Entity.Extend.SkyCourseAttendance();
        public DataTable ResultTable = new System.Data.DataTable();
        #endregion

        #region 页面事件-------------------------------
        // Page_Load事件
        protected void Page_Load(object sender, EventArgs e)
        {
            //:页面初始化
            pDefault.sTInfo = "编辑教师考勤";
            // Defaults load only on the first request; on postbacks the textboxes keep their keys
            // through ViewState, which the button handlers depend on.
            if (!base.Page.IsPostBack)
            {
                base.UsShowDefaultInfo();
                UsLoadDefault();  // 默认化数据    
            }
        }




        /// <summary>
        /// UsLoadDefault()
        /// 做更新时，默认信息加载，传入主键，显示响应的内容
        /// </summary>
        protected void UsLoadDefault()
        {

            // An id query value means edit mode, and its absence means add mode; in both cases the
            // course lookup and the repeater binding below still run.
            string sID = string.Empty;
            sID = base.Page.Request["id"];

            if (sID != null)
            {
                //做初始化
                sID = UsToolsMath_IsInt(sID);
                // The value returned by UsToolsMath_IsInt becomes both the lookup key and the
                // ViewState key that btnSubmit_Click later checks to choose update over add.
                eResult.iID = sID;
                eResult = bllSAt.GetEntityByEntity(eResult);
                base.EntityToForm(base.Page, eResult);
                this.ViewState["iViewStateSAttID"] = sID;
            }
            else
            {
                // In add mode the course entry comes from the sid parameter, defaulting to an
                // empty string when it is absent.
                eResult.sSkyDepartCourseID = base.Page.Request.Params["sid"] ?? "";

                txtSADate.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
                txtSATtile.Text = txtSADate.Text + " 考勤";
                // The attendance id placed here keys every detail row that init, sync, save and
                // import touch, so it must be set before any of those buttons are used.
                txtAttID.Text = base.SkyAutoIDGetSet("AttID");

            }
            txtSkyDepartCourseID.Text = eResult.sSkyDepartCourseID;
            int iCourseEntryID;
            // If the course entry id does not parse, TryParse leaves 0, so the query below asks
            // for iID=0.
            int.TryParse(eResult.sSkyDepartCourseID, out iCourseEntryID);
            // Looks up the course id of the course entry; the scalar result is shown in txtSkyCID
            // and later passed to init and sync.
            string sSQL = "select iSkyCID from TB_ExtSkyDepartCourseEntry where iID=" + iCourseEntryID.ToString() + "";
            sSQL = bllSAt.res.ExecuteSQLScalar(sSQL);
            txtSkyCID.Text = sSQL;
            BindRepeater();

        }


        /// <summary>
        /// btnSubmit_Click
        /// 提交数据处理，按钮显示，判断，登入相关处理等等
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            //:页面有效性检查
            base.UsThreading();
            // Nothing is saved or logged unless PageAuthentication accepts the page controls.
            if (base.PageAuthentication(base.Page.Controls))
            {
                string sSID = string.Empty;

                string sLogInfo = "";
                int iresult = 0;
                eResult = (Us.Entity.Extend.SkyCourseAttendance)FormToEntity(base.Page, eResult);


                //判断是否有主键
                sSID = Convert.ToString(this.ViewState["iViewStateSAttID"]);
                if (sSID == "")
                {
                    //做新增
                    sLogInfo = "新增";
                    eResult.iID = null;
                    eResult.sSkyDepartCourseID= base.Page.Request.Params["sid"] ?? "";
                    iresult = bllSAt.AddByEntity(eResult);
                    // A successful add (result 0) gets its new key by looking up the newest row
                    // with the same sAttID. eResult.iID is then stored in ViewState, so a second
                    // submit updates instead of inserting again.
                    if (iresult == 0 && !string.IsNullOrEmpty(eResult.sAttID))
                    {
                        //新增不回写主键：按考勤编号取回新记录的主键，再次提交即为修改
                        bllSAt.GetEntityByEntity(eResult, "select iID from SkyCourseAttendance where sAttID=@sAttID order by iID desc", new System.Data.Common.DbParameter[] { new System.Data.SqlClient.SqlParameter("@sAttID", eResult.sAttID) });
                        this.ViewState["iViewStateSAttID"] = eResult.iID;
                    }
                }
                else
                {
                    //在做更新数据处理
                    sLogInfo = "修改";
                    eResult.iID = sSID;
                    iresult = bllSAt.UpdateByEntity(eResult);
                }
                // sTInfo is set in Page_Load on every request, so it is available here on
                // postback.
                sLogInfo = sLogInfo+ pDefault.sTInfo;
                if (iresult == 0)
                {
                    sLogInfo = sLogInfo + "成功!";
                }
                else
                {
                    sLogInfo = sLogInfo + "失败!";
                }

                base.Log(FuncID.教师考勤管理, sLogInfo, eResult);

                //:MessageArt消息提示
                if (iresult == 0)
                {
                    // Remaps the service result for the alert: 0 (success) becomes 1 and any other
                    // value becomes 2.
                    iresult = 1;
                }
                else
                {
                    iresult = 2;
                }


                base.UsToolMessageArtAlert(sLogInfo, iresult);
                // After the header is saved, the repeater rows are saved too; btnSave_Click
                // ignores its sender and args, so nulls are acceptable.
                btnSave_Click(null,null);
            }
        }

        #endregion

        #region 自定义函数-------------------------------
        /// <summary>
        /// btnInit_Click
        /// 考勤初始化
        /// </summary>
        protected void btnInit_Click(object sender, EventArgs e)
        {
            string zRet = "";
            string iSkyCID = "";
            string iskyDepartCourseID = "";
            string sAttID = "";
            string sskyUserID = "";
            iSkyCID = txtSkyCID.Text.Trim();
            iskyDepartCourseID = txtSkyDepartCourseID.Text.Trim();
            sAttID = txtAttID.Text.Trim();
            sskyUserID = base.LoginUserInfo.sUserID;

            // The init succeeds only when the service returns true. Only then are sync and save
            // enabled and init disabled. zRet receives the message shown and logged either way.
            bool bresult = bllSAt.BasicInitStudentAttendance(iskyDepartCourseID, iSkyCID, sAttID, ref zRet,sskyUserID);
            if (bresult)
            {
                btnSync.Enabled = true;
                btnSave.Enabled = true;
                btnInit.Enabled = false;
            }
            // Rebinding happens even after a failed init; BindRepeater also disables init whenever
            // detail rows already exist.
            BindRepeater();

            base.UsToolMessage(zRet);

            base.Log(FuncID.Default, OprType.Init, "初始化考勤", zRet);
        }
        /// <summary>
        /// btnSync_Click
        /// 考勤同步
        /// </summary>
        protected void btnSync_Click(object sender, EventArgs e)
        {
            string zRet = "";
            string iSkyCID = "";
            string iskyDepartCourseID = "";
            string sAttID = "";
            string sskyUserID = "";
            iSkyCID = txtSkyCID.Text.Trim();
            iskyDepartCourseID = txtSkyDepartCourseID.Text.Trim();
            sAttID = txtAttID.Text.Trim();
            sskyUserID = base.LoginUserInfo.sUserID;
           

            // Sync returns its message directly instead of through a ref parameter, and the
            // repeater is rebound afterwards to show the synced rows.
            zRet = bllSAt.BasicSyncStudentAttendance(iskyDepartCourseID, iSkyCID,sskyUserID,sAttID);


            base.UsToolMessage(zRet);

            base.Log(FuncID.Default, OprType.Init, "同步考勤", zRet);
            BindRepeater();
        }
        /// <summary>
        /// btnSave_Click
        /// 考勤保存
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            string zRet = "";

            // The repeater itself is passed, so the service reads the edited row controls. This
            // must happen before BindRepeater, because rebinding recreates the items and would
            // discard those edits.
            zRet = bllSAt.BasicSaveAttendance(this.rptInfo, base.LoginUserInfo.sUserID);
            
            base.UsToolMessage(zRet);
            BindRepeater();

            base.Log(FuncID.Default, OprType.Update, "保存考勤", zRet);
        }
        #endregion



        #region 绑定Rptper数据-------------------------------
        /// <summary>
        /// 绑定Rptper数据
        /// </summary>
        protected override void BindRepeater()
        {
            // The filter is taken from the key textboxes, so the listing follows whatever keys the
            // page currently holds; iIsDel carries the txtSkyCID value.
            eResult.sSkyDepartCourseID = txtSkyDepartCourseID.Text.Trim();
            eResult.iIsDel = txtSkyCID.Text.Trim();
            eResult.sAttID = txtAttID.Text.Trim();

            PaginationPage pPpage = new PaginationPage();
            // Page 1 with a page size of 100000 loads all detail rows in one page.
            pPpage.iPageIndex = 1;
            pPpage.iPageSize = 100000;
            int iresult = bllSAt.GetListAttendanceDetail(eResult, ref pPpage);
            // On a non-zero result the repeater, counts and stored query are left as they were.
            if (iresult == 0)
            {
                rptInfo.DataSource = pPpage.dt;
                rptInfo.DataBind();
                int zRow = 0;
                zRow = pPpage.dt.Rows.Count;
                // Once detail rows exist, init stays disabled, so init cannot run twice on the
                // same attendance.
                if (zRow != 0)
                {
                    btnInit.Enabled = false;
                }
                txtSANumber.Text = zRow.ToString();
                // UsDrpBindShow reads txtSANumber, which is set on the line above, so the order
                // matters.
                UsDrpBindShow();
                // Keeps the query text of the listing in ViewState under sSQLResult;
                // btnExport_Click reads this key back.
                this.ViewState["sSQLResult"] = pPpage.sSQL;
            }

        }

        /// <summary>
        /// UsDrpBindShow
        /// 统计考勤信息
        /// </summary>
        private void UsDrpBindShow()
        {
            int ix = 0;
            int iy = 0;
            // Total row count written by BindRepeater just before this call.
            int nSum = Convert.ToInt32(txtSANumber.Text.ToString());

            foreach (RepeaterItem item in rptInfo.Items)
            {
                //绑定考勤情况
                HiddenField hfSAttState = (HiddenField)item.FindControl("hfSAttState");
                DropDownList drpSAttState = (DropDownList)item.FindControl("ddlAtten");
                string sValue = hfSAttState.Value;
                // Rows whose hidden state value is empty are counted in ix and shown in
                // txtSAYesNumber; all other rows make up the remainder iy.
                if (sValue == "")
                {
                    ix++;
                }
             
                // Each drop-down is refilled from the cached AttendanceType dictionary, then set
                // to the row's stored state.
                UsToolsDropDownListInit(drpSAttState, getAttendanceType(), "");
                base.UsToolsDrpSetDefaultValue(drpSAttState, hfSAttState.Value);
            }
            //计算统计数据
            iy = nSum - ix;
            txtSANoNumber.Text = iy.ToString();
            txtSAYesNumber.Text = ix.ToString();
            // With zero rows the percentages are blanked to avoid division by zero.
            if (nSum==0)
            {
                txtSAYesP.Text = "";
                txtSANoP.Text = "";
            }
            else
            {
                // Example: ix=3 and nSum=4 give "75.00" here, and iy=1 gives "25.00" below.
                txtSAYesP.Text = (ix * 100.0 / nSum).ToString("F2");
                txtSANoP.Text = (iy * 100.0 / nSum).ToString("F2");
            }
        }

        public DataTable getAttendanceType()
        {

            DataTable dt;
            // The dictionary is cached in Application state, so it is loaded once and then shared
            // by every request and user until the application restarts.
            if (Application["AttendanceType"] == null)
            {
                Us.BLL.ver3.clsV3Basic.TB_DictionaryService service = new Us.BLL.ver3.clsV3Basic.TB_DictionaryService();
                dt = service.GetDictionaryByUseOf("AttendanceType");

                Application["AttendanceType"] = dt;
            }
            else
            {
                dt = (DataTable)Application["AttendanceType"];
            }
            return dt;
        }

        #endregion

        #region 获取Excel表中的数据----------------------------


        /// <summary>
        /// Pairs an Excel header text (sChina) with the entity field name (sEnglist) that it maps
        /// to.
        /// </summary>
        public class sbDictionary
        {
            public string sChina;
            public string sEnglist;
        }
        //获取数据字典TTitle
        public List<sbDictionary> SkyExcelEToCName(string sType)
        {
            #region 学生信息注入

            string spreope = "";
            string spreValue = "";
            // Only type "0" has a mapping; for any other type both strings stay empty, each Split
            // yields one empty entry, and the list holds a single empty pair.
            switch (sType)
            {
                //学生基本信息
                case ("0"):
                    spreope = "排序号，学号，成绩";
                    spreValue = "ROWINDEX,sUserID,iSScore";
                    break;
            }
            #endregion

            // Header texts and field names are split by the same separator and paired by index.
            string[] sPreProp = spreope.Split(skyu.scode.ToCharArray());
            string[] sPreValue = spreValue.Split(skyu.scode.ToCharArray());

            List<sbDictionary> lsTTitle = new List<sbDictionary>();

            for (int iIndex = 0; iIndex < sPreProp.Length; iIndex++)
            {

                sbDictionary sb1 = new sbDictionary();
                sb1.sChina = sPreProp[iIndex];
                sb1.sEnglist = sPreValue[iIndex];
                lsTTitle.Add(sb1);
            }
            return lsTTitle;
        }
        //数据表转换
        /// <summary>
        /// SkyExcelTitleCToEName
        /// 数据表中excel的标题转换
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="sType"></param>
        /// <returns></returns>
        public DataTable SkyExcelTitleCToEName(DataTable dt, string sType)
        {
            List<sbDictionary> lsTT = SkyExcelEToCName(sType);
            string sc = "";
            // Renames columns in place. A column whose header matches an entry's sChina, ignoring
            // case, takes that entry's sEnglist, with the first match winning; unmatched columns
            // keep their names.
            foreach (DataColumn dc in dt.Columns)
            {
                sc = dc.ColumnName;
                foreach (sbDictionary sb1 in lsTT)
                {
                    if (sb1.sChina.ToLower() == sc.ToLower())
                    {
                        sc = sb1.sEnglist;
                        dc.ColumnName = sc;
                        break;
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// SkySGetDataRow
        /// 通过字段标题和实体反射，获取数据行
        /// </summary>
        /// <returns></returns>
        public object SkySGetDataRow(DataRow dr, object sRate)
        {
            // Walks the object's public fields (not properties) and returns the same object with
            // values filled from the row.
            FieldInfo[] pArray = sRate.GetType().GetFields();
            foreach (FieldInfo info in pArray)
            {
                string propertyName = info.Name.ToString();
                // Drops the first character of the field name to get the column name; for example,
                // field "sUserID" reads column "UserID".
                propertyName = propertyName.Substring(1, propertyName.Length - 1);
                string ss;
                try
                {
                    // A missing column throws and is caught, so ss becomes null and that field is
                    // left unchanged.
                    ss = base.UsToolsIsDBNull(dr[propertyName]);
                }
                catch (Exception)
                {
                    ss = null;
                }
                if (ss != null)
                {
                    info.SetValue(sRate, ss);
                }
            }
            return sRate;
        }



        /// <summary>
        /// getDictionaryByType
        /// 从字典表里，获取可更换数据
        /// </summary>
        /// <returns></returns>
        public DataTable getDictionaryByType()
        {
            // Loads every dictionary row once per import, so per-row mapping below can filter in
            // memory.
            string sSQL = "select sUseOf,name,value from TB_Dictionary  ";
            DataTable dt = new DataTable();
            bllSAt.dbTools.ExecuteSQL(sSQL, ref dt);
            return dt;
        }
        /// <summary>
        /// getDictionaryByType
        /// 获取可更改数据的对应唯一信息
        /// </summary>
        /// <returns></returns>
        public string getDictionaryByType(DataTable dt, string sUseof, string CodeName)
        {
            string ss = CodeName;
            // Single quotes are doubled so the values stay literal inside the DataTable.Select
            // filter string.
            DataRow[] dra = dt.Select("sUseof='" + (sUseof ?? "").Replace("'", "''") + "' and name='" + (CodeName ?? "").Replace("'", "''") + "'");
            if (dra.Length>0)
            {
                // When a row matches, its value replaces the name; otherwise the input name is
                // returned unchanged.
                ss = base.UsToolsIsDBNull(dra[0]["value"]);            
            }

            return ss;
        }
        #endregion

        #region 导入数据---------------
        /// <summary>
        /// btnImport_Click img导入数据
        /// </summary>
        protected void btnImport_Click(object sender, EventArgs e)
        {
            WebStudentResults skyr = new WebStudentResults();


            string sFile = txtExcelPath.Text.ToString();
            // The path in txtExcelPath is resolved against the application root; a missing file,
            // or a name without ".xlsx" anywhere in it, stops the import with a message.
            if (System.IO.File.Exists(Server.MapPath(sFile)) == false)
            {
                base.UsToolMessage("主人，请使用上传功能上传需要导入学生信息的的Excel文件!");
                return;
            }
            if (sFile.ToLower().IndexOf(".xlsx") < 0)
            {
                base.UsToolMessage("主人，请使用上传功能上传需要导入学生信息的的Excel文件!");
                return;
            }


            string sStype = "0";
        

            //上传到数据行
            DataTable dtStu = skyr.DataSkyDataCreateExcelDT(sStype, sFile);
            // Renames the Excel headers to entity field names so DataRowToEntity below can match
            // columns to fields.
            dtStu = SkyExcelTitleCToEName(dtStu, "0");


            SkyCourseAttendanceDetailService bllSC = new SkyCourseAttendanceDetailService();
            SkyCourseAttendanceDetail eSC = new SkyCourseAttendanceDetail();
            string sLog = "";
            int ix = 1;

            //加入数据转换字典
            DataTable dtr = new System.Data.DataTable();
            dtr = this.getDictionaryByType();
            foreach (DataRow dr in dtStu.Rows)
            {
                eSC = (SkyCourseAttendanceDetail)bllSAt.dbTools.DataRowToEntity(dr, eSC);
                // iID is cleared for each row so a row is only updated when the lookup below finds
                // an existing detail.
                eSC.iID = null;
                // Turns the attendance text from the sheet into its AttendanceType dictionary
                // value, keeping the text when no entry matches.
                eSC.sAttState = this.getDictionaryByType(dtr, "AttendanceType", eSC.sAttState);
                // Rows with an empty sUserID are skipped and not numbered in the log.
                if (eSC.sUserID != "")
                {
                    eSC.sSkyDepartCourseID = txtSkyDepartCourseID.Text.Trim();
                    eSC.sAttID = txtAttID.Text.Trim();
                    SkyCourseAttendanceDetail esca = new SkyCourseAttendanceDetail();
                    esca.sSkyDepartCourseID = eSC.sSkyDepartCourseID;
                    esca.sAttID = eSC.sAttID;
                    esca.sUserID = eSC.sUserID;
                    // An existing detail is found by course entry, attendance id and user
                    // together. If one is found, the row updates it; otherwise a new detail is
                    // added.
                    esca = bllSC.GetEntityByEntitySQL(esca);
                    string sLog2 = "";
                    if (esca.iID != null)
                    {
                        eSC.iID = esca.iID;
                        bllSC.UpdateByEntity(eSC);
                        sLog2 = "更新成功;";

                    }
                    else
                    {
                        sLog2 = "新增成功;";
                        bllSC.AddByEntity(eSC);
                    }
                    // User ids are HTML-encoded before going into the message, which joins lines
                    // with <BR>.
                    sLog = sLog + ix.ToString() + ":" + HttpUtility.HtmlEncode(eSC.sUserID) + " " + sLog2 + "<BR>";
                    ix++;
                }

            }

            Literal ltxt = new Literal();
            ltxt = (Literal)base.Page.FindControl("litImport");
            if (ltxt != null)
            {
                // JavaScriptStringEncode with true adds the surrounding quotes. Turning off
                // ViewState keeps the alert from being replayed on later postbacks.
                ltxt.Text = "<script>alert(" + HttpUtility.JavaScriptStringEncode(sLog, true) + ");</script>";
                ltxt.EnableViewState = false;
            }
            else
            {
                base.UsToolMessage(sLog);
            }
            BindRepeater();
        }

        #endregion

        #region 导出数据---------------
        protected void btnExport_Click(object sender, EventArgs e)
        {
            //0代表纵向,1代表横向
            int Landscape = 1;
            Landscape = Convert.ToInt32(Request.Params["Landscape"] ?? "0");

            string sSchoolName = base.SkyGetSoftConfig().sSchoolName.ToString();


            string sSQL = "";


            string sNowTime = UsToolsGetNowString();
            UsExcelSet usExcel = new UsExcelSet();
            usExcel.Landscape = true;
            usExcel.iReapterRow = 1;
            usExcel.bIsPrintPage = true;


            DataTable dt = new System.Data.DataTable();

            // Titles and value keys are comma-separated lists paired by position; for example, the
            // fifth title pairs with sAttState.
            pDefault.sExcelTitle = "编号,用户,姓名,网上昵称,考勤情况,考勤备注,性别,学工号,主学工号,现用学校Code,现用学校ID";
            pDefault.sExcelValue = "ROWINDEX,sUserID,sUserName,sUserNickName,sAttState,sRemark,sSex,sCodeS1,sCodeS2,sSchoolCode,sSchoolID";
            usExcel.sExcelWidthKey = "8,10,12,12,8,12";
            pDefault.sTInfo = "考勤信息导出";
            usExcel.Landscape = false;
            usExcel.sTitle = "";
            usExcel.sTitleSub = "";
            // Requires an earlier successful BindRepeater on this page; otherwise the ViewState
            // value is null and ToString throws.
            sSQL = ViewState["sSQLResult"].ToString();

            usExcel.sShowName = pDefault.sTInfo + sNowTime;
            usExcel.sExcelTitleKey = pDefault.sExcelTitle;
            usExcel.sExcelValueKey = pDefault.sExcelValue;
            //調用導出方法            
            base.UsExcelDataTable2016(usExcel);
        }
        #endregion

    }
}
