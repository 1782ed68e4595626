/*
 * Serves user records from TB_UserInfo and SYSUserInfo: a paged and filtered list, lookups of a
 * single record, and add and update calls that are refused when another user already has the same
 * login name. It also turns department and user rows into JavaScript tree source for selection
 * pages. Each method writes its SQL text into the shared public sSQL field and runs it through the
 * res DbTools instance, so concurrent calls on one instance would overwrite each other's text.
 * Text from callers passes through SqlSafe before it is spliced into SQL, and names written into
 * JavaScript pass through JsSafe. Each tree builder reads departments first and then users, emits
 * the department nodes, then emits user nodes parented to their department, and returns the whole
 * script as one string.
 */
using System;
using System.Linq;
using Us.FrameWork;
using Us.Entity;
using System.Data;
using System.Reflection;


namespace Us.BLL.basic
{
    /// <summary>
    /// Implements IService&lt;TB_UserInfo&gt; on top of BaseService. Besides the list, get, add and
    /// update members, it carries the tree builders and the lookups that turn a user id into a
    /// name.
    /// </summary>
    public class TB_UserInfoService : BaseService, IService<TB_UserInfo>
    {
       

        /// <summary>
        /// Database helper that runs every query in this class; one instance lives as long as the
        /// service object.
        /// </summary>
        public DbTools res = new DbTools();

        /// <summary>
        /// Holds the last SQL statement built by any method. Each call overwrites it, so its value
        /// only describes the call that set it most recently.
        /// </summary>
        public string sSQL = "";
        /// <summary>
        /// Holds the WHERE and ORDER BY tail built by GetList; it is reset to empty at the start of
        /// each GetList call.
        /// </summary>
        public string sSearch = "";

        /// <summary>
        /// Builds a filtered, sorted SELECT from the non-empty fields of objType, stores it in
        /// pPage.sSQL and hands it to res.PaginationPage, whose return value is passed straight
        /// back.
        /// </summary>
        public int GetList(TB_UserInfo objType, ref PaginationPage pPage)
        {
            int functionReturnValue;
            // Cleared first because the field keeps its value between calls and the filters below
            // only append to it.
            sSearch = "";

            //使用默认表名称
            sSQL = "select * from " + objType.GetType().Name + " where 1=1";


            // Replaces the generic table query above. The aliases expose sUserName and sUserID a
            // second time as sKeyName and sKeyID, and 'where 1=1' lets every filter start with '
            // and'.
            sSQL = "select sUserName as sKeyName,sUserID as sKeyID,   *   from TB_UserInfo where 1=1";
            

            // Each filter is added only when its field has text. The user id is an exact match;
            // the other text fields are substring LIKE matches.
            if (!string.IsNullOrEmpty(objType.sUserID))
            {
                sSearch = sSearch + " and sUserID='" + SqlSafe(objType.sUserID) + "'";
            }
            if (!string.IsNullOrEmpty(objType.sUserName))
            {
                sSearch = sSearch + " and sUserName like '%" + SqlSafe(objType.sUserName) + "%'";
            }
            if (!string.IsNullOrEmpty(objType.sUserTel))
            {
                sSearch = sSearch + " and sUserTel like '%" + SqlSafe(objType.sUserTel) + "%'";
            }
            // Role and state patterns end in a colon, so they match a value followed by ':' inside
            // a stored list. For sRoleID 'R1' the clause is " and sRoleID like '%R1:%'".
            if (!string.IsNullOrEmpty(objType.sRoleID))
            {
                sSearch = sSearch + " and sRoleID like '%" + SqlSafe(objType.sRoleID) + ":%'";
            }
            if (!string.IsNullOrEmpty(objType.sUserEmail))
            {
                sSearch = sSearch + " and sUserEmail like '%" + SqlSafe(objType.sUserEmail) + "%'";
            }
            // This test compares with "" only, so a null sUserState also enters the branch.
            // SqlSafe then returns null, which concatenates as empty text and gives the pattern
            // '%:%'.
            if (objType.sUserState != "")
            {
                sSearch = sSearch + " and sUserState like '%" + SqlSafe(objType.sUserState) + ":%'";
            }
            if (!string.IsNullOrEmpty(objType.sDeptID))
            {
                sSearch = sSearch + " and sDeptID like '%" + SqlSafe(objType.sDeptID) + "%'";
            }
            if (!string.IsNullOrEmpty(objType.sPostID))
            {
                sSearch = sSearch + " and sPostID like '%" + SqlSafe(objType.sPostID) + "%'";
            }
            // The date clauses come whole from res.DBCreateSQLDatePara, which is given the column
            // name, the value and the comparison operator; its text is appended as returned.
            if (!string.IsNullOrEmpty(objType.dCreateDate))
            {
                  sSearch = sSearch + res.DBCreateSQLDatePara("dCreateDate", objType.dCreateDate, "<");
            }
            if (!string.IsNullOrEmpty(objType.dUpdateDate))
            {
                 sSearch = sSearch + res.DBCreateSQLDatePara("dCreateDate", objType.dUpdateDate, ">");
            }


            // Runs before pPage.sKeyID and pPage.sOrder are read below, so any value it sets on
            // pPage is what the sort uses.
            SkySortInit(ref pPage);

            // Column and direction pass through SortColumn and SortDirection, which only let a
            // real TB_UserInfo property name and 'asc' or 'desc' into the ORDER BY. For sKeyID
            // 'susername' and sOrder ' DESC ' the tail is ' order by  sUserName desc'.
            sSearch = sSearch + " order by  " + SortColumn(objType, pPage.sKeyID) + " " + SortDirection(pPage.sOrder);
            sSQL = sSQL + sSearch;
            // The full statement is also stored on the page object, so the caller can see which
            // query produced the page.
            pPage.sSQL = sSQL;


           
            // Paging and row loading happen inside res.PaginationPage, which receives the page
            // object by reference and can update it.
            functionReturnValue = res.PaginationPage(sSQL, ref pPage);
            return functionReturnValue;
        }


        /// <summary>
        /// Delegates entirely to res.GetEntityByEntity and casts the object it returns to
        /// TB_UserInfo.
        /// </summary>
        public TB_UserInfo GetEntityByEntity(TB_UserInfo entity)
        {
            return (TB_UserInfo)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// Looks up the user by a substring match on sUserID, so id 'U1' also matches 'U10' or
        /// 'AU1'. Which matching row becomes the result is decided inside res.GetEntityByEntity.
        /// </summary>
        public TB_UserInfo GetEntityByEntitySQL(TB_UserInfo entity)
        {
            sSQL = "select * from TB_UserInfo where sUserID like '%" + SqlSafe(entity.sUserID) + "%'";
            return (TB_UserInfo)res.GetEntityByEntity(entity,sSQL);
        }


        /// <summary>
        /// Fetches one row by exact sUserID and adds the same sKeyName and sKeyID aliases as
        /// GetList, so the entity carries them too.
        /// </summary>
        public TB_UserInfo GetEntityByEntityChina(TB_UserInfo entity)
        {
            sSQL = "select top 1 sUserName as sKeyName,sUserID as sKeyID,* from TB_UserInfo where sUserID ='" + SqlSafe(entity.sUserID) + "'";
            return (TB_UserInfo)res.GetEntityByEntity(entity, sSQL);
        }


        /// <summary>
        /// 检查是否存在登陆名，新增方法
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int AddByEntity(TB_UserInfo entity)
        {
            // Before inserting, looks for another user (a different sUserID) with the same login
            // name. Placeholder {1} takes the login and {0} the user id, so sUserID 'U1' and
            // sLoginID 'tom' give "... where sLoginID='tom' and sUserID <>'U1'".
            sSQL = "select sLoginID from TB_UserInfo where sLoginID='{1}' and sUserID <>'{0}'";
            sSQL = string.Format(sSQL, SqlSafe(entity.sUserID), SqlSafe(entity.sLoginID));
            string sRes = res.ExecuteSQLScalar(sSQL);
            // A non-empty scalar means the login name is taken, and 1 is returned without
            // inserting. Otherwise the result of res.AddByEntity is returned.
            if(sRes!="")
            {
                return 1;
            }
            else
            {
                return res.AddByEntity(entity);
            }
        }
        /// <summary>
        /// 检查是否存在登陆名，修改方法
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int UpdateByEntity(TB_UserInfo entity)
        {
            // Runs the same login-name check as AddByEntity. Leaving the entity's own sUserID out
            // of the match lets a user keep their existing login name on update.
            sSQL = "select sLoginID from TB_UserInfo where sLoginID='{1}' and sUserID <>'{0}'";
            sSQL = string.Format(sSQL, SqlSafe(entity.sUserID), SqlSafe(entity.sLoginID));
            string sRes = res.ExecuteSQLScalar(sSQL);
            // Returns 1 when another user holds the login name, and otherwise whatever
            // res.UpdateByEntity returns.
            if (sRes != "")
            {
                return 1;
            }
            else
            {
                return res.UpdateByEntity(entity);
            }
        }








        #region ====2014业务系统新增方法====


        /// <summary>
        /// 获取用户信息树单选JS字符串
        /// </summary>
        /// <param name="sList"></param>
        /// <param name="PostID">岗位ID</param>
        /// <param name="DeptID">部门ID</param>
        /// <returns></returns>
        public string GetUserTreeJSSelect(string sList, string PostID, string DeptID)
        {
            // Emits script for a dTree instance in this order: a fixed root '0', a fixed 'd' node
            // under it, one node per TB_DeptInfo row, one node per non-deleted SYSUserInfo row,
            // then calls that render and expand the tree.
            string sRes = "";
            // A comma is appended so membership can be tested as IndexOf(id + ","). For sList
            // 'a,b' the text becomes 'a,b,', and id 'b' is found as 'b,'.
            sList = sList + ",";
            sSQL = "select * from TB_DeptInfo  order by nOrder,sDeptID";
            DataTable tableDept = new DataTable();
            // The department rows land in tableDept through the ref parameter.
            res.ExecuteSQL(sSQL, ref tableDept);

            string n = "\r\n";

            sRes = "var tree=new dTree('tree');" + n;
            sRes = sRes + "tree.add('0','-1','示例公司');" + n;
            sRes = sRes + "tree.add('d','0','部门');" + n;

            // Ten positional slots, each wrapped in single quotes, receive each node's values; the
            // last two take 'True' and the checked state.
            string s = "tree.add('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}');";

            string s2 = "";
            for (int i = 0; i < tableDept.Rows.Count; i++)
            {
                DataRow row = tableDept.Rows[i];

                string sUrl = "";
                string sTarget = "";
                string sName = "";

                sName = res.UsToolsIsDBNull(row["sDeptName"]);
                sTarget = "";
                sUrl = "#";
                if (sUrl == "#")
                {
                    sUrl = "";
                }

                string sTitle = sName;
                string sParentID = res.UsToolsIsDBNull(row["sDeptParentID"]);
                // Department ids get a 'd' prefix, and so do non-empty parent ids, which keeps
                // them apart from raw user ids in the same tree. A department with parent '5' is
                // attached to node 'd5'; an empty parent id stays empty.
                if (sParentID != "")
                {
                    sParentID = "d" + sParentID;
                }

                // The display name and title go through JsSafe because the format string places
                // every value inside single quotes.
                s2 = string.Format(s, new object[] {
                                       "d" + res.UsToolsIsDBNull(row["sDeptID"]),
                                       sParentID,
                                       JsSafe(sName),
                                       sUrl,
                                       JsSafe(sTitle),
                                       sTarget,
                                       "",
                                       "",
                                       "True",
                                       "False" });

                sRes = sRes + s2 + n;
            }
            //获取用户信息
            sSQL = "select tb1.* from SYSUserInfo tb1 where tb1.sUserDel<>'1' ";


            if (!string.IsNullOrEmpty(PostID))
            {
                sSQL = sSQL + " and sPostType='" + SqlSafe(PostID) + "'";
            }

            if (!string.IsNullOrEmpty(DeptID))
            {
                sSQL = sSQL + " and sDeptID='" + SqlSafe(DeptID) + "'";
            }



            sSQL = sSQL + " order by nOrder,sDeptID";
            // The same DataTable variable that held the departments is passed again, and the user
            // loop below reads whatever ExecuteSQL leaves in it.
            res.ExecuteSQL(sSQL, ref tableDept);
 

            for (int i = 0; i < tableDept.Rows.Count; i++)
            {

                DataRow row = tableDept.Rows[i];

                string sUrl = "";
                string sTarget = "";
                string sName = "";

                sName = res.UsToolsIsDBNull(row["sUserName"]);
                sTarget = "";
                sUrl = "";

                string sTitle = sName;
                string sChecked = "False";
                // The user is pre-checked when its id followed by a comma occurs in sList.
                if (sList.IndexOf(res.UsToolsIsDBNull(row["sUserID"]) + ",") >= 0)
                {
                    sChecked = "True";
                }

                // User nodes keep their raw sUserID as the id and hang under the 'd'-prefixed
                // department node.
                s2 = string.Format(s, new object[] 
                {
                    res.UsToolsIsDBNull(row["sUserID"]),
                    "d" + res.UsToolsIsDBNull(row["sDeptID"]),
                    JsSafe(sName),
                    sUrl,
                    JsSafe(sTitle),
                    sTarget,
                    "",
                    "",
                    "True",
                    sChecked });

                sRes = sRes + s2 + n;

            }


            // The returned script writes the tree where it runs and then expands every node.
            sRes = sRes + "document.write(tree);" + n;

            sRes = sRes + "tree.openAll();" + n;



            return sRes;
        }



        /// <summary>
        /// 获取用户的名称根据用户的ID
        /// </summary>
        /// <param name="sUserID"></param>
        /// <returns></returns>
        public string GetUserIDToUserNameLinkShow(string sUserID)
        {
            // The name is looked up before the empty-id test, so the query runs even when the
            // fixed label is returned. An id of '' or the label itself returns the label with no
            // link.
            string sRes = GetUserIDToUserName(sUserID);
            //显示名称进行链接
            if (sUserID == "" || sUserID=="系统管理员")
            {
                return "系统管理员";
            }
            else
            {
                WebBasePage basepage = new WebBasePage();
                string sUrl = "com_UserYg.aspx?sUserID=" + sUserID;
                // The page URL is passed through WebBasePage.cHTMLUrl, and the result is placed in
                // the href unchanged.
                sUrl = basepage.cHTMLUrl(sUrl);

                string sString = "<a target=_blank href='{1}'>{0}</a>";

                // Placeholder {0} takes the HTML-encoded name and {1} the URL, so a name
                // containing '&' is written as '&amp;'.
                sRes = string.Format(sString, System.Net.WebUtility.HtmlEncode(sRes), sUrl);

                return sRes;
            }
        }



        /// <summary>
        /// Returns the fixed administrator label for an empty id and otherwise reads sUserName by
        /// exact id. A null id is not equal to "", so it reaches the query, where SqlSafe turns it
        /// into an empty quoted value.
        /// </summary>
        public string GetUserIDToUserName(string sUserID)
        {
            if (sUserID == "")
            {
                return "系统管理员";
            }
            else
            {
                object sRes = "";
                sSQL = "select sUserName from TB_UserInfo where sUserID='" + SqlSafe(sUserID) + "'";
                // The scalar comes back through the ref object and is turned into text by
                // res.UsToolsIsDBNull.
                res.ExecuteSQL(sSQL, ref sRes);
                return res.UsToolsIsDBNull(sRes);
            }
        }


        /// <summary>
        /// Sets both ref values to the administrator label for an empty id. Otherwise it runs two
        /// scalar queries, and the second joins TB_DeptInfo on the user's sDeptID to read the
        /// department name.
        /// </summary>
        public void GetUserIDtoNameAndDept(string sUserID,ref string sUserName ,ref string sDeptName)
        {
            object sRes = new object();
            if (sUserID == "")
            {
                sUserName = "系统管理员";
                sDeptName = "系统管理员";
            }
            else
            {
                sSQL = "select sUserName from TB_UserInfo where sUserID='" + SqlSafe(sUserID) + "'";
                // The same object variable receives both results in turn, so the user name is
                // copied out before the second query overwrites it.
                res.ExecuteSQL(sSQL, ref sRes);
                sUserName = sRes.ToString();

                // The left join keeps the user row when no department matches, and in that case
                // the selected sDeptName is NULL.
                sSQL = "select di.sDeptName from TB_UserInfo ui left join TB_DeptInfo di on ui.sDeptID=di.sDeptID where ui.sUserID='" + SqlSafe(sUserID) + "'";
                res.ExecuteSQL(sSQL, ref sRes);
                sDeptName = sRes.ToString();
            }       
        }




        /// <summary>
        /// Reads sPostID by exact user id. An empty id returns the administrator label instead of a
        /// post id.
        /// </summary>
        public string GetUserPostID(string sUserID)
        {
            if (sUserID == "")
            {
                return "系统管理员";
            }
            else
            {
                object sRes = "";
                sSQL = "select sPostID from TB_UserInfo where sUserID='" + SqlSafe(sUserID) + "'";
                res.ExecuteSQL(sSQL, ref sRes);
                return res.UsToolsIsDBNull(sRes);
            }
        }


        /// <summary>
        /// 获取用户信息树单选JS字符串
        /// </summary>
        /// <param name="sList"></param>
        /// <param name="PostID">岗位ID</param>
        /// <param name="DeptID">部门ID</param>
        /// <param name="SysHDWeb">hd使用标识,控制显示的纬度</param>
        /// <returns></returns>
        public string GetUserTreeJSSelect2014(string sList, string PostID, string DeptID,string SysHDWeb,string RoleID,string UserDeptID,string sUserName)
        {
            // Builds a JavaScript array named zNodes. It starts with a fixed root '0', then adds
            // department nodes from SYSDeptInfo and user nodes from SYSUserInfo, each written as
            // an object literal with id, pId, name, open, icon, url, checked and a key field.
            string sRes = "";
            // Appends the same trailing comma as GetUserTreeJSSelect so that the last id in the
            // list can be matched as 'id,'.
            sList = sList + ",";

            //获取部门信息
            sSQL = "select * from SYSDeptInfo where sDeptDel<>'1' order by nOrder";

            //部门范围超级管理员看所有部门
            if (!string.IsNullOrEmpty(UserDeptID))
            {
                // The placeholder is replaced in both places. When UserDeptID equals '超级管理员', the
                // first test compares two equal literals and every non-deleted department is
                // returned; otherwise only the department whose sDeptID equals UserDeptID is
                // returned.
                sSQL = "select * from SYSDeptInfo where sDeptDel<>'1'  and (  ('{UserDeptID}'='超级管理员')  or sDeptID='{UserDeptID}'  )  order by nOrder";
                sSQL = sSQL.Replace("{UserDeptID}", SqlSafe(UserDeptID));
            }
            DataTable tableDept = new DataTable();
            DataTable tableUser = new DataTable();
            res.ExecuteSQL(sSQL, ref tableDept);

            sSQL = "select tb1.* from SYSUserInfo tb1 where tb1.sUserDel<>'1' ";

            // A user-name filter replaces the base query rather than extending it, and the filters
            // below are appended after it.
            if (!string.IsNullOrEmpty(sUserName))
            {
                //用户过滤
                sSQL = "select tb1.* from SYSUserInfo tb1 where tb1.sUserDel<>'1' and tb1.sUserName like '%" + SqlSafe(sUserName) + "%' ";
            }
            // When SysHDWeb is '是', PostID chooses the filter: '人事岗位' matches sDeptType, '采购岗位'
            // matches sPostType, and in both cases DeptID narrows further. Any other PostID adds
            // no filter, and DeptID is then not applied either.
            if (SysHDWeb == "是")
            {
                if (!string.IsNullOrEmpty(PostID))
                {
                    if (PostID == "人事岗位")
                    {
                        sSQL = sSQL + " and sDeptType='" + SqlSafe(PostID) + "' ";

                        if (!string.IsNullOrEmpty(DeptID))
                        {
                            sSQL = sSQL + " and sDeptID='" + SqlSafe(DeptID) + "'";
                        }
                    }
                    else if (PostID == "采购岗位")
                    {
                        sSQL = sSQL + " and sPostType='" + SqlSafe(PostID) + "'";

                        if (!string.IsNullOrEmpty(DeptID))
                        {
                            sSQL = sSQL + " and sDeptID='" + SqlSafe(DeptID) + "'";
                        }
                    }
                }
            }
            else 
            {
                // In the other case, PostID and DeptID filter sPostType and sDeptID independently.
                if (!string.IsNullOrEmpty(PostID))
                {
                    sSQL = sSQL + " and sPostType='" + SqlSafe(PostID) + "'";
                }
                
                if (!string.IsNullOrEmpty(DeptID))
                {
                    sSQL = sSQL + " and sDeptID='" + SqlSafe(DeptID) + "'";
                }
            }

            //range过滤
            if (!string.IsNullOrEmpty(RoleID))
            {
                // RoleID is matched against the sRangeID column.
                sSQL = sSQL + " and sRangeID='" + SqlSafe(RoleID) + "'";
            }

            sSQL = sSQL + " order by nOrder,sDeptID";
            res.ExecuteSQL(sSQL, ref tableUser);


            string n = "\r\n";

            sRes = "var zNodes = [" + n;
            sRes = sRes + "{id:'0',pId:'-1',name:'示例公司',open:'True'}," + n;

            // Template for department nodes. Slot {7} is written as sKeyID, while the user
            // template further down writes that slot as sUserID.
            string s = "id:'{0}',pId:'{1}',name:'{2}',open:'{3}',icon:'{4}',url:'{5}',checked:'{6}',sKeyID:'{7}'";

            string s2 = "";

            for (int i = 0; i < tableDept.Rows.Count; i++)
            {
                DataRow row = tableDept.Rows[i];

                string sUrl = "";
                string sIcon = "";
                string sName = "";

                //默认的
                sIcon = "webresources/basepic/sheetDick.gif";
                sName = res.UsToolsIsDBNull(row["sDeptName"]);
                // Department names longer than eight characters are cut to their first eight;
                // shorter names pass unchanged.
                if (sName.Length > 8)
                {
                    sName = sName.Substring(0, 8);
                }

                string sChecked = "False";
                string sDeptID = res.UsToolsIsDBNull(row["sDeptID"]);

                s2 = string.Format(s, new object[] {
                                       sDeptID,
                                       res.UsToolsIsDBNull(row["sDeptParentID"]),
                                       JsSafe(sName),
                                       "True",
                                       sIcon,
                                       sUrl,
                                       sChecked,
                                       sDeptID });
                s2 = "{" + s2 + "}";
                // Inside the loop i stays below Rows.Count, so this test holds and every
                // department entry is followed by a comma. JavaScript accepts a comma before the
                // closing bracket.
                if (tableDept.Rows.Count != i)
                {
                    s2 = s2 + ",";
                }

                //只显示有用户或下级部门的部门
                bool bShow = true;
                // A department is emitted only if a loaded user belongs to it or another
                // department names it as parent. The ids are placed between single quotes in the
                // DataTable.Select filter text.
                DataRow[] rowsUser = tableUser.Select("sDeptID='" + sDeptID + "'");
                if (rowsUser.Length == 0)
                {
                    DataRow[] rowsDept = tableDept.Select("sDeptParentID='" + sDeptID + "'");
                    if (rowsDept.Length == 0)
                    {
                        bShow = false;
                    }
                }

                if (bShow)
                {
                    sRes = sRes + s2 + n;
                }
            }

            s = "id:'{0}',pId:'{1}',name:'{2}',open:'{3}',icon:'{4}',url:'{5}',checked:'{6}',sUserID:'{7}'";

            // For each user, spaces are stripped from the name, the checked flag comes from sList,
            // and the user is emitted only when its sDeptID matches a loaded department row.
            for (int i = 0; i < tableUser.Rows.Count; i++)
            {

                DataRow row = tableUser.Rows[i];

                string sUrl = "";
                string sIcon = "";
                string sName = "";

                sName = res.UsToolsIsDBNull(row["sUserName"]);
                sName = sName.Replace(" ", "");
                sIcon = "";
                sUrl = "";

                string sChecked = "False";
                if (sList.IndexOf(res.UsToolsIsDBNull(row["sUserID"]) + ",") >= 0)
                {
                    sChecked = "True";
                }

                string sDeptID = res.UsToolsIsDBNull(row["sDeptID"]);
                // Turns a null department id into empty text before it is used in the Select
                // filter.
                if (string.IsNullOrEmpty(sDeptID))
                {
                    sDeptID = "";
                }

                //只显示所属部门存在的用户
                DataRow[] rowsDept = tableDept.Select("sDeptID='" + sDeptID + "'");
                // The node id is nOrder + 10000 as text, so nOrder 5 gives id '10005'. The pId is
                // the raw department id, which matches the department node ids above. A
                // non-numeric nOrder makes Convert.ToInt32 throw.
                if (rowsDept.Length != 0)
                {
                    //追加用户排序号
                    s2 = string.Format(s, new object[] 
                    {
                        (System.Convert.ToInt32(res.UsToolsIsDBNull(row["nOrder"])) + 10000).ToString(),
                        sDeptID,
                        JsSafe(sName),
                        "True",
                        sIcon,
                        sUrl,
                        sChecked,
                        res.UsToolsIsDBNull(row["sUserID"]) });
                    s2 = "{" + s2 + "}";
                    // i - 1 never reaches Rows.Count here, so every user entry is also followed by
                    // a comma.
                    if (tableUser.Rows.Count != i - 1)
                    {
                        s2 = s2 + ",";
                    }

                    sRes = sRes + s2 + n;
                }

            }


            // Closes the array. The returned script only assigns zNodes and contains no rendering
            // call.
            sRes = sRes + "];";



            return sRes;
        }



        /// <summary>
        /// 获取用户信息树单选JS字符串
        /// </summary>
        /// <param name="sList"></param>
        /// <param name="PostID">岗位ID</param>
        /// <param name="DeptID">部门ID</param>
        /// <param name="SysHDWeb">hd使用标识,控制显示的纬度</param>
        /// <returns></returns>
        public string GetUserTreeJSSelect2017(string sList, string PostID, string DeptID, string SysHDWeb, string RoleID, string UserDeptID, string sUserName,string sUserID,bool isBP
            ,string SysPJSelectOther,string sCUserID)
        {
            // Builds the same zNodes array as GetUserTreeJSSelect2014, reading every non-deleted
            // department. Users are filtered by name, and by sCUserID when isBP is false.
            string sRes = "";
            sList = sList + ",";

            //获取部门信息
            sSQL = "select * from SYSDeptInfo where sDeptDel<>'1' order by nOrder";

            DataTable tableDept = new DataTable();
            DataTable tableUser = new DataTable();
            res.ExecuteSQL(sSQL, ref tableDept);

            sSQL = "select tb1.* from SYSUserInfo tb1 where tb1.sUserDel<>'1' ";

            if (!string.IsNullOrEmpty(sUserName))
            {
                //用户过滤
                sSQL = "select tb1.* from SYSUserInfo tb1 where tb1.sUserDel<>'1' and tb1.sUserName like '%" + SqlSafe(sUserName) + "%' ";
            }

            // When isBP is false and sCUserID is given, the query drops users whose department's
            // SysDeptParentSet contains sCUserID followed by a comma. For 'D1' the test looks for
            // 'D1,' in that column.
            if (!isBP)
            {
                if (!string.IsNullOrEmpty(sCUserID))
                {
                    // DbTools.DbType picks the substring function: charindex(needle, column) on
                    // SQL Server and instr(column, needle) otherwise, with the argument order
                    // swapped to match.
                    if (DbTools.DbType == "SqlServer")
                    {
                        sSQL = sSQL + " and sDeptID not in (select sDeptID from SYSDeptInfo where sDeptDel<>'1' and  charindex('" + SqlSafe(sCUserID) + ",',SysDeptParentSet)>0 )";
                    }
                    else
                    {
                        sSQL = sSQL + " and sDeptID not in (select sDeptID from SYSDeptInfo where sDeptDel<>'1' and  instr(SysDeptParentSet,'" + SqlSafe(sCUserID) + ",')>0 )";
                    }
                }
            }

            sSQL = sSQL + " order by nOrder,sDeptID";
            res.ExecuteSQL(sSQL, ref tableUser);


            string n = "\r\n";

            sRes = "var zNodes = [" + n;
            sRes = sRes + "{id:'0',pId:'-1',name:'示例公司',open:'True'}," + n;

            string s = "id:'{0}',pId:'{1}',name:'{2}',open:'{3}',icon:'{4}',url:'{5}',checked:'{6}',sKeyID:'{7}'";

            string s2 = "";

            for (int i = 0; i < tableDept.Rows.Count; i++)
            {
                DataRow row = tableDept.Rows[i];

                string sUrl = "";
                string sIcon = "";
                string sName = "";

                //默认的
                sIcon = "webresources/basepic/sheetDick.gif";
                sName = res.UsToolsIsDBNull(row["sDeptName"]);
                if (sName.Length > 8)
                {
                    sName = sName.Substring(0, 8);
                }

                string sChecked = "False";
                string sDeptID = res.UsToolsIsDBNull(row["sDeptID"]);

                //无下级部门且无用户的部门不显示
                DataRow[] rowsCheck = tableDept.Select("sDeptParentID='" + sDeptID + "'");
                if (rowsCheck.Length == 0)
                {
                    rowsCheck = tableUser.Select("sDeptID='" + sDeptID + "'");
                    if (rowsCheck.Length == 0)
                    {
                        continue;
                    }
                }

                s2 = string.Format(s, new object[] {
                                       sDeptID,
                                       res.UsToolsIsDBNull(row["sDeptParentID"]),
                                       JsSafe(sName),
                                       "True",
                                       sIcon,
                                       sUrl,
                                       sChecked,
                                       sDeptID });
                s2 = "{" + s2 + "}";
                if (tableDept.Rows.Count != i)
                {
                    s2 = s2 + ",";
                }

                bool bShow = true;
                DataRow[] rowsUser = tableUser.Select("sDeptID='" + sDeptID + "'");
                if (rowsUser.Length == 0)
                {
                    DataRow[] rowsDept = tableDept.Select("sDeptParentID='" + sDeptID + "'");
                    if (rowsDept.Length == 0)
                    {
                        bShow = false;
                    }
                }

                if (bShow)
                {
                    sRes = sRes + s2 + n;
                }
            }

            s = "id:'{0}',pId:'{1}',name:'{2}',open:'{3}',icon:'{4}',url:'{5}',checked:'{6}',sUserID:'{7}'";

            for (int i = 0; i < tableUser.Rows.Count; i++)
            {

                DataRow row = tableUser.Rows[i];

                string sUrl = "";
                string sIcon = "";
                string sName = "";

                sName = res.UsToolsIsDBNull(row["sUserName"]);
                sName = sName.Replace(" ", "");
                sIcon = "";
                sUrl = "";

                string sChecked = "False";
                if (sList.IndexOf(res.UsToolsIsDBNull(row["sUserID"]) + ",") >= 0)
                {
                    sChecked = "True";
                }

                string sDeptID = res.UsToolsIsDBNull(row["sDeptID"]);
                if (string.IsNullOrEmpty(sDeptID))
                {
                    sDeptID = "";
                }

                DataRow[] rowsDept = tableDept.Select("sDeptID='" + sDeptID + "'");
                if (rowsDept.Length != 0)
                {
                    // A user is skipped when SysPJSelectOther is '是', isBP is true and the user's
                    // id equals sUserID, which keeps that one user out of the list.
                    if (SysPJSelectOther == "是" && isBP && res.UsToolsIsDBNull(row["sUserID"]) == sUserID)
                    {
                        continue;
                    }

                    //追加用户排序号
                    s2 = string.Format(s, new object[] 
                    {
                        (System.Convert.ToInt32(res.UsToolsIsDBNull(row["nOrder"])) + 10000).ToString(),
                        sDeptID,
                        JsSafe(sName),
                        "True",
                        sIcon,
                        sUrl,
                        sChecked,
                        res.UsToolsIsDBNull(row["sUserID"]) });
                    s2 = "{" + s2 + "}";
                    if (tableUser.Rows.Count != i - 1)
                    {
                        s2 = s2 + ",";
                    }

                    sRes = sRes + s2 + n;
                }

            }


            sRes = sRes + "];";



            return sRes;
        }







        /// <summary>
        /// 获取用户信息树单选JS字符串 
        /// 1)修改pj后台移动界面使用2020-4-20
        /// </summary>
        /// <param name="sKey">选择条件</param>
        /// <returns></returns>
        public string GetUserTreeJSSelect2020(TB_UserSelectKey sKey)
        {
            // Builds the zNodes array from a TB_UserSelectKey. It reads every non-deleted
            // department, and limits users by name, by the allowed department list sPJDeptID and,
            // when given, by the allowed user list sPJUserID.
            string sRes = "";
            // No comma is appended here, so the membership test below searches sSelectList exactly
            // as given.
            string sList = sKey.sSelectList; //选定的用户列表

            //获取所有部门
            sSQL = "select * from SYSDeptInfo where sDeptDel<>'1' order by nOrder";

            DataTable tableDept = new DataTable();
            DataTable tableUser = new DataTable();
            res.ExecuteSQL(sSQL, ref tableDept);

            sSQL = "select * from SYSUserInfo where sUserDel<>'1' ";
            if (!string.IsNullOrEmpty(sKey.sUserName))
            {
                //用户过滤
                sSQL = sSQL + " and sUserName like '%" + SqlSafe(sKey.sUserName) + "%' ";
            }

            /////添加允许选择部门
            string ss=sKey.sPJUserID; //puuid
            string sss = sKey.sPJDeptID; //duuid
            string m = "";
            if (!string.IsNullOrEmpty(sss))
            {
                // A comma list becomes a quoted IN list: 'D1,D2' turns into "sDeptID in
                // ('D1','D2')". SqlSafe doubles the quotes before the commas are replaced.
                sss = SqlSafe(sss).Replace(",", "','");
                sss = "'" + sss + "'";
                m = "sDeptID in (" + sss + ")";
            }
            else
            {
                // Without allowed departments the clause compares against the fixed literal
                // 'qxdept', so only users whose sDeptID is exactly that text can match.
                m = "sDeptID='qxdept'";
            }


            if (!string.IsNullOrEmpty(ss))
            {
                ss = SqlSafe(ss).Replace(",", "','");
                ss = "'" + ss + "'";
                // Allowed users are ANDed with the department clause, so a user must appear in
                // both lists.
                m = m + " and sUserID in (" + ss + ")";
            }

            // The combined condition is wrapped in parentheses before it is appended after the
            // name filter.
            sSQL =sSQL+ " and (" + m +")";
            sSQL = sSQL + " order by nOrder,sDeptID";
            res.ExecuteSQL(sSQL, ref tableUser);


            string n = "\r\n";

            sRes = "var zNodes = [" + n;
            sRes = sRes + "{id:'0',pId:'-1',name:'示例公司',open:'True'}," + n;

            string s = "id:'{0}',pId:'{1}',name:'{2}',open:'{3}',icon:'{4}',url:'{5}',checked:'{6}',sKeyID:'{7}'";

            string s2 = "";

            for (int i = 0; i < tableDept.Rows.Count; i++)
            {
                DataRow row = tableDept.Rows[i];

                string sUrl = "";
                string sIcon = "";
                string sName = "";

                //默认的
                sIcon = "webresources/basepic/sheetDick.gif";
                sName = res.UsToolsIsDBNull(row["sDeptName"]);
                if (sName.Length > 8)
                {
                    sName = sName.Substring(0, 8);
                }

                string sChecked = "False";
                string sDeptID = res.UsToolsIsDBNull(row["sDeptID"]);

                //无下级部门且无用户的部门不显示
                DataRow[] rowsCheck = tableDept.Select("sDeptParentID='" + sDeptID + "'");
                if (rowsCheck.Length == 0)
                {
                    rowsCheck = tableUser.Select("sDeptID='" + sDeptID + "'");
                    if (rowsCheck.Length == 0)
                    {
                        continue;
                    }
                }

                s2 = string.Format(s, new object[] {
                                       sDeptID,
                                       res.UsToolsIsDBNull(row["sDeptParentID"]),
                                       JsSafe(sName),
                                       "True",
                                       sIcon,
                                       sUrl,
                                       sChecked,
                                       sDeptID });
                s2 = "{" + s2 + "}";
                if (tableDept.Rows.Count != i)
                {
                    s2 = s2 + ",";
                }

                bool bShow = true;
                DataRow[] rowsUser = tableUser.Select("sDeptID='" + sDeptID + "'");
                if (rowsUser.Length == 0)
                {
                    DataRow[] rowsDept = tableDept.Select("sDeptParentID='" + sDeptID + "'");
                    if (rowsDept.Length == 0)
                    {
                        bShow = false;
                    }
                }

                if (bShow)
                {
                    sRes = sRes + s2 + n;
                }
            }

            //获取用户信息
            s = "id:'{0}',pId:'{1}',name:'{2}',open:'{3}',icon:'{4}',url:'{5}',checked:'{6}',sUserID:'{7}'";

            // Users are emitted here without checking that their department was loaded or shown.
            for (int i = 0; i < tableUser.Rows.Count; i++)
            {

                DataRow row = tableUser.Rows[i];

                string sUrl = "";
                string sIcon = "";
                string sName = "";
                string sUserName = "";

                sName = res.UsToolsIsDBNull(row["sUserName"]);
                sName = sName.Replace(" ", "");
                sUserName = sName;

                string sPostType = res.UsToolsIsDBNull(row["sPostType"]);
                string sLoginID = res.UsToolsIsDBNull(row["sLoginID"]);
                // The display name becomes 'name(login/post)', for example 'Li(li01/Clerk)', while
                // the plain name is kept for the key.
                sName = sName + "(" + sLoginID + "/" + sPostType + ")";
                sIcon = "";
                sUrl = "";

                string sChecked = "False";
                if (sList.IndexOf(res.UsToolsIsDBNull(row["sUserID"]) + ",") >= 0)
                {
                    sChecked = "True";
                }

                string sDeptID = res.UsToolsIsDBNull(row["sDeptID"]);
                if (string.IsNullOrEmpty(sDeptID))
                {
                    sDeptID = "";
                }

                // The key is 'userID:name', for example 'U1:Li', so a caller reading the sUserID
                // field gets both the id and the name.
                string sKeyID = res.UsToolsIsDBNull(row["sUserID"]) + ":" + sUserName;

                //追加用户排序号
                s2 = string.Format(s, new object[] 
                {
                    (System.Convert.ToInt32(res.UsToolsIsDBNull(row["nOrder"])) + 10000).ToString(),
                    sDeptID,
                    JsSafe(sName),
                    "True",
                    sIcon,
                    sUrl,
                    sChecked,
                    sKeyID });
                s2 = "{" + s2 + "}";
                if (tableUser.Rows.Count != i - 1)
                {
                    s2 = s2 + ",";
                }

                sRes = sRes + s2 + n;

            }


            sRes = sRes + "];";



            return sRes;
        }






        /// <summary>
        /// 获取用户信息树单选JS字符串 
        /// 1)修改pj后台移动界面使用2020-4-20
        /// </summary>
        /// <param name="sKey">选择条件</param>
        /// <returns></returns>
        public string GetUserTreeJSSelect2020B(TB_UserSelectKey sKey)
        {
            // Variant of GetUserTreeJSSelect2020 with the root label '用户分组'. Users are filtered by
            // name and by sKey.sPostID compared against sDeptID, and each node carries a nocheck
            // flag: true on departments, false on users.
            string sRes = "";
            string sList = sKey.sSelectList; //选定的用户列表

            //获取所有部门
            sSQL = "select * from SYSDeptInfo where sDeptDel<>'1' order by nOrder";

            DataTable tableDept = new DataTable();
            DataTable tableUser = new DataTable();
            
            res.ExecuteSQL(sSQL, ref tableDept);

            sSQL = "select * from SYSUserInfo where sUserDel<>'1' ";
            if (!string.IsNullOrEmpty(sKey.sUserName))
            {
                sSQL = sSQL + " and sUserName like '%" + SqlSafe(sKey.sUserName) + "%' ";
            }
      
            if (!string.IsNullOrEmpty(sKey.sPostID))
            {
                // sPostID is compared with the sDeptID column.
                sSQL = sSQL + " and sDeptID='" + SqlSafe(sKey.sPostID) + "' ";
            }

            sSQL = sSQL + " order by nOrder,sDeptID";
            res.ExecuteSQL(sSQL, ref tableUser);


            string n = "\r\n";

            sRes = "var zNodes = [" + n;
            sRes = sRes + "{id:'0',pId:'-1',name:'用户分组',open:'True'}," + n;

            // Slot {8} is not quoted, so 'true' and 'false' arrive as JavaScript boolean literals
            // rather than strings.
            string s = "id:'{0}',pId:'{1}',name:'{2}',open:'{3}',icon:'{4}',url:'{5}',checked:'{6}',sKeyID:'{7}',nocheck:{8}";

            string s2 = "";

            for (int i = 0; i < tableDept.Rows.Count; i++)
            {
                DataRow row = tableDept.Rows[i];

                string sUrl = "";
                string sIcon = "";
                string sName = "";

                //默认的
                sIcon = "webresources/basepic/sheetDick.gif";
                sName = res.UsToolsIsDBNull(row["sDeptName"]);
                if (sName.Length > 8)
                {
                    sName = sName.Substring(0, 8);
                }

                string sChecked = "False";
                string sDeptID = res.UsToolsIsDBNull(row["sDeptID"]);

                //无下级部门且无用户的部门不显示
                DataRow[] rowsCheck = tableDept.Select("sDeptParentID='" + sDeptID + "'");
                if (rowsCheck.Length == 0)
                {
                    rowsCheck = tableUser.Select("sDeptID='" + sDeptID + "'");
                    if (rowsCheck.Length == 0)
                    {
                        continue;
                    }
                }

                s2 = string.Format(s, new object[] {
                                       sDeptID,
                                       res.UsToolsIsDBNull(row["sDeptParentID"]),
                                       JsSafe(sName),
                                       "True",
                                       sIcon,
                                       sUrl,
                                       sChecked,
                                       sDeptID,
                                       "true" });
                s2 = "{" + s2 + "}";
                if (tableDept.Rows.Count != i)
                {
                    s2 = s2 + ",";
                }

                bool bShow = true;
                DataRow[] rowsUser = tableUser.Select("sDeptID='" + sDeptID + "'");
                if (rowsUser.Length == 0)
                {
                    DataRow[] rowsDept = tableDept.Select("sDeptParentID='" + sDeptID + "'");
                    if (rowsDept.Length == 0)
                    {
                        bShow = false;
                    }
                }

                if (bShow)
                {
                    sRes = sRes + s2 + n;
                }
            }

            s = "id:'{0}',pId:'{1}',name:'{2}',open:'{3}',icon:'{4}',url:'{5}',checked:'{6}',sUserID:'{7}',nocheck:{8}";

            for (int i = 0; i < tableUser.Rows.Count; i++)
            {

                DataRow row = tableUser.Rows[i];

                string sUrl = "";
                string sIcon = "";
                string sName = "";
                string sUserName = "";

                sName = res.UsToolsIsDBNull(row["sUserName"]);
                sName = sName.Replace(" ", "");
                sUserName = sName;

                string sPostType = res.UsToolsIsDBNull(row["sPostType"]);
                string sLoginID = res.UsToolsIsDBNull(row["sLoginID"]);
                sName = sName + "(" + sLoginID + "/" + sPostType + ")";
                sIcon = "";
                sUrl = "";

                string sChecked = "False";
                if (sList.IndexOf(res.UsToolsIsDBNull(row["sUserID"]) + ",") >= 0)
                {
                    sChecked = "True";
                }

                string sDeptID = res.UsToolsIsDBNull(row["sDeptID"]);
                if (string.IsNullOrEmpty(sDeptID))
                {
                    sDeptID = "";
                }

                // Uses the same 'userID:name' key as GetUserTreeJSSelect2020.
                string sKeyID = res.UsToolsIsDBNull(row["sUserID"]) + ":" + sUserName;

                //追加用户排序号
                s2 = string.Format(s, new object[] 
                {
                    (System.Convert.ToInt32(res.UsToolsIsDBNull(row["nOrder"])) + 10000).ToString(),
                    sDeptID,
                    JsSafe(sName),
                    "True",
                    sIcon,
                    sUrl,
                    sChecked,
                    sKeyID,
                    "false" });
                s2 = "{" + s2 + "}";
                if (tableUser.Rows.Count != i - 1)
                {
                    s2 = s2 + ",";
                }

                sRes = sRes + s2 + n;

            }


            sRes = sRes + "];";



            return sRes;
        }







        #endregion


        /// <summary>
        /// SQL文本值转义
        /// </summary>
        private static string SqlSafe(string sValue)
        {
            // Doubles every single quote so a value stays inside its SQL string literal: O'Neil
            // becomes O''Neil. A null value is returned as null, and concatenating null in C# adds
            // nothing.
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        /// <summary>
        /// JS单引号字符串值转义
        /// </summary>
        public static string JsSafe(string sValue)
        {
            return sValue == null ? null : sValue.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n").Replace("<", "\\u003c");
        }

        /// <summary>
        /// 排序字段取实体属性名
        /// </summary>
        private static string SortColumn(object entity, string sKey)
        {
            // Falls back to sUserID when there is no entity or no key.
            if (entity == null || string.IsNullOrEmpty(sKey))
            {
                return "sUserID";
            }
            // Looks up a public instance property without regard to case and returns its declared
            // name, not the caller's text. So 'SUSERNAME' yields 'sUserName' and an unknown key
            // yields 'sUserID'. Two properties differing only in case would make GetProperty throw
            // AmbiguousMatchException.
            PropertyInfo prop = entity.GetType().GetProperty(sKey.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            return prop == null ? "sUserID" : prop.Name;
        }

        /// <summary>
        /// 排序方向
        /// </summary>
        private static string SortDirection(string sOrder)
        {
            // Only 'asc' or 'desc' pass through, after trimming and in any letter case. Empty,
            // null or any other text returns empty, which leaves the database's default direction.
            if (string.IsNullOrEmpty(sOrder))
            {
                return "";
            }
            string sDir = sOrder.Trim();
            if (string.Equals(sDir, "desc", StringComparison.OrdinalIgnoreCase))
            {
                return "desc";
            }
            if (string.Equals(sDir, "asc", StringComparison.OrdinalIgnoreCase))
            {
                return "asc";
            }
            return "";
        }


    }


}
