/*
 * Reads and changes menu rows through a DbTools instance and turns menu rows into text for browser
 * tree widgets: a JavaScript array for a dTree constructor, a sitemap object, zTree node arrays,
 * and nested list markup for an EasyUI tree. The role-scoped builders first read each role's
 * sMenuIDList, merge them into one comma list ending in ROOT, and then query only those menus.
 * Every method writes its statement into the shared sSQL field, and GetList also resets sSearch,
 * so one instance should not serve overlapping calls. Values placed inside SQL literals pass
 * through SqlEscape, which doubles single quotes.
 */
using System;
using System.Linq;
using Us.Entity;
using Us.FrameWork;
using Microsoft.ApplicationBlocks.Data;
using System.Data;

namespace Us.BLL.basic
{
    /// <summary>
    /// 服务类
    /// </summary>
    public class TB_MenuService :BaseService, IService<TB_Menu>
    {
        /// <summary>
        /// Performs every query and update for this service; created once in the constructor and
        /// reused by all methods.
        /// </summary>
        public DbTools res;
        /// <summary>
        /// sSQL holds the statement most recently built by any method; sSearch holds the filter and
        /// order-by text that GetList appends to its base query.
        /// </summary>
        public string sSQL, sSearch;

        public TB_MenuService()
        {
            res = new DbTools();
            sSQL = "";
            sSearch = "";
        }

        /// <summary>
        /// (getList:(获取列表).
        /// </summary>
        /// <returns></returns>
        public int GetList(TB_Menu objType, ref PaginationPage pPage)
        {
            int iReturn = 0;
            sSearch = "";
            sSQL = " select * from V_TB_Menu where 1=1 ";
            if (objType.sMName != "")
            {
                sSearch += " and sMName like '%" + SqlEscape(objType.sMName) + "%' ";
            }
            if (!string.IsNullOrEmpty(objType.sMURL))
            {
                sSearch += " and sMURL='" + SqlEscape(objType.sMURL) + "' ";
            }
            // Must run before the next line, because that line reads pPage.sKeyID and pPage.sOrder
            // straight into the order by clause.
            SkySortInit(ref pPage);
                sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;
                sSQL += sSearch;
                // The complete statement, filter plus ordering, goes to DbTools, which pages it
                // into pPage; its return value is passed back unchanged.
                iReturn = res.PaginationPage(sSQL, ref pPage);
            return iReturn;
        }
        /// <summary>
        /// (getEntityByEntity:按实体获取一个实体).
        /// </summary>
        /// <returns></returns>
        public TB_Menu GetEntityByEntity(TB_Menu entity)
        {
            // The object DbTools returns is cast to TB_Menu, so it must actually be a TB_Menu or
            // the cast throws.
            return (TB_Menu)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// (getEntityByEntitySQL:按实体获取一个实体).
        /// </summary>
        /// <returns></returns>
        public TB_Menu GetEntityByEntitySQL(TB_Menu entity)
        {
            return (TB_Menu)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// (addByEntity:按实体添加一条数据).
        /// </summary>
        /// <returns></returns>
        public int AddByEntity(TB_Menu entity)
        {
            return res.AddByEntity(entity);
        }
     
        /// <summary>
        /// (updateByEntity:按实体更新一条数据).
        /// </summary>
        /// <returns></returns>
        public int UpdateByEntity(TB_Menu entity)
        {
            return res.UpdateByEntity(entity);
        }
        /// <summary>
        /// 得到菜单JS
        /// </summary>
        /// <param name="iType">iType:1 管理员 2 角色</param>
        /// <returns></returns>
        public string GetMenuJS(int iType, string sRoleID)
        {
            string sReturn = "";
            // Role mode with an empty role list returns an empty string before any query runs.
            if (iType == 2 && sRoleID == "")
            {
                return "";
            }
            switch (iType)
            {
                case 2:
                    // Turns a list such as "1,2," into the quoted IN list '1','2' by trimming the
                    // outer commas and quoting each item.
                    sRoleID = sRoleID.Trim(new char[] { ',' });
                    sRoleID = "'" + SqlEscape(sRoleID).Replace(",", "','") + "'";
                    sSQL = "select sMenuIDList from V_TB_Role where sRoleID in(" + sRoleID + ")";
                    DataTable dt2 = new DataTable();
                    res.ExecuteSQL(sSQL, ref dt2);
                    string sMenuIDList = "";
                    string sTemp = "";
                    // Each non-empty role list has its spaces removed and is appended with a
                    // trailing comma; for example rows "a, b" and "c" give "a,b,c,".
                    for (int i = 0; i < dt2.Rows.Count; i++)
                    {
                        sTemp = dt2.Rows[i]["sMenuIDList"].ToString();
                        if (sTemp != "")
                        {
                            sTemp = sTemp.Replace(" ", "");
                            sTemp = sTemp.Trim(" ".ToCharArray());
                            sMenuIDList += sTemp + ",";
                        }
                    }
                    sMenuIDList = sMenuIDList.Trim(new char[] { ',' });
                    // ROOT is always added, so "a,b,c" becomes "a,b,c,ROOT", and roles with no
                    // menus give ",ROOT".
                    sMenuIDList += ",ROOT";
                    if (sMenuIDList == "")
                    {
                        sMenuIDList = "all";
                    }
                    // Each comma becomes "','", so the filter reads IN('a','b','c','ROOT').
                    // Non-leaf rows (sLeaf descending) come first, then rows follow nOrderBy.
                    sSQL = "SELECT * FROM V_TB_Menu WHERE sMenuID IN('" + SqlEscape(sMenuIDList).Replace(",", "','") + "') ORDER BY sLeaf DESC,nOrderBy";
                    break;
                default:
                    sSQL = "SELECT * FROM V_TB_Menu ORDER BY sLeaf DESC,nOrderBy";
                    break;
            }
            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);
            string sTab = "\r\n";
            // Output begins a JavaScript array literal that the appended script later passes to
            // the dTree constructor.
            sReturn = "var arrData = [" + sTab;
            // All three branches add the same ROOT row, whose parent is -1, ahead of the data
            // rows.
            if (iType == 1)
            {
                sReturn += "['ROOT','ROOT','最上层菜单','#','-1',null,'示例单位']," + sTab;
            }
            else if (iType == 3)
            {
                sReturn += "['ROOT','ROOT','最上层菜单','#','-1',null,'示例单位']," + sTab;
            }
            else
            {
                sReturn += "['ROOT','ROOT','最上层菜单','#','-1',null,'示例单位']," + sTab;
            }

            // A fixed row with ID 99999999 and parent -1 is always emitted after ROOT.
            sReturn += "['99999999','99999999','没有菜单...','#','-1',null,'----']," + sTab;
            // The placeholders lay out each entry as [menu ID, grade ID, name, URL, parent ID,
            // target, description], matching the order of the Format arguments below.
            string sTempl = "['{0}','{2}','{3}','{6}','{1}','{5}','{4}'],";
            string sTemplet = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                string sNodeName = "";
                string sTarget = "";
                string sGradeID = "";
                sNodeName = res.UsToolsIsDBNull(dr["sMName"]);
                sTarget = res.UsToolsIsDBNull(dr["sMTarget"]);
                sGradeID = res.UsToolsIsDBNull(dr["sGradeID"]);
                // Admin mode forces every link into mainFrame and appends the row's sRootName to
                // the displayed name.
                if (iType == 1)
                {
                    sTarget = "mainFrame";
                    sNodeName = sNodeName + res.UsToolsIsDBNull(dr["sRootName"]);
                }
                if (sNodeName == "0")
                {
                    sNodeName = "";
                }
                string sDesc = res.UsToolsIsDBNull(dr["sDesc"]);
                // The description falls back to the full grade ID, which is read before the
                // truncation below. For grade "0101020304", the description keeps all ten
                // characters while the grade slot gets "01010203".
                if (sDesc == "")
                {
                    sDesc = sGradeID;
                }
                if (sGradeID.Length > 8)
                {
                    sGradeID = sGradeID.Substring(0, 8);
                }
                // Values are inserted as they come into single-quoted JavaScript strings;
                // UsToolsIsDBNull converts each column to text first.
                sTemplet = string.Format(sTempl, res.UsToolsIsDBNull(dr["sMenuID"]),
                    res.UsToolsIsDBNull(dr["sMPID"]),
                    sGradeID,
                    sNodeName,
                    sDesc,
                    sTarget,
                    res.UsToolsIsDBNull(dr["sMURL"]),
                    res.UsToolsIsDBNull(dr["sLeaf"]) == "0" ? "false" : "true",
                    res.UsToolsIsDBNull(dr["sMTag"]),
                    res.UsToolsIsDBNull(dr["sMImageOn"]),
                    res.UsToolsIsDBNull(dr["sMImageOff"])
                    );
                sReturn += sTemplet + sTab;
            }
            sReturn += "];" + sTab;
            // The appended script refers to myMenu, dTree, ADD_BRANCH and ADD_LEAF without
            // defining them, so the page that runs it must supply them.
            sReturn += @"
function expandAll() {
	myMenu.expandAll();
}
function expandBranch() {
	//if (myMenu.getSelected())  {
		//var n = myMenu.getSelected();
		//myMenu.expand(n);
	//}
	myMenu.writeToBrowser();
}
var arrTypeAdd = new Array(2);
arrTypeAdd[ADD_BRANCH] = ""#icoBranch"";
arrTypeAdd[ADD_LEAF] = ""#icoLeaf"";

myMenu = new dTree(""myMenu"",arrData,""/basic/pg_menu.aspx"");
";
            return sReturn;
        }

        /// <summary>
        /// 得到菜单
        /// </summary>
        /// <returns></returns>
        public int GetMenuList(ref DataTable dt)
        {
            // Fills the caller's table with every row of V_TB_Menu in nOrderBy order; the return
            // value is always 0.
            sSQL = "select * FROM V_TB_Menu ORDER BY nOrderBy";
            res.ExecuteSQL(sSQL, ref dt);
            return 0;
        }

        /// <summary>
        /// 得到菜单不排序
        /// </summary>
        /// <returns></returns>
        public int GetMenuListNo(ref DataTable dt)
        {
            // Reads the TB_Menu table directly, keeping rows whose sLeaf is '0' and whose
            // sMainTypeID is not ROOT, sorted by sGradeID. The return value is always 0.
            sSQL = "select * from TB_Menu where sMainTypeID <>'ROOT' and sLeaf='0' ORDER BY sGradeID";
            res.ExecuteSQL(sSQL, ref dt);
            return 0;
        }

        /// <summary>
        /// 删除菜单
        /// </summary>
        /// <returns></returns>
        public int DeleteMenuById(string sID)
        {
            // Deletes only the row with this exact sMenuID. Rows whose sMPID points to it are not
            // touched by this statement.
            sSQL = "DELETE FROM TB_Menu WHERE sMenuID='" + SqlEscape(sID) + "'";
            return res.ExecuteSQL(sSQL);
        }
        /// <summary>
        /// 得到菜单JS
        /// </summary>
        /// <param name="iType">iType:1 管理员 2 角色</param>
        /// <returns></returns>
        public string GetMenuJS2014(int iType, string sRoleID)
        {
            string sReturn = "";
            if (iType == 2 && sRoleID == "")
            {
                return "";
            }
            switch (iType)
            {
                case 2:
                    sRoleID = sRoleID.Trim(new char[] { ',' });
                    sRoleID = "'" + SqlEscape(sRoleID).Replace(",", "','") + "'";
                    sSQL = "select sMenuIDList from V_TB_Role where sRoleID in(" + sRoleID + ")";
                    DataTable dt2 = new DataTable();
                    res.ExecuteSQL(sSQL, ref dt2);
                    string sMenuIDList = "";
                    string sTemp = "";
                    for (int i = 0; i < dt2.Rows.Count; i++)
                    {
                        sTemp = dt2.Rows[i]["sMenuIDList"].ToString();
                        if (sTemp != "")
                        {
                            sTemp = sTemp.Replace(" ", "");
                            sTemp = sTemp.Trim(" ".ToCharArray());
                            sMenuIDList += sTemp + ",";
                        }
                    }
                    sMenuIDList = sMenuIDList.Trim(new char[] { ',' });
                    sMenuIDList += ",ROOT";
                    if (sMenuIDList == "")
                    {
                        sMenuIDList = "all";
                    }
                    sSQL = "SELECT * FROM V_TB_Menu WHERE sMenuID IN('" + SqlEscape(sMenuIDList) + "') ORDER BY sLeaf DESC,nOrderBy";
                    // The merged list is escaped and quoted item by item, for example
                    // 'a','b','ROOT', and passed as the function's argument list in the next
                    // statement.
                    sMenuIDList = SqlEscape(sMenuIDList).Replace(",", "','");
                    sMenuIDList = "'" + sMenuIDList + "'";
                    sSQL = "SELECT * FROM V_TB_Menu t inner join( select sID from dbo.F_TB_Menu_ID_List (" + sMenuIDList + ") ) as T1 on t.sMenuID=T1.sID ORDER BY sLeaf DESC,nOrderBy";
                    break;
                default:
                    sSQL = "SELECT * FROM V_TB_Menu ORDER BY sLeaf DESC,nOrderBy";
                    break;
            }
            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);
            string sTab = "\r\n";
            sReturn = "var sitemap = {" + sTab;
            sReturn += "menu:[" + sTab;
            // Item fields in order: menu ID, parent ID, grade ID cut to 8 characters, name, URL,
            // tag icon, and two fields derived from sLeaf.
            string sTempl = @"{{""item"":{{""menuid"":""{0}"",""parentmenuid"":""{1}"",""pagetitle"":""{2}"",""menuname"":""{3}"",""pageurl"":""{4}"",""tagicon"":""{5}"",""isexpand"":""{6}"",""leaf"":""{7}""}}}}";
            string sTemplet = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];

                string sGradeID = "";
                string sMenuNameZN = "";
                sGradeID = res.UsToolsIsDBNull(dr["sGradeID"]);
                sMenuNameZN = res.UsToolsIsDBNull(dr["sMName"]);
                string sMTag = res.UsToolsIsDBNull(dr["sMTag"]);
                // A tag value of "0" is emitted as an empty icon.
                if (sMTag == "0")
                {
                    sMTag = "";
                }
                string sTMNo = sGradeID;
                if (sTMNo.Length > 8)
                {
                    sTMNo = sTMNo.Substring(0, 8);
                }
                // isexpand receives the string "false" or "true", while leaf receives a bool,
                // which formats as "False" or "True". For sLeaf "0", the item shows isexpand
                // "false" and leaf "False".
                sTemplet = string.Format(sTempl, res.UsToolsIsDBNull(dr["sMenuID"]), res.UsToolsIsDBNull(dr["sMPID"]), sTMNo, sMenuNameZN, res.UsToolsIsDBNull(dr["sMURL"]),
                     sMTag, res.UsToolsIsDBNull(dr["sLeaf"]) == "0" ? "false" : "true",
                    res.UsToolsIsDBNull(dr["sLeaf"]) == "0" ? false : true, res.UsToolsIsDBNull(dr["sMTarget"]));
                // Each item is indented and followed by a comma with no line break, so the last
                // item also ends in a comma.
                sTemplet = "    " + sTemplet + ",";
                sReturn += sTemplet;
            }
            sReturn += "    ]}";
            return sReturn;
        }

        /// <summary>
        /// 测试菜单
        /// </summary>
        /// <param name="iType"></param>
        /// <param name="sRoleID"></param>
        /// <returns></returns>
        public string GetMenuJSZTree2014(int iType, string sRoleID)
        {
            string sReturn = "";
            if (iType == 2 && sRoleID == "")
            {
                return "";
            }
            sRoleID = sRoleID.Trim(new char[] { ',' });
            sRoleID = "'" + SqlEscape(sRoleID).Replace(",", "','") + "'";
            sSQL = "select sMenuIDList from V_TB_Role where sRoleID in(" + sRoleID + ")";
            DataTable dt2 = new DataTable();
            res.ExecuteSQL(sSQL, ref dt2);
            string sMenuIDList = "";
            string sTemp = "";
            for (int i = 0; i < dt2.Rows.Count; i++)
            {
                sTemp = dt2.Rows[i]["sMenuIDList"].ToString();
                if (sTemp != "")
                {
                    sTemp = sTemp.Replace(" ", "");
                    sTemp = sTemp.Trim(" ".ToCharArray());
                    sMenuIDList += sTemp + ",";
                }
            }
            sMenuIDList = sMenuIDList.Trim(new char[] { ',' });
            sMenuIDList += ",ROOT";
            if (sMenuIDList == "")
            {
                sMenuIDList = "all";
            }

            // All menus are loaded; the role list only decides the checked flag.
            sSQL = "SELECT * FROM V_TB_Menu ORDER BY nOrderBy";
            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);
            string sTab = "\r\n";
            sReturn = "var zTreeNodes = [" + sTab;
            if (iType == 1)
            {
                sReturn += @"  {""id"":""ROOT"", ""iscommany"":0,""pId"":""-1"", ""name"":""不勾选"", open:true,icon:""treenode.css""}, " + sTab;
            }
            else if (iType == 3)
            {
                sReturn += @"  {""id"":""ROOT"", ""iscommany"":0,""pId"":""-1"", ""name"":""不勾选"", open:true,icon:""treenode.css""}, " + sTab;
            }
            else
            {
                sReturn += @"  {""id"":""ROOT"", ""iscommany"":0,""pId"":""-1"", ""name"":""不勾选"", open:true,icon:""treenode.css""}, " + sTab;
            }

            sReturn += @"  {""id"":""99999999"",""iscommany"":0, ""pId"":""-1"", ""name"":""没有菜单..."", icon:""treenode.css""}, " + sTab;
            // A node carries the ID, the parent ID, the name and the description as its title;
            // {11} receives the checked text.
            string sTempl = @"  {{""id"":""{0}"", ""iscommany"":0,""pId"":""{1}"", ""name"":""{3}"", ""title"":""{4}"", ""checked"":""{11}""}}, ";
            string sTemplet = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                string sNodeName = "";
                string sTarget = "";
                string sGradeID = "";
                sNodeName = res.UsToolsIsDBNull(dr["sMName"]);
                sTarget = res.UsToolsIsDBNull(dr["sMTarget"]);
                sGradeID = res.UsToolsIsDBNull(dr["sGradeID"]);

                if (sNodeName == "0")
                {
                    sNodeName = "";
                }
                string sDesc = res.UsToolsIsDBNull(dr["sDesc"]);
                if (sDesc == "")
                {
                    sDesc = sGradeID;
                }
                if (sGradeID.Length > 8)
                {
                    sGradeID = sGradeID.Substring(0, 8);
                }

                string ischecked = "false";
                // A menu counts as checked when its ID appears anywhere in the merged list text;
                // for example, ID "b" is found in "a,b,ROOT".
                if (sMenuIDList.IndexOf(res.UsToolsIsDBNull(dr["sMenuID"])) >= 0)
                {
                    ischecked = "true";
                }
                // Several columns are passed as raw DataRow values, and DBNull formats as an empty
                // string.
                sTemplet = string.Format(sTempl, dr["sMenuID"],
                    dr["sMPID"],
                    sGradeID,
                    sNodeName,
                    sDesc,
                    sTarget,
                    dr["sMURL"],
                    res.UsToolsIsDBNull(dr["sLeaf"]) == "0" ? "false" : "true",
                    dr["sMTag"],
                    dr["sMImageOn"],
                    dr["sMImageOff"],
                    ischecked
                    );
                sReturn += sTemplet + sTab;
            }
            sReturn += "];" + sTab;
            return sReturn;
        }

        /// <summary>
        /// 测试菜单
        /// </summary>
        /// <param name="iType"></param>
        /// <param name="sIDList"></param>
        /// <returns></returns>
        public string GetMenuJSZTree2014New(string iType, string sIDList)
        {
            string sReturn = "";

            // With the trim and wrap inside the loop, "3,5" becomes ",3,5,". Repeating that step
            // on each pass gives the same text every time.
            sIDList = sIDList + ",";
            sSQL = "SELECT * FROM V_TB_Menu ORDER BY nOrderBy";
            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);
            string sTab = "\r\n";
            sReturn = "var zTreeNodes = [" + sTab;
            if (iType == "400000")
            {
                sReturn += @"  {""id"":""ROOT"", ""iscommany"":0,""pId"":""-1"", ""name"":""所有菜单"", open:true,icon:""treenode.css""}, " + sTab;
            }
            else
            {
                sReturn += @"  {""id"":""ROOT"", ""iscommany"":0,""pId"":""-1"", ""name"":""所有菜单"", open:true,icon:""treenode.css""}, " + sTab;
            }

            // The Format call below puts sDesc in slot {3}, so each node's name is its
            // description, or its full grade ID when the description is empty; slot {8} is the
            // checked text.
            string sTempl = @"  {{""id"":""{0}"", ""iscommany"":0,""pId"":""{1}"", ""name"":""{3}"", ""checked"":""{8}""}}, ";
            string sTemplet = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                string sNodeName = "";
                string sTarget = "";
                string sGradeID = "";
                sNodeName = res.UsToolsIsDBNull(dr["sMName"]);
                sTarget = res.UsToolsIsDBNull(dr["sMTarget"]);
                sGradeID = res.UsToolsIsDBNull(dr["sGradeID"]);


                if (sNodeName == "0")
                {
                    sNodeName = "";
                }
                sNodeName = "";
                string sDesc = res.UsToolsIsDBNull(dr["sDesc"]);
                if (sDesc == "")
                {
                    sDesc = sGradeID;
                }
                if (sGradeID.Length > 8)
                {
                    sGradeID = sGradeID.Substring(0, 8);
                }
                string ischecked = "";
                sIDList = sIDList.Trim(",".ToCharArray());
                sIDList = "," + sIDList + ",";
                // Wrapping the ID in commas, for example ",5,", matches only whole items, so ID 5
                // does not match 15. A miss leaves checked as an empty string.
                if (sIDList.IndexOf("," + res.UsToolsIsDBNull(dr["sMenuID"]) + ",") >= 0)
                {
                    ischecked = "true";
                }
                sTemplet = string.Format(sTempl, res.UsToolsIsDBNull(dr["sMenuID"]),
                    res.UsToolsIsDBNull(dr["sMPID"]),
                    sGradeID,
                    sDesc,

                    res.UsToolsIsDBNull(dr["sLeaf"]) == "0" ? "false" : "true",
                    res.UsToolsIsDBNull(dr["sMTarget"]),
                    res.UsToolsIsDBNull(dr["sMURL"]),
                    sTarget,
                    ischecked
                    );
                sReturn += sTemplet + sTab;
            }
            sReturn += "];" + sTab;
            return sReturn;
        }

        /// <summary>
        /// 移动菜单项
        /// </summary>
        /// <returns></returns>
        public string AjaxMenu(string sPid, string sIDList)
        {
            string sReturn = "";
            string[] sIDs = sIDList.Split(",".ToCharArray());
            string sSqlAll = "";
            for (int i = 0; i < sIDs.Length; i++)
            {

                sSQL = "update TB_Menu set sMPid='" + SqlEscape(sPid) + "',iShowID='" + (i + 1) + "' where sMenuID='" + SqlEscape(sIDs[i]) + "'";
                // When DbTools.DbType is "1", each update also runs on its own immediately.
                if (DbTools.DbType == "1")
                {
                    res.ExecuteSQL(sSQL);
                }
                // Every update is also collected into one semicolon-joined batch, which runs after
                // the loop whatever the database type.
                sSqlAll += sSQL + ";";
            }
            res.ExecuteSQL(sSqlAll);
            return sReturn;
        }

        /// <summary>
        /// Loads menus, filtered by role in mode 2 in the same way as GetMenuJS2014, and renders
        /// them as nested list items inside one ul with the easyui-tree class.
        /// </summary>
        public string GetEasyUIMenu(int iType, string sRoleID)
        {
            string sReturn = "";
            if (iType == 2 && sRoleID == "")
            {
                return "";
            }
            switch (iType)
            {
                case 2:
                    sRoleID = sRoleID.Trim(new char[] { ',' });
                    sRoleID = "'" + SqlEscape(sRoleID).Replace(",", "','") + "'";
                    sSQL = "select sMenuIDList from V_TB_Role where sRoleID in(" + sRoleID + ")";
                    DataTable dt2 = new DataTable();
                    res.ExecuteSQL(sSQL, ref dt2);
                    string sMenuIDList = "";
                    string sTemp = "";
                    for (int i = 0; i < dt2.Rows.Count; i++)
                    {
                        sTemp = dt2.Rows[i]["sMenuIDList"].ToString();
                        if (sTemp != "")
                        {
                            sTemp = sTemp.Replace(" ", "");
                            sTemp = sTemp.Trim(" ".ToCharArray());
                            sMenuIDList += sTemp + ",";
                        }
                    }
                    sMenuIDList = sMenuIDList.Trim(new char[] { ',' });
                    sMenuIDList += ",ROOT";
                    if (sMenuIDList == "")
                    {
                        sMenuIDList = "all";
                    }
                    sSQL = "SELECT * FROM V_TB_Menu WHERE sMenuID IN('" + SqlEscape(sMenuIDList) + "') ORDER BY sLeaf DESC,nOrderBy";
                    sMenuIDList = SqlEscape(sMenuIDList).Replace(",", "','");
                    sMenuIDList = "'" + sMenuIDList + "'";
                    sSQL = "SELECT * FROM V_TB_Menu t inner join( select sID from dbo.F_TB_Menu_ID_List (" + sMenuIDList + ") ) as T1 on t.sMenuID=T1.sID ORDER BY sLeaf DESC,nOrderBy";
                    break;
                default:
                    sSQL = "SELECT * FROM V_TB_Menu ORDER BY sLeaf DESC,nOrderBy";
                    break;
            }
            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);
            string sTab = "\r\n";
            sReturn = "";
            // Rendering starts from rows whose sMPID equals the empty string, so top-level menus
            // must hold '' rather than NULL there to appear.
            sReturn = GetTreeNode(dt, "");
            sReturn = "<ul id='easyUIMenu'  class='easyui-tree'  data-options='' >" + sReturn + "</ul>";
            return sReturn;
        }


        /// <summary>
        /// Recursively renders the rows whose sMPID equals sParentID, placing each row's children
        /// in a nested ul inside its li. Recursion depth equals tree depth, so the parent links
        /// must not loop.
        /// </summary>
        public string GetTreeNode(DataTable dt, string sParentID)
        {
            string sReturn = "";
            string sTab = "\r\n";
            string sTempl = "";

            string sDatanode = ""; ;

            // DataTable.Select filters rows in memory; SqlEscape doubles quotes in the parent ID
            // so the filter expression stays well formed.
            DataRow[] dr = dt.Select("sMPID='" + SqlEscape(sParentID) + "'");
            string sIcons = "";
            if (dr.Length > 0)
            {
                for (int i = 0; i < dr.Length; i++)
                {
                    string sChild = GetTreeNode(dt, res.UsToolsIsDBNull(dr[i]["sMenuID"]));
                    if (sChild != "")
                    {
                        sChild = "<ul deata-name='adadada'>" + sChild + "</ul>";
                    }
                    // The icon class comes from the file name without its extension:
                    // "/img/home.png" gives "home.png", then "home", then "icon-home". An empty
                    // value gives "icon-leaf".
                    sIcons = res.UsToolsIsDBNull(dr[i]["sIcons"]);
                    if (sIcons != "")
                    {
                        string[] arrayIco;
                        arrayIco = sIcons.Split("/".ToCharArray());
                        sIcons = arrayIco[arrayIco.Length - 1];
                        arrayIco = sIcons.Split(".".ToCharArray());
                        sIcons = arrayIco[0];
                        sIcons = "icon-" + sIcons;
                    }
                    else
                    {
                        sIcons = "icon-leaf";
                    }
                    // The node data is built as text wrapped in double quotes, holding the ID, the
                    // grade ID as name, the parent ID as MPname, and iscommany 0.
                    sDatanode = "\"{\"id\":\"" + res.UsToolsIsDBNull(dr[i]["sMenuID"]) + "\"";
                    sDatanode += ",\"name\":\"" + res.UsToolsIsDBNull(dr[i]["sGradeID"]) + "\"";
                    sDatanode += ",\"MPname\":\"" + res.UsToolsIsDBNull(dr[i]["sMPID"]) + "\"";
                    sDatanode += ",\"iscommany\":0";
                    sDatanode += "}\"";

                    // Slot {2} becomes closed for sLeaf "0" and open otherwise. Slot {5} adds
                    // checked:false only when sLeaf is not "0". The leaf attribute receives the
                    // URL, and the title receives the description.
                    sTempl = @"<li class='tree-node' data-options=""iconCls:'{3}',{5}state:'{2}'"" id='{0}' data-node={7} leaf='{6}' title='{8}'><span>{1}</span>";
                    sTempl = "\t" + sTempl;
                    sTempl = string.Format(sTempl, res.UsToolsIsDBNull(dr[i]["sMenuID"]),
                        res.UsToolsIsDBNull(dr[i]["sMName"]),
                        res.UsToolsIsDBNull(dr[i]["sLeaf"]) == "0" ? "closed" : "open",
                        sIcons,
                        sParentID,
                        res.UsToolsIsDBNull(dr[i]["sLeaf"]) == "0" ? "" : "checked:false,",
                        res.UsToolsIsDBNull(dr[i]["sMURL"]),
                        sDatanode,
                        res.UsToolsIsDBNull(dr[i]["sDesc"])
                        );
                    sTempl = sTab + sTempl + "";
                    if (sChild != "")
                    {
                        sTempl += sTab;

                        sTempl = sTempl + "\t" + sChild;
                    }
                    sTempl += "</li>";
                    sReturn += sTempl + sTab;
                }
            }
            else
            {
            }
            // Leading and trailing commas are trimmed from the combined markup before it returns.
            return sReturn.Trim(new char[] { ',' });
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. A null value is returned as null.
        /// </summary>
        private static string SqlEscape(string sValue)
        {
            return sValue == null ? sValue : sValue.Replace("'", "''");
        }
    }
}
