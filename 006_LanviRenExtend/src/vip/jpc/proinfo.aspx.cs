/*
 * Displays one SkyProfessional record under the 名企项目 title. The first request reads id, filters it
 * with UsToolsBadCharSQL, loads the record, gives its name to the protop header and passes the
 * entity to EntityToForm.
 */
using Aspose.Words;
using Aspose.Words.Tables;
using System;
using System.Security.Policy;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.FrameWork;
using Us.Entity;
using Us.BLL;
using Us.BLL.Extend.extjpcourse;
using Us.Entity.Extend;
namespace LanviRen.Extend.vip.jpc
{
    /// <summary>
    /// 名企项目详情页
    /// </summary>
    public class proinfo : jpcuserpage
    {
        #region [====属性定义====]

        /// <summary>
        /// 专业课程接口
        /// </summary>
        SkyProfessionalService bllInfo = new SkyProfessionalService();

        /// <summary>
        /// 专业课程接口
        /// </summary>
        public SkyProfessional entity = new SkyProfessional();

        /// <summary>
        /// 顶部控件
        /// </summary>
        protected protop protop1;

        /// <summary>
        /// 底部控件
        /// </summary>
        protected jpcuserfoot jpcuserfoot;

        #endregion
        #region [====方法定义====]

        #region 页面初载
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "名企项目";
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
            }
        }
        #endregion
        #region 数据绑定 UsLoadDefault()
        protected void UsLoadDefault()
        {
            string SkyPID = string.Empty;
            // Request by key looks through the query string, form, cookies and server variables. A
            // missing id skips the lookup and leaves entity as first created.
            SkyPID = Request["id"];
            if (SkyPID != null)
            {
                SkyPID = UsToolsBadCharSQL(SkyPID);
                entity.sSkyPID = SkyPID;
                // The returned record replaces entity, so protop1 and EntityToForm both see the
                // loaded values.
                entity = bllInfo.GetEntityByEntitySQL(entity);

                protop1.sSkyPName = entity.sSkyPName;
                EntityToForm(Page, entity);
                // ViewState keeps the filtered id across postbacks of this page.
                ViewState["ID"] = SkyPID;
            }
        }
        #endregion
        #endregion
    }
}
