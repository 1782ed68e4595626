/*
 * Handles TB_ExtGoodStudent rows and also looks up SkyStudent records, with the inherited res
 * object running all SQL. GetList joins each good-student row to its SkyStudent row to add gender,
 * grade, major, class and user name columns, and sorts by the page's sort settings. GetListWF
 * reads the table alone, with more filters and a fixed newest-first order. Both rebuild the
 * inherited sSQL and sSearch members from scratch, copy the final text to pPage.sSQL and page it
 * through res.PaginationPage. Each filter value passes through SafeSql before it is spliced into
 * the SQL.
 */
using System;
using Us.FrameWork;
using Us.Entity.Extend;



namespace Us.BLL.Extend.workflow
{
    public class TB_ExtGoodStudentService : BaseService, IService<TB_ExtGoodStudent>
    {
        /// <summary>
        /// 获取列表信息
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="pPage">分页结构对象</param>
        /// <returns>状态 0成功 -1失败 -2没有找到</returns>
        public int GetList(TB_ExtGoodStudent entity, ref PaginationPage pPage)
        {
            int nReturn = 0;
            sSQL = string.Format(@" /******  {0}.GetList() 获取列表信息   ******/ ", entity.GetType().Name);
            // Cleared first so each call starts with no conditions; fields left null or empty add
            // no filter.
            sSearch = "";
            // The LEFT JOIN keeps good-student rows that have no matching SkyStudent, and their
            // stu columns come back null. If one sUserID matches several SkyStudent rows, the tb
            // row appears once per match. Conditions below are qualified with tb. because both
            // tables carry sUserID and sUserName.
            sSQL = @"SELECT tb.*,stu.sGender,stu.sGrade,stu.sMajor,stu.sClass,stu.sUserName
	                    FROM TB_ExtGoodStudent as tb LEFT JOIN SkyStudent as stu 
	                    ON tb.sUserID = stu.sUserID WHERE 1=1 ";
            if (!string.IsNullOrEmpty(entity.sSkyDID))
            {
                sSearch += "AND tb.sSkyDID = N'" + SafeSql(entity.sSkyDID) + "'" + "\r\n";
            }
            if (!string.IsNullOrEmpty(entity.sSkyPID))
            {
                sSearch += "AND tb.sSkyPID = N'" + SafeSql(entity.sSkyPID) + "'" + "\r\n";
            }
            if (!string.IsNullOrEmpty(entity.sSkyCID))
            {
                sSearch += "AND tb.sSkyCID = N'" + SafeSql(entity.sSkyCID) + "'" + "\r\n";
            }
            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                sSearch += "AND tb.sUserID = N'" + SafeSql(entity.sUserID) + "'" + "\r\n";
            }
            if (!string.IsNullOrEmpty(entity.sUserName))
            {
                // LIKE with % on both sides matches any name that contains the value, so Li
                // matches both Li and Lin. SafeSql only doubles quotes, so a % or _ in the name
                // still acts as a wildcard.
                sSearch += "AND tb.sUserName Like '%" + SafeSql(entity.sUserName) + "%'" + "\r\n";
            }
            if (!string.IsNullOrEmpty(entity.sWFState))
            {
                sSearch += "AND tb.sWFState = N'" + SafeSql(entity.sWFState) + "'" + "\r\n";
            }
            // The sort is appended after all conditions because ORDER BY must follow the WHERE
            // clause in the SQL text.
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
        public TB_ExtGoodStudent GetEntityByEntity(TB_ExtGoodStudent entity)
        {
            //--最简单的拼接方式，不多绕弯了
            return res.GetEntityByEntity(entity) as TB_ExtGoodStudent;
        }

        /// <summary>
        /// 根据实体类，自定义SQL,获得实体类信息
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>实体类，如果出错，已.Error()</returns>
        public TB_ExtGoodStudent GetEntityByEntitySQL(TB_ExtGoodStudent entity)
        {
            // Makes the same res.GetEntityByEntity call as GetEntityByEntity with no SQL of its
            // own, so both methods return the same result.
            return res.GetEntityByEntity(entity) as TB_ExtGoodStudent;
        }

        /// <summary>
        /// 根据实体类执行添加
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>状态 0成功 -1失败 -2没有找到</returns>
        public int AddByEntity(TB_ExtGoodStudent entity)
        {
            return res.AddByEntity(entity);
        }

        /// <summary>
        /// 根据实体类，执行更新
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>状态 0成功 -1失败 -2没有找到</returns>
        public int UpdateByEntity(TB_ExtGoodStudent entity)
        {
            return res.UpdateByEntity(entity);
        }

        /// <summary>
        /// 根据实体类，自定义SQL,获得实体类信息
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>实体类，如果出错，已.Error()</returns>
        public SkyStudent GetEntityByEntitySQL(SkyStudent entity)
        {
            // Overload resolution picks this method when a SkyStudent is passed. It reads the
            // student by sUserID with this custom SELECT, and the as cast yields null if res
            // returns something that is not a SkyStudent.
            sSQL = @"SELECT * FROM SkyStudent WHERE sUserID='" + SafeSql(entity.sUserID)+"';";
            return res.GetEntityByEntity(entity,sSQL) as SkyStudent;
        }

        /// <summary>
        /// 获取列表信息
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="pPage">分页结构对象</param>
        /// <returns>状态 0成功 -1失败 -2没有找到</returns>
        public int GetListWF(TB_ExtGoodStudent entity, ref PaginationPage pPage)
        {
            int nReturn = 0;
            sSQL = string.Format(@" /******  {0}.GetList() 获取列表信息   ******/ ", entity.GetType().Name);
            sSearch = "";
            sSQL = @"SELECT * FROM TB_ExtGoodStudent 
                    WHERE 1=1 ";
            if (!string.IsNullOrEmpty(entity.sSkyDID))
            {
                sSearch += "AND sSkyDID = N'" + SafeSql(entity.sSkyDID) + "'" + "\r\n";
            }
            if (!string.IsNullOrEmpty(entity.sSkyPID))
            {
                sSearch += "AND sSkyPID = N'" + SafeSql(entity.sSkyPID) + "'" + "\r\n";
            }
            if (!string.IsNullOrEmpty(entity.sSkyCID))
            {
                sSearch += "AND sSkyCID = N'" + SafeSql(entity.sSkyCID) + "'" + "\r\n";
            }
            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                sSearch += "AND sUserID = N'" + SafeSql(entity.sUserID) + "'" + "\r\n";
            }
            if (!string.IsNullOrEmpty(entity.sUserName))
            {
                sSearch += "AND sUserName Like '%" + SafeSql(entity.sUserName) + "%'" + "\r\n";
            }
            if (!string.IsNullOrEmpty(entity.sWFState))
            {
                sSearch += "AND sWFState = N'" + SafeSql(entity.sWFState) + "'" + "\r\n";
            }
            if (!string.IsNullOrEmpty(entity.sWFState))
            {
                sSearch += "AND sWFState = N'" + SafeSql(entity.sWFState) + "'" + "\r\n";
            }
            if (!string.IsNullOrEmpty(entity.sCreateBy))
            {
                sSearch += "AND sCreateBy = N'" + SafeSql(entity.sCreateBy) + "'" + "\r\n";
            }
            if (!string.IsNullOrEmpty(entity.sUpdateBy))
            {
                sSearch += "AND sUpdateBy = N'" + SafeSql(entity.sUpdateBy) + "'" + "\r\n";
            }
            // The order is fixed to newest dCreateDate first and SkySortInit is not called, so any
            // sort column or direction set on pPage has no effect here.
            sSearch += "ORDER BY dCreateDate DESC";
            sSQL = sSQL + sSearch;

            //--打包传出参数
            pPage.sSQL = sSQL;
            //--执行SQL语句
            nReturn = res.PaginationPage(sSQL, ref pPage);

            return nReturn;
        }

        /// <summary>
        /// Each service class keeps its own private copy of this quote doubling. A value such as
        /// it's becomes it''s, and null stays null.
        /// </summary>
        private static string SafeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
