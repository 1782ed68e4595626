/*
 * Builds SQL against the news, role and user tables and runs it through one shared DbTools
 * instance. It returns row counts, DataTables or JavaScript text. The list methods join a fixed
 * WHERE clause, optional filters from the entity fields and an ORDER BY from the pagination
 * object, store the statement on pPage and let DbTools page it. The script builders read rows,
 * fill fixed positions of a format template and join the lines with "\n". Each call overwrites the
 * public sSQL and sSearch fields, so an instance only ever holds the text of its latest query.
 */
using System;
using System.Data;
using Us.Entity;
using Us.FrameWork;
namespace Us.BLL.news
{
    /// <summary>
    /// Implements IService&lt;TB_News&gt; by passing single-entity reads and writes straight to
    /// DbTools, and adds list, count and tree-script queries built here.
    /// </summary>
    public class TB_NewsService : BaseService, IService<TB_News>
    {
        /// <summary>
        /// The single DbTools object used by every query and entity call in this class; the
        /// constructor creates it.
        /// </summary>
        public DbTools res;
        /// <summary>
        /// sSQL holds the statement most recently built; sSearch holds the filter and ORDER BY tail
        /// that the list methods append to it.
        /// </summary>
        public string sSQL, sSearch;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TB_NewsService()
        {
            res = new DbTools();
            sSQL = "";
            sSearch = "";
        }

        /// <summary>
        /// Doubles single quotes so that a value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b. Null is passed through, and concatenation or string.Format then turns it
        /// into empty text.
        /// </summary>
        private static string SqlSafe(string sValue)
        {
            if (sValue == null)
                return null;
            return sValue.Replace("'", "''");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetList(TB_News objType, ref PaginationPage pPage)
        {
            int iCount = 0; //返回查询记录条数
            sSearch = "";

            // The table name is the runtime type name of objType, so the query targets the table
            // named after that exact class.
            sSQL = "SELECT * FROM " + objType.GetType().Name + " where "; //--替换表名
            // Fixed filter: state '100' or an empty creator, and a type among the role names whose
            // parent is a role of the user id ''.
            sSQL += " ( iState='100' or iCreateBy='') and iType in (SELECT     sRoleName " +
                    " FROM         TB_Role where sParentID in (select sRoleID from tb_userrole where suserid=''))";

            // Each non-empty field adds one AND clause, and null or empty fields are skipped. With
            // no field set, only the fixed filter applies; sNTitle "a'b" adds " and sNTitle like
            // '%a''b%'".
            if (!string.IsNullOrEmpty(objType.sNTitle))
                sSearch += " and sNTitle like '%" + SqlSafe(objType.sNTitle) + "%'";//--拼接条件

            if (!string.IsNullOrEmpty(objType.sNGrade))
                sSearch += " and iGrade = '" + SqlSafe(objType.sNGrade) + "'";//--拼接条件
            if (!string.IsNullOrEmpty(objType.sNSType))
                sSearch += " and sStyle = '" + SqlSafe(objType.sNSType) + "'";//--拼接条件
            if (!string.IsNullOrEmpty(objType.sNType))
                sSearch += " and iType ='" + SqlSafe(objType.sNType) + "'";//--拼接条件
            if (!string.IsNullOrEmpty(objType.sNState))
                sSearch += " and iState = '" + SqlSafe(objType.sNState) + "'";//--拼接条件
            if (!string.IsNullOrEmpty(objType.sCreateBy))
                sSearch += " and iCreateBy = '" + SqlSafe(objType.sCreateBy) + "'";//--拼接条件

            SkySortInit(ref pPage); //排序字段初始化
            // The ORDER BY is appended last so that it ends the statement; pPage.sKeyID and
            // pPage.sOrder are inserted as they are, without quoting.
            sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;//拼接Order by 条件
            sSQL += sSearch;

            // The full statement is stored on pPage before pPage is passed by reference to
            // DbTools.PaginationPage. The method returns the count from that call.
            pPage.sSQL = sSQL;
            iCount = res.PaginationPage(sSQL, ref pPage);//分页查询,获取总记录条数

            return iCount;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TB_News GetEntityByEntity(TB_News entity)
        {

            // Casts the object returned by DbTools to TB_News; GetEntityByEntitySQL below makes
            // the same call.
            return (TB_News)res.GetEntityByEntity(entity);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TB_News GetEntityByEntitySQL(TB_News entity)
        {
            return (TB_News)res.GetEntityByEntity(entity);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int AddByEntity(TB_News entity)
        {
            return res.AddByEntity(entity);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int UpdateByEntity(TB_News entity)
        {


            return res.UpdateByEntity(entity);
        }
        /// <summary>
        /// Emits one addTreeNode line per TB_Role row, ordered by sRoleID. These follow a literal
        /// placeholder line and two fixed nodes, and the output ends with the handler
        /// registrations.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetRoleIDTreeJSSelect(string sList)
        {
            string sJS = "";
            // The trailing comma lets each membership test look for "id,", e.g. "3,12" becomes
            // "3,12," and role 12 is found as "12,".
            sList = sList + ",";

            sSQL = "select * from TB_Role  order by sRoleID";

            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);
            string n = "\n";
            // This first line keeps its @ placeholders; nothing replaces them.
            sJS = "addTreeNode('@0', '@1', '@2', '@3','@4','@5','@6','@7'@8,'@9'@10);" + n;
            sJS += "addTreeNode('2012', '2012', '2012内勤', '2012','false','2012','','isRoleSel');" + n;
            sJS += "addTreeNode('AAAA', 'AAAA', '主管内勤', 'Y','false','AAAA','','isRoleSel');" + n;

            string sTemp = "addTreeNode('{0}', '{1}', '{2}', '{3}', '{4}','{5}','{6}','{7}'{8},'{9}','{10}'); ";
            string sTemp2 = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                string sCode = "";
                string sChecked = "";
                string sBoolean = "";
                // The iGrade value is used as both the label (slot 2) and slot 4.
                sBoolean = res.UsToolsIsDBNull(dr["iGrade"]);
                sChecked = "";
                // sCode is set to "0" and then cleared at once, so slot 3 is always empty.
                sCode = "0";
                if (sCode == "0")
                    sCode = "";
                string sType = sBoolean;
                string sChk = "false";
                // sChk is "true" when the row's sRoleID followed by a comma occurs in sList.
                if (sList.IndexOf(res.UsToolsIsDBNull(dr["sRoleID"]) + ",") >= 0)
                {
                    sChk = "true";
                }

                // Slot map: 0 role id, 2 and 4 iGrade, 8 and 10 "true", 9 the membership flag;
                // slots 1, 3, 5, 6 and 7 are empty.
                sTemp2 = string.Format(sTemp, res.UsToolsIsDBNull(dr["sRoleID"]), "", sBoolean, sCode, sType, sChecked, "", "", "true", sChk, "true");
                sJS += sTemp2 + n;
            }

            // The script ends by naming onCheck and onClick as the tree's event handlers.
            sJS += "setOnCheckFunction('onCheck');" + n;
            sJS += "setOnClickFunction('onClick');" + n;


            return sJS;
        }


        /// <summary>
        /// Builds tree-node script lines for users whose isuse is not -1, narrowed further by the
        /// sPara fragment.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetUserTreeJsSelect(string sList, string sPara)
        {
            string sJS = "";
            sList = sList + ",";
            sSQL = "select * from tb_user where isuse <> -1 {0}";


            // Quoting and comma replacement turn sList into a quoted list: "a,b" becomes "a,b,",
            // then "'a,b,'", then "'a','b',''".
            sList = "'" + sList + "'";
            sList = sList.Replace(",", "','");

            // sPara goes into {0} unchanged, so the caller must pass a complete fragment starting
            // with a connector such as " and ...". An empty string leaves only the isuse test.
            sSQL = string.Format(sSQL, sPara);

            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);
            string n = "\n";
            sJS = "addTreeNode('@0', '@1', '@2', '@3','@4','@5','@6','@7'@8,'@9'@10);" + n;
            sJS += "addTreeNode('2012', '2012', '2012内勤', '2012','false','2012','','isRoleSel');" + n;
            sJS += "addTreeNode('AAAABBBB', 'AAAABBBB', '内勤科室', 'Y','false','AAAABBBB','','isRoleSel');" + n;

            string sTemp = "addTreeNode('{0}', '{1}', '{2}', '{3}', '{4}','{5}','{6}','{7}'{8},'{9}','{10}'); ";
            string sTemp2 = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                string sCode = "";
                string sChecked = "";
                string sBoolean = "";
                // suseraccount is used as the label (slot 2) and as slot 4.
                sBoolean = res.UsToolsIsDBNull(dr["suseraccount"]);
                sChecked = "";
                sCode = "0";
                if (sCode == "0")
                    sCode = "";
                string sType = sBoolean;
                string sRole = "false";
                // sRole marks membership by searching sList for the row's sRoleID followed by a
                // comma.
                if (sList.IndexOf(res.UsToolsIsDBNull(dr["sRoleID"]) + ",") >= 0)
                {
                    sRole = "true";
                }

                // sChk is "true" whenever the sCode column yields non-empty text.
                string sChk = "false";
                if (res.UsToolsIsDBNull(dr["sCode"]) != "")
                {
                    sChk = "true";
                }

                // Slot map: 0 sRoleID, 1 suserid, 9 the role flag, 10 the code flag; slot 8 is
                // "true".
                sTemp2 = string.Format(sTemp, res.UsToolsIsDBNull(dr["sRoleID"]), res.UsToolsIsDBNull(dr["suserid"]), sBoolean, sCode, sType, sChecked, "", "", "true", sRole, sChk);
                sJS += sTemp2 + n;

            }

            sJS += "setOnCheckFunction('onCheck');" + n;
            sJS += "setOnClickFunction('onClick');" + n;


            return sJS;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetUserALL(string sRoleID)
        {

            // "1", "A", "AAAAA" and "AA" select active users in department 2, excluding the one
            // named account. "2" and "B" drop the department filter. Any other value, including
            // null, goes to the default case.
            switch(sRoleID)
            {
                case "1":
                case "A":
                case "AAAAA":
                case "AA":
                    {
                        sSQL = "select * from tb_user  where isuse <> -1 and suser<>'系统管理员' and sDepartmentID=2 order by suserid";
                        break;
                    }

                case "2":
                case "B":
                    {
                        sSQL = "select * from tb_user  where isuse <> -1 and suser<>'系统管理员' order by suserid";
                        break;
                    }
                default :
                    {
                        // The pattern has no trailing %, so it matches only a csroleids value
                        // ending with a comma and this id: for "7", ",3,7" matches and ",7,3" does
                        // not.
                        sSQL = "select * from tb_user where csroleids like '%," + SqlSafe(sRoleID) + "'";
                        break;
                    }

            }

           

            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetListSelf(TB_News objType, ref PaginationPage pPage)
        {
            int iCount = 0; //返回查询记录条数
            sSearch = "";

            sSQL = "SELECT * FROM " + objType.GetType().Name + " where "; //--替换表名
            // {0} and {1} receive sUpdateBy and {2} receives sCreateBy. string.Format ignores the
            // two extra arguments. Rows match when they are in state 100 or 400 or created by that
            // user, when sUpdateIDList lacks ",user!", and when the type is listed for the user in
            // tb_construction or is S or SC.
            sSQL += " (iState in (100,400) or iCreateBy='{0}') and sUpdateIDList not like '%,{1}!%' and (iType in (select num  from tb_construction where00 in (100,400) and userid='{2}')  or iType in ('S','SC'))";
            sSQL = string.Format(sSQL, SqlSafe(objType.sUpdateBy), SqlSafe(objType.sUpdateBy), SqlSafe(objType.sCreateBy), SqlSafe(objType.sUpdateBy), SqlSafe(objType.sCreateBy));
            // These are the same optional filters as in GetList, minus the creator filter.
            if (!string.IsNullOrEmpty(objType.sNTitle))
                sSearch += " and sNTitle like '%" + SqlSafe(objType.sNTitle) + "%'";//--拼接条件

            if (!string.IsNullOrEmpty(objType.sNGrade))
                sSearch += " and iGrade = '" + SqlSafe(objType.sNGrade) + "'";//--拼接条件
            if (!string.IsNullOrEmpty(objType.sNSType))
                sSearch += " and sStyle = '" + SqlSafe(objType.sNSType) + "'";//--拼接条件
            if (!string.IsNullOrEmpty(objType.sNType))
                sSearch += " and iType ='" + SqlSafe(objType.sNType) + "'";//--拼接条件
            if (!string.IsNullOrEmpty(objType.sNState))
                sSearch += " and iState = '" + SqlSafe(objType.sNState) + "'";//--拼接条件


            SkySortInit(ref pPage); //排序字段初始化
            sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;//拼接Order by 条件
            sSQL += sSearch;

            // As in GetList, the statement is stored on pPage and then paged by DbTools.
            pPage.sSQL = sSQL;
            iCount = res.PaginationPage(sSQL, ref pPage);//分页查询,获取总记录条数

            return iCount;

        }



        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetUserMessageCount(string sRoleID, string sUserID, ref int iNewsCount)
        {
            iNewsCount = 0;
            object os = new object();
            // Counts news in state 100, 200 or 300 whose sUpdateIDList lacks ",sRoleID!". The type
            // must come from tb_construction rows where userid equals sRoleID, or be S or SC, or
            // the news must have been created by sUserID.
            sSQL = "select count(sNewsID) from tb_news where sUpdateIDList not like '%,{0}!%' and iState in (100,200,300)  and (iType in  (select num  from tb_construction where00 in (100,400) and userid='{1}')  or iType in ('S','SC') or icreateby='{2}')";
            sSQL = string.Format(sSQL, SqlSafe(sRoleID), SqlSafe(sRoleID), SqlSafe(sUserID), SqlSafe(sRoleID), SqlSafe(sUserID));

            res.ExecuteSQL(sSQL,ref os);
            // Convert.ToInt16 narrows the scalar to a short, so a count above 32767 throws
            // OverflowException instead of being returned.
            iNewsCount = Convert.ToInt16(os);

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetNewsJS2014New(string iType, string sIDList)
        {
            string sJS = "";
            sIDList = sIDList + ",";
            sSQL = "SELECT top 10 sNewsID,sNTitle,iType,sUpdateTime,iState FROM TB_News WHERE (iState=100 or (iState=400 and iType='S')) and  iType in ('S','SC')";

            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);
            string n = "\n";
            sJS = "var old_msg_js=new Array();" + n;

            sJS += "var Small = 10;";
            // The template fills slots {0} to {6}; string.Format ignores the eighth argument
            // passed below.
            string sTemp = "old_msg_js[{0}]=new Array('{1}','{2}','{3}',{4},{5},'{6}');";
            string sTemp2 = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                string sCode = "";
                string sChecked = "";
                string sBoolean = "";
                sBoolean = "false";
                // The update time text is cut to its first 10 characters; shorter text is kept
                // whole.
                sCode = res.UsToolsIsDBNull(dr["sUpdateTime"]);
                if (sCode.Length > 10)
                {
                    sCode = sCode.Substring(0, 10);
                }


                string sType = "false";

                // sType is "true" when the news id followed by a comma occurs in sIDList, which
                // had a comma appended at the start.
                if (sIDList.IndexOf(res.UsToolsIsDBNull(dr["sNewsID"]) + ",") >= 0)
                {
                    sType = "true";
                }

                // Slots: 0 news id, 1 the literal text "sNewsID", 2 the shortened time, 3 "true",
                // 4 "false", 5 empty, 6 the membership flag.
                sTemp2 = string.Format(sTemp, res.UsToolsIsDBNull(dr["sNewsID"]), "sNewsID", sCode, "true", sBoolean, sChecked, sType, res.UsToolsIsDBNull(dr["sNewsID"]));
               
               

                // The formatted line is wrapped again as text inside a second
                // old_msg_js[old_msg_js.length]=new Array('...') statement.
                sTemp2 = "old_msg_js[old_msg_js.length]=new Array('" + sTemp2 + "');";
                // i stays below Rows.Count, so every wrapped line gets a trailing comma.
                if (dt.Rows.Count != i) 
                    sTemp2 += ",";
                sJS = sJS + sTemp2 + n;

            }

            // The closing loop adds each array entry plus '</a></li>' to strnew, which this script
            // never declares, so the page must already define it.
            sJS += "for (i=0; i<old_msg_js.length; i++)\n {\n     strnew = (strnew + old_msg_js[i] + '</a></li>');\n}\n";

            return sJS;
        }




        /// <summary>
        /// Runs two queries: active users other than one named account, and the newest five S or SC
        /// news rows by sNewsID. It then emits one script line per user and one per news row into
        /// old_msg_js.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetUserTreeJSSelect2014(string sList, string sPara)
        {
            string sJS = "";
            sList = sList + ",";
            sSQL = "select suseraccount,suser,sCode,sDepartmentName,sRoleID,suserid from tb_user where isuse=100 and suser<>'/系统管理员/' ";

            DataTable dt = new DataTable();
            DataTable dt2 = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);

            sSQL = "SELECT top 5 sNewsID,sNTitle,icreateby,sUpdateTime FROM TB_News WHERE (iState=100 or (iState=400 and iType='S')) and  iType in ('S','SC') ";

            if (!string.IsNullOrEmpty(sPara))
            {
                // The creator list is escaped and split into quoted items: "5,8" becomes
                // "icreateby in ('5','8')".
                sPara = SqlSafe(sPara).Replace(",", "','");
                sSQL = sSQL + " and icreateby in ('" + sPara + "') ";//--拼接条件
            }

            sSQL = sSQL + "order by sNewsID desc";

            res.ExecuteSQL(sSQL, ref dt2);


            string n = "\n";
            sJS = "var old_msg_js=new Array();" + n;

            // Declares the two numeric settings MESSAGE_SelfMaxNum and MSGTable_Num in the script.
            sJS += "        var MESSAGE_SelfMaxNum = 48;\n        var MSGTable_Num=6;" + n;

            string sTemp = "old_msg_js[{0}]=new Array('{1}','{2}','{3}',{4},{5},'{6}');";
            string sTemp2 = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                string sCode = "";
                string sChecked = "";
                string sBoolean = "";
                sBoolean = "false";
                sCode = res.UsToolsIsDBNull(dr["sUpdateTime"]);
                if (sCode.Length > 8)
                {
                    sCode = sCode.Substring(0, 8);
                }

                string sType = "false";

                string sUserID = res.UsToolsIsDBNull(dr["suserid"]);

                sTemp2 = string.Format(sTemp, sUserID, res.UsToolsIsDBNull(dr["suseraccount"]), sCode, "true", sBoolean, sChecked, sType, sUserID);

                sTemp2 = "old_msg_js[old_msg_js.length]=new Array('" + sTemp2 + "');";
                if (dt.Rows.Count != i)
                    sTemp2 += ",";

                // A user's line is dropped only when both lookups come back empty: no fetched news
                // row was created by the user, and the user's suserid is not found in dt.
                bool sIsDisplay = true;

                DataRow[] drs2 = dt2.Select("icreateby='" + sUserID + "'");
                if (drs2.Length == 0)
                {
                    DataRow[] drs = dt.Select("suserid='" + sUserID + "'");


                    if (drs.Length == 0)
                    {
                        sIsDisplay = false;
                    }
                }


                if (sIsDisplay)
                {
                    sJS = sJS + sTemp2 + n;
                }

            }



            sTemp = "old_msg_js[{0}]=new Array('{1}','{2}','{3}',{4},{5},'{6}');";
            string usercode="";
            // Emits one line per fetched news row, after all of the user lines.
            for (int i = 0; i < dt2.Rows.Count; i++)
            {
                DataRow dr = dt2.Rows[i];
                string sCode = "";
                string sChecked = "";
                usercode = res.UsToolsIsDBNull(dr["sUpdateTime"]);
                sChecked = "";
                sCode = "";

                string sType = "false";
                if (sList.IndexOf(res.UsToolsIsDBNull(dr["icreateby"]) + ",") >= 0)
                {
                    sType = "true";
                }


                // Slot 0 is the creator id plus 10000, e.g. creator 7 gives "10007".
                // Convert.ToInt32 throws FormatException when icreateby is not numeric text. The
                // title passes through TB_UserInfoService.JsSafe before it goes into the quoted
                // slot 1.
                sTemp2 = string.Format(sTemp, (Convert.ToInt32(res.UsToolsIsDBNull(dr["icreateby"])) + 10000).ToString(), basic.TB_UserInfoService.JsSafe(res.UsToolsIsDBNull(dr["sNTitle"])), usercode, "true", sChecked, sCode, sType, res.UsToolsIsDBNull(dr["icreateby"]));

                sTemp2 = "old_msg_js[old_msg_js.length]=new Array('" + sTemp2 + "');";
                if (dt2.Rows.Count != i - 1)
                    sTemp2 += ",";

                sJS = sJS + sTemp2 + n;

            }


        

            // The same closing loop as in GetNewsJS2014New appends every entry to strnew.
            sJS += "for (i=0; i<old_msg_js.length; i++)\n {\n     strnew = (strnew + old_msg_js[i] + '</a></li>');\n}\n";
            return sJS;
        }
    }
}
