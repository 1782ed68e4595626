/*
 * Reads and writes TB_ExtResources rows through the inherited res data object, which runs every
 * query, insert and update. GetList builds a filtered, sorted SELECT in the inherited sSQL and
 * sSearch members, saves the final text on the page object and hands it to res.PaginationPage.
 * GetEntityByEntitySQL writes its own lookup by sREnglish. String values reach the SQL text only
 * after SafeSql doubles their single quotes.
 */
using System;
using Us.FrameWork;
using Us.Entity.Extend;

namespace Us.BLL.Extend.extjpcourse
{
    public class TB_ExtResourcesService : BaseService, IService<TB_ExtResources>
    {
        /// <summary>
        /// 获取列表信息
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="pPage">分页结构对象</param>
        /// <returns>状态 0成功 -1失败 -2没有找到</returns>
        public int GetList(TB_ExtResources entity, ref PaginationPage pPage)
        {
            int nReturn = 0;
            sSQL = string.Format(@" /******  {0}.GetList() 获取列表信息   ******/ ", entity.GetType().Name);
            //--WHERE 1=1 无意义，主要是为了方便程序接下来，无限制拼接需要的条件
            sSQL = @"    SELECT * FROM TB_ExtResources WHERE 1=1  ";
            // sSearch is cleared on each call so conditions from an earlier query on this instance
            // do not carry over. Each filter below adds one "AND ..." line, and a null or empty
            // field adds nothing, so an entity with both names empty lists the whole table.
            sSearch = "";

            if(!string.IsNullOrEmpty(entity.sRName))
            {
                sSearch += "AND sRName = N'" + SafeSql(entity.sRName) + "'" + "\r\n";
            }
            if(!string.IsNullOrEmpty(entity.sREnglish))
            {
                sSearch += "AND sREnglish = N'" + SafeSql(entity.sREnglish) + "'" + "\r\n";
            }
            // SkySortInit runs before pPage.sKeyID and pPage.sOrder are read, so the ORDER BY uses
            // whatever sort column and direction the page holds after that call.
            SkySortInit(ref pPage);
            this.sSearch = this.sSearch + "ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL = sSQL + sSearch ;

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
        public TB_ExtResources GetEntityByEntity(TB_ExtResources entity)
        {
            //--最简单的拼接方式，不多绕弯了
            return res.GetEntityByEntity(entity) as TB_ExtResources;
        }

        /// <summary>
        /// 根据实体类，自定义SQL,获得实体类信息
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>实体类，如果出错，已.Error()</returns>
        public TB_ExtResources GetEntityByEntitySQL(TB_ExtResources entity)
        {
            //--自定义SQL语句
            sSQL = @"SELECT * FROM TB_ExtResources WHERE sREnglish='" + SafeSql(entity.sREnglish) + "';";
            // Only sREnglish goes into this query; other fields of entity play no part. Passing
            // sSQL makes res run this text, and the as cast yields null if the result is not a
            // TB_ExtResources.
            return res.GetEntityByEntity(entity,sSQL) as TB_ExtResources;
        }

        /// <summary>
        /// 根据实体类执行添加
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>状态 0成功 -1失败 -2没有找到</returns>
        public int AddByEntity(TB_ExtResources entity)
        {
            return res.AddByEntity(entity);
        }

        /// <summary>
        /// 根据实体类，执行更新
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>状态 0成功 -1失败 -2没有找到</returns>
        public int UpdateByEntity(TB_ExtResources entity)
        {
            return res.UpdateByEntity(entity);
        }

        private static string SafeSql(string value)
        {
            // Doubling quotes keeps a value inside its quoted literal: O'Neil becomes O''Neil,
            // which the database reads back as O'Neil. A null value passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
