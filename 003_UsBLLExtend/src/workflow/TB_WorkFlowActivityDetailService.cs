/*
 * Serves TB_WorkFlowActivityDetail rows, which link a flow and a form to role ids, through the
 * inherited res data object. GetList pages the raw rows with exact-match filters and the page's
 * sort settings. GetListForShow instead groups rows by flow and form and builds a list of role
 * names from AppRole for each group, sorted by sFlowID descending. Both rebuild the inherited sSQL
 * and sSearch members, save the final text to pPage.sSQL and page it with res.PaginationPage. Add,
 * update and single reads go straight to res.
 */
using System;
using Us.FrameWork;
using Us.Entity.Extend;



namespace Us.BLL.Extend.workflow
{
    public class TB_WorkFlowActivityDetailService : BaseService, IService<TB_WorkFlowActivityDetail>
    {

        /// <summary>
        /// 获取列表信息
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="pPage">分页结构对象</param>
        /// <returns>状态 0成功 -1失败 -2没有找到</returns>
        public int GetList(TB_WorkFlowActivityDetail entity, ref PaginationPage pPage)
        {
            int nReturn = 0;
            sSQL = string.Format(@" /******  {0}.GetList() 获取列表信息   ******/ ", entity.GetType().Name);
            //--WHERE 1=1 无意义，主要是为了方便程序接下来，无限制拼接需要的条件
            sSQL = @"SELECT * FROM TB_WorkFlowActivityDetail WHERE 1=1 ";
            // Cleared per call. Each non-empty field below becomes one AND line, so an entity with
            // no fields set lists every row.
            sSearch = "";

            if (!string.IsNullOrEmpty(entity.sFlowID))
            {
                sSearch += "AND sFlowID = N'" + SafeSql(entity.sFlowID) + "'" + "\r\n";
            }
            if (!string.IsNullOrEmpty(entity.sFormID))
            {
                sSearch += "AND sFormID = '" + SafeSql(entity.sFormID) + "'" + "\r\n";
            }
            if (!string.IsNullOrEmpty(entity.sFormName))
            {
                sSearch += "AND sFormName = '" + SafeSql(entity.sFormName) + "'" + "\r\n";
            }
            if (!string.IsNullOrEmpty(entity.sFDetailID))
            {
                sSearch += "AND sFDetailID = N'" + SafeSql(entity.sFDetailID) + "'" + "\r\n";
            }
            if (!string.IsNullOrEmpty(entity.sFDetailName))
            {
                sSearch += "AND sFDetailName = N'" + SafeSql(entity.sFDetailName) + "'" + "\r\n";
            }
            if (!string.IsNullOrEmpty(entity.sRoleID))
            {
                sSearch += "AND sRoleID = '" + SafeSql(entity.sRoleID) + "'" + "\r\n";
            }
            // SkySortInit runs before pPage.sKeyID and pPage.sOrder are read into the ORDER BY,
            // which must come after the conditions.
            SkySortInit(ref pPage);
            this.sSearch = this.sSearch + "ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL = sSQL + sSearch;

            //--打包传出参数
            pPage.sSQL = sSQL;
            //--执行SQL语句
            nReturn = res.PaginationPage(sSQL, ref pPage);

            return nReturn;
        }

        /// <summary>
        /// 根据实体类，获得实体类信息
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>实体类，如果出错，已.Error()</returns>
        public TB_WorkFlowActivityDetail GetEntityByEntity(TB_WorkFlowActivityDetail entity)
        {
            //--最简单的拼接方式，不多绕弯了
            return res.GetEntityByEntity(entity) as TB_WorkFlowActivityDetail;
        }

        /// <summary>
        /// 根据实体类，自定义SQL,获得实体类信息
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>实体类，如果出错，已.Error()</returns>
        public TB_WorkFlowActivityDetail GetEntityByEntitySQL(TB_WorkFlowActivityDetail entity)
        {
            // Makes the same call as GetEntityByEntity with no custom SQL, so both methods return
            // the same entity or null from the as cast.
            return res.GetEntityByEntity(entity) as TB_WorkFlowActivityDetail;
        }

        /// <summary>
        /// 根据实体类执行添加
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>状态 0成功 -1失败 -2没有找到</returns>
        public int AddByEntity(TB_WorkFlowActivityDetail entity)
        {
            return res.AddByEntity(entity);
        }

        /// <summary>
        /// 根据实体类，执行更新
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>状态 0成功 -1失败 -2没有找到</returns>
        public int UpdateByEntity(TB_WorkFlowActivityDetail entity)
        {
            return res.UpdateByEntity(entity);
        }

        /// <summary>
        /// 获取列表信息
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="pPage">分页结构对象</param>
        /// <returns>状态 0成功 -1失败 -2没有找到</returns>
        public int GetListForShow(TB_WorkFlowActivityDetail entity, ref PaginationPage pPage)
        {
            int nReturn = 0;
            sSQL = string.Format(@" /******  {0}.GetList() 获取列表信息   ******/ ", entity.GetType().Name);
            // For each flow and form group, count(DISTINCT sRoleID) counts the group's roles. When
            // there is more than one, FOR XML PATH('') joins each distinct '，'+sRoleName into one
            // string and STUFF(...,1,1,'') removes the first character, so roles A and B give
            // '，A，B' and then 'A，B'. With one role, the else branch runs the same join without
            // STUFF. CONVERT to VARCHAR(100) cuts longer lists at 100 characters. MAX(sFormName)
            // is needed because sFormName is not in the GROUP BY.
            sSQL = @"SELECT   db.sFlowID, 
                              db.sFormID,
                              CONVERT(VARCHAR(100), 
                                     (SELECT case when count(DISTINCT sRoleID)>1 then STUFF((SELECT distinct '，' + r.sRoleName FROM TB_WorkFlowActivityDetail a, 
                                                                                                                          [AppRole] AS r 
                                                                                        WHERE a.sRoleID = r.sRoleID 
                                                                                              AND db.sFormID = a.sFormID
                                                                                              AND db.sFlowID = a.sFlowID
                                                                                              FOR XML PATH('')), 1, 1, '')
                                            else (SELECT distinct '，' + r.sRoleName FROM TB_WorkFlowActivityDetail a, 
                                                                                                                          [AppRole] AS r 
                                                                                        WHERE a.sRoleID = r.sRoleID 
                                                                                              AND db.sFormID = a.sFormID
                                                                                              AND db.sFlowID = a.sFlowID)
                                                                                        end
                                     )
                              ) AS sRoleNames,
                              MAX(db.sFormName) AS sFormName
              FROM TB_WorkFlowActivityDetail AS db
              WHERE 1=1 ";
            // Only sFlowID and sFormID filter this view. They sit between WHERE 1=1 and the GROUP
            // BY, so they limit rows before grouping.
            sSearch = "";

            if (!string.IsNullOrEmpty(entity.sFlowID))
            {
                sSearch += "AND db.sFlowID = N'" + SafeSql(entity.sFlowID) + "'" + "\r\n";
            }
            if (!string.IsNullOrEmpty(entity.sFormID))
            {
                sSearch += "AND db.sFormID = '" + SafeSql(entity.sFormID) + "'" + "\r\n";
            }
            // GROUP BY has to follow the conditions, and one row comes back per form and flow
            // pair. The order is fixed to sFlowID descending and SkySortInit is not called, so the
            // sort settings on pPage do not apply.
            this.sSearch = this.sSearch + "GROUP BY db.sFormID, db.sFlowID ORDER BY sFlowID DESC";
            sSQL = sSQL + sSearch;

            //--打包传出参数
            pPage.sSQL = sSQL;
            //--执行SQL语句
            nReturn = res.PaginationPage(sSQL, ref pPage);
            return nReturn;
        }

        private static string SafeSql(string value)
        {
            // Doubling quotes keeps each value inside its literal; null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
