/*
 * Shows one course article. On the first request it reads an ID from the request and cleans it
 * with UsToolsBadCharSQL. It then loads the article through TB_ExtJPCourseArticleService and runs
 * two more SQL statements built from the loaded sAID. The first statement fills sUpdateBy and the
 * second is run for its effect only. If the article carries a jump URL, the browser is sent there;
 * otherwise the entity is copied into the page controls and the ID is kept in ViewState.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.Entity.Extend;
using Us.BLL.Extend.extjpcourse;

namespace LanviRen.Extend.vip.jpc
{
    /// <summary>
    /// jpcarticle 的摘要说明
    /// </summary>
    public class jpcarticle : jpcuserpage
    {
        #region 变量
        TB_ExtJPCourseArticleService tService = new TB_ExtJPCourseArticleService();
        /// <summary>
        /// Public so the markup can read it; it is replaced by the object the service returns.
        /// </summary>
        public TB_ExtJPCourseArticle entity = new TB_ExtJPCourseArticle();
        protected jpcusertop jpcusertop;
        protected jpcuserleft jpcuserleft;
        protected jpcuserfoot jpcuserfoot;
        #endregion
        #region 方法
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "提示-信息";
            // Data is loaded only on the first request; on postback the controls keep their values
            // through view state.
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
            }
        }
        #region 页面数据初始化
        /// <summary>
        /// 初始化页面数据
        /// </summary>
        protected void UsLoadDefault()
        {
            //获取URL参数赋值给实体属性，通过实体实例化获取数据
            string sID = string.Empty;
            sID = Request[StringTable.StringLookup.Get(23762)];
            // With no ID in the request nothing is loaded, and the page shows only the default
            // info.
            if (sID != null)
            {
                sID = UsToolsBadCharSQL(sID);
                entity.sAID = sID;
                // The returned entity replaces the one used as the lookup key, so later steps read
                // the loaded fields.
                entity = tService.GetEntityByEntitySQL(entity);

                #region sUpdate by

                sSQL = StringTable.StringLookup.Get(38378) + entity.sAID + StringTable.StringLookup.Get(1424);
                DataTable dtUserInfo = new DataTable();
                // dtUserInfo is filled by ref; when it comes back empty, sUpdateBy keeps whatever
                // the loaded entity held.
                tService.dbTools.ExecuteSQL(sSQL, ref dtUserInfo);
                if (dtUserInfo.Rows.Count > 0)
                {
                    entity.sUpdateBy = dtUserInfo.Rows[0][StringTable.StringLookup.Get(30984)].ToString();
                }

                #endregion
                #region 阅读总数

                sSQL = StringTable.StringLookup.Get(24370) + entity.sAID + StringTable.StringLookup.Get(1424);
                // No result is read from this statement.
                tService.dbTools.ExecuteSQL(sSQL);
                #endregion

                //跳转链接
                if (!string.IsNullOrEmpty(entity.sCURL) && entity.sCURL != StringTable.StringLookup.Get(24630))
                {
                    // Response.Redirect(string) ends the response, so EntityToForm and the
                    // ViewState step below do not run for such articles.
                    Response.Redirect(entity.sCURL);
                }

                //实体转表单输出
                EntityToForm(Page, entity);
                //视图状态保留参数值
                ViewState[StringTable.StringLookup.Get(30070)] = sID;
            }
        }
        #endregion


        #endregion
    }
}
