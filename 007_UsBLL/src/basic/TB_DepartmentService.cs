/*
 * Serves department records to a web front end. It builds SQL text against department tables and
 * views, runs it through a DbTools instance, and turns result rows into JavaScript that
 * client-side tree widgets load. Search methods append optional filters to a base query, validate
 * and add a sort clause, then hand the text to paged execution. Lookup methods fetch one record or
 * one name by department id. String values go in as quoted literals after SqlText doubles their
 * single quotes, and the methods that build SQL keep the statement in the shared sSQL field.
 */
using System;
using System.Web;
using System.Data;
using Microsoft.ApplicationBlocks.Data;
using Us.Entity;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using System.Data.SqlClient;

namespace Us.BLL.basic
{
    ///<summary>
    ///TB_DepartmentService 的摘要说明
    ///</summary>
    public class TB_DepartmentService : BaseService, IService<TB_Department>
    {  
        /// <summary>
        /// Data-access helper behind every method here: queries, paging, entity load and save, and
        /// the DBNull-to-string conversion used when reading rows.
        /// </summary>
        public DbTools res;
        /// <summary>
        /// Holds the statement the latest SQL-building method assembled; each such method
        /// overwrites it, so its value reflects only the most recent call on this instance.
        /// </summary>
        public string sSQL;
        /// <summary>
        /// Accumulates the WHERE and ORDER BY fragment for the list methods, which reset it to
        /// empty before appending filters.
        /// </summary>
        public string sSearch;

    /// <summary>
    /// Gives the helper and both text fields non-null starting values, so the first method called
    /// can concatenate onto them directly.
    /// </summary>
    public TB_DepartmentService()
    {
        res = new DbTools();
        sSQL = "";
        sSearch = "";
    }

    /**    
    * @brief 	描述	转义SQL字符串中的单引号
    * @param 	参数	sValue 输入值
    * @return   返回	转义后的值
    */
    private static string SqlText(string sValue)
    {
        // Doubling each quote keeps a value inside its surrounding '...' literal, e.g. O'Neil
        // becomes O''Neil; null comes back as null.
        return sValue == null ? null : sValue.Replace("'", "''");
    }

    /// <summary>
    /// Builds the ORDER BY clause from the paging object, checking both parts first because they
    /// are concatenated into the SQL rather than quoted.
    /// </summary>
    private static string SqlOrderBy(PaginationPage pPage)
    {
        string sKey = pPage.sKeyID ?? "";
        foreach (char c in sKey)
        {
            // The sort column may contain only letters, digits and underscores; any other
            // character throws ArgumentException before the clause is built.
            if (!char.IsLetterOrDigit(c) && c != '_')
            {
                throw new ArgumentException("sKeyID");
            }
        }
        string sOrder = (pPage.sOrder ?? "").Trim();
        // The direction may be empty, asc or desc in any letter case; anything else throws.
        // Example: sKeyID sDeptID with sOrder desc yields "  order by a.sDeptID desc".
        if (sOrder != "" && !string.Equals(sOrder, "asc", StringComparison.OrdinalIgnoreCase)
            && !string.Equals(sOrder, "desc", StringComparison.OrdinalIgnoreCase))
        {
            throw new ArgumentException("sOrder");
        }
        return "  order by a." + pPage.sKeyID + " " + pPage.sOrder;
    }
    /**    
    * @brief 	描述	获取管理数据列表
    * @param    参数	objType 查询条件对象
    * @param    参数	pPage分页
    * @return   返回	分页结果
    */
    public int GetList(TB_Department objType, ref PaginationPage pPage)
    {
        int iReturn = 0;
        sSearch = "";
        sSQL = "SELECT * FROM " + objType.GetType().Name + " Where 1=1";
        // The list reads View_DepartMent under alias a; every filter below and the sort clause
        // from SqlOrderBy refer to that alias.
        sSQL = "SELECT a.* from View_DepartMent a Where 1=1";
        // Each filter is added only when its field is set, and each refers to alias a.
        if (!string.IsNullOrEmpty(objType.sDeptID))
        {
            sSearch += "And ( a.sDeptID = '" + SqlText(objType.sDeptID) + "')";
        }
        if (objType.sDeptName != "")
        {
            sSearch += "And ( a.sDeptName like '%" + SqlText(objType.sDeptName) + "%')";
        }
        if (!string.IsNullOrEmpty(objType.sDIsPJ))
        {
            sSearch += "And ( a.sDIsPJ = '" + SqlText(objType.sDIsPJ) + "' )";
        }
        if (!string.IsNullOrEmpty(objType.sDState))
        {
            sSearch += "And ( a.sDState = '" + SqlText(objType.sDState) + "' )";
        }
        if (!string.IsNullOrEmpty(objType.dCreateDate))
        {
            // Creation date acts as a lower bound (>=) and update date as an upper bound (<=); the
            // helper formats each date condition for the active database.
            sSearch += res.DBCreateSQLDatePara("And", objType.dCreateDate, " >= ");
        }
        if (!string.IsNullOrEmpty(objType.dUpdateDate))
        {
            sSearch += res.DBCreateSQLDatePara("And", objType.dUpdateDate, " <= ");
        }
        // SkySortInit runs before SqlOrderBy so the validation applies to whatever sort values
        // pPage holds after initialisation.
        SkySortInit(ref pPage);
        sSearch += SqlOrderBy(pPage);
        sSQL += sSearch;
        //有分页
        iReturn = res.PaginationPage(sSQL, ref pPage);
        return iReturn;
    }
    /**    
    * @brief 	描述	根据对象信息取单个实体
    * @param 	参数	entity 筛选实体框
    * @return   返回	Entity 
    */
    public TB_Department GetEntityByEntity(TB_Department entity)
    {
        // Loading is left entirely to the helper, which works from the fields set on the passed
        // entity.
        return (TB_Department)res.GetEntityByEntity(entity);
    }
    /**    
    * @brief 	描述	根据对象信息取单个实体报表
    * @param 	参数	entity 筛选实体框
    * @return   返回	Entity 
    */
    public TB_Department GetEntityByEntitySQL(TB_Department entity)
    {
        // Unlike GetEntityByEntity, the row comes from View_DepartMent selected by sDeptID, and
        // the helper fills the passed entity type from that query.
        sSQL = "SELECT * from View_DepartMent Where sDeptID = '" + SqlText(entity.sDeptID) + "'";
        return (TB_Department)res.GetEntityByEntity(entity, sSQL);
    }
    /**    
    * @brief 	描述	根据对象信息取单个实体报表
    * @param 	参数	entity 筛选实体框
    * @return   返回	Entity 
    */
    public TB_Department GetEntityByEntityChina(TB_Department entity)
    {
        // Same lookup as GetEntityByEntitySQL, but it reads View_Department_China.
        sSQL = "SELECT * from View_Department_China Where sDeptID = '" + SqlText(entity.sDeptID) + "'";
        return (TB_Department)res.GetEntityByEntity(entity, sSQL);
    }
    /**    
    * @brief 	描述	根据对象插入数据
    * @param 	参数	entity 输入保存对象
    * @return   返回	执行结果
    */
    public int AddByEntity(TB_Department entity)
    {
        return res.AddByEntity(entity);
    }
    /**    
    * @brief 	描述	根据对象更新数据
    * @param 	参数	entity 更新对象
    * @return   返回	执行结果
    */
    public int UpdateByEntity(TB_Department entity)
    {
        return res.UpdateByEntity(entity);
    }
    /**    
    * @brief 	描述	取出部门选择的结构
    * @param 	参数	int iType 0正常绑定选择 1下拉只读模式绑定 2 只能选择管理范围内的单位 3 简易列表
    * @param 	参数	string sRoleID 描述	用户角色 数量
    * @return   返回	数据数组字符串
    */
    public string GetDepartMentJS(int iType, string sRoleID)
    {
        string sReturn = "";
        // Mode 2 with an empty role returns an empty script at once; sRoleID is tested only here,
        // so in every other case all rows of the view are emitted.
        if (iType == 2 && sRoleID == "")
        {
            return "";
        }
        sSQL = "select distinct a.sDeptID,a.sPid,a.sDeptName,a.iDeLevel,a.sPidParent from View_DepartMent_Accredit a ";
        DataTable riDeptTable = new DataTable();
        res.ExecuteSQL(sSQL, ref riDeptTable);
        string sRNL = "\r\n";
        // The script declares sCnt as a chain of Array literals: a root entry with id 0, then one
        // entry per department, closed after the loop and exposed through DtreeDataLoad.
        sReturn = "var sCnt=" + sRNL;
        // Mode 1 gives the root entry its own label; modes 3 and the rest share one label.
        if (iType == 1)
        {
            sReturn += "new Array('0','0','请选择','',1,'" + sRNL;
        }
        else if (iType == 3)
        {
            sReturn += "new Array('0','0','所有单位','',1,'" + sRNL;
        }
        else
        {
            sReturn += "new Array('0','0','所有单位','',1,'" + sRNL;
        }
        sReturn += "'),"+ sRNL;
        // Placeholders: {0} department id, {1} parent id, {2} short name, {3} level, {4} full
        // name, {5} the quote held in sIsCheck, {6} to {8} empty. The quotes in these trailing
        // fields combine with the text written before and after the loop, so editing any of them
        // changes how the script parses.
        string sReadTemp = "new Array('{0}','{1}','{2}','{3}',1,'{4}','{5}','{6}','{7}'{8}";
        string sRead = "";
        foreach (DataRow dr in riDeptTable.Rows)
        {
            string sCheck = "";
            string sIsCheck = "";
            string sHMID = "";
            sHMID = res.UsToolsIsDBNull(dr["sDeptName"]);
            sIsCheck = "'";
            sCheck = "" + res.UsToolsIsDBNull(dr["iDeLevel"]);

            // A level of 0 is emitted as an empty field rather than '0'.
            if (sCheck == "0")
            {
                sCheck = "";
            }
            string sDeptNameTemp = res.UsToolsIsDBNull(dr["sDeptName"]);
            if (sDeptNameTemp == "" )
            {
                sDeptNameTemp = sHMID;
            }
            // The display name is cut to six characters, e.g. "Finance Dept" becomes "Financ",
            // while {4} keeps the full name.
            if ( sHMID.Length > 6)
            {
                sHMID = sHMID.Substring(0, 6);
            }
            sRead = string.Format(sReadTemp, res.UsToolsIsDBNull(dr["sDeptID"]), res.UsToolsIsDBNull(dr["sPid"]), sHMID,
                 sCheck, sDeptNameTemp, sIsCheck, "","",""); 
            sReturn += sRead + sRNL;
        }
        sReturn += sRNL +"'));" + sRNL;
        sReturn = sReturn + "function DtreeDataLoad(){" + sRNL;
        sReturn = sReturn + "return sCnt;"  + sRNL;
        sReturn = sReturn + "}" + sRNL;
        return sReturn;
    }
    /**    
    * @brief 	描述	一级单位
    * @param 	参数	用户的部分权限
    * @return   返回	数据数组字符串
    */
    public string GetDepartMentTreeJSSelect(string sList)
    {
        string sReturn = "";
         // A trailing comma lets each department id be searched for as "id," within the list.
         sList =   sList + ",";
        // Only departments whose sPid is '1' and whose sDIsPJ is not '0' are listed, ordered by
        // sDeptID.
        sSQL = "select a.sDeptID,a.sPid,a.sDeptName,a.iDeLevel,a.sPidParent from TB_Department a Where a.sDIsPJ<>'0' And sPid='1' order by sDeptID ";
        DataTable riDeptTable = new DataTable();
        res.ExecuteSQL(sSQL, ref riDeptTable);
        string sRNL = "\r\n";
        sReturn = "var sCnt=" + sRNL;
        sReturn += "new Array('0','0','所有单位','',1,'" + sRNL;
        sReturn += "'),"+ sRNL;
        string sReadTemp = "new Array('{0}','{1}','{2}','{3}',1,'{4}','{5}','{6}','{7}'{8}";
        string sIsCheck = "";
        string sRead = "";
        foreach (DataRow dr in riDeptTable.Rows)
        {
            string sCheck = "";
            string sDeptName = "";
            string sHMID = "";
            sHMID = res.UsToolsIsDBNull(dr["sDeptName"]);
            sIsCheck = "";
            sCheck = "";
            string sDeptNameTemp = res.UsToolsIsDBNull(dr["sDeptName"]);
            if (sCheck == "0")
            {
                sCheck = "";
            }
            if (sList.IndexOf(res.UsToolsIsDBNull(dr["sDeptID"]) + ",") >= 0)
            {
                sIsCheck = "'";
            }
            // Here the name goes uncut into both {2} and {4}, the level field stays empty, and {8}
            // receives a quote, so each row text ends with one.
            sRead = string.Format(sReadTemp, res.UsToolsIsDBNull(dr["sDeptID"]), res.UsToolsIsDBNull(dr["sPid"]), sHMID,
                 sCheck, sDeptNameTemp, sDeptName, "","","'",sIsCheck);
            sReturn += sRead + sRNL;
        }
        sReturn += sRNL +"'));" + sRNL;
        sReturn = sReturn + "function DtreeDataLoad(){" + sRNL;
        sReturn = sReturn + "return sCnt;" + sRNL;
        sReturn = sReturn + "}" + sRNL;
        return sReturn;
    }
    /**    
    * @brief 	描述	根据部门编号获取部门名称
    * @param 	参数	string sDeptID 单位ID
    * @return   返回	string 部门名称
    */
    public string DepartmentIDToDepartmentName(string DeptID)
    {
        // Null or empty ids return the placeholder text without a query; callers compare against
        // that same text.
        if (string.IsNullOrEmpty(DeptID))
        {
            return "无解释";
        }
        object oItem = "";
        sSQL = " Select sDeptName from TB_Department Where sDeptID = '" + SqlText(DeptID) + "'";
        // The helper fills oItem with the single sDeptName value, which UsToolsIsDBNull then turns
        // into the returned string.
        res.ExecuteSQL(sSQL, ref oItem);
        return res.UsToolsIsDBNull(oItem);
    }
    /**    
    * @brief 	描述	获取管理数据列表
    * @param    参数	objType 查询条件对象
    * @param    参数	pPage分页
    * @return   返回	分页结果
    */
    public int GetListEvaluation(TB_Department objType, ref PaginationPage pPage)
    {
        int iReturn = 0;
        sSearch = "";
        sSQL = "SELECT * FROM " + objType.GetType().Name + " Where 1=1";
        // Rows come from TB_Department directly, with telephone and contact values computed per
        // row by two database functions and exposed as sDTel and sCreateBy.
        sSQL = "Select dbo.ufGetDepartMentTel(a.sDeptID) as sDTel  , dbo.ufGetDepartMentContact(a.sDeptID) as sCreateBy , * from TB_Department A Where 1=1";
        // Same filter rules as GetList, with an extra like-match on sDInfo.
        if (!string.IsNullOrEmpty(objType.sDeptID))
        {
            sSearch += "And ( a.sDeptID = '" + SqlText(objType.sDeptID) + "')";
        }
        if (objType.sDeptName != "")
        {
            sSearch += "And ( a.sDeptName like '%" + SqlText(objType.sDeptName) + "%')";
        }
        if (!string.IsNullOrEmpty(objType.sDIsPJ))
        {
            sSearch += "And ( a.sDIsPJ = '" + SqlText(objType.sDIsPJ) + "' )";
        }
        if (!string.IsNullOrEmpty(objType.sDState))
        {
            sSearch += "And ( a.sDState = '" + SqlText(objType.sDState) + "' )";
        }
        if (!string.IsNullOrEmpty(objType.sDInfo))
        {
            // The one filter absent from GetList: a substring match on sDInfo.
            sSearch += "And ( a.sDInfo like '%" + SqlText(objType.sDInfo) + "%')";
        }
        if (!string.IsNullOrEmpty(objType.dCreateDate))
        {
            sSearch += res.DBCreateSQLDatePara("And", objType.dCreateDate, " >= ");
        }
        if (!string.IsNullOrEmpty(objType.dUpdateDate))
        {
            sSearch += res.DBCreateSQLDatePara("And", objType.dUpdateDate, " <= ");
        }
        SkySortInit(ref pPage);
        sSearch += SqlOrderBy(pPage);
        sSQL = sSQL.Replace(",'' as sDTel  ", objType.sDTel).Replace(", '' as sCreateBy ", objType.sCreateBy);
        sSQL += sSearch;
        //有分页
        iReturn = res.PaginationPage(sSQL, ref pPage);
        return iReturn;
    }

    /**    
    * @brief 	描述	根据部门编号获取部门名称查看链接
    * @param 	参数	string sDeptID 单位ID
    * @return   返回	链接字符串
    */
    public string GetDeptIDToDeptNameLinkShow(string sDeptID)
    {
        // The name lookup runs first, before the id is checked against empty or the placeholder.
        string sReturn = DepartmentIDToDepartmentName(sDeptID);
        if (sDeptID == "" || sDeptID == "无解释")
        {
            return "无解释";
        }
        string sTempHRef = "/OMS/BaseData/Department/View_Info.aspx?sKeyID={1}&sOpenMode=1";
        // Only {1}, the id, appears in the template. For example, id 105 gives
        // /OMS/BaseData/Department/View_Info.aspx?sKeyID=105&sOpenMode=1.
        sReturn = string.Format(sTempHRef, sReturn, sDeptID);
        return sReturn;
    }
    /**    
    * @brief 	描述	获取用户树部门页面的部门数节点数据
    * @param 	参数	int iType 获取能够选择的部门树类型 0 = 不限制 2 下线
    * @param 	参数	string sRoleID 一个角色
    * @param 	参数	string sOneURL 力第一个子节点的 URL
    * @return   返回	data
    */
    public string GetDepartMentJS2014(int iType, string sRoleID, ref string sOneURL)
    {
        // sOneURL is cleared first, so it stays empty unless iType is 1 and at least one row is
        // returned.
        sOneURL = "";
        string sReturn = "";
        sSQL = "select distinct a.sDeptID,a.sPidParent,a.sDeptName,a.iDeLevel,a.sPid from View_DepartMent_Accredit a ";
        DataTable riDeptTable = new DataTable();
        res.ExecuteSQL(sSQL, ref riDeptTable);
        string sRNL = "\r\n";
        string sAE = "";
        // The output declares a WebFXTreeBasic root with three icon paths, then one tree.add line
        // per department.
        sReturn = "tree = new WebFXTreeBasic( \"所有决定书\",\"/\" );" + sRNL;
        sReturn += "tree.openIcon = \"/Images/square.bmp\"; " + sRNL;
        sReturn += "tree.closeIcon = \"/Images/squarec.bmp\"; " + sRNL;
        sReturn += "tree.icon = \"/Images/file.bmp\";" + sRNL;

        // Each row assigns to a variable named by the department id ({0}); WebFXTreeOMS receives a
        // quote ({3}), the name cut to eight characters ({2}), the parent id ({1}) and sCheck
        // ({5}).
        string sReadTemp = "{0}= tree.add(new WebFXTreeOMS(\"{3}\",\"{2}\",\"{1}\",\"{5}\"));" + sRNL;
        string sRead = "";
        foreach (DataRow dr in riDeptTable.Rows)
        {
            string sCheck = "";
            string sHMID = "";
            sAE = "";
            sHMID = res.UsToolsIsDBNull(dr["sDeptName"]);
            if (sHMID.Length > 8)
            {
                sHMID = sHMID.Substring(0, 8);
            }
            // Only in mode 1 does each node carry its own id as sCheck, and the first such id is
            // copied into sOneURL for the caller.
            if (iType == 1)
            {
                sAE = "";
                sCheck = "" + res.UsToolsIsDBNull(dr["sDeptID"]);
                if (string.IsNullOrEmpty(sOneURL))
                {
                    sOneURL = sCheck;
                }
            }
            sRead = string.Format(sReadTemp, res.UsToolsIsDBNull(dr["sDeptID"]), res.UsToolsIsDBNull(dr["sPid"]), sHMID,
                 "'", sAE, sCheck);
            sReturn += sRead + sRNL;
        }
        sReturn += sRNL;
        return sReturn;
    }
    /**    
    * @brief 	描述	部门移动
    * @param 	参数	string sPid 新系父
    * @param 	参数	string sIDList 所有部门   参数必须相同
    * @return   返回	"0"
    */
    public string AjaxDepartMent(string sPid, string sIDList)
    {
        string sReturn = "0";
        // Every id in the comma-separated list is moved under sPid. iDeLevel is set to its 1-based
        // position, so "7,9" gives 7 level 1 and 9 level 2, and sPidParent is set to the
        // department's own id.
        string[] DeptIDarr = sIDList.Split(",".ToCharArray());
        string sSQLList = "";
        //传入此列表..更新次序  
        for (int iPageNum = 0; iPageNum < DeptIDarr.Length; iPageNum++)
        {
            sSQL = " UPDATE TB_Department SET sPid = '" + SqlText(sPid) + "',iDeLevel = " + (iPageNum + 1).ToString() + ",sPidParent='" + SqlText(DeptIDarr[iPageNum]) + "' Where sDeptID = '" + SqlText(DeptIDarr[iPageNum]) + "'";

            sSQLList = sSQLList + sSQL + ";";
            // When DbType is "0", each UPDATE also runs on its own as it is built.
            if (DbTools.DbType == "0")
            {
                res.ExecuteSQL(sSQL);
            }
        }
        // The semicolon-joined batch runs in every case, after the loop; the method then returns
        // "0" whatever the outcome.
        res.ExecuteSQL(sSQLList);
        return sReturn;
    }
    /**    
    * @brief 	描述	取出部门选择的结构
    * @param 	参数	string iType 图标类型
    * @param 	参数	string sIDList 已选中部门列表
    * @return   返回	数据数组字符串
    */
    public string GetDepartMentJS2014New(string iType, string sIDList)
    {
        string sReturn = "";
        sIDList = sIDList + ",";
        sSQL = "select distinct a.sDeptID,a.sPidParent,a.sDeptName,a.iDeLevel,a.sPid from View_DepartMent_Accredit a ";
        DataTable riDeptTable = new DataTable();
        res.ExecuteSQL(sSQL, ref riDeptTable);
        string sRNL = "\r\n";
        sReturn = "tree = new WebFXTreeBasic( \"所有决定书\",\"/\" );" + sRNL;
        // iType picks one icon image for all three tree icon states: "1", "2", or any other value.
        if (iType == "1")
        {
            sReturn += "tree.openIcon = \"/Images/check_true.gif\"; " + sRNL;
            sReturn += "tree.closeIcon = \"/Images/check_true.gif\"; " + sRNL;
            sReturn += "tree.icon = \"/Images/check_true.gif\";" + sRNL;
        }
        else if(iType == "2")
        {
            sReturn += "tree.openIcon = \"/Images/check_unknown.gif\"; " + sRNL;
            sReturn += "tree.closeIcon = \"/Images/check_unknown.gif\"; " + sRNL;
            sReturn += "tree.icon = \"/Images/check_unknown.gif\";" + sRNL;
        }
        else
        {
            sReturn += "tree.openIcon = \"/Images/check_false.gif\"; " + sRNL;
            sReturn += "tree.closeIcon = \"/Images/check_false.gif\"; " + sRNL;
            sReturn += "tree.icon = \"/Images/check_false.gif\";" + sRNL;
        }
        // The node line matches GetDepartMentJS2014, but sCheck stays empty here, so the fourth
        // WebFXTreeOMS argument is always an empty string.
        string sReadTemp = "{0}= tree.add(new WebFXTreeOMS(\"{3}\",\"{2}\",\"{1}\",\"{5}\"));" + sRNL;
        string sRead = "";
		foreach ( DataRow dr in riDeptTable.Rows )
		{
            string sCheck = "";
            string sAE = "";
            string sHMID = "";
            sAE = "";
            sHMID = res.UsToolsIsDBNull(dr["sDeptName"]);
            // Names longer than eight characters are cut to their first eight, as in
            // GetDepartMentJS2014.
            if (sHMID.Length > 8)
            {
                sHMID = sHMID.Substring(0, 8);
            }
            string sIsCheck = "";
            // The appended comma lets each id be found as "id," in the selected list; a match sets
            // sIsCheck to a quote.
            if (sIDList.IndexOf(res.UsToolsIsDBNull(dr["sDeptID"]) + ",") >= 0)
            {
                sIsCheck = "'";
            }
            sRead = string.Format(sReadTemp, res.UsToolsIsDBNull(dr["sDeptID"]), res.UsToolsIsDBNull(dr["sPid"]), sHMID,
                 "'",sAE,sCheck,sIsCheck);
            sReturn+= sRead + sRNL;
        }
        sReturn+= sRNL;
        return sReturn;
    }
    }
}
