/*
 * Manages exam sort categories: paged listing, single reads, insert, update, delete by ID, saving
 * a new parent and order for a list of IDs, and rendering categories as HTML list markup. GetTree
 * renders a plain tree and GetTreeSelect a checkbox picker. Both read every category ordered by
 * iSIsUsed descending, then iSort ascending. That means the positions AjaxSave writes into iSort
 * set the display order within each iSIsUsed group. Filter and ID values reach SQL only after
 * SafeSql doubles single quotes.
 */
using System;
using System.Linq;
using Us.Entity.Extend;
using Us.FrameWork;
using System.Data;
using System.Web.SessionState;

namespace Us.BLL.Extend.extexam
{
    public class TB_ExtExamSortService : BaseService, IService<TB_ExtExamSort>
    {
        /// <summary>
        /// 分页获取列表
        /// </summary>
        public int GetList(TB_ExtExamSort entity, ref PaginationPage pPage)
        {
            int i = 0;
            // Each row gets a name for its sSID from UsToolsGetExamName, the same function called
            // with 0 as SSFName, and an exam type name.
            sSQL = @"Select uts.*,dbo.UsToolsGetExamName(uts.sSID)sSIDName,dbo.UsToolsGetExamName(0)SSFName,dbo.UsToolsGetExamType(uts.sSExamType)sSExamTypeName FROM TB_ExtExamSort uts where 1=1";
            sSearch = "";
            //默认查询条件
            if (string.IsNullOrEmpty(entity.sSID) == false)
            {
                // Filled fields become substring matches, so an sSID filter of 3 also matches 13
                // and 30.
                sSearch += " And  uts.sSID like '%" + SafeSql(entity.sSID) + "%'";
            }
            if (string.IsNullOrEmpty(entity.sSName) == false)
            {
                sSearch += " And  uts.sSName like '%" + SafeSql(entity.sSName) + "%'";
            }
            if (string.IsNullOrEmpty(entity.sSExamType) == false)
            {
                sSearch += " And  uts.sSExamType like '%" + SafeSql(entity.sSExamType) + "%'";
            }
            // The sort column and direction come from pPage after SkySortInit. The statement is
            // stored on pPage and the paged row count is returned.
            SkySortInit(ref pPage);
            sSearch += " Order By " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            i = res.PaginationPage(sSQL, ref pPage);
            return i;
        }

        /// <summary>
        /// 根据实体获取实体
        /// </summary>
        public TB_ExtExamSort GetEntityByEntity(TB_ExtExamSort entity)
        {
            return (TB_ExtExamSort)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 根据实体获取实体,自定义sql
        /// </summary>
        public TB_ExtExamSort GetEntityByEntitySQL(TB_ExtExamSort entity)
        {
            // Reads the newest row with this exact sSID, taking Top 1 by dCreateTime, with the
            // same name columns as the list.
            sSQL = @"Select Top 1 *,dbo.UsToolsGetExamName(uts.sSID)sSIDName,dbo.UsToolsGetExamName(0)SSFName,dbo.UsToolsGetExamType(uts.sSExamType)sSExamTypeName FROM [TB_ExtExamSort] uts
             where  
            uts.[sSID] ='" + SafeSql(entity.sSID) + "' Order by uts.dCreateTime desc";

            return (TB_ExtExamSort)res.GetEntityByEntity(entity, sSQL);
        }

        /// <summary>
        /// 新增一个实体
        /// </summary>
        public int AddByEntity(TB_ExtExamSort entity)
        {
            return res.AddByEntity(entity);
        }

        /// <summary>
        /// 更新一个实体
        /// </summary>
        public int UpdateByEntity(TB_ExtExamSort entity)
        {
            return res.UpdateByEntity(entity);
        }

        /// <summary>
        /// Builds one HTML string from all categories. iType picks the style text and, for type 1,
        /// an onSelect click text. sIDList is a semicolon-separated list of IDs whose items lose
        /// the typeOpen handler.
        /// </summary>
        public string GetTree(int iType, string sIDList)
        {
            string sReturn = "";
            sSQL = @"select * from dbo.TB_ExtExamSort order by iSIsUsed desc,iSort asc";
            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);
            string pzArrLi = "li";
            sReturn = @"<ul id=""ul_tree"">" + pzArrLi;
            string strstyle = @"line";
            // Types 1 and 3 get the done class; every other value gets the line text.
            switch (iType)
            {
                case 1:
                    strstyle = @" class=""done"" ";
                    break;
                case 3:
                    strstyle = @" class=""done"" ";
                    break;
                case 2:
                    strstyle = @"line";
                    break;
                default:
                    strstyle = @"line";
                    break;
            }
            sReturn = sReturn + strstyle;
            // One item's text is its ID, then the full name as title, then the shortened name.
            string pzArrUl = @"{0}"" title=""{1}"">{2}";
            string str = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                string sOnclick = "";
                string strClass = "";
                string strpz = "";
                strClass = @"";
                strpz = res.UsToolsIsDBNull(dr["sSName"]);
                // The displayed name is cut to 20 characters, while the full name still goes into
                // the title.
                if (strpz.Length > 20)
                {
                    strpz = strpz.Substring(0, 20);
                }
                strClass = "";
                sOnclick = "";
                if (iType == 1)
                {
                    strClass = @"";
                    sOnclick = @" onclick=""onSelect(this,'" + res.UsToolsIsDBNull(dr["sSID"]) + "','" + res.UsToolsIsDBNull(dr["sSName"]);
                }
                if (iType == 3)
                {
                    strClass = "";
                    sOnclick = "";
                }
                string strtypeOpen = @"class=""add"" onclick=""typeOpen(this)"" ";
                // Wrapping the list in semicolons lets each ID be matched as ;ID;, so 1 does not
                // match 12. For 3;12 the text becomes ;3;12; and ID 12 is found. Trimming first
                // keeps the text the same on every pass of the loop.
                sIDList = sIDList.Trim(@";".ToCharArray());
                sIDList = @";" + sIDList + @";";
                if (sIDList.IndexOf(@";" + res.UsToolsIsDBNull(dr["sSID"]) + @";") >= 0)
                {
                    strtypeOpen = @"""";
                }

                str = string.Format(pzArrUl, res.UsToolsIsDBNull(dr["sSID"]), res.UsToolsIsDBNull(dr["sSName"]), strpz, @"""", strClass, sOnclick, strtypeOpen);
                str = @"<li id=""" + str + "</li>";
                // Inside the loop i is below dt.Rows.Count, so every item, including the last, is
                // followed by a semicolon.
                if (dt.Rows.Count != i)
                {
                    str += @";";
                }
                sReturn = sReturn + str + pzArrLi;
            }
            sReturn += @"</ul>";
            return sReturn;
        }

        /// <summary>
        /// 根据ID删除
        /// </summary>
        public int DeleteById(string sID)
        {
            // Deletes by exact sSID. The method returns 0 whatever the delete affected.
            sSQL = @"Delete TB_ExtExamSort where sSID='" + SafeSql(sID) + "'";
            res.ExecuteSQL(sSQL);
            return 0;
        }

        /// <summary>
        /// 保存排序
        /// </summary>
        public string AjaxSave(string sPid, string sIDList)
        {
            // Each ID in the semicolon list gets parent sPid and an iSort equal to its 1-based
            // position. Entries equal to 0 are skipped but still use up a position, so 5;0;7 sets
            // 5 to 1 and 7 to 3.
            string sReturn = "0";
            string[] sArray = sIDList.Split(';');
            string strSQl = "";
            for (int i = 0; i < sArray.Length; i++)
            {
                if (sArray[i] == "0")
                {
                    continue;
                }
                else
                {
                    sSQL = @"Update TB_ExtExamSort set sSParentID='" + SafeSql(sPid) + "',iSort=" + (i + 1) + ",dEditTime=getdate() where sSID ='" + SafeSql(sArray[i]) + "';";
                    // Each update ends with a semicolon and a line break so the statements can run
                    // together as one batch.
                    strSQl += sSQL + "\r\n";
                    // When DbTools.DbType is 0, each update also runs on its own as it is built.
                    if (DbTools.DbType == "0")
                    {
                        res.ExecuteSQL(sSQL);
                    }
                }
            }
            // The collected batch runs after the loop whatever DbType is. The result is the string
            // 0 whatever the updates did.
            res.ExecuteSQL(strSQl);
            return sReturn;
        }

        //获取下拉树列表
        public string GetTreeSelect(string iType, string sIDList)
        {
            // The list is wrapped as ;IDs; with an extra semicolon added, so an ID is found as
            // ;ID; and an empty list becomes ;;;.
            sIDList = sIDList.Trim(";".ToCharArray());
            sIDList = ";" + sIDList + ";";
            string sReturn = "";
            sIDList = sIDList + ";";
            sSQL = @"select * from dbo.TB_ExtExamSort order by iSIsUsed desc,iSort asc";
            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);
            string pzArrLi = "li";
            sReturn = @"<ul id=""ul_tree"">" + pzArrLi;
            string str = @"line";
            string strinp = @"<li><span class=""$4$""><input type=""checkbox"" value=""" + "{0}" + @""" $3$ name=""MenuGroup$0$"" id=""{0}"" />
    <label for=""{0}"">{1}</label></span></li>";
            if (sIDList.IndexOf(";;") >= 0)
            {
                str = @"line";
            }
            // The header checkbox item's $3$ slot takes the line text before it opens the list.
            strinp = strinp.Replace("$3$", str);
            sReturn = sReturn + strinp;
            // One checkbox uses the sSID as value and id, the full name as label, placeholder 3 as
            // the group suffix and placeholder 6 as the span class.
            string pzArrUl = @"<span class=""{6}""><input type=""checkbox"" value=""{0}"" name=""MenuGroup{3}"" id=""{7}"" /><label for=""{7}"">{1}</label></span>";
            string sItem = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                string strClass = "";
                string strpz = "";
                strClass = @"";
                strpz = res.UsToolsIsDBNull(dr["sSName"]);
                // The shortened name is cut to 10 characters here, not 20 as in GetTree.
                if (strpz.Length > 10)
                {
                    strpz = strpz.Substring(0, 10);
                }
                string strtypeOpen = @"line";
                // IDs found in the list get an empty class instead of line. With a list of 4, the
                // lookup text is ;4;; and ID 4 matches.
                if (sIDList.IndexOf(";" + res.UsToolsIsDBNull(dr["sSID"]) + ";") >= 0)
                {
                    strtypeOpen = @"";
                }
                sItem = string.Format(pzArrUl, res.UsToolsIsDBNull(dr["sSID"]), res.UsToolsIsDBNull(dr["sSName"]), strpz, "0", strClass, "", strtypeOpen, res.UsToolsIsDBNull(dr["sSID"]));
                sItem = @"<li>" + sItem + "</li>";
                // i is always below the row count here, so each item gets a trailing semicolon.
                if (dt.Rows.Count != i)
                {
                    sItem += ";";
                }
                sReturn = sReturn + sItem + pzArrLi;
            }
            sReturn += @"</ul>";
            return sReturn;
        }

        /// <summary>
        /// Doubles single quotes so values can sit inside quoted SQL literals; null stays null.
        /// </summary>
        private static string SafeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
