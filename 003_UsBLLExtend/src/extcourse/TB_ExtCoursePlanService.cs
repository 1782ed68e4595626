/*
 * Serves course-plan records: it runs paged list queries, fetches, adds and updates entities, and
 * builds HTML tree markup for zTree-styled client menus, all through the `res` data object and the
 * `sSQL`/`sSearch` fields inherited from BaseService. List methods build SQL as text. They reset
 * `sSearch`, append filter clauses whose values pass through SqlSafe, then hand the text to
 * `res.PaginationPage`, which fills the PaginationPage passed by reference. Because `sSQL` and
 * `sSearch` are instance fields that every list method overwrites, one instance should not run two
 * of these methods at the same time. SetClassCourse walks a Repeater's rows and updates, inserts
 * or deletes TB_TeaClassTeacher rows according to each row's checkbox and a hidden stored-flag,
 * and returns a text log of what it did.
 */
using System;
using System.Text.RegularExpressions;

using System.Web;
using System.Data;
using Us.FrameWork;
using Us.FrameWork.WebTools;

using System.Web.UI.WebControls;
using Us.Entity.Extend;
using System.Web.UI;
namespace Us.BLL.Extend.extcourse
{
    /// <summary>
    /// Implements IService for TB_ExtCoursePlan; the entity methods pass straight to `res`, while
    /// the list and tree methods compose their own SQL text.
    /// </summary>
    public class TB_ExtCoursePlanService : BaseService, IService<TB_ExtCoursePlan>
    {
        /// <summary>
        /// 按参获取列表
        /// </summary>
        /// <param name="pPage">参数列表</param>
        /// <returns>yes or no</returns>
        public int GetList(TB_ExtCoursePlan entity, ref PaginationPage pPage)
        {
            int i = 0;

            // sSearch is a shared field built with +=, so it must be cleared first; otherwise
            // clauses left by an earlier call on this instance would be appended again.
            sSearch = "";
            sSQL = Servers_Base.sSQLCreate + entity.GetType().Name + Servers_Base.sSQLGOSQL;
            // This base query replaces the text assigned on the line above. The filters appended
            // below all begin with " and ", so this base text has to end inside a WHERE condition.
            sSQL = Servers_Base.sGetListSiSqlI;
            //搜索条件 

            if (!string.IsNullOrEmpty(entity.sSkyPID))
            {
                // SqlSafe doubles single quotes, so a value such as O'Neil is sent as 'O''Neil'
                // and stays inside the literal.
                sSearch += " and sSkyPID='" + SqlSafe(entity.sSkyPID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sCourseID))
            {
                sSearch += " and sCourseID='" + SqlSafe(entity.sCourseID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyTID))
            {
                sSearch += " and sSkyTID='" + SqlSafe(entity.sSkyTID) + "' ";
            }


            // SkySortInit runs on pPage before its sKeyID and sOrder are read on the next line.
            SkySortInit(ref pPage);
            // SortClause throws ArgumentException when the key list or direction fails its pattern
            // check, so GetList exits before any query runs.
            sSearch += " order by " + SortClause(pPage.sKeyID, pPage.sOrder);
            sSQL = sSQL + sSearch;
            // Keeps the full SQL on pPage so the caller can see the exact text that was paged.
            pPage.sSQL = sSQL;
            //
            i = this.res.PaginationPage(sSQL, ref pPage);
            return i;
        }

        /// <summary>
        /// 根据实体获取记录
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>返回实体</returns>
        public TB_ExtCoursePlan GetEntityByEntity(TB_ExtCoursePlan entity)
        {
            // The cast throws InvalidCastException if `res` returns an object that is not a
            // TB_ExtCoursePlan.
            return (TB_ExtCoursePlan)this.res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 根据实体获取记录(完全SQL语句)
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>返回实体</returns>
        public TB_ExtCoursePlan GetEntityByEntitySQL(TB_ExtCoursePlan entity)
        {
            // Makes the same `res` call as GetEntityByEntity, with no SQL text of its own.
            return (TB_ExtCoursePlan)this.res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 根据实体添加记录(自动获取ID)
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>yes or no</returns>
        public int AddByEntity(TB_ExtCoursePlan entity)
        {
            // Returns whatever integer `res.AddByEntity` reports, without interpreting it.
            return this.res.AddByEntity(entity);
        }
        /// <summary>
        /// 根据实体修改记录
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>yes or no</returns>
        public int UpdateByEntity(TB_ExtCoursePlan entity)
        {
            // Returns whatever integer `res.UpdateByEntity` reports, without interpreting it.
            return this.res.UpdateByEntity(entity);
        }
        /// <summary>
        /// 获取专业年级树
        /// </summary>
        /// <param name="sOneURL">第一个节点的URL参数</param>
        public string GetTreeSkyProfessional(ref string sOneURL)
        {
            // Cleared so that the first row of the second loop can claim it; if that query returns
            // no rows, the caller gets "".
            sOneURL = "";
            string out_string = "";

            DataTable dtResult = new DataTable();
            // First query: one row per profession type, excluding rows whose sIP is 'del', ordered
            // by type and then id.
            string sSQLTB = " SELECT [sSkyPtID] ,[sSkyPType],[sSkyPName] FROM [TB_ExtSkyProfessionType] where sIP!='del' order by sSkyPType,sSkyPtID  ";
            res.ExecuteSQL(sSQLTB, ref dtResult);

            DataTable dtOut = new DataTable();
            // Second query: one row per distinct sSkyPTName, carrying the largest sSkyPType for
            // that name, with names in descending order.
            sSQLTB = " SELECT [sSkyPTName],max([sSkyPType]) as [sSkyPType] FROM [TB_ExtSkyProfessionType] where sIP!='del' group by [sSkyPTName]  order by [sSkyPTName] desc ";
            res.ExecuteSQL(sSQLTB, ref dtOut);


            string strEnter = "\r\n";
            out_string = "<div id=\"container\" class=\"ztree\">" + strEnter;
            out_string = out_string + " <ul id=\"treeOne\" class=\"ztree\">" + strEnter;
            // Template slots: {0} is the li id, {2} the visible label, {3} the suffix after it and
            // {4} the first argument of menu_click; slot {1} does not appear in the template.
            string out_nodes = "<li id='{0}'  onclick='menu_click(\"{4}\",\"tj\",\"list.aspx\",event)' >{2}{3}";
            string sSkyPIDOld = "";
            //处理节点
            string out_childs = "";
            // Emits one node per type row. Its click argument comes from sSkyPIDOld, which is
            // reset to "" for every row.
            for (int iTB = 0; iTB < dtResult.Rows.Count; iTB++)
            {
                DataRow drTB = dtResult.Rows[iTB];
                string sSkyPType = "";
                string sSkyPName = "";
                string sSkyPtID = "";



                sSkyPType = res.UsToolsIsDBNull(drTB["sSkyPType"]);
                sSkyPtID = res.UsToolsIsDBNull(drTB["sSkyPtID"]);

                sSkyPName = "&nbsp;[" + "--" + "]";
                sSkyPIDOld = "";


                // Labels are cut to 12 characters; a 15-character id keeps only its first 12.
                if (sSkyPtID.Length > 12)
                {
                    sSkyPtID = sSkyPtID.Substring(0, 12);
                }

                out_childs = string.Format(out_nodes, sSkyPType, "0", sSkyPtID, sSkyPName, sSkyPIDOld);
                // Wraps the node in an outer li and then appends a further closing tag after it.
                out_childs = " <li id=''>" + out_childs + "</li> ";
                out_childs += "</li>";
                out_string = out_string + out_childs + strEnter;
            }

            // Emits one node per grouped name. Each node's click argument is a query string that
            // the client passes to menu_click.
            for (int iTB = 0; iTB < dtOut.Rows.Count; iTB++)
            {
                DataRow drTB = dtOut.Rows[iTB];
                string sSkyPType = "";
                string sSkyPName = "";
                string sSkyPtID = "";
                string sSkyPTName = "";
                string sSkyPIDURL = "";



                sSkyPTName = res.UsToolsIsDBNull(drTB["sSkyPTName"]);
                sSkyPType = res.UsToolsIsDBNull(drTB["sSkyPType"]);
                // The label and the sType parameter are both taken from the sSkyPTName column, not
                // from an id column.
                sSkyPtID = res.UsToolsIsDBNull(drTB["sSkyPTName"]);
                // Only sType is URL-encoded; for example, a name "A B" gives sType=A+B, while
                // sSkyPTName is inserted raw.
                sSkyPIDURL = "&sSkyPTName=" + sSkyPTName + "&sType=" + System.Web.HttpContext.Current.Server.UrlEncode(sSkyPtID) + "&sSkyPType=" + sSkyPType;


                sSkyPName = "&nbsp;[ ]";

                // Only the first row's query string is kept, so the caller can open the first node
                // by default.
                if (string.IsNullOrEmpty(sOneURL))
                {
                    sOneURL = sSkyPIDURL;
                }



                if (sSkyPtID.Length > 12)
                {
                    sSkyPtID = sSkyPtID.Substring(0, 12);
                }

                out_childs = string.Format(out_nodes, sSkyPTName, sSkyPType, sSkyPtID, sSkyPName, sSkyPIDURL);
                out_childs = " <li id=''>" + out_childs + "</li> ";
                if (!(dtOut.Rows.Count == iTB - 1))
                {
                    out_childs += "</li>";
                }
                out_string = out_string + out_childs + strEnter;
            }
            // Closes the ul and div opened before the loops.
            out_string += "</ul> </div>";

            return out_string;
        }
        /// <summary>
        /// 获取专业年级课程树
        /// </summary>
        /// <param name="sOneURL">第一个节点的URL参数</param>
        public string GetTreeSkyClass(ref string sOneURL)
        {
            // Cleared so that the first course-plan row sets it; it stays "" when that query is
            // empty.
            sOneURL = "";
            string out_string = "";

            DataTable dtResult = new DataTable();
            string sSQLTB = " SELECT [sSkyPtID] ,[sSkyPType],[sSkyPName] FROM [TB_ExtSkyProfessionType] where sIP!='del' order by sSkyPType,sSkyPtID  ";
            res.ExecuteSQL(sSQLTB, ref dtResult);

            DataTable dtOut = new DataTable();
            // Lists distinct profession/class/type combinations from the plan table. sSkyPID<'17'
            // compares strings, so '100' passes but '2' does not.
            sSQLTB = " SELECT [sSkyPID],[sSkyCID],[sSkyPTName],[sSkyPType]  FROM [TB_ExtCoursePlan]  where sIP!='del' and  sSkyPID<'17' group by [sSkyPID],[sSkyCID],[sSkyPTName],[sSkyPType]";
            res.ExecuteSQL(sSQLTB, ref dtOut);


            string strEnter = "\r\n";
            out_string = "<div id=\"container\" class=\"ztree\">" + strEnter;
            out_string = out_string + " <ul id=\"treeOne\" class=\"ztree\">" + strEnter;
            string out_nodes = "<li id='{0}'  onclick='menu_click(\"{4}\",\"tj\",\"list.aspx\",event)' >{2}{3}";
            string sSkyPIDOld = "";
            //处理节点
            string out_childs = "";
            // Builds the same type-level nodes as GetTreeSkyProfessional, each with an empty click
            // argument.
            for (int iTB = 0; iTB < dtResult.Rows.Count; iTB++)
            {
                DataRow drTB = dtResult.Rows[iTB];
                string sSkyPType = "";
                string sSkyPName = "";
                string sSkyPtID = "";



                sSkyPType = res.UsToolsIsDBNull(drTB["sSkyPType"]);
                sSkyPtID = res.UsToolsIsDBNull(drTB["sSkyPtID"]);

                sSkyPName = "&nbsp;[" + "--" + "]";
                sSkyPIDOld = "";


                // Labels longer than 12 characters are cut to their first 12.
                if (sSkyPtID.Length > 12)
                {
                    sSkyPtID = sSkyPtID.Substring(0, 12);
                }

                out_childs = string.Format(out_nodes, sSkyPType, "0", sSkyPtID, sSkyPName, sSkyPIDOld);
                out_childs = " <li id=''>" + out_childs + "</li> ";
                out_childs += "</li>";
                out_string = out_string + out_childs + strEnter;
            }

            // Emits one node per plan combination, labelled with sSkyPID and carrying a query
            // string for the click.
            for (int iTB = 0; iTB < dtOut.Rows.Count; iTB++)
            {
                DataRow drTB = dtOut.Rows[iTB];
                string sSkyPType = "";
                string sSkyPName = "";
                string sSkyPtID = "";
                string sSkyPIDURL = "";
                string sSkyCID = "";
                string sSkyPTName = "";


                sSkyCID = res.UsToolsIsDBNull(drTB["sSkyCID"]);
                sSkyPType = res.UsToolsIsDBNull(drTB["sSkyPType"]);
                sSkyPTName = res.UsToolsIsDBNull(drTB["sSkyPTName"]);
                // sSkyPtID is taken from sSkyPID here, so the label and the encoded sType are the
                // profession id.
                sSkyPtID = res.UsToolsIsDBNull(drTB["sSkyPID"]);
                // Only sType is URL-encoded; sSkyCID, sSkyPTName and sSkyPType are inserted as
                // they are.
                sSkyPIDURL = "&sSkyCID=" + sSkyCID + "&sType=" + System.Web.HttpContext.Current.Server.UrlEncode(sSkyPtID) + "&sSkyPTName=" + sSkyPTName + "&sSkyPType=" + sSkyPType;


                sSkyPName = "&nbsp;[ ]";

                // The first combination's query string becomes the default URL returned through
                // sOneURL.
                if (string.IsNullOrEmpty(sOneURL))
                {
                    sOneURL = sSkyPIDURL;
                }



                if (sSkyPtID.Length > 12)
                {
                    sSkyPtID = sSkyPtID.Substring(0, 12);
                }

                // The li id here is sSkyCID, whereas in GetTreeSkyProfessional it is the type
                // name.
                out_childs = string.Format(out_nodes, sSkyCID, sSkyPType, sSkyPtID, sSkyPName, sSkyPIDURL);
                out_childs = " <li id=''>" + out_childs + "</li> ";
                if (!(dtOut.Rows.Count == iTB - 1))
                {
                    out_childs += "</li>";
                }
                out_string = out_string + out_childs + strEnter;
            }
            // Closes the ul and div opened before the loops.
            out_string += "</ul> </div>";

            return out_string;
        }
        /// <summary>
        /// 按参获取列表（不限学期）
        /// </summary>
        /// <param name="pPage">参数列表</param>
        /// <returns>yes or no</returns>
        public int GetListAll(SkyProfessional entity, ref PaginationPage pPage)
        {
            int i = 0;

            sSearch = "";
            sSQL = Servers_Base.sSQLCreate + entity.GetType().Name + Servers_Base.sSQLGOSQL;
            // The {0} slot receives the extra sClassN columns built below.
            sSQL = @"SELECT distinct sCourseID,sCourseName,sCourseHours,sCourseCredit,sSkyPID {0}
FROM [TB_TeaClassTeacher] ";

            string sSQLSelectAdd = "";
            // Convert.ToInt32 gives 0 for null and throws FormatException for non-numeric text.
            // Grade 3 runs iG=1,2 and adds ", sClass2, sClass3"; grade 1 or less adds nothing.
            int iGrade = Convert.ToInt32(entity.sSkyTID);
            for (int iG = 1; iG < iGrade; iG++)
            {
                sSQLSelectAdd += ", sClass" + (iG + 1).ToString();
            }
            sSQL = string.Format(sSQL, sSQLSelectAdd);
            //搜索条件 

            sSearch += @"  where sIP!='del'  ";
            //
            sSQL = sSQL + sSearch;
            pPage.sSQL = sSQL;
            // Paging fills pPage.dt with the distinct course rows that the loop below enriches.
            i = this.res.PaginationPage(sSQL, ref pPage);
            // The class enrichment runs only when PaginationPage returns 0.
            if (i == 0)
            {
                // Loads every plan row for this profession once, so each course lookup below is an
                // in-memory DataTable.Select.
                sSQL = @"SELECT * FROM [TB_ExtCoursePlan] where sIP!='del' and sSkyPID='" + SqlSafe(entity.sSkyPID) + @"' ";
                DataTable dtClass = new DataTable();
                this.res.ExecuteSQL(sSQL, ref dtClass);




                string sClassID = "";
                string sClassName = "";
                string sSQLOpt = "";
                // For each paged course, collects the matching plan rows and writes their count
                // and comma-joined class ids and names back into the row.
                for (int iR = 0; iR < pPage.dt.Rows.Count; iR++)
                {
                    sClassID = "";
                    sClassName = "";

                    sSQLOpt = pPage.dt.Rows[iR]["sCourseID"].ToString();
                    // DataTable.Select uses quoted string literals too, so the course id is
                    // escaped the same way as in SQL.
                    DataRow[] drOpts = dtClass.Select(" sCourseID= '" + SqlSafe(sSQLOpt) + "'");
                    for (int iO = 0; iO < drOpts.Length; iO++)
                    {
                        sClassID += drOpts[iO]["sSkyCID"].ToString() + ",";
                        sClassName += drOpts[iO]["sCourseClass"].ToString() + ",";
                    }
                    // Removes the trailing comma left by the loop; plan rows C1 and C2 give
                    // "C1,C2", and no matches give "".
                    sClassID = sClassID.Trim(",".ToCharArray());
                    sClassName = sClassName.Trim(",".ToCharArray());
                    // pPage.dt must already hold columns OptionCetNum, sCourseClass and sSkyCID,
                    // because the DataRow indexer throws ArgumentException for a missing column.
                    pPage.dt.Rows[iR]["OptionCetNum"] = drOpts.Length;
                    pPage.dt.Rows[iR]["sCourseClass"] = sClassName;
                    pPage.dt.Rows[iR]["sSkyCID"] = sClassID;
                }

            }
            return i;
        }
        /// <summary>
        /// 获取教学工序树
        /// </summary>
        /// <param name="entity">参数实体</param>
        public string GetMenuTree2016(int iType, string sIDList, SkyDefaultCourse entity)
        {
            string out_string = "";
            // The {0} slot sits inside the WHERE parentheses, so every filter below starts with "
            // and ".
            this.sSQL = " SELECT TB_ExtCoursePlan.sCourseName, TB_ExtCoursePlan.sCourseHours, TB_ExtCoursePlan.sCourseCredit,TB_ExtCoursePlan.sSkyPID,TB_ExtCoursePlan.sSkyTID,TB_ExtCoursePlan.sSkyCID,TB_ExtCoursePlan.sCourseID,  TB_ExtCourse.sCourseType, TB_ExtCourse.sCourseClass,TB_ExtCourse.sCourseClassType  FROM TB_ExtCourse INNER JOIN TB_ExtCoursePlan ON TB_ExtCourse.sCourseID = TB_ExtCoursePlan.sCourseID WHERE (ISNULL(sCourseSTeaID) and TB_ExtCoursePlan.sCourseName!='空' {0}) ORDER BY TB_ExtCourse.sCourseType";
            DataTable dtMain = new DataTable();


            string sSQLSelectAdd = " ";//搜索条件
            if (!string.IsNullOrEmpty(entity.sCourseName))
            {
                // A single keyword is matched with LIKE against the course name, author and memo.
                sSQLSelectAdd += " and (TB_ExtCoursePlan.sCourseName like '%" + SqlSafe(entity.sCourseName) + "%' or TB_ExtCoursePlan.sCourseSauthor like '%" + SqlSafe(entity.sCourseName) + "%' or TB_ExtCoursePlan.sCourseMemo like '%" + SqlSafe(entity.sCourseName) + "%') ";
            }
            if (!string.IsNullOrEmpty(entity.sCourseSType))
            {
                sSQLSelectAdd += " and ( TB_ExtCourse.sCourseSType='" + SqlSafe(entity.sCourseSType) + "') ";
            }
            if (!string.IsNullOrEmpty(entity.sCourseType))
            {
                sSQLSelectAdd += " and ( TB_ExtCourse.sCourseType='" + SqlSafe(entity.sCourseType) + "') ";
            }
            if (!string.IsNullOrEmpty(sIDList))
            {
                // Quotes are escaped first and each comma is then turned into a list separator;
                // "a,b" becomes in ('a','b').
                string sIDListIn = SqlSafe(sIDList).Replace(@",", @"','");
                sSQLSelectAdd += " and TB_ExtCoursePlan.sCourseID in ('" + sIDListIn + "')";
            }
            this.sSQL = string.Format(this.sSQL, sSQLSelectAdd);
            res.ExecuteSQL(this.sSQL, ref dtMain);
            string strEnter = "\r\n";
            out_string = "<div id=\"container\" class=\"ztree\">" + strEnter;
            // Template slots: {0} is the li id (course id), {2} the label, {4} the suffix and {9}
            // the click argument (sCourseClassType); the other arguments are not placed.
            string out_nodes = "\r\n" + @" <li id='{0}'  onclick='menu_click(""{9}"",""tj"",""list.aspx"",event)' >{2}{4}";
            //处理节点
            string out_childs = "";
            DataRow dr;
            for (int i = 0; i < dtMain.Rows.Count; i++)
            {
                dr = dtMain.Rows[i];
                string sJX = "", sJXURL = "", sJXIDOnly = "";
                sJXURL = "&nbsp;[ ]";
                // Composite tag in the form type/hours/credit/class, shown before the course name.
                string sJXID = res.UsToolsIsDBNull(dr["sCourseType"]) + "/" + res.UsToolsIsDBNull(dr["sCourseHours"]) + "/" + res.UsToolsIsDBNull(dr["sCourseCredit"]) + "/" + res.UsToolsIsDBNull(dr["sCourseClass"]);
                sJX = res.UsToolsIsDBNull(dr["sCourseName"]);
                // Removes &nbsp; and line breaks so each label stays on one line.
                sJX = sJX.Replace("&nbsp;", "").Replace(strEnter, "");
                // Prefixes a two-digit row number, so row 0 becomes "01".
                sJX = (i + 1).ToString("00") + " " + sJXID + " " + sJX;

                string sTURL = "false";
                // Wraps the list in commas so IndexOf matches whole ids only; for example, "a,b"
                // becomes ",a,b," and ",a," is found while ",ab," is not. Repeating this on later
                // rows yields the same string, but a null sIDList throws here once there is a row.
                sIDList = sIDList.Trim(",".ToCharArray());
                sIDList = "," + sIDList + ",";
                if (sIDList.IndexOf("," + res.UsToolsIsDBNull(dr["sCourseID"]) + ",") >= 0)
                {
                    sTURL = "true";
                }



                out_childs = string.Format(out_nodes, res.UsToolsIsDBNull(dr["sCourseID"]), "0", sJX, "true", sJXURL, sJXIDOnly, "", "", sTURL, res.UsToolsIsDBNull(dr["sCourseClassType"]));
                out_childs = " <li id=''>" + out_childs + "</li> ";
                // Inside the loop i is always below Count, so a comma follows every node.
                if (!(dtMain.Rows.Count == i))
                {
                    out_childs += ",";
                }
                out_string = out_string + out_childs + strEnter;
            }
            out_string += "</ul> </div>";
            return out_string;
        }
        /// <summary>
        /// 获取教学工序树
        /// </summary>
        public string GetMenuTreeTBook(int iType, string sIDList)
        {
            string out_string = "";
            // iType 2 switches to the book list joined with its publisher; any other value lists
            // area rows.
            this.sSQL = @"  SELECT
          sCourseName
         , sCourseID
         , sAreaName
         from TB_ExtSkyArea where sIP!='del' order by sAreaName";
            if (iType == 2)
            {
                this.sSQL = @"              SELECT
        sBookName
       , sBookID
       , sBookRank
       , sPressName
       , sBookAuthor
	   from TB_ExtPress,TB_ExtBook
       where TB_ExtPress.sPressID=TB_ExtBook.sBookPress
	    AND TB_ExtPress.sIP!='del' AND TB_ExtBook.sIP!='del'
	   order by sBookName";
            }
            DataTable dtMain = new DataTable();
            this.res.ExecuteSQL(this.sSQL, ref dtMain);
            string strEnter = "\r\n";
            out_string = "<div id=\"container\" class=\"ztree\">" + strEnter;
            // Node template for the menu tree; the id, click argument and label markers are
            // written as |sID|, |sCourseClassType| and |sName|.
            string out_nodes = "\r\n" + @" <li id='|sID|'  onclick='menu_click(""|sCourseClassType|"",""tj"",""list.aspx"",event)' >|sName|";
            //处理节点
            string out_childs = "";
            for (int i = 0; i < dtMain.Rows.Count; i++)
            {
                DataRow dr = dtMain.Rows[i];
                string sJX = "", sJXURL = "", sJXID = "";
                sJXID = "&nbsp;[ ]";
                sJX = res.UsToolsIsDBNull(dr["sCourseID"]);
                string sjxstyle = "false";
                string sjxenable = "true";
                // A row whose ISRecComm value is "2" is marked not enabled.
                if (res.UsToolsIsDBNull(dr["ISRecComm"]) == "2")
                {
                    sjxenable = "false";
                }


                // Same comma wrapping as in GetMenuTree2016, so that only whole ids match.
                sIDList = sIDList.Trim(",".ToCharArray());
                sIDList = "," + sIDList + ",";
                if (sIDList.IndexOf("," + res.UsToolsIsDBNull(dr["sCourseID"]) + ",") >= 0)
                {
                    sjxstyle = "true";
                }
                out_childs = string.Format(out_nodes, res.UsToolsIsDBNull(dr["sCourseID"]),
                    res.UsToolsIsDBNull(dr["sCourseName"]),
                    sJX,
                    "true",
                    sJXID,
                    sJXURL,
                    "",
                    "",
                    sjxstyle,
                    sjxenable);
                out_childs = " <li id=''>" + out_childs + "</li> ";

                // i is always below Count here, so a comma follows every node.
                if (!(dtMain.Rows.Count == i))
                {
                    out_childs += ",";
                }

                out_string = out_string + out_childs + strEnter;
            }
            out_string += "</ul> </div>";
            return out_string;
        }
        /// <summary>
        /// 按参获取列表(班级)
        /// </summary>
        /// <param name="pPage">参数列表</param>
        /// <returns>yes or no</returns>
        public int GetListClass(TB_ExtCoursePlan entity, ref PaginationPage pPage)
        {
            int i = 0;

            sSearch = "";
            sSQL = Servers_Base.sSQLCreate + entity.GetType().Name + Servers_Base.sSQLGOSQL;
            // Slots {0} and {1} take sCreateBy and sUpdateBy, used as the profession id in two
            // subqueries that read the address with sSkyTID '4'. Only courses not yet in
            // TB_TeaClassTeacher are listed.
            sSQL = @" SELECT
     TB_ExtCoursePlan.sCourseName AS sName
    , TB_ExtCourse.sCourseType
    , TB_ExtCoursePlan.sCourseID
    , TB_ExtCourse.sCourseHours
    , TB_ExtCoursePlan.sCourseCredit
    ,(select TB_ExtSkyAddress.sAddress from TB_ExtSkyAddress where TB_ExtSkyAddress.sSkyPID='{0}' and TB_ExtSkyAddress.sSkyTID='4') AS sAddress 
                        ,(select TB_ExtSkyAddress.sAddressID from TB_ExtSkyAddress where TB_ExtSkyAddress.sSkyPID='{1}' and TB_ExtSkyAddress.sSkyTID='4') AS sAddressID
                    ,TB_ExtCourse.OptionCetCode
  FROM TB_ExtCourse
       INNER JOIN TB_ExtCoursePlan
           ON TB_ExtCourse.sCourseID = TB_ExtCoursePlan.sCourseID
 WHERE (    TB_ExtCourse.sCourseID NOT IN
                (SELECT TB_TeaClassTeacher.sCourseID
                   FROM TB_TeaClassTeacher))";
            // Formats the profession-based query first; the branch below may replace it.
            sSQL = string.Format(sSQL, SqlSafe(entity.sCreateBy), SqlSafe(entity.sUpdateBy));
            // With no sCreateBy, the address is looked up directly by id, with sUpdateBy used as
            // sAddressID in both subqueries.
            if (string.IsNullOrEmpty(entity.sCreateBy))
            {
                sSQL = @" SELECT
     TB_ExtCoursePlan.sCourseName AS sName
    , TB_ExtCourse.sCourseType
    , TB_ExtCoursePlan.sCourseID
    , TB_ExtCourse.sCourseHours
    , TB_ExtCoursePlan.sCourseCredit
    ,(select TB_ExtAddress.sAddress from TB_ExtAddress where sAddressID='{0}') AS sAddress 
    ,(select TB_ExtAddress.sAddressID from TB_ExtAddress where sAddressID='{0}') AS sAddressID 
                    ,TB_ExtCourse.OptionCetCode
  FROM TB_ExtCourse
       INNER JOIN TB_ExtCoursePlan
           ON TB_ExtCourse.sCourseID = TB_ExtCoursePlan.sCourseID
 WHERE (    TB_ExtCourse.sCourseID NOT IN
                (SELECT TB_TeaClassTeacher.sCourseID
                   FROM TB_TeaClassTeacher))";
                sSQL = string.Format(sSQL, SqlSafe(entity.sUpdateBy));
            }

            //搜索条件 

            if (!string.IsNullOrEmpty(entity.sSkyPID))
            {
                // These column names are not table-qualified, so they resolve against whichever
                // joined table holds them.
                sSearch += " and sSkyPID='" + SqlSafe(entity.sSkyPID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sCourseID))
            {
                sSearch += " and sCourseID='" + SqlSafe(entity.sCourseID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyTID))
            {
                sSearch += " and sSkyTID='" + SqlSafe(entity.sSkyTID) + "' ";
            }

            //
            sSearch += @" group by TB_ExtCoursePlan.sCourseName
     ,TB_ExtCourse.sCourseType
     ,TB_ExtCoursePlan.sCourseID
     ,TB_ExtCourse.sCourseHours
    ,TB_ExtCoursePlan.sCourseCredit
     ,TB_ExtCourse.OptionCetCode";
            sSQL = sSQL + sSearch;
            pPage.sSQL = sSQL;
            //
            i = this.res.PaginationPage(sSQL, ref pPage);
            return i;
        }

        /// <summary>
        /// 设置课程
        /// </summary>
        /// <param name="rptInfo">控件</param>
        /// <param name="cCourse">选择结果</param>
        public string SetClassCourse(Repeater rptInfo, SkyClassCourse cCourse)
        {
            // Used to read each course's default record, which supplies the creator and updater
            // values written below.
            SkyDefaultCourseService DCS = new SkyDefaultCourseService();
            string strResult = "";
            CheckBox chkItem = new CheckBox(); ;
            bool bIsChecked;
            bool bIsDB;
            ///接收参数
            string sSkyPID = cCourse.sSkyDID;
            string sSkyTID = cCourse.sSkyTID;
            string sCourseID = "";

            SkyDefaultCourse mEntity;
            string sdo = "";
            string sSkyCID = "";
            string sAddressID = "";
            string sAddress = "";
            string sCourseCreateBy = "";
            string sCourseUpdateBy = "";
            int iCount;

            DataTable dtUpdateCeate = new DataTable();

            HiddenField hidValue;
            HiddenField hidIsChecked;
            HiddenField hidAddressID;
            //遍历所有对象
            foreach (RepeaterItem item in rptInfo.Items)
            {
                //获取选择状态
                chkItem = (CheckBox)item.FindControl("chkIDS");
                // The checkbox tooltip carries the course id for the row.
                bIsChecked = chkItem.Checked;
                sCourseID = chkItem.ToolTip.Trim();
                hidIsChecked = (HiddenField)item.FindControl("hidSel");
                hidAddressID = (HiddenField)item.FindControl("hidAddressID");
                hidValue = (HiddenField)item.FindControl("hidID");
                sAddressID = hidAddressID.Value.ToString();

                // The composite key is the concatenation of grade, class and course; for example
                // "4" + "0101" + "C12" gives "40101C12".
                sSkyCID = cCourse.sSkyTID + cCourse.sSkyCID + sCourseID;

                sAddress = hidValue.Value.Trim();
                // hidSel "0" means the course is not stored yet; any other value counts as already
                // stored.
                bIsDB = hidIsChecked.Value.Trim() == @"0" ? false : true;


                dtUpdateCeate = DCS.GetDefaultByCourseID(sCourseID);
                // Picks the default record for this course whose sCourseUpdateBy is '2017'.
                DataRow[] drCreateBy = dtUpdateCeate.Select(" sCourseID='" + SqlSafe(sCourseID) + "' and sCourseUpdateBy = '2017' ");
                // The two values are declared outside the loop, so when no record matches they
                // keep the previous item's values ("" for the first item).
                if (drCreateBy.Length > 0)
                {
                    sCourseCreateBy = drCreateBy[0][@"sCourseCreateBy"].ToString();
                    sCourseUpdateBy = drCreateBy[0][@"UserName"].ToString();
                }

                //修改选择
                if (bIsChecked && bIsDB)
                {
                    sdo = @"update TB_TeaClassTeacher set";
                    sdo += " sCourseClass='" + SqlSafe(sAddress) + "',sSkyCID='" + SqlSafe(sSkyCID) + "',sAddressID='" + SqlSafe(sAddressID) + "',sCreateBy='" + SqlSafe(sCourseCreateBy) + "',sUpdateBy='" + SqlSafe(sCourseUpdateBy) + "'";
                    sdo += " where sSkyLID='" + SqlSafe(sSkyPID) + "' and sSkyTID='" + SqlSafe(sSkyTID) + "' and sCourseID='" + SqlSafe(sCourseID) + "'";
                    sdo += " and sSkyPID='" + SqlSafe(cCourse.sSkyPID) + "' and sSkyClassID='" + SqlSafe(cCourse.sSkyCID) + "'";
                    strResult += "修改：" + sAddress + "(" + sCourseID + ")；";
                    res.ExecuteSQL(sdo);
                    // After the update, every row with this composite key gets sCourseProjectTime
                    // '4'.
                    sdo = string.Format(@"update TB_TeaClassTeacher set sCourseProjectTime = '4' where sSkyCID = '{0}'", SqlSafe(sSkyCID));
                    res.ExecuteSQL(sdo);
                    // The score is twice the credit, so a credit of 3 gives 6; rows without a
                    // positive credit are left alone.
                    sdo = string.Format(@"update TB_TeaClassTeacher set sCourseProjectScore = (sCourseCredit*2) where sCourseCredit > '0' and sSkyCID = '{0}'", SqlSafe(sSkyCID));
                    res.ExecuteSQL(sdo);
                }
                //新增选择
                if (bIsChecked && !bIsDB)
                {
                    mEntity = new SkyDefaultCourse();
                    mEntity.sCourseID = sCourseID;
                    // Uses the SkyDefaultCourse overload, which reads TB_ExtCourse by course id,
                    // to get type, hours and credit.
                    mEntity = GetEntityByEntity(mEntity);
                    sdo = @"insert into TB_TeaClassTeacher (sSkyTID,sSkyLID,sCourseID,sCourseClass,sSkyPID,sSkyClassID,sSkyCID,sCourseType,sCourseSType,sCourseHours,sCourseCredit,sIP,sCourseProjectTime,sAddressID,sCreateBy,sUpdateBy) VALUES(";
                    sdo += "'" + SqlSafe(sSkyTID) + "','" + SqlSafe(sSkyPID) + "','" + SqlSafe(sCourseID) + "','" + SqlSafe(sAddress) + "','" + SqlSafe(cCourse.sSkyPID) + "','" + SqlSafe(cCourse.sSkyCID) + "','" + SqlSafe(sSkyCID) + "'";
                    // Hours and credit are written unquoted, so they must be numeric text. Hours
                    // also fills sCourseProjectTime.
                    sdo += ",'" + SqlSafe(mEntity.sCourseType) + "','" + SqlSafe(mEntity.sCourseSType) + "'," + mEntity.sCourseHours + "," + mEntity.sCourseCredit + ",'" + SqlSafe(cCourse.sIP) + "'," + mEntity.sCourseHours + ",'" + SqlSafe(sAddressID) + "','" + SqlSafe(sCourseCreateBy) + "','" + SqlSafe(sCourseUpdateBy) + "')";
                    strResult += "添加：" + sAddress + "(" + sCourseID + ")；";
                    res.ExecuteSQL(sdo);
                    sdo = string.Format(@"update TB_TeaClassTeacher set sCourseProjectScore = (sCourseCredit*2) where sCourseCredit > '0' and sSkyCID = '{0}'", SqlSafe(sSkyCID));
                    res.ExecuteSQL(sdo);
                }
                //取消选择
                if (!bIsChecked && bIsDB)
                {
                    //判断数据库中是否存在
                    sdo = @"select count(*) from TB_TeaClassStudent";
                    sdo += " where sSkyCID in (select sSkyCID from TB_TeaClassTeacher where sSkyTID='" + SqlSafe(sSkyTID) + "' and sSkyClassID='" + SqlSafe(cCourse.sSkyCID) + "' and sCourseID='" + SqlSafe(sCourseID) + "')";
                    iCount = Convert.ToInt32(res.ExecuteSQLScalar(sdo));
                    if (iCount > 0)
                    {
                        // When students exist, the row is kept and a refusal message is logged
                        // instead.
                        strResult += "已有记录，不能取消：" + sAddress + "(" + sCourseID + ")；";
                    }
                    else
                    {
                        sdo = @"delete from TB_TeaClassTeacher";
                        sdo += " where sSkyLID='" + SqlSafe(sSkyPID) + "' and sSkyTID='" + SqlSafe(sSkyTID) + "' and sCourseID='" + SqlSafe(sCourseID) + "'";
                        // The delete also requires the row's address id to match the hidden field.
                        sdo += " and sSkyPID='" + SqlSafe(cCourse.sSkyPID) + "' and sSkyClassID='" + SqlSafe(cCourse.sSkyCID) + "' and sAddressID='" + SqlSafe(sAddressID) + "'";
                        res.ExecuteSQL(sdo);
                        sdo = string.Format(@"update TB_TeaClassTeacher set sCourseProjectTime = '4' where sSkyCID = '{0}'", SqlSafe(sSkyCID));
                        res.ExecuteSQL(sdo);
                        strResult += "取消：" + sAddress + "(" + sCourseID + ")；";
                    }
                }
            }
            // Returns the concatenated action log, one entry per changed item, each ending with
            // "；".
            return strResult;

        }

        /// <summary>
        /// 根据实体获取记录
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>返回实体</returns>
        public SkyDefaultCourse GetEntityByEntity(SkyDefaultCourse entity)
        {
            // Reads from TB_ExtCourse, not the plan table, and passes this SQL to `res`.
            sSQL = @"SELECT * FROM [TB_ExtCourse]  where sCourseID='" + SqlSafe(entity.sCourseID) + @"' ";
            return (SkyDefaultCourse)this.res.GetEntityByEntity(entity, sSQL);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="sValue">原始值</param>
        /// <returns>转义后的值</returns>
        private static string SqlSafe(string sValue)
        {
            // Returns null for null input; otherwise every ' becomes '', for example it's → it''s.
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 生成排序子句（列名与排序方向）
        /// </summary>
        /// <param name="sKeyID">排序列</param>
        /// <param name="sOrder">排序方向</param>
        /// <returns>排序子句</returns>
        private static string SortClause(string sKeyID, string sOrder)
        {
            // A column is a word, optionally bracketed, with optional dotted parts and an optional
            // asc/desc. "[T].[sName] desc, sID" passes, while "sName)" fails.
            const string sColumn = @"\[?\w+\]?(\.\[?\w+\]?)*(\s+(asc|desc))?";
            // A null key or any text outside the comma-separated column pattern throws.
            if (sKeyID == null || !Regex.IsMatch(sKeyID, @"^\s*" + sColumn + @"(\s*,\s*" + sColumn + @")*\s*$", RegexOptions.IgnoreCase))
            {
                throw new ArgumentException("sKeyID");
            }
            // A null direction is treated as empty, which is allowed.
            string sDirection = (sOrder ?? "").Trim();
            if (sDirection.Length > 0
                && !sDirection.Equals("asc", StringComparison.OrdinalIgnoreCase)
                && !sDirection.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("sOrder");
            }
            // Returns the untrimmed sOrder; ("sID", null) gives "sID " because concatenation
            // treats null as empty.
            return sKeyID + " " + sOrder;
        }
    }
}
