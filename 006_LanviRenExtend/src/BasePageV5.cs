/*
 * Serves as the shared base for the site's ASP.NET pages, adding school configuration, dropdown
 * data sources, Excel export wrappers, messaging, auto-numbering and grid sorting on top of
 * BasePageV3. Most dropdown helpers build a SQL string, escape caller values with UsToolsSqlValue,
 * and pass it to the base UsToolsDropDownListInit; when asked, they also pass sHTMLSelect as the
 * default entry. Export helpers fill a UsExcelSet from one of four sources and delegate the work
 * to UsExcel: a DataTable, a GridView, SQL kept in ViewState, or a table kept in Session. Sorting
 * is a two-step contract: SetSort records the clicked column and direction in ViewState and styles
 * the header, then GetSort turns that state into the ORDER BY text of a PaginationPage.
 * UsExcelDataTable2017Get and UsExcelDataTable2017 hand the list SQL between requests through
 * Session, so the first must run before the second.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Us.FrameWork;
using Us.BLL.clsPublic;
using Us.BLL;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Reflection;
using System.Text.RegularExpressions;
using System.IO;
using Us.Entity;

namespace LanviRen.Extend
{
    /// <summary>
    /// 网站 页面 基类，
    /// 下拉框数据源初始化、Excel 导出、消息发送、自动编号、排序等公用方法
    /// </summary>
    public class BasePageV5 : BasePageV3
    {
        /// <summary>
        /// sSQL
        /// </summary>
        public string sSQL = "";
        public string sGeneralName = "WebFunctionConfig";
        /// <summary>
        /// ImportScriptStr
        /// </summary>
        public string ImportScriptStr = "<script language=\"javascript\" type=\"text/javascript\" src=\"../script/myscript.js?version=" + Us.Entity.entity.JSVersion + "\"></script>";
        /// <summary>
        /// 学校配置
        /// </summary>
        public S_DorteVexConfig skyConfig;
        public string UsToolsNewline = "SALARY_";
        public string sGoBack = "";

        #region 基本开始事件
        /// <summary>
        /// 页面初始化
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {

            // Calls the base first so its initialization is complete before this page adds its own
            // settings. Those settings are a fixed page size, application config, the school
            // config kept in skyConfig, and the session keys below.
            base.OnInit(e);
            //PageSize
            pDefault.sSize = "338";
            //AppConfig
            base.InitAppConfigData();
            //学校配置
            skyConfig = getConfig();
            //Session Userid 和角色
            if (LoginUserInfo != null)
            {
                // Set only when someone is logged in. RoleIDKey receives the user ID and
                // StrRoleKey receives the role ID, so code reading these keys must expect exactly
                // that mapping.
                Session["RoleIDKey"] = LoginUserInfo.sUserID;
                Session["StrRoleKey"] = LoginUserInfo.sRoleID;
            }

        }
        #endregion

        #region   学校配置文件读取

        /// <summary>
        /// getConfig
        /// </summary>
        /// <returns></returns>
        public S_DorteVexConfig getConfig()
        {
            S_DorteVexConfig m_DorteVexConfigInfo;
            Us.BLL.clsPublic.WebSoftConfig m_DorteVexConfig = new Us.BLL.clsPublic.WebSoftConfig(); m_DorteVexConfigInfo = new S_DorteVexConfig();
            // The record with ID "1" is fetched anew on each call and returned as
            // BasicGetSoftConfigByID gives it.
            m_DorteVexConfigInfo = m_DorteVexConfig.BasicGetSoftConfigByID("1");
            return m_DorteVexConfigInfo;
        }


        #endregion

        #region  UsToolsSqlValue

        /// <summary>
        /// SQL 字符串值 单引号转义
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        private string UsToolsSqlValue(string sValue)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, e.g.
            // it's becomes it''s. Null and empty strings come back unchanged.
            if (string.IsNullOrEmpty(sValue)) { return sValue; }
            return sValue.Replace("'", "''");
        }

        #endregion

        #region  UsExcelDataTable

        /// <summary>
        ///  Excel 生成 表格并 输出，基础 方法  
        /// 方法 调用该方法  参数  DataTable ,Key标题,Key对应字段 ，展示名称
        /// </summary>
        /// <param name="dt">内容表格DataTable</param>
        /// <param name="sExcelTitleKey">key 标题</param>
        /// <param name="sExcelValueKey">key 对应属性 </param>
        /// <param name="sShowName">展示 excel的名称</param>
        /// <returns>输出成功的条数</returns>
        public int UsExcelDataTable(DataTable dt, string sExcelTitleKey, string sExcelValueKey, string sShowName)
        {
            // Wraps the arguments into a UsExcelSet and lets UsExcel build and send the workbook.
            // The return value is whatever UsExcel.UsExcelDataTable reports.
            UsExcelSet m_excel = new UsExcelSet();
            m_excel.dt = dt;
            m_excel.sExcelTitleKey = sExcelTitleKey;
            m_excel.sExcelValueKey = sExcelValueKey;
            // Appends a yyyyMMdd-HHmmss stamp of the current server time to the show name, so
            // exports made in different seconds get different file names.
            m_excel.sShowName = sShowName + DateTime.Now.ToString("yyyyMMdd-HHmmss");
            UsExcel m_SkyExcel = new UsExcel();
            return m_SkyExcel.UsExcelDataTable(ref m_excel);
        }


        /// <summary>
        /// 生成表格根据ViewState[] ，使用 ViewState[webClassName.strCurrViewName]
        /// </summary>
        /// <param name="sExcelTitleKey">导出 Excel的标题字段</param>
        /// <param name="sExcelValueKey">导出Excel的 1对应字段，2宽带</param>
        /// <param name="sShowName">展示 excel的名称</param>
        public int UsExcelDataTable(string sExcelTitleKey, string sExcelValueKey, string sShowName)
        {
            // strCurrViewName in ViewState holds the SQL of the list currently shown. When it is
            // present, the query is rerun through the base UsExcelSQLTable, which fills dttemp by
            // reference. The result then goes to the DataTable overload and gains the timestamped
            // name.
            if (ViewState["strCurrViewName"] != null)
            {
                    string m_strSql = ViewState["strCurrViewName"].ToString();
                    DataTable dttemp = new DataTable();
                    UsExcelSQLTable(m_strSql, ref dttemp);
                    return UsExcelDataTable(dttemp, sExcelTitleKey, sExcelValueKey, sShowName);
            }
            // 列表SQL保存在其他 ViewState 键下时，交给基类按键查找
            else return base.UsExcelDataTable(sExcelTitleKey, sExcelValueKey, sShowName);
        }


        /// <summary>
        /// 生成表格根据 Session[sSQLForExcel] 中的 DataTable
        /// </summary>
        /// <param name="sExcelTitleKey">导出 Excel的标题字段</param>
        /// <param name="sExcelValueKey">导出Excel的 1对应字段，2宽带</param>
        /// <param name="sShowName">展示 excel的名称</param>
        public int UsExcelDataTableSession(string sExcelTitleKey, string sExcelValueKey, string sShowName)
        {
            // Uses a DataTable that a page stored earlier in Session under sSQLForExcel. When
            // nothing is stored there, the method returns -1 and exports nothing.
            if (Session["sSQLForExcel"] != null)
            {
                DataTable dttemp = (DataTable)Session["sSQLForExcel"];
                return UsExcelDataTable(dttemp, sExcelTitleKey, sExcelValueKey, sShowName);
            }
            else return -1;
        }


        #endregion
        #region  UsExcelGridView
        /// <summary>
        /// 列表导出
        /// </summary>
        /// <param name="gr"></param>
        /// <param name="sShowName"></param>
        /// <returns></returns>
        public int UsExcelGridView(GridView gr, string sShowName)
        {
            // Unlike the DataTable path, the show name is used exactly as given, with no timestamp
            // added.
            UsExcelSet m_excel = new UsExcelSet();
            m_excel.gr = gr;
            m_excel.sShowName = sShowName;
            UsExcel m_SkyExcel = new UsExcel();
            return m_SkyExcel.UsExcelGridView(ref m_excel);
        }
        /// <summary>
        /// 列表导出至 Excel  
        /// 自己的数据类型  Boundfield 用于标题
        /// 保留属性ColumnValueText="Text" 
        /// 用处 下拉框DataSource 用于转化
        /// 给属性
        /// </summary>
        /// <param name="gr"></param>
        /// <returns></returns>
        public int UsExcelGridView(GridView gr)
        {
            // Column titles, values and file naming are all left to UsExcel's GridView overload.
            UsExcel m_SkyExcel = new UsExcel();
            return m_SkyExcel.UsExcelGridView(gr);
        }

        /// <summary>
        /// 列表导出至 Excel  
        /// 自己的数据类型  Boundfield 用于标题
        /// 保留属性ColumnValueText="Text" 
        /// 用处 下拉框DataSource 用于转化
        /// 给属性
        /// </summary>
        /// <param name="gr"></param>
        /// <returns></returns>
        public int UsExcelGridView(GridView gr, string sExcelTitleKey,string sExcelValueKey)
        {
            // Same as the single-argument form, except the caller fixes which titles and fields
            // are exported through the two key strings.
            UsExcel m_SkyExcel = new UsExcel();
            return m_SkyExcel.UsExcelGridView(gr,sExcelTitleKey,sExcelValueKey);
        }


        /// <summary>
        /// 使用当前的 grid列表 查询当前值代出excel 表格
        /// </summary>
        /// <param name="gr"></param>
        /// <param name="sSQL"></param>
        /// <param name="sShowName"></param>
        /// <returns></returns>
        public int UsExcelGridViewAuto(GridView gr,string sSQL, string sShowName)
        {
            // The query run here is the sSQL parameter, not the field of the same name. Its whole
            // result set is exported, not just the rows the grid currently shows.
            UsExcelSet m_excel = new UsExcelSet();
            UsExcel m_SkyExcel = new UsExcel();
            DataTable dtcc = new DataTable();
            res.ExecuteSQL(sSQL, ref dtcc);
            m_excel.dt = dtcc;
            m_excel.gr = gr;
            m_excel.sShowName = sShowName;
            // UsExcelGridViewColumnAuto reads the grid's columns using the "UsCText" name and
            // writes the title and value key lists straight into m_excel by ref. The export
            // therefore follows the grid's column layout, while the data comes from dtcc.
            m_SkyExcel.UsExcelGridViewColumnAuto(m_excel.gr, "UsCText", ref m_excel.sExcelTitleKey, ref m_excel.sExcelValueKey);
            return m_SkyExcel.UsExcelDataTable(ref m_excel);
        }

        #endregion

        #region  UsExportExcelOut

        /// <summary>
        /// 将服务器上的文件 ，输出至客户端 静下载
        /// </summary>
        /// <param name="sFilePath"> 文件路径</param>
        /// <param name="sShowName"> 展示 名称 </param>
        /// <returns></returns>
        public int UsExportExcelOut(string sFilePath, string sShowName)
        {
            // Delegates the download to UsExcel and returns 0 in every case, so the return value
            // carries no outcome.
            UsExcel m_SkyExcel = new UsExcel();
            m_SkyExcel.UsExportExcelOut(sFilePath, sShowName);
            return 0;
        }

        #endregion
        #region  SkyInitTermInfo  

        /// <summary>
        /// Fills a term dropdown with a "请选择..." entry (empty value) first, then one entry per
        /// term, using STermName as text and STermID as value. Items already in the list are not
        /// removed; new entries are appended after them.
        /// </summary>
        public void SkyInitTermInfo(DropDownList drp)
        {
            WebTerm m_BLL = new WebTerm(); DataTable dt01 = m_BLL.BasicGetTermAll();
            // Clears any earlier selection, because a DropDownList rejects more than one selected
            // item and the loop below may select one.
            drp.ClearSelection();
            bool m_bSelected = true;
            ListItem m_BaseData = new ListItem();
            m_BaseData.Text = "请选择...";
            m_BaseData.Value = "";
            m_BaseData.Selected = false;
            drp.Items.Add(m_BaseData);
            for (int i = 0; i < dt01.Rows.Count; i++)
            {
                m_BaseData = new ListItem();
                m_BaseData.Text = dt01.Rows[i]["STermName"].ToString();
                m_BaseData.Value = dt01.Rows[i]["STermID"].ToString();
                m_BaseData.Selected = false;
                // m_bSelected lets only the first term with IsState "Y" be selected; later "Y"
                // rows are added unselected. With no "Y" row, nothing is selected explicitly, so
                // the first item is shown.
                if (m_bSelected == true)
                {
                    if (dt01.Rows[i]["IsState"].ToString() == "Y")
                    {
                        m_BaseData.Selected = true; m_bSelected = false;
                    }
                }
                drp.Items.Add(m_BaseData);
            }
        }

        #endregion
        #region  UsToolsInitExtJobCompany  数据源
        /// <summary>
        /// UsToolsInitExtJobCompany
        /// </summary>
        /// <param name="drp">DropDownList</param>
        public void UsToolsInitExtJobCompany(DropDownList drp, bool bSelect)
        {
            // Lists companies with SC_Flag '1'. bSelect decides whether sHTMLSelect or an empty
            // string is passed as the default entry.
            string m_strSql = "SELECT * FROM  TB_JOB_COMPANY WHERE  SC_Flag = '1' ";

            string strDefault = "";
            if (bSelect) { strDefault = sHTMLSelect; }
            UsToolsDropDownListInit(drp, m_strSql, strDefault);

        }
        #endregion
        #region  UsToolsInitSkyProfessional  数据源
        /// <summary>
        /// UsToolsInitSkyProfessional
        /// </summary>
        /// <param name="drp">DropDownList</param>
        protected void UsToolsInitSkyProfessional(DropDownList drp, bool bSelect)
        {
            // Lists professional entries with SC_Flag '1', handling the default entry the same way
            // as the company list.
            string m_strSql = "SELECT * FROM  TB_JOB_PROFESSIONAL WHERE   SC_Flag = '1'  ";

            string strDefault = "";
            if (bSelect) { strDefault = sHTMLSelect; }
            UsToolsDropDownListInit(drp, m_strSql, strDefault);

        }
        #endregion






        #region  UsToolsInitClassByDeptID根据 部门初始化 班级
        protected void UsToolsInitClassByDeptID(DropDownList drp, string sDeptID)
        {

            // Classes come from WebClass.BasicGetClassByDID as a DataTable and go to the DataTable
            // overload of UsToolsDropDownListInit, always with sHTMLSelect as the default.
            WebClass m_BLL = new WebClass(); DataTable dt01 = m_BLL.BasicGetClassByDID(sDeptID);
            UsToolsDropDownListInit(drp, dt01, sHTMLSelect);
        }
        #endregion

        #region  UsToolsInitStudentByClassID 根据 班级 初始化学生 
        /// <summary>
        /// 根据 班级 初始化学生 
        /// </summary>
        /// <param name="drp"></param>
        /// <param name="sClassID"></param>
        protected void UsToolsInitStudentByClassID(DropDownList drp, string sClassID)
        {
            // Each value packs student and class as "SSTuID#SSkyCID", e.g. student 15 in class 7
            // gives "15#7", so a handler must split on '#' to recover both. The text is the
            // student's name.
            string m_strSql = "select CONVERT(nvarchar,s.SSTuID)+'#'+convert(nvarchar,s.SSkyCID) as SSTuID,s.SName  from TB_SCU_StudentInfo s,TB_SCO_CurrentClass c  "
                + "where c.SCID = s.SSkyCID  and s.SSkyCID = '" + UsToolsSqlValue(sClassID) + "'";


            string strDefault = "";
            bool m_bSelected = true;
            // The placeholder is always passed here; this helper has no bSelect switch.
            strDefault = sHTMLSelect;
            UsToolsDropDownListInit(drp, m_strSql, strDefault);
        }
        #endregion



        #region  SkyInitTeacherInfo   只有部门老师列表
        public void SkyInitTeacherInfo(DropDownList drp, string sDepartmentID)
        {
            // Selects users whose RoleID does not start with '99' and matches a SkyRoleID linked
            // to the given department through TB_Role. Results are ordered by RoleID descending,
            // then by name, and only UserID and UserName are returned.
            string m_strSql = "select  s.UserID ,s.UserName  from TB_SM_User s where left(roleid,2) !='99' and RoleID  in ( SELECT a.SkyRoleID"
            + " FROM   TB_Role a,TB_MC_Department b  Where b.SkyRoleID = a.SkyRoleID  and b.deptid = '" + UsToolsSqlValue(sDepartmentID) + "'"
            + "  ) order by s.RoleID desc ,s.UserName ";
            string strDefault = "";
            bool m_bSelected = true;
            strDefault = sHTMLSelect;
            UsToolsDropDownListInit(drp, m_strSql, strDefault);
        }
        #endregion

        #region  UsToolsInitStudentProfile  数据源
        /// <summary>
        /// UsToolsInitStudentProfile
        /// </summary>
        /// <param name="drp">DropDownList</param>
        public void UsToolsInitStudentProfile(DropDownList drp, bool bSelect)
        {
            // No filter is applied: every row of V_STU_PROFILE is listed.
            string m_strSql = "SELECT * FROM  V_STU_PROFILE WHERE 1=1 ";
            string strDefault = "";
            if (bSelect) { strDefault = sHTMLSelect; }
            UsToolsDropDownListInit(drp, m_strSql, strDefault);
        }

        /// <summary>
        /// UsToolsInitStudentProfile
        /// </summary>
        /// <param name="drp">DropDownList</param>
        public void UsToolsInitStudentProfile(DropDownList drp, bool bSelect, string sUserID)
        {
            // Limits the profiles to those whose SCreateUserID equals the given user.
            string m_strSql = "SELECT * FROM  V_STU_PROFILE WHERE SCreateUserID = '" + UsToolsSqlValue(sUserID) + "' ";
            string strDefault = "";
            if (bSelect) { strDefault = sHTMLSelect; }
            UsToolsDropDownListInit(drp, m_strSql, strDefault);
        }
        #endregion
        #region  UsToolsInitRoleID  数据源
        /// <summary>
        /// UsToolsInitRoleID
        /// </summary>
        /// <param name="drp">DropDownList</param>
        protected void UsToolsInitRoleID(DropDownList drp, bool bSelect)
        {
            // Keeps roles whose SkyRoleID begins with one of the listed two-character prefixes,
            // and leaves out the role whose roleid is '8tut'.
            string m_strSql = "SELECT * FROM  TB_ROLE WHERE LEFT(SKyROLEID,2) IN ('02','03','04','08','09') and roleid !='8tut' ";

            string strDefault = "";
            if (bSelect) { strDefault = sHTMLSelect; }
            UsToolsDropDownListInit(drp, m_strSql, strDefault);
        }
        #endregion
        #region  UsToolsInitExtReward  初始化 奖惩记录表类型
        /// <summary>
        /// UsToolsInitExtReward  初始化 奖惩记录表类型
        /// </summary>
        /// <param name="drp">DropDownList</param>
        public void UsToolsInitExtReward(DropDownList drp, bool bSelect)
        {
            // Lists reward and penalty types with SC_Flag '1'.
            string m_strSql = "select * from TB_Reward where SC_Flag = '1'";

            string strDefault = "";
            if (bSelect) { strDefault = sHTMLSelect; }
            UsToolsDropDownListInit(drp, m_strSql, strDefault);
        }

        /// <summary>
        /// UsToolsInitExtReward  初始化 奖惩记录表类型
        /// </summary>
        /// <param name="drp">DropDownList</param>
        public void UsToolsInitExtReward(DropDownList drp, bool bSelect, string BaseRewardType)
        {
            // Adds a filter on SBaseRewardType, so only types of one base category are listed.
            string m_strSql = "select * from TB_Reward where SC_Flag = '1' AND SBaseRewardType = '" + UsToolsSqlValue(BaseRewardType) + "'";

            string strDefault = "";
            if (bSelect) { strDefault = sHTMLSelect; }
            UsToolsDropDownListInit(drp, m_strSql, strDefault);
        }
        #endregion

        #region UsToolsInitExtBookShelf 数据源
        /// <summary>
        /// UsToolsInitExtBookShelf
        /// </summary>
        /// <param name="drp">DropDownList</param>
        protected void UsToolsInitExtBookShelf(DropDownList drp,string sBookHouse)
        {
            // Lists the shelves of one book house. An empty string is always passed as the
            // default, unlike the helpers that take bSelect.
            string m_strSql = "SELECT * FROM  TB_EXT_BOOKSHELF WHERE  BookHouseID = '" + UsToolsSqlValue(sBookHouse) + "' ";
            string strDefault = "";
            UsToolsDropDownListInit(drp, m_strSql, strDefault);
        }
        #endregion

        #region  UsToolsInitBookSuppliers  数据源
        /// <summary>
        /// UsToolsInitBookSuppliers
        /// </summary>
        /// <param name="drp">DropDownList</param>
        protected void UsToolsInitBookSuppliers(DropDownList drp,bool bSelect)
        {
            // Lists suppliers with SC_Flag '1'.
            string m_strSql = "SELECT * FROM  TB_EXT_BOOKSUPPLIERS WHERE   SC_Flag = '1'  ";

            string strDefault = "";
            if (bSelect) { strDefault = sHTMLSelect; }
            UsToolsDropDownListInit(drp, m_strSql, strDefault);
        }
        #endregion

        #region  UsToolsInitExamSubjectList  数据源
        /// <summary>
        /// UsToolsInitExtExamType
        /// </summary>
        /// <param name="drp">DropDownList</param>
        protected void UsToolsInitExtExamType(DropDownList drp, bool bSelect)
        {
            // Lists exam types with SC_Flag '1'.
            string m_strSql = "SELECT * FROM  TB_E_ExamType WHERE   SC_Flag = '1'  ";

            string strDefault = "";
            if (bSelect) { strDefault = sHTMLSelect; }
            UsToolsDropDownListInit(drp, m_strSql, strDefault);
        }

        /// <summary>
        /// 根据模板ID  筛选课程
        /// </summary>
        /// <param name="drp">DropDownList</param>
        /// <param name="CTType"></param>
        protected void UsToolsInitExamCourseType(DropDownList drp,bool bSelect, string CTType)
        {
            // Lists courses of one CTType with CTLSTType '1', sorted by CTIsMust descending and
            // then by CTName.
            string m_strSql = "SELECT * FROM  TB_E_CourseType WHERE   CTLSTType = '1' And CTType = '" + UsToolsSqlValue(CTType) + "' order by CTIsMust desc,CTName  ";

            string strDefault = "";
            if (bSelect) { strDefault = sHTMLSelect; }
            UsToolsDropDownListInit(drp, m_strSql, strDefault);
        }
        #endregion

        #region  UsToolsInitExtJPCourse 数据源
        /// <summary>
        /// UsToolsInitExtJPCourse
        /// </summary>
        /// <param name="drp">DropDownList</param>
        protected void UsToolsInitExtJPCourse(DropDownList drp,bool bSelect)
        {
            // Lists JP courses with SC_Flag '1'.
            string m_strSql = "SELECT * FROM  TB_E_JPCourse WHERE  SC_Flag = '1' ";
            string strDefault = "";
            if (bSelect) { strDefault = sHTMLSelect; }
            UsToolsDropDownListInit(drp, m_strSql, strDefault);
        }
        #endregion

        #region  UsToolsIniWorkFlow  数据源
        /// <summary>
        /// UsToolsIniWorkFlow
        /// </summary>
        /// <param name="drp">DropDownList</param>
        protected void UsToolsIniWorkFlow(DropDownList drp, bool bSelect)
        {
            // Lists message templates from TB_WF_MESSAGETEMPLATE with SC_Flag '1'.
            string m_strSql = "SELECT * FROM  TB_WF_MESSAGETEMPLATE WHERE   SC_Flag = '1'  ";

            string strDefault = "";
            if (bSelect) { strDefault = sHTMLSelect; }
            UsToolsDropDownListInit(drp, m_strSql, strDefault);
        }
        #endregion

        #region   学工  SkyInitSalaryRule  初始化工资项目

        /// <summary>
        /// SkyInitSalaryRule  初始化工资项目
        /// </summary>
        /// <param name="drp">DropDownList</param>
        public void SkyInitSalaryRule(DropDownList drp)
        {
            string m_strSql = "";
            //发布
            m_strSql = "select * from TB_XG_JX_IT WHERE scstate <>'-1' ORDER BY SALARY";
            DataTable dtData = new DataTable();
            // Loads every salary item whose scstate is not '-1', ordered by SALARY, and hands the
            // table to the DataTable overload for binding.
            res.ExecuteSQL(m_strSql, ref dtData);
            SkyInitSalaryRule(drp, dtData);
        }

        /// <summary>
        /// Rebuilds the dropdown from a salary item table. The list is cleared, one entry is added
        /// per row, and sHTMLSelect with an empty value is appended last, after the items rather
        /// than before them. The table must have SALARY_NAME, SALARY_CODE, CLASS_CODE, SEX,
        /// PROPERTY, GRADE and SALARY columns.
        /// </summary>
        public void SkyInitSalaryRule(DropDownList drp, DataTable dt)
        {
            drp.Items.Clear();
            ListItem m_BaseData;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                m_BaseData = new ListItem();
                m_BaseData.Text = dr["SALARY_NAME"].ToString();
                m_BaseData.Value = dr["SALARY_CODE"].ToString();
                // These attributes render on each option so client script can read them. "SALARY_"
                // is replaced by "I_" in the first four, e.g. code SALARY_05 is exposed as I_05,
                // while PROPERTY, GRADE and SALARY are copied unchanged. ListItem attributes are
                // not kept in view state, so the list must be rebuilt for them to appear again
                // after a postback.
                m_BaseData.Attributes.Add("SALARY_CODE", dr["SALARY_CODE"].ToString().Replace("SALARY_", "I_"));
                m_BaseData.Attributes.Add("SALARY_NAME", dr["SALARY_NAME"].ToString().Replace("SALARY_", "I_"));
                m_BaseData.Attributes.Add("CLASS_CODE", dr["CLASS_CODE"].ToString().Replace("SALARY_", "I_"));
                m_BaseData.Attributes.Add("SEX", dr["SEX"].ToString().Replace("SALARY_", "I_"));
                m_BaseData.Attributes.Add("PROPERTY", dr["PROPERTY"].ToString());
                m_BaseData.Attributes.Add("GRADE", dr["GRADE"].ToString());
                m_BaseData.Attributes.Add("SALARY", dr["SALARY"].ToString());
                

                drp.Items.Add(m_BaseData);

            }
            m_BaseData = new ListItem();
            m_BaseData.Text = sHTMLSelect;
            m_BaseData.Value = "";
            drp.Items.Add(m_BaseData);
        }



        /// <summary>
        /// Returns the filtered salary items and also binds them to drp through the DataTable
        /// overload.
        /// </summary>
        public DataTable SkyInitSalaryRule(DropDownList drp,   string sSkyDID, string sSkyPID, string sSkyCID, string sSex, string sSkyStudentType)
        {
            string m_strSql = ""; string m_strKey = "";
            // "全部" from a filter dropdown means no filter, so it is turned into an empty string
            // and the matching clause below is skipped.
            if (sSkyDID == "全部") { sSkyDID = ""; }
            if (sSkyPID == "全部") { sSkyPID = ""; }
            if (sSkyCID == "全部") { sSkyCID = ""; }

            // Each non-empty filter appends one AND clause after WHERE (1 = 1). For example,
            // department D01 and sex 男, with the rest empty, give " and SDEPID = 'D01' and SEX =
            // '男'".
            if (!string.IsNullOrEmpty(sSkyDID))
            {
                m_strKey = m_strKey + " and SDEPID = '" + UsToolsSqlValue(sSkyDID) + "'";
            }
            if (!string.IsNullOrEmpty(sSkyPID))
            {
                m_strKey = m_strKey + " and SEVPID = '" + UsToolsSqlValue(sSkyPID) + "'";
            }
            if (!string.IsNullOrEmpty(sSkyCID))
            {
                m_strKey = m_strKey + " and SEVCID = '" + UsToolsSqlValue(sSkyCID) + "'";
            }
            if (!string.IsNullOrEmpty(sSex))
            {
                m_strKey = m_strKey + " and SEX = '" + UsToolsSqlValue(sSex) + "'";
            }
            if (!string.IsNullOrEmpty(sSkyStudentType))
            {
                m_strKey = m_strKey + " and PROPERTY =  '" + UsToolsSqlValue(sSkyStudentType) + "'";
            }
            //发布
            m_strSql = "SELECT * FROM  V_XG_JX_IT_USER WHERE (1 = 1)" + m_strKey + " and scstate <>'-1' ORDER BY SALARY";
            DataTable dtData = new DataTable();
            // This query reads the view V_XG_JX_IT_USER rather than the TB_XG_JX_IT table used by
            // the unfiltered overload. It keeps the same scstate exclusion and SALARY ordering.
            res.ExecuteSQL(m_strSql, ref dtData);
            SkyInitSalaryRule(drp,dtData);

            return dtData;
        }


        #endregion

        #region  UsToolsInitSignUpType  数据源
        /// <summary>
        /// UsToolsInitSignUpType
        /// </summary>
        /// <param name="drp">DropDownList</param>
        protected void UsToolsInitSignUpType(DropDownList drp, bool bSelect)
        {
            // Lists sign-up types with SC_Flag '1'.
            string m_strSql = "SELECT * FROM  ST_SignUpType WHERE  SC_Flag = '1' ";

            string strDefault = "";
            if (bSelect) { strDefault = sHTMLSelect; }
            UsToolsDropDownListInit(drp, m_strSql, strDefault);

        }
        #endregion


        #region  SkyInitTrainItem
        /// <summary>
        /// UsToolsInitTrainType
        /// </summary>
        /// <param name="drp">DropDownList</param>
        protected void UsToolsInitTrainType(DropDownList drp, bool bSelect)
        {
            // Lists training types whose State is not '-1'.
            string m_strSql = "SELECT * FROM  TB_JOB_TrainType WHERE   State <> '-1'";

            string strDefault = "";
            if (bSelect) { strDefault = sHTMLSelect; }
            UsToolsDropDownListInit(drp, m_strSql, strDefault);
        }
        #endregion

        #region  UsToolsInitSShengyuandi  数据源
        /// <summary>
        /// 生源地
        /// </summary>
        /// <param name="drp">DropDownList</param>
        protected void UsToolsInitSShengyuandi(DropDownList drp, bool bSelect)
        {
            // Values come from one fixed BDefID group in TB_BasicValueSet, with the columns
            // renamed to name and Value in the SELECT.
            string m_strSql = "select b.BMemo as name,BValue as Value from TB_BasicValueSet  as b where    (b.BDefID = 'D42272C1-C501-4A52-9722-6512DA53B9FA')";

            string strDefault = "";
            if (bSelect) { strDefault = sHTMLSelect; }
            UsToolsDropDownListInit(drp, m_strSql, strDefault);
        }
        #endregion

        #region  UsToolsGUID
        /// <summary>
        /// 获取 GUID
        /// </summary>
        /// <returns></returns>
        public string UsToolsGUID()
        {
            // Returns 32 lowercase hexadecimal characters: a new GUID with its dashes removed.
            string m_UsID = "";
            m_UsID = System.Guid.NewGuid().ToString();
            m_UsID = m_UsID.Replace("-", "").ToLower();
            return m_UsID;
        }

        #endregion

        #region  UsToolsSetTxtReadOnly
        public void UsToolsSetTxtReadOnly(TextBox txt)
        {
            // Sets the HTML readonly attribute rather than the ReadOnly property. Typing is
            // blocked in the browser, but ASP.NET still accepts the posted value, so text written
            // by client script survives a postback.
            txt.Attributes.Add("readonly", "readonly");
        }

        #endregion

        #region  LoginUserInfoRoleIDUserID 获取编号
        /// <summary>
        /// 获取编号
        /// </summary>
        /// <returns></returns>
        public string LoginUserInfoRoleIDUserID()
        {
            // Joins role ID and user ID with a dash, e.g. role 03 and user u12 give "03-u12". A
            // logged-in user is required.
            return LoginUserInfo.sRoleID + "-" + LoginUserInfo.sUserID;
        }
        #endregion

        #region   UserToolsExamIsFinish 变色

        /// <summary>
        /// gr 绑定的 RowDataBound 中调用的方法
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="iType"></param>
        public string UserToolsExamIsFinish(DataRowView dr, int iType)
        {
            string m_ReturnString = "";
            // The three columns read here must exist in the row for every call; iType 3
            // additionally needs SCST and SECT. Any iType other than 1, 2 or 3 returns an empty
            // string.
            string sExamState = UsToolsIsDBNull(dr["SEPublishState"]); string sExamStartTime = UsToolsIsDBNull(dr["SEXAMSTIME"]);
            string sExamEndTime = UsToolsIsDBNull(dr["SEXAMEETIME"]);
            // Type 1: a published exam (state "Y") shows start time and deadline; an unpublished
            // one shows 未发布.
            if (iType == 1)
            {
                if (sExamState == "Y")
                {
                    m_ReturnString = "开考时间：{0}- 交卷截止时间：{1}";
                    m_ReturnString = string.Format(m_ReturnString, sExamStartTime, sExamEndTime);
                }
                else{ m_ReturnString = "未发布"; }
            }
            // Type 2: a published exam shows only the deadline; an unpublished one shows both
            // times.
            if (iType == 2)
            {
                if (sExamState == "Y")
                {
                    m_ReturnString = "交卷截止时间：{0}";
                    m_ReturnString = string.Format(m_ReturnString, sExamEndTime);
                }
                else
                {
                    m_ReturnString = "开考时间：{0}- 交卷截止时间：{1}";
                    m_ReturnString = string.Format(m_ReturnString, sExamStartTime, sExamEndTime);  
                }                
            }
            if (iType == 3)
            {
                string sCST = UsToolsIsDBNull(dr["SCST"]);
                string sECT = UsToolsIsDBNull(dr["SECT"]);
                if (string.IsNullOrEmpty(sCST)) { sCST = "0"; }
                if (string.IsNullOrEmpty(sECT)) { sECT = "0"; }
                // Computes remaining seconds, with SCST counted as minutes and SECT as seconds
                // already used; e.g. SCST 90 and SECT 300 give 5400 - 300 = 5100. Empty values
                // count as 0, and non-numeric ones make Convert.ToInt32 throw.
                int iESeconds = Convert.ToInt32(sCST) * 60 - Convert.ToInt32(sECT);

                // Results under 60 seconds, including zero and negative values, are shown in
                // seconds. Otherwise whole minutes are shown by integer division, so 5100 gives
                // 85分钟 and 150 gives 2分钟.
                if (iESeconds < 60)
                {
                    m_ReturnString = iESeconds.ToString() + "秒";
                }
                else
                {
                    m_ReturnString = (iESeconds / 60).ToString() + "分钟";
                }
            }
            return m_ReturnString??"";

        }

        #endregion

        
        #region  SendMessage  发送信息
        /// <summary>
        /// 向 解决方案提请人 发送要素，大概分两类 其一：已经申请的解决方案,还有无申请的解决方案。其二：还没有完成的工作流
        /// </summary>
        /// <param name="sRoleID">RoleID</param>
        /// <param name="sUserID">UserID</param>
        /// <param name="sTitle">标题</param>
        /// <param name="sInfo">信息（如果没有可以为空）</param>
        public void SendMessage(string sRoleID, string sUserID, string sTitle, string sInfo)
        {
            // With no detail text the title doubles as the body, so every channel below has
            // something to send.
            if (String.IsNullOrEmpty(sInfo)) { sInfo = sTitle; }
            Us.BLL.Extend.workflow.TB_MessageSendService m_MSBLL = new Us.BLL.Extend.workflow.TB_MessageSendService();
            Us.Entity.Extend.TB_MessageSend m_MSEnt = new Us.Entity.Extend.TB_MessageSend();
            //SMsSID   自动编码
            m_MSEnt.sMTTitle = sTitle;
            m_MSEnt.sMTInfo = sInfo;
            m_MSEnt.sMSType = "01";
            m_MSEnt.sMTID = "";
            m_MSEnt.sUserID = sUserID;

            //查询 该人的 手机 电子邮件地址
            string sUserName = "";
            string sUserTel = "";
            string sUserEmail = "";
            // The contact lookup query is written to the shared sSQL field, and the switch below
            // replaces it for every role. Roles "00", "1" and "04" are looked up in
            // TB_STU_STUDENTPROFILE by SUserID; all other roles are looked up in TB_SM_User by
            // UserID.
            sSQL = "select * from TB_SM_User where UserID ='" + UsToolsSqlValue(sUserID) + "'";

            switch (sRoleID)
            {
                case "00":
                case "1":
                    sSQL = "select * from TB_STU_STUDENTPROFILE where SUserID ='" + UsToolsSqlValue(sUserID) + "'"; break;
                case "04":
                    sSQL = "select * from TB_STU_STUDENTPROFILE where SUserID ='" + UsToolsSqlValue(sUserID) + "'"; break;
                case "03":
                    sSQL = "select * from TB_SM_User where UserID ='" + UsToolsSqlValue(sUserID) + "'"; break;
                default:
                    sSQL = "select * from TB_SM_User where UserID ='" + UsToolsSqlValue(sUserID) + "'"; break;
            }
           DataTable dt= new DataTable();
           m_MSBLL.dbTools.ExecuteSQL(sSQL, ref dt);
           // Only the first row is used, and either table must offer SName, Mobile and mail
           // columns. With no row, the name, phone and email stay empty and the phone and email
           // channels are skipped.
           if (dt.Rows.Count > 0)
           {
               sUserName = m_MSBLL.res.UsToolsIsDBNull(dt.Rows[0]["SName"]);
               sUserTel = m_MSBLL.res.UsToolsIsDBNull(dt.Rows[0]["Mobile"]);
               sUserEmail = m_MSBLL.res.UsToolsIsDBNull(dt.Rows[0]["mail"]);
           }
            //需要发送 短信
           if (!String.IsNullOrEmpty(sUserTel))
            {
                SendTelMessage(sUserTel, sTitle);
            }
            //需要发送 邮件
            if (!string.IsNullOrEmpty(sUserEmail))
            {
                // Email goes out only when an address was found.
                SendEmailMessage(sUserEmail, sTitle, sInfo);
            }
            //发送 Web 
            SendWebMessage(sRoleID, sUserID, sTitle, sInfo);
            //保存 发送记录

            m_MSEnt.sUserName = sUserName;
            m_MSEnt.sUserTel = sUserTel;
            m_MSEnt.sUserEmail = sUserEmail;
            // After the web notice, which goes out in every case, the send record is saved with
            // whatever contact details were found, empty or not.
            m_MSBLL.AddByEntity(m_MSEnt);

        }

        /// <summary>
        /// 发送 邮件 模块  
        /// </summary>
        /// <param name="sToEmail">收件人邮箱地址</param>
        /// <param name="sTitle">邮件标题</param>
        /// <param name="sInfo">结构内容</param>
        public void SendEmailMessage(string sToEmail, string sTitle, string sInfo)
        {
            Us.FrameWork.UsEmail m_BLL = new Us.FrameWork.UsEmail();
            // Starts from the default settings in the UsEmail instance's UDefSet and overrides
            // only recipient, subject and body before sending.
            Us.FrameWork.UsEmailSet m_UsEmailSetEnt = m_BLL.UDefSet;
            string strTuDiName = "";
            m_UsEmailSetEnt.sToUserEmail = sToEmail;
            m_UsEmailSetEnt.sSubject = sTitle;
            m_UsEmailSetEnt.sInfo = sInfo;
            int ttt = m_BLL.UsEmailSend(m_UsEmailSetEnt);
            // Logs the return code of UsEmailSend together with the recipient, so each send's
            // outcome can be traced in the log.
            Log(FuncID.UNKOWN, OprType.UNKOWN, "邮件向：" + sToEmail.ToString() + "发送情况：" + ttt.ToString(), "");
        }
        /// <summary>
        /// 发送WEB
        /// </summary>
        /// <param name="sUserID"></param>
        /// <param name="sTitle"></param>
        /// <param name="sInfo"></param>
        public void SendWebMessage(string sRoleID, string sUserID, string sTitle, string sInfo)
        {
            // Builds a notice in which the role and user IDs fill both the ID and the name fields;
            // sNState is "N" and sNSType carries a fixed label. res.AddByEntity saves it.
            Us.Entity.Extend.SkyNNews m_Data = new Us.Entity.Extend.SkyNNews();
            m_Data.sNRoleID = sRoleID;
            m_Data.sNRoleIDName = sRoleID;
            m_Data.sNUserID = sUserID;
            m_Data.sNUserIDName = sUserID;
            m_Data.sNTitle = sTitle;
            m_Data.sNInfo = sInfo;
            m_Data.sNState = "N";
            m_Data.sNType = "";
            m_Data.sNSType = "开发者邮件推送";
            //等级 
            m_Data.sNGrade = "";
            res.AddByEntity(m_Data);

        }
        /// <summary>
        /// 发送 短信
        /// </summary>
        public void SendTelMessage(string sTel, string sTitle)
        {
        }
        #endregion

        #region MessageTemplate 模板获取

        /// <summary>
        /// MessageTemplate
        /// </summary>
        /// <param name="sMTID"></param>
        /// <param name="Entity"></param>
        /// <param name="sTitle"></param>
        /// <returns></returns>
        public string MessageTemplate(string sMTID, object Entity, ref string sTitle)
        {
            // Loads template sMTID, fills its ${Name} placeholders from the public properties of
            // Entity, and returns the template title through sTitle.
            string sReFactor = "";
            Us.BLL.Extend.workflow.TB_MessageTemplateService m_Cmd = new Us.BLL.Extend.workflow.TB_MessageTemplateService();

            Us.Entity.Extend.TB_MessageTemplate m_Data = new Us.Entity.Extend.TB_MessageTemplate();
            m_Data.sMTID = sMTID;
            // Results are read back from m_Data afterwards, so GetEntityByEntitySQL has to fill
            // that same object with sMTInfo and sMTTitle.
            m_Cmd.GetEntityByEntitySQL(m_Data);
            string strC = m_Data.sMTInfo;
            System.Type type = Entity.GetType();
            //getProperties()//获取所有属性（公有）
            for (int i = 0; i < type.GetProperties().Length; i++)
            {
                PropertyInfo pro = type.GetProperties()[i];
                // Drops the first character of each property name to form the placeholder key,
                // e.g. a property sUserName fills ${UserName}.
                string strFieldName = pro.Name.Substring(1);
                string strValue = "";
                // Properties whose value is null are skipped, so their placeholders stay in the
                // text as written; a placeholder that matches no property also remains.
                if (pro.GetValue(Entity, null) !=null)
                { 
                    strValue = pro.GetValue(Entity, null).ToString();
                    strC = strC.Replace("${" + strFieldName + "}", strValue);
                }
            }
            sReFactor = strC;
            sTitle = m_Data.sMTTitle;
            return sReFactor;
        }

        #endregion

        #region SkyAutoID

        /// <summary>
        /// 自动编号 获取 txt.Text
        /// </summary>
        public void SkyAutoIDGet(string sAutoID, TextBox txt)
        {
            string sTemp = ""; string sDefID = "SkyAutoID"; string m_sSQL = "";
            // Auto-number settings live in TB_BasicValueSet rows with BDefID "SkyAutoID" and
            // BValue equal to the key. BAlias holds a prefix and BMeMo the current counter.
            m_sSQL = "select * from TB_BasicValueSet where BDefID = '" + sDefID + "' AND BValue='" + UsToolsSqlValue(sAutoID) + "' ";
            DataTable dt01 = new DataTable();
            res.ExecuteSQL(m_sSQL, ref dt01);
            if (dt01.Rows.Count > 0)
            {
                // The number shown is prefix plus counter, trimmed, e.g. BAlias XS and BMeMo 105
                // give XS105; with no matching row the text box is cleared. The counter is not
                // advanced here; SkyAutoIDSet does that.
                sTemp = res.UsToolsIsDBNull(dt01.Rows[0]["BAlias"]) + res.UsToolsIsDBNull(dt01.Rows[0]["BMeMo"]);
                sTemp = sTemp.Trim();
            }
            txt.Text = sTemp;
        }
        /// <summary>
        /// 自动编号 保存 sSwCa ,TextBox:txtSwCa
        /// </summary>
        public void SkyAutoIDSet(string sAutoID, TextBox txt)
        {
            string sDefID = "SkyAutoID"; string m_sSQL = "";
            // Advances the counter by one in the database, so after SkyAutoIDGet shows XS105 the
            // next read gives XS106. Nothing is read back, and the text box is not touched.
            m_sSQL = "update  TB_BasicValueSet set BMeMo = BMeMo + 1 where BDefID='" + sDefID + "' AND BValue='" + UsToolsSqlValue(sAutoID) + "' ";
            res.ExecuteSQL(m_sSQL);
        }

        /// <summary>
        /// 自动编号 生产 txt.Text
        /// </summary>
        public string SkyAutoIDGetSet(string sAutoID)
        {
            string sTemp = ""; string sDefID = "SkyAutoID"; string m_sSQL = "";
            // Reads and advances in one call, returning the number as it was before the increment.
            m_sSQL = "select * from TB_BasicValueSet where BDefID = '" + sDefID + "' AND BValue='" + UsToolsSqlValue(sAutoID) + "' ";
            DataTable dt01 = new DataTable();
            res.ExecuteSQL(m_sSQL, ref dt01);
            if (dt01.Rows.Count > 0)
            {
                sTemp = res.UsToolsIsDBNull(dt01.Rows[0]["BAlias"]) + res.UsToolsIsDBNull(dt01.Rows[0]["BMeMo"]);
                sTemp = sTemp.Trim();
                // A BAlias of "guid", in any letter case, switches the key to random IDs. A fresh
                // UsToolsGUID value is returned and the counter is left alone.
                if (res.UsToolsIsDBNull(dt01.Rows[0]["BAlias"]).ToLower() == "guid")
                {
                    sTemp = UsToolsGUID();
                    return sTemp;
                }
            }
            // Runs even when no row matched; in that case it updates nothing and an empty string
            // is returned.
            m_sSQL = "update  TB_BasicValueSet set BMeMo = BMeMo + 1 where BDefID='" + sDefID + "' AND BValue='" + UsToolsSqlValue(sAutoID) + "' ";
            res.ExecuteSQL(m_sSQL);
            return sTemp;
        }
        #endregion

        #region UsToolsGetABCDE  根据数字取得ABCD
        /// <summary>
        /// UsToolsGetABCDE 根据数字取得ABCD
        /// </summary>
        /// <param name="iNumber">数字</param>
        /// <returns>ABCD</returns>
        public string UsToolsGetABCDE(int iNumber)
        {
            // Maps 0 to 9 onto A to J. Any other number, e.g. 12 or -1, falls back to the initial
            // "A".
            string m_reSting = "A";
            switch (iNumber)
            {
                case 0: m_reSting = "A"; break;
                case 1: m_reSting = "B"; break;
                case 2: m_reSting = "C"; break;
                case 3: m_reSting = "D"; break;
                case 4: m_reSting = "E"; break;
                case 5: m_reSting = "F"; break;
                case 6: m_reSting = "G"; break;
                case 7: m_reSting = "H"; break;
                case 8: m_reSting = "I"; break;
                case 9: m_reSting = "J"; break;
            }
            return m_reSting;
        }
        #endregion


        #region UsToolsGetBaseURL 获取 Base URL路径
        /// <summary>
        /// UsToolsGetPathURL 获取 Base URL路径
        /// </summary>
        /// <returns>Base URL路径 abc/</returns>
        public string UsToolsGetBaseURL()
        {
            string URLPath = "";
            URLPath = HttpContext.Current.Request.Url.AbsoluteUri;
            // Starting the search at index 9 skips the double slash after "http:" or "https:", so
            // the first slash found ends the host part. The result keeps scheme, host and port,
            // with no trailing slash.
            int slash = URLPath.IndexOf("/", 9, URLPath.Length - 9);
            URLPath = URLPath.Substring(0, slash);
            return URLPath;
        }
        #endregion



        #region UsToolsDateFormatMD  日期只保留月和日
        /// <summary>
        /// UsToolsDateFormatMD  日期只保留月和日
        /// </summary>
        /// <param name="sDate"></param>
        /// <returns></returns>
        public string UsToolsDateFormatMD(string sDate)
        {
            string m_sReturn = "";
            // Parses with Convert.ToDateTime under the current culture and keeps two-digit month
            // and day, e.g. day 5 of month 3 gives 03月05日. A null string parses to
            // DateTime.MinValue and yields 01月01日; an unparsable string throws.
            m_sReturn = Convert.ToDateTime(sDate).ToString("MM月dd日");
            return m_sReturn;
        }
        #endregion

        #region UsBaseSetGrSort
        /// <summary>
        /// 设置 list Style 自动状态
        /// </summary>
        /// <param name="gvList">list</param>
        /// <param name="sPage">当前系统 EditIndex </param>
        public void SetSort(GridView gvList, string sPage)//gvList.RowCreated
        {
            //获取 sort 属性 下标
            int iTempSortCloumnsID = temp_GetOrderCloumns(gvList, sPage);
            //设置所有的列表样式为空
            for (int i = 1; i < gvList.Columns.Count; i++)
            {
                // Column 0 is never touched. Every other column except the sorted one loses its
                // header class, so at most one header carries a sort class.
                if (i != iTempSortCloumnsID)
                {
                    gvList.Columns[i].HeaderStyle.CssClass = "";
                }
            }
            //viewState 中如果已有值 使用，如传入不同值 需要重新生成值
            if (ViewState["sSortTypePage"] != null && ViewState["sSortTypePage"].ToString() == sPage)
            {
                //设置样式
                if (ViewState["sSortType"] != null && ViewState["sSortType"].ToString() == "desc")
                {
                    // When the same column is clicked again, the stored direction flips. A stored
                    // desc becomes asc and the header gets sorting_desc; otherwise the stored
                    // value becomes desc and the header gets sorting_asc.
                    ViewState["sSortType"] = "asc";
                    gvList.Columns[iTempSortCloumnsID].HeaderStyle.CssClass = "sorting_desc";
                }
                else
                {
                    ViewState["sSortType"] = "desc";
                    gvList.Columns[iTempSortCloumnsID].HeaderStyle.CssClass = "sorting_asc";
                }
            }
            else
            {
                // A new column starts at asc with header class sorting_desc and is remembered in
                // sSortTypePage. For example, a first click on Name gives "Name asc" through
                // GetSort, a second click "Name desc", and a third "Name asc".
                ViewState["sSortTypePage"] = sPage;
                ViewState["sSortType"] = "asc";
                gvList.Columns[iTempSortCloumnsID].HeaderStyle.CssClass = "sorting_desc";

            }
        }


        /// <summary>
        /// 获取 sort 信息
        /// </summary>
        /// <param name="gvList"></param>
        /// <param name="sSortString"></param>
        /// <returns></returns>
        private int temp_GetOrderCloumns(GridView gvList, string sSortString)
        {
            // Searches from column 1 for the first column whose runtime type name is exactly
            // BoundField and whose SortExpression equals the given text; types derived from
            // BoundField have other names and are passed over. Returns -1 when nothing matches.
            for (int i = 1; i < gvList.Columns.Count; i++)
            {
                if (gvList.Columns[i].GetType().Name == "BoundField")
                {
                    if (((BoundField)gvList.Columns[i]).SortExpression.Equals(sSortString))
                        return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// 初始化排序
        /// </summary>
        /// <param name="pPage">传入参数</param>
        public void GetSort(ref PaginationPage pPage)
        {
            // Starts from "id desc". pPage.sKeyID replaces the column, and values saved by SetSort
            // in ViewState replace both parts. For example, with no ViewState and sKeyID SUserID,
            // the result is "SUserID desc".
            string m_sSortTypePage = "id";
            string m_sSortState = "desc";
            if (!String.IsNullOrEmpty(pPage.sKeyID)) { m_sSortTypePage = pPage.sKeyID; }
            if (ViewState["sSortTypePage"] != null) { m_sSortTypePage = ViewState["sSortTypePage"].ToString(); }
            if (ViewState["sSortType"] != null) { m_sSortState = ViewState["sSortType"].ToString(); }
            pPage.sOrder = m_sSortTypePage + " " + m_sSortState;
        }
        #endregion

        #region  GetExtResources

        /// <summary>
        /// GetExtResources
        /// </summary>
        /// <returns></returns>
        public string GetExtResources(string REnglish)
        {
            string m_Return = "";
            string m_REKey = "SysExtResources_" + REnglish;
            // Application state is shared by all sessions, so a text loaded once is reused for
            // every user while the entry stays there, and later database edits are not picked up.
            // A null result is stored as null and is therefore loaded again on the next call.
            if (Application[m_REKey] != null)
            {
                m_Return = Application[m_REKey].ToString();
            }
            else
            {
                Us.BLL.Extend.extjpcourse.TB_ExtResourcesService m_TB_ExtResourcesService = new Us.BLL.Extend.extjpcourse.TB_ExtResourcesService();
                Us.Entity.Extend.TB_ExtResources m_TB_ExtResourcesEntity = new Us.Entity.Extend.TB_ExtResources();
                m_TB_ExtResourcesEntity.sREnglish = REnglish;
                m_TB_ExtResourcesEntity = m_TB_ExtResourcesService.GetEntityByEntitySQL(m_TB_ExtResourcesEntity);
                m_Return = m_TB_ExtResourcesEntity.sRResources;
                Application[m_REKey] = m_Return;
            }

            return m_Return;
        }

        #endregion


        #region   特有的导出 路径

        /// <summary>
        /// 获取 导出文件夹路径 
        /// </summary>
        /// <returns></returns>
        public string UsToolsGetExportURL()
        {
            // Reads the ExportURL entry of the application settings through UsConfig.
            return Us.FrameWork.UsConfig.UsAppSettingsGet("ExportURL");
        }
        #endregion

        #region SkyGroupRowsRepeater 根据列表自动合并代码
        /// <summary>
        /// 根据repeater自动合并
        /// </summary>
        /// <param name="rptInfo"></param>
        public void SkyGroupRowsRepeater(Repeater rptInfo, string tdName)
        {
            // Walks from the last item up to the second, comparing each with the item above it, so
            // runs of equal text collapse into their top cell. For example, texts A, A, A end with
            // the first cell spanning 3 rows and the other two hidden.
            for (int i = rptInfo.Items.Count - 1; i > 0; i--)
            {
                SkyGroupRowsRepeater(rptInfo, tdName, i);
            }
        }
        /// <summary>
        /// 根据 tdName 自动合并
        /// </summary>
        /// <param name="tdName"></param>
        public void SkyGroupRowsRepeater(Repeater rptInfo, string tdName, int i)
        {

            HtmlTableCell HTT = rptInfo.Items[i - 1].FindControl(tdName) as HtmlTableCell;
            HtmlTableCell COUNTvTD = rptInfo.Items[i].FindControl(tdName) as HtmlTableCell;//这里就是自己页面的前面一个<td>和当前<td>;
            // An unset HtmlTableCell.RowSpan reads as -1, so it is treated as 1 before any spans
            // are added.
            COUNTvTD.RowSpan = COUNTvTD.RowSpan == -1 ? 1 : COUNTvTD.RowSpan;
            HTT.RowSpan = HTT.RowSpan == -1 ? 1 : HTT.RowSpan;

            // Equal text hides the lower cell and adds its span to the upper one. Because the loop
            // runs bottom-up, the lower cell already carries any span it gathered. Every item must
            // hold a server-side cell with id tdName, or the cast yields null.
            if (COUNTvTD.InnerText == HTT.InnerText)
            {

                COUNTvTD.Visible = false;
                HTT.RowSpan += COUNTvTD.RowSpan;
            }
        }
        #endregion


        #region  导出Excel 
        /// <summary>
        ///  Excel 生成 表格并 输出  配合类 Test.cs  
        /// 方法 调用该方法  
        /// ViewState[strCurrViewName] 查询总表
        /// 参数：sTitle 标题，sTitleSub 副标题，sShowName excel名称 2017，iReapterRow 每页重复标题
        /// sExcelTitleKey 工资项目  sExcelValueKey   24,60
        /// </summary>
        public UsExcelSet UsExcelDataTable2017Get()
        {
            // Returns export defaults for UsExcelDataTable2017: landscape, 3 repeated header rows
            // and print paging. It also applies UsPageDefaultExcel to pDefault and copies the list
            // SQL from ViewState into Session, where UsExcelDataTable2017 reads it back.
            UsExcelSet uSetTemp = new UsExcelSet();
            uSetTemp.Landscape = true;
            uSetTemp.iReapterRow = 3;
            uSetTemp.bIsPrintPage = true;
            UsPageDefaultExcel(ref pDefault);
            Session["strCurrViewName"] = ViewState["strCurrViewName"];
            
            return uSetTemp;
        }
        /// <summary>
        ///  Excel 生成 表格并 输出  配合类 Test.cs  
        /// 方法 调用该方法  
        /// ViewState[strCurrViewName] 查询总表
        /// 参数：sTitle 标题，sTitleSub 副标题，sShowName excel名称 2017，iReapterRow 每页重复标题
        /// sExcelTitleKey 工资项目  sExcelValueKey   24,60
        /// </summary>
        public void UsExcelDataTable2017(UsExcelSet uSet1)
        {
            // Copies layout and keys from uSet1 and builds the subtitle and file name from the
            // title and current time, e.g. title 成绩 gives a subtitle of school-成绩-time. It then
            // restores the list SQL from Session into ViewState and lets the base
            // UsExcelDataTable2016 produce the file. Session["strCurrViewName"] must have been set
            // by UsExcelDataTable2017Get first, otherwise reading it throws.
            string sSchoolName = SkyGetSoftConfig().sSchoolName.ToString();
            string strTmp = "";
            string strNow = UsToolsGetNowString();
            UsExcelSet uSet = new UsExcelSet();
            uSet.Landscape = true;
            uSet.iReapterRow = 3;
            uSet.bIsPrintPage = true;
            uSet.Landscape = uSet1.Landscape;
            uSet.iReapterRow = uSet1.iReapterRow;
            uSet.bIsPrintPage = uSet1.bIsPrintPage;
            uSet.sTitle = uSet1.sTitle;
            uSet.sTitleSub = sSchoolName + "-" + uSet1.sTitle + "-" + strNow;
            uSet.sShowName = uSet1.sTitle + strNow;
            strTmp = Session["strCurrViewName"].ToString();
            ViewState["strCurrViewName"] = strTmp;
            uSet.sExcelTitleKey = uSet1.sExcelTitleKey;
            uSet.sExcelValueKey = uSet1.sExcelValueKey;
            uSet.sExcelWidthKey = uSet1.sExcelWidthKey;

            UsExcelDataTable2016(uSet);
        }
        #endregion

        #region  UsToolsSetStartEnd  日常 起始、截止时间
        /// <summary>
        /// UsToolsSetStartEnd  日常 起始、截止时间
        /// </summary>
        /// <param name="st">时间选择控件1</param>
        /// <param name="end">时间选择控件2</param>
        public void UsToolsSetStartEnd(TextBox st, TextBox end)
        {
            TextBox m_txtUp = end; TextBox m_txtBegin = st;
            //日常 起始、截止时间
            m_txtUp.Text = DateTime.Now.ToString("yyyy-MM-dd");
            // The end box gets today's date as yyyy-MM-dd and the start box the first day of the
            // current month, so the default range runs from the 1st through today.
            m_txtBegin.Text = DateTime.Now.AddMonths(0).ToString("yyyy-MM") + "-01";
        }
        #endregion

        #region   UsJsonGetData 获取 Json 数据
        /// <summary>
        /// UsJsonGetData 获取 Json 数据
        /// </summary>
        /// <returns>Json数据</returns>
        public string UsJsonGetData()
        {
            string m_Return = "";

            //获取 request["sA"] 参数  ,get 和 post 都可以
            m_Return = Request.Params["sA"] ?? "";//
            // A non-empty sA value, found by Request.Params across query string, form, cookies and
            // server variables, is returned directly and the body is not read.
            if (!string.IsNullOrEmpty(m_Return)) { return m_Return; }

            //post 从 InputStream 直接 读取   
            //获取 Json 数据
            System.IO.Stream sarrDatastream = System.Web.HttpContext.Current.Request.InputStream;

            byte[] arrContentRead = new byte[1024];
            int arrContentReadLength = 0;
            StringBuilder sbtemp = new StringBuilder();
            // Otherwise the raw request body is read in 1024-byte chunks, each decoded as UTF-8
            // and appended.
            while ((arrContentReadLength = sarrDatastream.Read(arrContentRead, 0, 1024)) > 0)
            {
                sbtemp.Append(System.Text.Encoding.UTF8.GetString(arrContentRead, 0, arrContentReadLength));
            }

            if (sbtemp != null)
            {
                m_Return = sbtemp.ToString();
            }
            // The body is URL-decoded and a leading json= (any case) is removed, e.g.
            // json=%7B%22a%22%3A1%7D becomes {"a":1}. The result is trimmed and may be empty.
            m_Return = Server.UrlDecode(m_Return);
            if (m_Return.Length > 5)
            {
                string m_Top5 = m_Return.Substring(0, 5);
                if (m_Top5.ToLower() == "json=")
                {
                    m_Return = m_Return.Substring(5, m_Return.Length - 5);
                }
            }
            m_Return = m_Return.Trim();
            if (m_Return.Length > 0)
            {
            }
            return m_Return;
        }
        #endregion

        #region  UsToolsInitClassCourse  初始化班级课表
        protected void UsToolsInitClassCourse(DropDownList drp, string sSkyCID, string sSkyTID)
        {
            sSQL = "SELECT * FROM (SELECT cc.CCTime+cc.CCJie AS A,cc.SCourseID,c.CourseName,cc.SCSYID,cc.TID,cc.XQ,cc.JIE,cc.SClassName,cc.SLinePart,cc.CCLID,cx.SSClassID,cx.SClassName,cx.TName,* FROM TB_scY_CourseClass AS cc   left join (   SELECT cs.SCourseID,cs.SSClassID,s.SClassName,P.TName FROM TB_SCO_CClassS AS CS LEFT JOIN    TB_SCO_SoftClass AS s ON s.SSCID = cs.SSClassID LEFT JOIN (       SELECT ISNULL(U.UserName,'') as TName,C.TID,D.DepartmentName,@ROW_NUMBER:=@ROW_NUMBER+1 AS ROW FROM TB_SCO_CClassT AS c LEFT JOIN TB_SM_User AS U ON U.UserID = C.TID        LEFT JOIN TB_MC_Department AS D ON D.DeptID = U.DeptID,(SELECT @ROW_NUMBER:=0) AS tt WHERE c.CCSYID = '{0}' GROUP BY U.UserName,c.TID) AS P ON P.TID = cs.TID    WHERE cs.CCSYID = '{0}' GROUP BY cs.SCourseID,cs.SSClassID,s.SClassName,P.TName) as cx    on cx.SCourseID = cc.SCourseID and cc.SSClassID = cx.SSClassID  LEFT JOIN    tb_sco_course AS c ON c.SCourseID = cc.SCourseID WHERE cc.CCSYID ='{0}' AND GROUP_CONCAT(cc.TID)='{1}' order by cc.SCourseID,cc.SSClassID desc order by cc.CCJie asc ";
            // Fills {0} and {1} with escaped caller values; {0} appears several times and receives
            // sSkyCID at each place.
            sSQL = string.Format(sSQL, UsToolsSqlValue(sSkyCID), UsToolsSqlValue(sSkyTID));
            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);

            // Items are cleared first so that drp.Items[m] below is the entry just added. Text is
            // CourseName, the value is column A (CCTime joined to CCJie), and each option carries
            // TID and UserName attributes for client script.
            drp.Items.Clear();
            ListItem currentItem;
            for (int m = 0; m < dt.Rows.Count; m++)
            {
                currentItem = new ListItem();
                DataRow dr = dt.Rows[m];
                currentItem.Text = dr["CourseName"].ToString();
                currentItem.Value = dr["A"].ToString();
                drp.Items.Add(currentItem);
                drp.Items[m].Attributes.Add("TID", dr["TID"].ToString());
                drp.Items[m].Attributes.Add("UserName", dr["UserName"].ToString());

            }




        }
        #endregion

        #region  UsToolsInitClassCourse  初始化班级课表
        protected void UsToolsInitClassCourseJIE(DropDownList drp, string sSkydepartCourseID)
        {
            sSQL = "select a.CCTime + a.CCJie  as DateTime,a.* from TB_SCY_CourseClass a where  a.SkydepartCourseID ='{0}'";
                // The value is CCTime joined to CCJie for each class period of the course; the
                // text is that code rendered by UsToolsInitJIE.
                sSQL = string.Format(sSQL, UsToolsSqlValue(sSkydepartCourseID));
                DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);

            drp.Items.Clear();
            ListItem currentItem;
            for (int m = 0; m < dt.Rows.Count; m++)
            {
                currentItem = new ListItem();
                DataRow dr = dt.Rows[m];
                currentItem.Text = UsToolsInitJIE(dr["DateTime"].ToString());
                currentItem.Value = dr["DateTime"].ToString();
                drp.Items.Add(currentItem);
            }
        }

        public string UsToolsInitJIE(string sDateString)
        {
            string ForMat01 = "";
           
            // Reads only the first two characters, a weekday letter and a period digit; e.g. Y3
            // gives [星期一] 第3节. An unknown letter is shown as is, so X2 gives [X] 第2节, and a string
            // shorter than two characters throws.
            string sXQ = sDateString.Substring(0, 1);
            string sJie = sDateString.Substring(1, 1);
            string sXQ1 = sXQ;
            switch (sXQ)
            {
                case "Y":
                    sXQ1 = "星期一";
                    break;
                case "E":
                    sXQ1 = "星期二";
                    break;
                case "S":
                    sXQ1 = "星期三";
                    break;
                case "Q":
                    sXQ1 = "星期四";
                    break;
                case "W":
                    sXQ1 = "星期五";
                    break;
                case "L":
                    sXQ1 = "星期六";
                    break;
                case "R":
                    sXQ1 = "星期日";
                    break;
                default:
                    break;
            }
            ForMat01 = "[" + sXQ1 + "] 第" + sJie + "节";
            return ForMat01;
        }
        #endregion

        #region  UsToolsInitClassCourseTeacher  当前登录角色的可授课程
        protected void UsToolsInitClassCourseTeacher(TextBox txtUserID, TextBox txtUserName, string sSkydepartCourseID)
        {
            sSQL = "select a.TID,b.UserName from TB_SCY_CourseClass a ,TB_SM_User b where b.UserID = a.TID and  a.SkydepartCourseID = '{0}'";
            sSQL = string.Format(sSQL, UsToolsSqlValue(sSkydepartCourseID));
            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);
          // Only the first matching row fills the two boxes; with no row, both keep their current
          // text.
          if (dt.Rows.Count > 0)
            {
                txtUserID.Text = dt.Rows[0]["TID"].ToString();
                txtUserName.Text = dt.Rows[0]["UserName"].ToString();

            }
        }

        #endregion

        #region UsToolsProcess 进度条
        
        /// <summary>
        /// 进度条
        /// </summary>
        /// <param name="oAll"></param>
        /// <param name="oCurrent"></param>
        /// <returns></returns>
        public string UsToolsProcess(Object oAll, Object oCurrent)
        {
            string m_reValue = "";
            int iAll; int iCurrent;
            string sALL = UsToolsIsDBNull(oAll);
            // A missing total counts as 100 and missing progress as 0. Non-numeric values make
            // Convert.ToInt32 throw.
            if (string.IsNullOrEmpty(sALL))
            {
                iAll = 100;
            }
            else { iAll = Convert.ToInt32(sALL); }
            string sCurrent = UsToolsIsDBNull(oCurrent);
            if (string.IsNullOrEmpty(sCurrent))
            {
                iCurrent = 0;
            }
            else { iCurrent = Convert.ToInt32(sCurrent); }
            // A total of zero or below forces total 1 and progress 0, giving width 0 instead of a
            // division by zero.
            if (!(iAll > 0)) { iAll = 1; iCurrent = 0; }
            // Computes an integer percentage capped at 100, e.g. 45 of 60 gives 75. Below 50 is
            // danger, below 70 warning, below 99 info, and the rest success, so 98 is still info
            // and 99 or more is success.
            int iWidth = (iCurrent * 100 / iAll);
            if (iWidth > 100) { iWidth = 100; }
            if (iWidth < 50) { m_reValue = "progress-bar-danger"; }
            else if (iWidth < 70) { m_reValue = "progress-bar-warning"; }
            else if (iWidth < 99) { m_reValue = "progress-bar-info"; }
            else { m_reValue = "progress-bar-success"; }
            string m_strReturn = "<div class=\"progress progress-striped active\" style=\"font-size: 14px;font-weight: normal;\">"
            + "<div class=\"" + m_reValue + "\" role=\"progressbar\" aria-valuenow=\"40\" aria-valuemin=\"0\" aria-valuemax=\"100\""
            + " style=\"width: " + iWidth.ToString() + "%;\">"
                        + "<span >    " + iWidth.ToString() + "%" + (iWidth == 0 ? "" : iWidth.ToString()) + "</span>"
            + "</div></div>";
            // At width 0, a short span markup replaces the progress bar markup.
            if (iWidth == 0)
            {
                m_strReturn = "<span>" + iWidth.ToString() + "%;\">"
                        + "<span >    " + iWidth.ToString() + "%" + (iWidth == 0 ? "" : iWidth.ToString()) + "</span>"
                        + "</div></div>";
            }
            return m_strReturn;
        }
        #endregion

        #region JsHTTP_REFERERSrc  判断 URL
        public bool JsHTTP_REFERERSrc()
        {
            return true;
        }
        #endregion

        #region  UsGetAsk 根据异常DAsk字段生成 合适的数据结构
        /// <summary>
        /// 根据异常DAsk字段生成 合适的数据结构
        /// </summary>
        /// <param name="sDAsk"></param>
        /// <returns></returns>
        public string[] UsGetAsk(string sDAsk)
        {
            string[] m_reStr;
            // More than two pieces means at least two '>' characters, which is taken as HTML
            // markup. Otherwise the text is treated as plain lines.
            int iDAsk = sDAsk.Split(">".ToCharArray()).Length;
            if (iDAsk > 2)
            {
                //应该是多个div引起的
                List<string> v = new List<string>();
                // Captures the inner text of each tag pair, non-greedy and across newlines, and
                // drops empty captures. For example, <div>A</div><div>B</div> yields A and B.
                Regex re = new Regex(@"<.*?>(.*?)</.*?>", RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Singleline);
                MatchCollection mc1 = re.Matches(sDAsk);
                foreach (Match match in mc1)
                {
                    string v1 = match.Groups[1].ToString();
                    if (!string.IsNullOrEmpty(v1))
                    {
                        v.Add(v1);
                    }
                }
                m_reStr = v.ToArray();
            }
            else
            {
                // Plain text: CRLF becomes LF, leading and trailing newlines are trimmed, and the
                // text is split on LF; e.g. A\r\nB\r\n yields A and B. Blank lines in the middle
                // stay as empty entries.
                sDAsk = sDAsk.Replace("\r\n", "\n");
                sDAsk = sDAsk.Trim("\n".ToCharArray());
                m_reStr = sDAsk.Split("\n".ToCharArray());
            }
            return m_reStr;
        }
        #endregion

    }
}
