/*
 * Serves a workflow application table. It lists rows with caller-controlled filters and sort, and
 * gives a pending list with fixed state conditions and ordering. It also does single-row reads,
 * inserts and updates through the inherited res object, plus lookups into a user table, a fault
 * and step join, and a detail list table. The listing methods build SQL text in the instance
 * fields sSQL and sSearch, record it on pPage.sSQL and return the count res gives after paging.
 * The other lookups run their query directly and return a DataTable or a string. Each value placed
 * inside a quoted literal has its single quotes doubled first.
 */
using System;
using System.Text.RegularExpressions;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using System.Data;
using Us.Entity.Extend;
using Us.DAL;

namespace Us.BLL.Extend.workflow
{
    public class TB_WorkFlowGeneralOneService : BaseService, IService<TB_WorkFlowGeneralOne>
    {
        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetList(TB_WorkFlowGeneralOne entity, ref PaginationPage pPage)
        {
            int iCount = 0;
            sSQL = "select top 0 * from " + entity.GetType().Name + " (nolock) where 1 =1";
            sSearch = "";
            // Unlike the other listing services, this selects every column; filters follow where
            // 1=1 so each can start with and.
            sSQL = "select * from TB_WorkFlowGeneralOne (nolock) where 1=1";
            // The name, title, phone, flow and state filters are contains matches; a null or empty
            // property adds nothing.
            if (!string.IsNullOrEmpty(entity.sUserTitle))
            {
                sSearch += " and sUserTitle like '%" + entity.sUserTitle.Replace("'", "''") + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sUserTel))
            {
                sSearch += " and sUserTel like '%" + entity.sUserTel.Replace("'", "''") + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sUserName))
            {
                sSearch += " and sUserName like '%" + entity.sUserName.Replace("'", "''") + "%' ";
            }
            // GOType and CreateBy must match exactly as quoted strings, unlike the like filters.
            if (!string.IsNullOrEmpty(entity.sGOType))
            {
                sSearch += " and sGOType ='" + entity.sGOType.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(entity.sFlowID))
            {
                sSearch += " and sFlowID like '%" + entity.sFlowID.Replace("'", "''") + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sCreateBy))
            {
                sSearch += " and sCreateBy ='" + entity.sCreateBy.Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(entity.sWFState))
            {
                sSearch += " and sWFState like '%" + entity.sWFState.Replace("'", "''") + "%' ";
            }
            SkySortInit(ref pPage);
            // The caller's sort is cleaned to word characters and dots for the key and to letters
            // for the direction, so sKeyID createTime plus sOrder desc yields order by createTime
            // desc.
            sSearch += " order by " + Regex.Replace(pPage.sKeyID ?? "", @"[^\w\.]", "") + " " + Regex.Replace(pPage.sOrder ?? "", "[^A-Za-z]", "");
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            iCount = res.PaginationPage(sSQL, ref pPage);
            return iCount;
        }
        /// <summary>
        /// 实体
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public TB_WorkFlowGeneralOne GetEntityByEntity(TB_WorkFlowGeneralOne entity)
        {
            return (TB_WorkFlowGeneralOne)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 实体
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public TB_WorkFlowGeneralOne GetEntityByEntitySQL(TB_WorkFlowGeneralOne entity)
        {
            return (TB_WorkFlowGeneralOne)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 增
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int AddByEntity(TB_WorkFlowGeneralOne entity)
        {
            return res.AddByEntity(entity);
        }
        /// <summary>
        /// 改
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int UpdateByEntity(TB_WorkFlowGeneralOne entity)
        {
            return res.UpdateByEntity(entity);
        }

        /// <summary>
        /// 待办列表
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetListWF(TB_WorkFlowGeneralOne entity, ref PaginationPage pPage)
        {
            int iCount = 0;
            sSQL = "select top 0 * from " + entity.GetType().Name + " (nolock) where 1 =1";
            sSearch = "";
            // Reads the same table under the alias WFInfo, and the filters below use its plain
            // column names such as UserTitle and lUserID rather than the s-prefixed property
            // names.
            sSQL = "select WFInfo.UserName,WFInfo.lUserID,WFInfo.UserTitle,WFInfo.UserTel,WFInfo.sFlowID,WFInfo.lID,WFInfo.skyCID,WFInfo.sWFState,WFInfo.createBy,WFInfo.createTime,WFInfo.isDel,WFInfo.skyDID,WFInfo.sGOType from TB_WorkFlowGeneralOne(NOLOCK) WFInfo where 1=1";
            if (!string.IsNullOrEmpty(entity.sUserTitle))
            {
                sSearch += " and UserTitle like '%" + entity.sUserTitle.Replace("'", "''") + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sUserTel))
            {
                sSearch += " and UserTel like '%" + entity.sUserTel.Replace("'", "''") + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sFlowID))
            {
                sSearch += " and sFlowID like '%" + entity.sFlowID.Replace("'", "''") + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sWFState))
            {
                sSearch += " and sWFState like '%" + entity.sWFState.Replace("'", "''") + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                // The user filter is an exact match on lUserID, while skyDID and skyCID below use
                // contains matches.
                sSearch += " and lUserID='" + entity.sUserID.Replace("'", "''") + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sUserName))
            {
                sSearch += " and UserName like '%" + entity.sUserName.Replace("'", "''") + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyDID))
            {
                sSearch += " and skyDID like '%" + entity.sSkyDID.Replace("'", "''") + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyCID))
            {
                sSearch += " and skyCID like '%" + entity.sSkyCID.Replace("'", "''") + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sWFState))
            {
                sSearch += " and sWFState like '%" + entity.sWFState.Replace("'", "''") + "%' ";
            }
            if (!string.IsNullOrEmpty(entity.sIsDel))
            {
                // isDel and createBy require exact equality with the given text.
                sSearch += " and isDel ='" + entity.sIsDel.Replace("'", "''") + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sCreateBy))
            {
                sSearch += " and createBy ='" + entity.sCreateBy.Replace("'", "''") + "'";
            }
            // These conditions are always added: rows whose sStatus is 4 or 5 are left out, and
            // only rows with sFDetailNameState equal to '待处理' remain. The order is fixed as well,
            // sintroduceWays then createTime, both descending. SkySortInit is not called, so
            // pPage's sort fields have no effect here.
            sSearch += " and WFInfo.sStatus not in (4,5) and WFInfo.sFDetailNameState='待处理' order by sintroduceWays desc,createTime desc";

            sSQL += sSearch;
            pPage.sSQL = sSQL;
            // pPage.sSQL holds the full text before paging, and the count from res is returned.
            iCount = res.PaginationPage(sSQL, ref pPage);
            return iCount;
        }

        /// <summary>
        /// 根据userId查询学员信息
        /// </summary>
        /// <param name="sUserID"></param>
        /// <returns></returns>
        public DataTable GetStudentByUserID(string sUserID)
        {
            // Returns UserName, Title, mobileTel and email from jUser for the exact lID; a null ID
            // is read as empty text, and quotes are doubled.
            sSQL = "select UserName,Title,mobileTel,email from jUser (nolock) where lID='" + (sUserID ?? "").Replace("'", "''") + "'";
            DataTable dt = new DataTable();
            // The table is passed by ref, so ExecuteSQL can fill it or replace it; whichever table
            // the reference holds afterwards is returned.
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }
        /// <summary>
        /// 我的报名列表
        /// </summary>
        /// <param name="sID">存储ID</param>
        /// <returns></returns>
        public DataTable GetWorkFlowInfoByID(string sID)
        {
            // Looks up one record by lID with two left joins, so the record's row is kept even
            // when no fault or step matches. The step table, aliased Plan, supplies the values
            // returned under the names sFlowID and sWFState, which come back null when no step row
            // matches.
            sSQL = "select WFInfo.UserName,WFInfo.lUserID,WFInfo.UserTitle,WFInfo.UserTel,Plan.faultName as sFlowID,WFInfo.lID,WFInfo.skyCID,Plan.stepName as sWFState,WFInfo.createBy,WFInfo.createTime,WFInfo.isDel,WFInfo.skyDID,WFInfo.sGOType from TB_WorkFlowGeneralOne(NOLOCK) WFInfo left join wfFault(NOLOCK) Flow on WFInfo.sFlowID=Flow.faultID left join wfStep(NOLOCK) Plan on WFInfo.sWFState=Plan.stepID where WFInfo.lID='" + (sID ?? "").Replace("'", "''") + "'";
            DataTable dt = new DataTable();
            res.ExecuteSQL(sSQL, ref dt);
            return dt;
        }

        /// <summary>
        /// 获取专业名称
        /// </summary>
        /// <param name="sID"></param>
        /// <returns></returns>
        public string GetSkyProfessionalByID(string sID)
        {
            sSQL = "select mk from tm_skylistdetail(NOLOCK) where uid='" + (sID ?? "").Replace("'", "''") + "'";
            // The mk column of the matching tm_skylistdetail row is returned as whatever string
            // ExecuteSQLScalar gives back.
            return res.ExecuteSQLScalar(sSQL);
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public TB_WorkFlowGeneralOneService()
        {

        }
    }
}
