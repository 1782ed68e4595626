/*
 * Reads and writes course navigation records by building SQL text and passing it to the shared res
 * data helper, which returns paged lists, single entities, DataTables or plain return codes. Every
 * method overwrites the inherited sSQL field, and GetList also overwrites sSearch, before using
 * them. Text values go through SafeSql before being placed between quotes, and the sort column
 * passes through SortClause. GetTree and GetTreeSelect both read one course's non-deleted rows and
 * build nested ul/li menu markup by filling a format template once per row.
 */
using System;
using System.Data;
using System.Linq;
using Us.Entity.Extend;
using Us.FrameWork;

namespace Us.BLL.Extend.extjpcourse
{
    /// <summary>
    /// 教学管理 - 课程地图导航 - BLL业务层【针对第三方扩展功能】
    /// </summary>
    public class TB_ExtJPCourseNavigationService : BaseService, IService<TB_ExtJPCourseNavigation>
    {





        #region 获取分页
        /// <summary>
        /// 获取分页
        /// </summary>
        /// <param name="entity">实体</param> 
        /// <param name="pPage">翻页对象</param>
        /// <returns>0、查询成功</returns>
        public int GetList(TB_ExtJPCourseNavigation entity, ref PaginationPage pPage)
        {
            int iRet = 0;
            // The table name comes from the runtime type name of entity, and "1 = 1" lets each
            // later condition begin with "and"; rows whose sIsDel is not '0' are left out.
            sSQL = @" SELECT * FROM " + entity.GetType().Name + " A Where 1 = 1  ";
            sSQL = sSQL + @" and A.sIsDel = '0' ";
            sSearch = "";

 
             
            // Each non-empty field adds a substring LIKE match, and empty or null fields add
            // nothing, so an entity with every field empty lists all non-deleted rows.
            if (!string.IsNullOrEmpty(entity.sNID))
            {
                sSearch = sSearch + @" and A.sNID like '%" + SafeSql(entity.sNID) + @"%' ";
            }
             
            if (!string.IsNullOrEmpty(entity.sNName))
            {
                sSearch = sSearch + @" and A.sNName like '%" + SafeSql(entity.sNName) + @"%' ";
            }
             
            if (!string.IsNullOrEmpty(entity.sNENName))
            {
                sSearch = sSearch + @" and A.sNENName like '%" + SafeSql(entity.sNENName) + @"%' ";
            }
             
            if (!string.IsNullOrEmpty(entity.sIsShow))
            {
                sSearch = sSearch + @" and A.sIsShow like '%" + SafeSql(entity.sIsShow) + @"%' ";
            }
             
            if (!string.IsNullOrEmpty(entity.sNPosition))
            {
                sSearch = sSearch + @" and A.sNPosition like '%" + SafeSql(entity.sNPosition) + @"%' ";
            }
             
            if (!string.IsNullOrEmpty(entity.sNavType))
            {
                sSearch = sSearch + @" and A.sNavType like '%" + SafeSql(entity.sNavType) + @"%' ";
            }
             
            if (!string.IsNullOrEmpty(entity.sCourseID))
            {
                sSearch = sSearch + @" and A.sCourseID like '%" + SafeSql(entity.sCourseID) + @"%' ";
            }
            

            // SkySortInit receives pPage by reference before its sort key and direction are read
            // below.
            SkySortInit(ref pPage);
            // SortClause throws ArgumentException when the sort key is not a plain identifier, so
            // a bad key stops the call before any query runs.
            sSearch = sSearch + SortClause(pPage.sKeyID, pPage.sOrder);
            sSQL = sSQL + sSearch;
            // The finished SQL is stored on pPage as well as run; res.PaginationPage fills pPage,
            // and its return code is what GetList returns.
            pPage.sSQL = sSQL;
            iRet = res.PaginationPage(sSQL, ref pPage);
            return iRet;
        }
        #endregion




        #region 获取实体
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>实体对象</returns>
        public new TB_ExtJPCourseNavigation GetEntityByEntity(TB_ExtJPCourseNavigation entity)
        {
            // Hides the inherited member of the same name and casts the helper's result to the
            // navigation type.
            return (TB_ExtJPCourseNavigation)res.GetEntityByEntity(entity);
        }
        #endregion

        #region 查询实体
        /// <summary>
        /// 查询实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>实体对象</returns>
        public TB_ExtJPCourseNavigation GetEntityByEntitySQL(TB_ExtJPCourseNavigation entity)
        {
            // Matches on sNID alone with no sIsDel condition, so a soft-deleted row can still be
            // returned.
            sSQL = @" Select * from  TB_ExtJPCourseNavigation " +
                @"    Where sNID = '" + SafeSql(entity.sNID) + @"' ";
            return (TB_ExtJPCourseNavigation)res.GetEntityByEntity(entity, sSQL);
        }
        #endregion

        #region 添加
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>0.成功</returns>
        public int AddByEntity(TB_ExtJPCourseNavigation entity)
        {
            return res.AddByEntity(entity);
        }
        #endregion

        #region 修改
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>0.成功</returns>
        public int UpdateByEntity(TB_ExtJPCourseNavigation entity)
        {
            return res.UpdateByEntity(entity);
        }
        #endregion
























        #region 根据分类，获取树
        /// <summary>
        /// 根据分类，获取树
        /// </summary> 
        /// <param name="iType">导航权限设置</param>        
        /// <param name="sIDList">已选授权ID列表</param> 
        /// <param name="sCourseID">课程ID</param>  
        /// <returns></returns>
        public string GetTree(int iType,string sIDList,string sCourseID)
        {
            // Output starts with a dropdown list that sTemp closes at once, and then a second list
            // whose opening tag depends on iType.
            string sRet = "";              

            
            sSQL = @"  select * from TB_ExtJPCourseNavigation where sIsDel=0 and sCourseID='{0}' ";
            sSQL =string.Format( sSQL, SafeSql(sCourseID));
            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt); 
            string sTemp = @" </ul> ";
            sRet = @" <ul class='dropdown-menu' role='menu' aria-labelledby='dropdownMenu' id='myJsTreeData'> " + sTemp;
            string sUl = @" <ul role='menu' aria-labelledby='dropdownMenu'>  ";
            //授权级别 1导航，2页面，3按钮
            if (iType == 1)
            {
               
                sUl = @" <ul role='menu'  id='sNav_0_" + sCourseID + @"' > ";
                
                
                sUl = @" <ul role='menu'>  ";
            }
            // Types 2 and 3 get the same plain list tag; any other value not handled here keeps
            // the default tag set above.
            if (iType == 3)
            {                
                sUl = @" <ul role='menu'  >  ";
            }
             if (iType == 2)
            {                
                sUl = @" <ul role='menu'  >  ";
            }
            sRet += sUl;
            // Only {0} (sNID), {2} (display name), {5} (sTag) and {6} (checkIsHas) appear as
            // format indices; the # sequences are not format syntax, so string.Format leaves them
            // in the text as written.
            string sLi2Base = @" <li id='{0}'  > <a href='#12' onclick=`##changeTP('{0}','##p#p###ul2UL', '##channel#','##linkPath#','##p#p1#');` adress='/####/default.aspx?sID={0}#p#p6#' parentname2='0' > <span class='icon ##channelFirst '></span>  {6}{2} </a> {5}###lasttTagBig<ul id='##p#p###ul2UL' class='dropdown-menu' role='menu' style='display?:none;margin?:10px;-webkit-border-radius:0px !important;-moz-border-radius:0px !important;border-radius:4px !important;box-shadow:0px 0px 0px rgba(0, 0, 0, 0.2) !important;-webkit-box-shadow:0px 0px 0px rgba(0, 0, 0, 0.2) !important;' role='menu' aria-labelledby='##p#p3'><div style='width:##big#x;height:120px; padding:10px 0px 15px 30px;'> ##lasttTag</div></ul></li> ##bigTag ";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                string sTag = "";
                string sTemp2 = "";
                string sName = "";
                sTemp2 = @"  ";
                // Names longer than 20 characters are cut to their first 20, e.g. a 25-character
                // name keeps characters 0–19; icons are appended after the cut, so their markup is
                // never shortened.
                sName = res.UsToolsIsDBNull(dr["sNName"]);
                if (sName.Length > 20)
                {
                    sName = sName.Substring(0, 20);
                }
                // sIsShow "1" adds an open-eye icon and "2" a closed-eye icon; any other value
                // adds no icon.
                if (res.UsToolsIsDBNull(dr["sIsShow"]) == "1")
                {
                    sName+=@"<span class='glyphicon glyphicon-eye-open' style='color: #0094ff;'></span>";
                }
                if (res.UsToolsIsDBNull(dr["sIsShow"]) == "2")
                {
                    sName += @"<span class='glyphicon glyphicon-eye-close' style='color: #0094ff;'></span>";
                }
                
                
                
                
                
                sTemp2 = @"  ";
                sTag = @"  ";

                //授权级别，导航，页面，按钮
                if (iType == 1)
                {
                    sTemp2 = @"  ";
                    // For type 1 the item starts as checkbox markup carrying the row's sNID and
                    // name, but the check below clears it again unless sHasButton is "1".
                    sTag = @"      <div class='pull-left '>
     <div class='cbox'>
      <input type='checkbox' name='Fruit' value='" + res.UsToolsIsDBNull(dr["sNID"]) + @"' id='chkNav' title='" + res.UsToolsIsDBNull(dr["sNName"]) + @"' onclick='NavChange(&quot;" + sCourseID;
                    // Rows without sHasButton "1" lose the checkbox and get an extra open-eye icon
                    // instead.
                    if (res.UsToolsIsDBNull(dr["sHasButton"]) != "1")
                    {
                        sTemp2 = @"  ";
                        sTag = @"  ";

                        sName+=@"<span class='glyphicon glyphicon-eye-open' style='color: #0094ff;'></span>";
                    }
                }
                // Type 3, like every type other than 1, ends with an empty sTag.
                if (iType == 3)
                {
                    sTemp2 = @"  ";
                    sTag = @"  ";
                }
                
                
                string checkIsHas ="style='display:'' '";
                // Normalises the list to "|a|b|" form so the test below matches whole ids only,
                // e.g. id "1" does not match inside "|12|"; repeating this on each row gives the
                // same result, and a null sIDList throws here.
                sIDList = sIDList.Trim(@"|".ToCharArray());
                sIDList = @"|" + sIDList + @"|";
                // Rows whose id is in the selected list get the alternate marker in place of the
                // default style text.
                if ( sIDList.IndexOf(@"|" + res.UsToolsIsDBNull(dr["sNID"]) + @"|") >= 0)
                {
                    checkIsHas =@" sstyle!!display!%";
                }

                string sLi22 = sLi2Base;
                string sLi2 = string.Format(sLi22, res.UsToolsIsDBNull(dr["sNID"]), res.UsToolsIsDBNull(dr["sNURL"]), sName, @" sstyle!!display!%", sTemp2, sTag, checkIsHas);
                // The filled template already opens and closes its own li, and this adds an outer
                // li around it.
                sLi2 = @" <li  >  " + sLi2 + @"  </li> ";
                
                // i is always below Rows.Count, so every item gets a trailing pipe.
                if ((dt.Rows.Count) != i)
                {
                    sLi2 += @"|";
                }

                // Each item is followed by the closing tag held in sTemp.
                sRet = sRet + sLi2 + sTemp;
            }
            sRet += @"  </ul> ";

            return sRet;

        }
        #endregion




         
        #region 通过sID删除导航
        /// <summary>
        /// 通过sID删除导航
        /// </summary>
        /// <param name="sID">导航ID</param> 
        /// <returns>0.成功</returns>
        public int DeleteById(string sID)
        {

            // Removes the row outright instead of setting sIsDel, and returns 0 whatever the
            // outcome.
            sSQL = @" delete from TB_ExtJPCourseNavigation Where  sNID = '" + SafeSql(sID) + @"' ";
            res.ExecuteSQL(sSQL);
            return 0;
        }
        #endregion






         
        #region 批量保存Ajax保存排序【通过sid】
        /// <summary>
        /// 批量保存Ajax保存排序【通过sid】
        /// </summary>
        /// <param name="sPid">父ID</param>
        /// <param name="sIDList">ID列表</param>
        /// <returns>ok</returns>
        public string AjaxSave(string sPid, string sIDList)
        {
            string sRet = "";
            sRet = @" ok ";

            // The position in the pipe-separated list becomes iOrder, e.g. "a|b|c" gives a=1, b=2,
            // c=3, each with sPID set to sPid; skipped entries still use up a position.
            string[] sID = sIDList.Split(@"|".ToCharArray());
            string sSQLALL = "";
            for (int i = 0; i < sID.Length; i++)
            {
                if (sID[i] == @" ok ")
                {
                    continue;
                }
                // An empty segment, such as one left by a trailing pipe, still produces an update
                // that matches sNID ''.
                sSQL = @" Update TB_ExtJPCourseNavigation Set sPID='" + SafeSql(sPid) + @"',iOrder='" + (i + 1) + @"' " +
                      @" Where  sNID = '" + SafeSql(sID[i]) + @"' ";
                sSQLALL += sSQL + ";";
                if (Us.FrameWork.DbTools.DbType == @" ok ")
                {
                    res.ExecuteSQL(sSQL);
                }
            }
            // All updates are joined with ";" and sent as one batch after the loop.
            res.ExecuteSQL(sSQLALL);

            return sRet;
        }

        #endregion






        #region 根据分类，获取树【搜索】
        /// <summary>
        /// 根据分类，获取树【搜索】
        /// </summary> 
        /// <param name="iType">导航权限设置</param>        
        /// <param name="sIDList">已选授权ID列表</param> 
        /// <param name="sCourseID">课程ID</param>  
        /// <returns></returns>
        public string GetTreeSelect(string iType, string sIDList, string sCourseID)
        {
            // Normalised once here rather than per row, e.g. "a|b" becomes "|a|b|" and then
            // "|a|b||" after the extra pipe below, which does not change whole-id matches.
            sIDList = sIDList.Trim(@"|".ToCharArray());
            sIDList = @"|" + sIDList + @"|";
            string sRet = "";              

            sIDList += @"|";

            
            sSQL = @"  select * from TB_ExtJPCourseNavigation where sIsDel=0 and sCourseID='{0}' ";
            sSQL = string.Format(sSQL, SafeSql(sCourseID));
            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);
            string sTemp = @" </ul> ";
            sRet = @" <ul class='dropdown-menu' role='menu' aria-labelledby='dropdownMenu' id='myJsTreeData'> " + sTemp;            
            
            string sUl = @"style='display:'' '";

            // Root item template filled through Replace: id "0", link "#12", the course id as its
            // label, and an empty child slot.
            string channelSSL1 = @"<li id='##sID' role='presentation' isParent='0'> <a role='menuitem' tabindex='-1' href='##huref' adress='/####/default.aspx?sID=##sID#p#p6#' parentname2='0' ><span class='icon ##channelFirst '></span><span>##nou##sName</span></a> ##li </li>";
            // The root gets the alternate marker when id 0 is among the selected ids.
            if (sIDList.IndexOf(@"|0|") >= 0)
            {
                sUl = @" sstyle!!display!%";
            }
            channelSSL1 = channelSSL1.Replace(@"##nou", sUl).Replace(@"##sID", "0").Replace(@"##huref", "#12").Replace(@"##sName", sCourseID).Replace(@"##li", "");

            sRet += channelSSL1;
            
            string sLi2Base = @" <li id='{0}'  > <a href='#12' onclick=`##changeTP('{0}','##p#p###ul2UL', '##channel#','##linkPath#','##p#p1#');` adress='/####/default.aspx?sID={0}#p#p6#' parentname2='0' > <span class='icon ##channelFirst '></span>  {6}{2}</a> {5}###lasttTagBig<ul id='##p#p###ul2UL' class='dropdown-menu' role='menu' style='display?:none;margin?:10px;-webkit-border-radius:0px !important;-moz-border-radius:0px !important;border-radius:4px !important;box-shadow:0px 0px 0px rgba(0, 0, 0, 0.2) !important;-webkit-box-shadow:0px 0px 0px rgba(0, 0, 0, 0.2) !important;' role='menu' aria-labelledby='##p#p3'><div style='width:##big#x;height:120px; padding:10px 0px 15px 30px;'> ##lasttTag</div></ul></li> ##bigTag ";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                string sTag = "";
                string sTemp2 = "";
                string sName = "";
                sTemp2 = @"  ";
                sName = res.UsToolsIsDBNull(dr["sNName"]);
                // The search tree cuts names at 10 characters instead of 20.
                if (sName.Length > 10)
                {
                    sName = sName.Substring(0, 10);
                }
                if (res.UsToolsIsDBNull(dr["sIsShow"]) == "1")
                {
                    sName += @"<span class='glyphicon glyphicon-eye-open' style='color: #0094ff;'></span>";
                }
                if (res.UsToolsIsDBNull(dr["sIsShow"]) == "2")
                {
                    
                    sName += @"<span class='glyphicon glyphicon-eye-close' style='color: #0094ff;'></span>";
                }
                


                string checkIsHas ="style='display:'' '";
                // Uses the list normalised at the top, with the same whole-id match as GetTree.
                if ( sIDList.IndexOf(@"|" + res.UsToolsIsDBNull(dr["sNID"]) + @"|") >= 0)
                {
                    checkIsHas =@" sstyle!!display!%";
                }
                string sLi22 = sLi2Base;
                // Uses the same template layout as GetTree, so only indices 0, 2, 5 and 6 appear
                // in the output.
                string sLi2 = string.Format(sLi22, res.UsToolsIsDBNull(dr["sNID"]), res.UsToolsIsDBNull(dr["sNURL"]), sName, @" sstyle!!display!%", sTemp2, sTag, checkIsHas, res.UsToolsIsDBNull(dr["sNID"]));


                sLi2 = @" <li  >  " + sLi2 + @"  </li> ";
                
                if ((dt.Rows.Count) != i)
                {
                    sLi2 += @"|";
                }

                sRet = sRet + sLi2 + sTemp;
            }
            sRet += @"  </ul> ";

            return sRet;

        }
        #endregion


        #region 得到课程地图导航的首页导航
        /// <summary>
        /// 得到导航表里面的所有的首页导航
        /// </summary>
        /// <param name="sCourseID">课程ID</param>
        /// <returns></returns>
        public DataTable JPGGetTopUrl(string sCourseID)
        {
            DataTable dt = new DataTable();
            // Returns the course's non-deleted rows with sNavType 1, sorted by iOrder ascending;
            // with no matches the table is empty.
            sSQL = @"  select * from TB_ExtJPCourseNavigation where sIsDel=0 and sNavType=1 and sCourseID='"+SafeSql(sCourseID)+@"'  order by iOrder asc ";
            res.ExecuteSQL(sSQL, ref dt);
            return dt; 
        }
        #endregion

        #region 查询导航实体【添加课程】
        /// <summary>
        /// 查询导航实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>实体对象</returns>
        public TB_ExtJPCourseNavigation GetEntityByEntitySQLCID(TB_ExtJPCourseNavigation entity)
        {
            sSQL = @" Select * from  TB_ExtJPCourseNavigation " +
                @"    Where sNID = '" + SafeSql(entity.sNID) + @"' ";
            // When sIsDel is given, the query ignores sNID and selects every row with that flag
            // sorted by iOrder, so res.GetEntityByEntity receives a query that can match many
            // rows.
            if (!string.IsNullOrEmpty(entity.sIsDel))
            {
                sSQL = @" select * from TB_ExtJPCourseNavigation Where sIsDel='" + SafeSql(entity.sIsDel) + @"'  order by iOrder asc ";
            }
            else
            {
                // Otherwise only a non-deleted row with the given sNID is looked up.
                sSQL = @" select * from TB_ExtJPCourseNavigation Where sIsDel='0' and sNID='" + SafeSql(entity.sNID) + @"'  order by iOrder asc ";
            }
            return (TB_ExtJPCourseNavigation)res.GetEntityByEntity(entity, sSQL);
        }
        #endregion

        #region SQL文本转义
        /// <summary>
        /// SQL文本转义（单引号）
        /// </summary>
        /// <param name="sValue">值</param>
        /// <returns>转义后的值</returns>
        private static string SafeSql(string sValue)
        {
            // Doubles each single quote so the value stays inside one quoted SQL literal, e.g.
            // O'Neil becomes O''Neil; null is returned as null, and concatenating null adds
            // nothing, so the literal becomes ''.
            if (sValue == null)
            {
                return null;
            }
            return sValue.Replace("'", "''");
        }
        #endregion

        #region 排序子句
        /// <summary>
        /// 排序子句（列名须为标识符，方向为 asc/desc）
        /// </summary>
        /// <param name="sKeyID">排序列</param>
        /// <param name="sOrder">排序方向</param>
        /// <returns>排序子句</returns>
        private static string SortClause(string sKeyID, string sOrder)
        {
            // The column name must be non-empty letters, digits or underscores;
            // char.IsLetterOrDigit also accepts non-ASCII letters, and anything else throws
            // ArgumentException.
            if (string.IsNullOrEmpty(sKeyID) || !sKeyID.All(c => char.IsLetterOrDigit(c) || c == '_'))
            {
                throw new ArgumentException("sKeyID");
            }
            // Any direction other than asc or desc, in any case, becomes empty so the database
            // default applies, e.g. ("iOrder", " DESC ") gives " order by A.iOrder DESC".
            string sDir = sOrder == null ? "" : sOrder.Trim();
            if (!string.Equals(sDir, "asc", StringComparison.OrdinalIgnoreCase) && !string.Equals(sDir, "desc", StringComparison.OrdinalIgnoreCase))
            {
                sDir = "";
            }
            return @" order by A." + sKeyID + " " + sDir;
        }
        #endregion
        
        
    }
}
