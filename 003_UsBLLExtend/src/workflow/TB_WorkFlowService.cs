/*
 * Builds workflow-related queries and HTML tree fragments over a shared data access object `res`,
 * keeping the current statement in the inherited fields `sSQL` and `sSearch`. `GetList` turns the
 * non-empty fields of a filter entity into LIKE conditions, checks the sort column and direction,
 * and hands the query to paging. The `Get…TreeJSSelect` methods read one or more tables and join
 * one `<li>` item per row into a flat list. Items that belong together share id values: one item's
 * url key is another item's parent attribute. Ids found in the caller's semicolon-separated id
 * list are given a highlight style. Every method overwrites `sSQL`, so a statement is only valid
 * until the next call on the same instance.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using Us.Entity.Extend;
using Us.FrameWork;

namespace Us.BLL.Extend.workflow
{
    public class TB_WorkFlowService : BaseService, IService<TB_WorkFlow>
    {
        /// <summary>
        /// Doubles each single quote, so a value fits inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null stays null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Accepts one identifier, or two joined by a single dot: sFlowID and TB_WorkFlow.sFlowID
        /// match. Spaces, commas, brackets and a third part are refused.
        /// </summary>
        private static readonly Regex SortColumnPattern = new Regex(@"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$");

        /// <summary>
        /// Trims the column name, turning null into empty. It throws ArgumentException when the
        /// result fails the pattern, so an empty name is refused too.
        /// </summary>
        private static string SortColumn(string value)
        {
            string column = value == null ? "" : value.Trim();
            if (!SortColumnPattern.IsMatch(column))
            {
                throw new ArgumentException("Invalid sort column.");
            }
            return column;
        }

        /// <summary>
        /// Allows only empty, asc or desc, in any letter case. It returns the trimmed text as
        /// given, so "  DESC " becomes "DESC", and an empty result leaves the database's default
        /// order.
        /// </summary>
        private static string SortDirection(string value)
        {
            string direction = value == null ? "" : value.Trim();
            if (direction.Length == 0 ||
                string.Equals(direction, "asc", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(direction, "desc", StringComparison.OrdinalIgnoreCase))
            {
                return direction;
            }
            throw new ArgumentException("Invalid sort direction.");
        }

        /// <summary>
        /// Returns whatever `res.PaginationPage` reports. It also stores the final statement in
        /// `pPage.sSQL`, so callers can see the exact query that was paged.
        /// </summary>
        public int GetList(TB_WorkFlow entity, ref PaginationPage pPage)
        {
            int iRet = 0;
            // The table name comes from the runtime type of `entity`, so a TB_WorkFlow instance
            // queries the TB_WorkFlow table. The "WHERE 1=1" lets each filter begin with " and".
            sSQL = "SELECT * FROM " + entity.GetType().Name + " WHERE 1=1";


            sSQL += "  ";
            sSearch = "";
            // Each non-empty field adds a contains match: sFLowName "Leave" adds " and sFLowName
            // LIKE '%Leave%'". Null and empty fields add nothing.
            if (!string.IsNullOrEmpty(entity.sFlowID))
            {
                sSearch += " and sFlowID LIKE '%" + SqlEscape(entity.sFlowID) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sFlowType))
            {
                // This pattern has no trailing %, so it matches sFlowType values that end with the
                // given text.
                sSearch += " and sFlowType LIKE '%" + SqlEscape(entity.sFlowType) + "'";
            }
            if (!string.IsNullOrEmpty(entity.sFLowName))
            {
                sSearch += " and sFLowName LIKE '%" + SqlEscape(entity.sFLowName) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sFlowState))
            {
                sSearch += " and sFlowState LIKE '%" + SqlEscape(entity.sFlowState) + "%'";
            }
            if (!string.IsNullOrEmpty(entity.sFormName))
            {
                sSearch += " and sFormName LIKE '%" + SqlEscape(entity.sFormName) + "%'";
            }
            // Runs before `sKeyID` and `sOrder` are read, so any values it puts into `pPage` are
            // the ones checked and used for ordering.
            this.SkySortInit(ref pPage);
            // Either check may throw ArgumentException, and it does so before any query runs.
            this.sSearch += " order by " + SortColumn(pPage.sKeyID) + " " + SortDirection(pPage.sOrder);

            sSQL += sSearch;
            pPage.sSQL = sSQL;

            iRet = res.PaginationPage(sSQL, ref pPage);
            return iRet;
        }

        /// <summary>
        /// The new instance is replaced at once by the cast result, and the cast throws if `res`
        /// returns another type.
        /// </summary>
        public TB_WorkFlow GetEntityByEntity(TB_WorkFlow entity)
        {
            TB_WorkFlow retEntity = new TB_WorkFlow();
            retEntity = (TB_WorkFlow)res.GetEntityByEntity(entity);
            return retEntity;
        }
        /// <summary>
        /// Looks up by `sFlowID` alone, ignoring the entity's other fields. The custom SQL is
        /// passed along with the entity to `res.GetEntityByEntity`.
        /// </summary>
        public TB_WorkFlow GetEntityByEntitySQL(TB_WorkFlow entity)
        {
            TB_WorkFlow retEntity = new TB_WorkFlow();
            sSQL = "  select * from TB_WorkFlow where sFlowID='" + SqlEscape(entity.sFlowID) + "'";

            retEntity = (TB_WorkFlow)res.GetEntityByEntity(entity, sSQL);
            return retEntity;
        }

        public int AddByEntity(TB_WorkFlow entity)
        {
            return res.AddByEntity(entity);
        }

        public int UpdateByEntity(TB_WorkFlow entity)
        {
            return res.UpdateByEntity(entity);
        }

        /// <summary>
        /// Lists every workflow role by irank as tree items. A trailing ";" is added to `sIDList`,
        /// so the last id can be found too: "3;7" becomes "3;7;", and role 7 matches through the
        /// search text "7;".
        /// </summary>
        public string GetRoleTreeJSSelect(string sIDList)
        {
            string str = "";
            sIDList = sIDList + ";";

            sSQL = "select * from TB_WorkFlowRole  order by irank";

            DataTable pSec = new DataTable();
            res.ExecuteSQL(sSQL, ref pSec);
            str = "<ul>";
            str = str + "<ul><li data=\"{isFolder: true}\">角色节点</li>";

            // Doubled braces come out as literal braces in the data attribute. The slots are: {0}
            // role id in the url, {2} label, {6} highlight style inside the input tag, {7} role id
            // for the click handler. Slot {3} is a fixed style text in the input tag, and {4} and
            // {5} are empty strings here.
            string sRoleItem = "<li  data=\"{{url:'/{0}', icon: '/images/user_one.gif'}}\" {1}><span onclick='sOnclickFuc(\"{7}\");'  style=\"background:{5}\">&nbsp;&nbsp;{2}</span><input {3} type=\"checkbox\" name=\"xuanze\" value=\"{4}\"   {6}/>";

            string strDetail = "";
            for (int i = 0; i < pSec.Rows.Count; i++)
            {
                DataRow dr = pSec.Rows[i];
                string sRoletag = "";
                string viewString = "";
                string sstart = "";

                sRoletag = "";
                sstart = res.UsToolsIsDBNull(dr["sRoleName"]);

                // Labels are cut to their first 10 characters to keep tree items short.
                if (sstart.Length > 10)
                {
                    sstart = sstart.Substring(0, 10);
                }

                string bgcolor = "";
                // Membership is a plain substring search for the role id followed by ";" inside
                // the padded id list.
                if (sIDList.IndexOf(res.UsToolsIsDBNull(dr["sRoleID"]) + ";") > -1)
                {
                    bgcolor = "background:#FF0080";
                }
                strDetail = string.Format(sRoleItem, res.UsToolsIsDBNull(dr["sRoleID"]), "", sstart, "background:#FF0080", sRoletag, viewString, bgcolor, res.UsToolsIsDBNull(dr["sRoleID"]));
                strDetail = "<li>" + strDetail + "</li>";
                // `i` is always below `Rows.Count` inside the loop, so this test passes on every
                // pass and each item is followed by ";".
                if (pSec.Rows.Count != i)
                {
                    strDetail = strDetail + ";";
                }

                str = str + strDetail;
            }
            str = str + "</ul>";
            return str;
        }

        /// <summary>
        /// Builds one flat list from three reads: users, role folders, and users joined to units.
        /// Each role folder's url key is iRank+100000, and each user points back to a folder
        /// through its parent attribute.
        /// </summary>
        public string GetUserTreeJSSelect(string sIDList, string roleID, string sToUserID)
        {
            string str = "";
            sIDList = sIDList + ";";

            sSQL = "select *  from TB_User";
            // A role list "a;b" is escaped and becomes 'a','b'. It is used as the value tested
            // against sPriority in the user filters and as the IN list for roles.
            if (!string.IsNullOrEmpty(roleID))
            {
                roleID = SqlEscape(roleID);
                roleID = roleID.Replace(";", "','");
                roleID = "'" + roleID + "'";
            }

            if (!string.IsNullOrEmpty(roleID)) {
                // With a single role 'a', this keeps users whose sPriority text is found inside
                // 'a'.
                sSQL = "select *  from TB_User where  " + roleID + " like '%'+sPriority+'%' ";
            }
            DataTable pSec = new DataTable();
            res.ExecuteSQL(sSQL, ref pSec);
            str = "<ul>";
            str = str + "<ul><li data=\"{isFolder: true}\">角色节点</li>";

            // The click handler takes slot {8}, filled with iUserID. The label is iFullName cut to
            // 10 characters.
            string sUserItem = "<li  data=\"{{url:'/{0}', icon: '/images/user_one.gif'}}\" {1}><span onclick='sOnclickFuc(\"{8}\");'  style=\"background:{5}\">&nbsp;&nbsp;{2}</span> <input {3} type=\"checkbox\" name=\"xuanze\" value=\"{4}\"   {6}/>";

            string strDetail = "";

            int i = 0;
            for (; i < pSec.Rows.Count; i++)
            {
                DataRow dr = pSec.Rows[i];
                string sRoletag = "";
                string viewString = "";
                string sstart = "";

                sRoletag = "";
                sstart = res.UsToolsIsDBNull(dr["iFullName"]);

                if (sstart.Length > 10)
                {
                    sstart = sstart.Substring(0, 10);
                }

                string bgcolor = "";
                if (sIDList.IndexOf(res.UsToolsIsDBNull(dr["iUserID"]) + ";") > -1)
                {
                    bgcolor = "background:#FF0080";
                }
                strDetail = string.Format(sUserItem, res.UsToolsIsDBNull(dr["iUserID"]), "", sstart, "background:#FF0080", sRoletag, viewString, bgcolor, res.UsToolsIsDBNull(dr["iUserID"]), res.UsToolsIsDBNull(dr["iUserID"]));
                strDetail = "<li>" + strDetail + "</li>";
                if (pSec.Rows.Count != i)
                {
                    strDetail = strDetail + ";";
                }

                str = str + strDetail;
            }
            DataTable pSec1 = new DataTable();
            sSQL = "select * from TB_WorkFlowRole  order by irank";
            if (!string.IsNullOrEmpty(roleID))
            {
                // Only the requested roles become folders. Unfiltered, every role is listed by
                // irank.
                sSQL = "select * from TB_WorkFlowRole where sRoleID in (" + roleID + ")  order by irank";
            }
            res.ExecuteSQL(sSQL, ref pSec1);

            DataTable pSec2 = new DataTable();
            // Units are joined where the first 10 characters of sOuID equal the 10 characters of
            // iUnitID starting at position 21.
            sSQL = "select   tb_user.*,TB_Unit.iUnitID as parID  from TB_User left join TB_Unit on left(sOuID,10)=substring(iUnitID,21,10) order by irank desc";
            if (!string.IsNullOrEmpty(roleID))
            {
                sSQL = "select  tb_user.*,TB_Unit.iUnitID as parID  from TB_User left join TB_Unit on left(sOuID,10)=substring(iUnitID,21,10)  "
 +
                       "where  " + roleID + " like '%'+sPriority+'%'  order by irank desc";
            }

            res.ExecuteSQL(sSQL, ref pSec2);
            string sRoleFolderItem = "<li  data=\"{{url:'/{0}', icon: '/images/department.png'}}\" {1}><span onclick='sOnclickFuc(\"{8}\");'  style=\"background:{5}\">&nbsp;&nbsp;{2}</span> <input {3} type=\"checkbox\" name=\"xuanze\" value=\"{4}\"   {6}/>";

            i = 0;
            for (; i < pSec1.Rows.Count; i++)
            {
                DataRow dr = pSec1.Rows[i];
                string sRoletag = "";
                string viewString = "";
                string sstart = "";

                sRoletag = "";
                sstart = res.UsToolsIsDBNull(dr["sRoleName"]);
                string viewString2 = res.UsToolsIsDBNull(dr["sRoleID"]);


                sRoletag = "";
                viewString = "";

                string bgcolor = "";
                if (sIDList.IndexOf(viewString2 + ";") > -1)
                {
                    bgcolor = "background:#FF0080";
                }

                // Folder key example: iRank 5 gives url "100005", with sRoleID as the {1}
                // attribute. Convert.ToInt32 throws if the iRank text is not an integer.
                strDetail = string.Format(sRoleFolderItem, ((Convert.ToInt32(res.UsToolsIsDBNull(dr["iRank"]))) + 100000).ToString(), res.UsToolsIsDBNull(dr["sRoleID"]), sstart, "background:#FF0080", sRoletag,
                                          viewString,
                                          bgcolor, viewString2, res.UsToolsIsDBNull(dr["sRoleID"]));
                strDetail = "<li>" + strDetail + "</li>";
                if (pSec2.Rows.Count != i - 1)
                {
                    strDetail = strDetail + ";";
                }

                str = str + strDetail;
            }

            string sChildUserItem = "<li  data=\"{{url:'/{0}', icon: '/images/clipboard.png'}}\" {1}><span onclick='sOnclickFuc(\"{8}\");'  style=\"background:{5}\">&nbsp;&nbsp;{2}</span> <input {3} type=\"checkbox\" name=\"xuanze\" value=\"{4}\"   {6}/>";
            i = 0;
            for (; i < pSec2.Rows.Count; i++)
            {
                DataRow dr = pSec2.Rows[i];
                string sRoletag = "";
                string viewString = "";
                string sstart = "";

                sRoletag = "";
                sstart = res.UsToolsIsDBNull(dr["sCNName"]);
                string viewString2 = res.UsToolsIsDBNull(dr["iUserID"]);


                sRoletag = "";
                viewString = "";

                // Users with type "v" or no type hang under their iOUID. Other users are looked up
                // by type in the loaded roles.
                string ss = res.UsToolsIsDBNull(dr["sUserType"]);
                if (ss == "v" ||
                    ss == "")
                {
                    ss = res.UsToolsIsDBNull(dr["iOUID"]);
                }
                else
                {
                    // DataTable.Select filters the role rows already in memory. No database call
                    // is made here.
                    DataRow[] arp00 = pSec1.Select("sRoleID='" + res.UsToolsIsDBNull(dr["sUserType"]) + "'");

                    if (arp00.Length > 0)
                    {
                        // Uses the same iRank+100000 key as the role folders, so a user whose type
                        // names a role of iRank 5 gets parent "100005". If no role matches, `ss`
                        // keeps the type text.
                        ss = (Convert.ToInt32(res.UsToolsIsDBNull(arp00[0]["iRank"])) + 100000).ToString();
                    }
                }


                string bgcolor = "";
                if (sIDList.IndexOf(viewString2 + ";") > -1)
                {
                    bgcolor = "background:#FF0080";
                }

                // User keys use iRank+20000 and carry `ss` as the parent. The click handler
                // receives iOUID, not the user id.
                strDetail = string.Format(sChildUserItem, ((Convert.ToInt32(res.UsToolsIsDBNull(dr["iRank"]))) + 20000).ToString(), ss, sstart, "background:#FF0080", sRoletag,
                                          viewString,
                                          bgcolor, res.UsToolsIsDBNull(dr["iUserID"]), res.UsToolsIsDBNull(dr["iOUID"]));
                strDetail = "<li>" + strDetail + "</li>";
                if (pSec2.Rows.Count != i - 1)
                {
                    strDetail = strDetail + ";";
                }

                str = str + strDetail;
            }
            str = str + "</ul>";
            return str;
        }

        /// <summary>
        /// 查询当前流程定义的节点明细
        /// </summary>
        public DataTable GetWorkFlowDetailByIDFlowID(string sFlowID)
        {
            DataTable  pBaseTable = new DataTable();

            // Returns every detail row of one flow, ordered by sDetailID.
            sSQL = "  select * from TB_WorkFlowDetail where sFlowID='" + SqlEscape(sFlowID) + "' order by sDetailID";

            res.ExecuteSQL(sSQL, ref pBaseTable);

            return pBaseTable;
        }
        /// <summary>
        /// Lists all courses by irank descending as top items, then the courses visible to
        /// `sUserID`. Each of the second group is attached to its parent id.
        /// </summary>
        public string GetCourseTreeJSSelect(string sIDList, string sUserID)
        {
            string str = "";
            sIDList = sIDList + ";";

            sSQL = "select   *  from TB_Course order by irank desc ";

            DataTable pSec = new DataTable();
            res.ExecuteSQL(sSQL, ref pSec);
            str = "<ul>";
            // Unlike the role and user trees, this opens a single `<ul>`, which the final `</ul>`
            // closes.
            str = str + "<li data=\"{isFolder: true}\">课件分类节点</li>";

            string sCourseItem = "<li  data=\"{{url:'/{0}', icon: '/images/fileicon.png'}}\" {1}><span onclick='sOnclickFuc(\"{8}\");'  style=\"background:{5}\">&nbsp;&nbsp;{2}</span> <input {3} type=\"checkbox\" name=\"xuanze\" value=\"{4}\"   {6}/>";

            string strDetail = "";

            int i = 0;
            for (; i < pSec.Rows.Count; i++)
            {
                DataRow dr = pSec.Rows[i];
                string sRoletag = "";
                string viewString = "";
                string sstart = "";

                sRoletag = "";
                sstart = res.UsToolsIsDBNull(dr["sCourseName"]);

                if (sstart.Length > 10)
                {
                    sstart = sstart.Substring(0, 10);
                }

                string bgcolor = "";
                if (sIDList.IndexOf(res.UsToolsIsDBNull(dr["iCourseID"]) + ";") > -1)
                {
                    bgcolor = "background:#FF0080";
                }
                strDetail = string.Format(sCourseItem, res.UsToolsIsDBNull(dr["iCourseID"]), "", sstart, "background:#FF0080", sRoletag, viewString, bgcolor, res.UsToolsIsDBNull(dr["iCourseID"]), res.UsToolsIsDBNull(dr["iCourseID"]));
                strDetail = "<li>" + strDetail + "</li>";
                if (pSec.Rows.Count != i)
                {
                    strDetail = strDetail + ";";
                }

                str = str + strDetail;
            }

            DataTable pSec2 = new DataTable();
            sSQL = "  select *,(case when  sCourseParentId<>'0' then sCourseParentId  else sCourseType end)  as parID  from TB_Course ";



            // Keeps courses with iCourseID below 10000 whose sArea contains the user id. parID is
            // sCourseParentId, or sCourseType when the parent is '0'. For example, parent '0' and
            // type T1 give parID T1.
            sSQL = "  select *,(case when  sCourseParentId<>'0' then sCourseParentId  else sCourseType end)  as parID  from TB_Course where 10000>iCourseID and  (sArea like '%'+'{sUserID}'+'%' )";
            // The escaped user id is put into the placeholder text, so it lands inside the quoted
            // literal.
            sSQL = sSQL.Replace("{sUserID}", SqlEscape(sUserID));

            res.ExecuteSQL(sSQL, ref pSec2);

            string sChildCourseItem = "<li  data=\"{{url:'/{0}', icon: '/images/clipboard.png'}}\" {1}><span onclick='sOnclickFuc(\"{8}\");'  style=\"background:{5}\">&nbsp;&nbsp;{2}</span> <input {3} type=\"checkbox\" name=\"xuanze\" value=\"{4}\"   {6}/>";

            i = 0;
            for (; i < pSec2.Rows.Count; i++)
            {
                DataRow dr = pSec2.Rows[i];
                string sRoletag = "";
                string viewString = "";
                string sstart = "";

                sRoletag = "";
                sstart = res.UsToolsIsDBNull(dr["sCourseName"]);
                string pID = res.UsToolsIsDBNull(dr["parID"]);



                sRoletag = "";
                viewString = "";

                // Child labels are not truncated. They join the name, path, iValue88 and type with
                // spaces, and add sCourseMemo only when sCourseState is "1".
                sstart = sstart + " " + res.UsToolsIsDBNull(dr["sCoursePath"]) + " " + res.UsToolsIsDBNull(dr["iValue88"]);
                sstart = sstart + " " + res.UsToolsIsDBNull(dr["sCourseType"]);
                if (res.UsToolsIsDBNull(dr["sCourseState"]) == "1")
                {
                    sstart = sstart + " " + res.UsToolsIsDBNull(dr["sCourseMemo"]);
                }

                string bgcolor = "";
                // Highlighting here tests the parent id, not the course's own id, so every child
                // of a listed parent is highlighted.
                if (sIDList.IndexOf(pID + ";") > -1)
                {
                    bgcolor = "background:#FF0080";
                }

                // {0} is the parent id used as url key and {1} the course id. The click handler
                // gets parID.
                strDetail = string.Format(sChildCourseItem, pID, res.UsToolsIsDBNull(dr["iCourseID"]), sstart, "background:#FF0080", sRoletag,
                                          viewString,
                                          bgcolor, res.UsToolsIsDBNull(dr["parID"]), res.UsToolsIsDBNull(dr["parID"]));
                strDetail = "<li>" + strDetail + "</li>";
                if (pSec2.Rows.Count != i - 1)
                {
                    strDetail = strDetail + ";";
                }

                str = str + strDetail;
            }
            str = str + "</ul>";
            return str;
        }
    }
}
