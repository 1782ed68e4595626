/*
 * Lists, fetches, adds and updates workflow records for the TB_WorkFlowGeneral table by handing
 * work to the inherited res object. The two list methods build SQL in the inherited sSQL and
 * sSearch fields. Each query has an outer select that tags every row with the entity's type name,
 * and a subquery that joins in department and user names. Optional LIKE filters and an ORDER BY
 * follow. SkySortInit must run before pPage.sKeyID and pPage.sOrder are read, and the finished SQL
 * is stored on pPage before res.PaginationPage runs it.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using System.Xml.Schema;
using System.Data.SqlClient;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.Entity;
using Us.Entity.Extend;

namespace Us.BLL.Extend.workflow
{
	public class TB_WorkFlowGeneralService : BaseService, IService<TB_WorkFlowGeneral>           
	{


		public int GetList(TB_WorkFlowGeneral entity, ref PaginationPage pPage)
		{

			int iRtnValue = 0;
			// sSearch is reset here because it is an instance field; without this, filters from an
			// earlier call on the same service would be appended again.
			sSQL = @"select *,'" + entity.GetType().Name + @"' TableName from "; sSearch = "";
			sSQL += @"
(
select a.*,d.sUserName,s.sDeptName FROM TB_WorkFlowGeneral as a
left join TB_SkyDept as s on a.sSkyDID = s.sSkyDID
left join TB_UserInfo as d on a.sUserID = d.sUserID
) 
as d where 1=1";
			// The inner query ends in where 1=1 so every filter can begin with and. Each filter is
			// a substring match: after SqlEscape, a title of it's becomes and sUserTitle like
			// '%it''s%'.
			if (!string.IsNullOrEmpty(entity.sUserTitle)) { sSearch += @" and sUserTitle like '%" + SqlEscape(entity.sUserTitle) + @"%'"; }
			if (!string.IsNullOrEmpty(entity.sUserTel)) { sSearch += @" and sUserTel like '%" + SqlEscape(entity.sUserTel) + @"%'"; }
			if (!string.IsNullOrEmpty(entity.sFlowID)) { sSearch += @" and sFlowID like '%" + SqlEscape(entity.sFlowID) + @"%'"; }
			if (!string.IsNullOrEmpty(entity.sWFState)) { sSearch += @" and sWFState like '%" + SqlEscape(entity.sWFState) + @"%'"; }
			// SkySortInit runs before the ORDER BY is built, because that clause copies
			// pPage.sKeyID and pPage.sOrder straight into the SQL text.
			this.SkySortInit(ref pPage);
			this.sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;
			sSQL += sSearch;
			// The final SQL is kept on pPage as well as passed to PaginationPage, and
			// PaginationPage's integer result is returned unchanged.
			pPage.sSQL = sSQL;
			iRtnValue = res.PaginationPage(sSQL, ref pPage);
			return iRtnValue;
		}
        public TB_WorkFlowGeneral GetEntityByEntity(TB_WorkFlowGeneral entity)
        {
            return (TB_WorkFlowGeneral)res.GetEntityByEntity(entity);

        }
        /// <summary>
        /// Behaves the same as GetEntityByEntity: both return the res lookup cast to
        /// TB_WorkFlowGeneral.
        /// </summary>
        public TB_WorkFlowGeneral GetEntityByEntitySQL(TB_WorkFlowGeneral entity)
        {
            return (TB_WorkFlowGeneral)res.GetEntityByEntity(entity);
        }
		public int AddByEntity(TB_WorkFlowGeneral entity)
		{

			return res.AddByEntity(entity);

		}
		public int UpdateByEntity(TB_WorkFlowGeneral entity)
		{

			return res.UpdateByEntity(entity);

		}
		
        /// <summary>
        /// 获取工作流列表
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="pPage"></param>
        /// <returns></returns>
        public int GetListWF(TB_WorkFlowGeneral entity, ref PaginationPage pPage)
        {

            int iRtnValue = 0;
            sSQL = @"select *,'" + entity.GetType().Name + @"' TableName from "; sSearch = "";
            sSQL += @"
            (select a.*,d.sUserName,s.sDeptName FROM TB_WorkFlowGeneral as a
                left join TB_SkyDept as s on a.sSkyDID = s.sSkyDID
                left join TB_UserInfo as d on a.sUserID = d.sUserID
                --left join TB_WorkFlowFollow AS f on a.sFlowID = F.sFlowID
                )
                as d where 1=1";

            if (!string.IsNullOrEmpty(entity.sUserTitle)) { sSearch += @" and sUserTitle like '%" + SqlEscape(entity.sUserTitle) + @"%'"; }
            if (!string.IsNullOrEmpty(entity.sUserTel)) { sSearch += @" and sUserTel like '%" + SqlEscape(entity.sUserTel) + @"%'"; }
            if (!string.IsNullOrEmpty(entity.sFlowID)) { sSearch += @" and sFlowID like '%" + SqlEscape(entity.sFlowID) + @"%'"; }
            if (!string.IsNullOrEmpty(entity.sWFState)) { sSearch += @" and sWFState like '%" + SqlEscape(entity.sWFState) + @"%'"; }
            // Beyond GetList's filters, this method can also narrow results by user, initiator
            // name, department, sSkyCID and deletion flag.
            if (!string.IsNullOrEmpty(entity.sUserID)) { sSearch += @" and sUserID like '%" + SqlEscape(entity.sUserID) + @"%'"; }
            if (!string.IsNullOrEmpty(entity.sUserName)) { sSearch += @" and sUserName like '%" + SqlEscape(entity.sUserName) + @"%'"; }//发起人userName
            if (!string.IsNullOrEmpty(entity.sSkyDID)) { sSearch += @" and sSkyDID like '%" + SqlEscape(entity.sSkyDID) + @"%'"; }
            if (!string.IsNullOrEmpty(entity.sSkyCID)) { sSearch += @" and sSkyCID like '%" + SqlEscape(entity.sSkyCID) + @"%'"; }
            if (!string.IsNullOrEmpty(entity.sWFState)) { sSearch += @" and sWFState like '%" + SqlEscape(entity.sWFState) + @"%'"; }
            if (!string.IsNullOrEmpty(entity.sIsDel)) { sSearch += @" and sIsDel like '%" + SqlEscape(entity.sIsDel) + @"%'"; }//是否已经删除
            // Unlike the other filters, this pattern has only a leading wildcard, so it matches
            // sCreateBy values that end with the given text.
            if (!string.IsNullOrEmpty(entity.sCreateBy)) { sSearch += @" and sCreateBy like '%" + SqlEscape(entity.sCreateBy) + @"'"; }                   
            this.SkySortInit(ref pPage);
            this.sSearch += " order by " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL += sSearch;
            pPage.sSQL = sSQL;
            iRtnValue = res.PaginationPage(sSQL, ref pPage);
            return iRtnValue;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal. Null passes
        /// through as null, though every caller here checks for empty strings first.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
	}
}
