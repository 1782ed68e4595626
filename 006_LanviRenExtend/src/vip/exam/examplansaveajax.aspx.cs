/*
 * Handles an AJAX action that adds a question to, or removes it from, the logged-in user's
 * collection. Page_Load disables caching and calls GetAjax, which dispatches function 1 to
 * ExamCollection only when the referer check passes. ExamCollection builds a row from the request
 * and the login. For type 1 it deletes the user's existing row for that question or adds one if
 * none exists; for any other type it always adds. It replies with a short status text.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


namespace LanviRen.Extend.vip.exam
{
    public partial class examplansaveajax : BasePageV5
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Buffer = true;
            Response.ExpiresAbsolute = DateTime.Now - new TimeSpan(1, 0, 0);
            Response.Expires = 0;
            Response.CacheControl = "no-cache";
            Response.ContentType = "application/json";

            GetAjax();
        }


        /// <summary>
        /// 页面提交的AJAX
        /// </summary>
        protected void GetAjax()
        {

            string sFunction = "";
            sFunction = Request.Params["function"] ?? "";
            if (JsHTTP_REFERERSrc() == true)
            {
                // Only value 1 is handled; any other function, or a failed referer check, returns
                // an empty body.
                switch (sFunction)
                {
                    #region 业务逻辑
                    case "1"://收藏到错题本

                        ExamCollection();
                        break;
                    #endregion

                    default:
                        break;
                }

            }

        }



        /// <summary>
        /// 记录错题记录
        /// </summary>
        public void ExamCollection()
        {
            Us.BLL.Extend.extexam.TB_ExtExamCollectionService examCollectionService = new Us.BLL.Extend.extexam.TB_ExtExamCollectionService();
            Us.Entity.Extend.TB_ExtExamCollection examCollectionEntity = new Us.Entity.Extend.TB_ExtExamCollection();
            string sDID = Request.Params["DID"] ?? "";

            string sECCInfo = Request.Params["ECCInfo"] ?? "";
     
            string sTypeInfo = "收藏试题题干";
            // A missing ECCType defaults to 1, so a bare request acts as a collect toggle.
            string sECCType = Request.Params["ECCType"] ?? "1";
            string sUserID = "";
            
            sUserID = LoginUserInfoRoleIDUserID();
            
            examCollectionEntity.iID = null;
            examCollectionEntity.sDID = sDID;
            examCollectionEntity.sEECInfo = sECCInfo;
            examCollectionEntity.sEECType = sECCType;
            examCollectionEntity.sEppUserID = sUserID;
            examCollectionEntity.sEppUserName = LoginUserInfo.sUserName;

            if (sECCType == "0")//解析反馈
            {
                string sECCCType = Request.Params["ECCCType"] ?? "";
                string sECCCTitle = Request.Params["ECCCTitle"] ?? "";
                // For feedback type 0 the info field is replaced by ECCCTitle, and the ECCInfo
                // value is discarded.
                examCollectionEntity.sEECCType = sECCCType;
                examCollectionEntity.sEECInfo = sECCCTitle;
            }
            if (sECCType == "1")//收藏  判断是否存在这个题目
            {
                // The lookup by question ID and login user ID makes type 1 a toggle: a second call
                // for the same question deletes the row the first call added.
                sSQL = @"select iID from TB_ExtExamCollection with(nolock) where sDID='" + examCollectionEntity.sDID.Replace("'", "''") + @"' and sEppUserID='" + examCollectionEntity.sEppUserID + @"'";
                string sECCID = examCollectionService.dbTools.ExecuteSQLScalar(sSQL);
                if (!string.IsNullOrEmpty(sECCID))
                {
                    sSQL = @"delete from TB_ExtExamCollection where iID='" + sECCID.Replace("'", "''") + "'";
                    examCollectionService.dbTools.ExecuteSQL(sSQL);
                    sTypeInfo = "收藏试题题干删除成功";
                }
                else
                {
                    examCollectionService.AddByEntity(examCollectionEntity);
                }
            }
            else
            {
                // Other types add a new row on every call, so the same question can be recorded
                // more than once.
                examCollectionService.AddByEntity(examCollectionEntity);
            }
            // The reply is the deletion message only when a row was removed; an addition of any
            // type returns the default text.
            WriteInfo(sTypeInfo);
        }

    }
}
