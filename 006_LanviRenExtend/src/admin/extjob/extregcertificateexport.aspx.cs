/*
 * Exports one unified social credit code certificate record as a Word document. On the first load,
 * a skyID from the query string selects the record. The record is loaded, copied into the form,
 * marked with export flag "0" through UpdateByEntity, and then handed to
 * UsWordApp.ExportWordRegCertificate. A request without skyID ends the response at once.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extjob;
using Us.Entity.Extend;
using Us.FrameWork;
using ICSharpCode.SharpZipLib.Zip;

namespace LanviRen.Extend.admin.extjob
{
    /// <summary>
    /// extregcertificateexport类，统一社会信用代码证书
    /// </summary>
    public partial class extregcertificateexport : BasePageV5
    {
        /// <summary>
        /// 统一社会信用代码证书
        /// 业务逻辑层对象
        /// TB_ExtRegCertificateService
        /// </summary>
        #region 统一社会信用代码证书
        private TB_ExtRegCertificateService BLLSkyItem = new TB_ExtRegCertificateService();
        /// <summary>
        /// 统一社会信用代码证书
        /// 数据实体类对象
        /// TB_ExtRegCertificate
        /// </summary>
        private TB_ExtRegCertificate ES = new TB_ExtRegCertificate();
        #endregion

        #region Page_Load事件
        /// <summary>
        /// Page_Load事件
        /// 如果是第一次加载调用共通方法UsLoadDefault加载数据
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">包含Load事件的数据</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "统一社会信用代码证书业务";

            if (!Page.IsPostBack)
            {
                base.UsShowDefaultInfo();
                UsLoadDefault();
            }
        }
        #endregion

        #region UsLoadDefault
        /// <summary>
        /// UsLoadDefault共通方法
        /// 加载默认数据
        /// </summary>
        protected void UsLoadDefault()
        {
            string skyID = string.Empty;
            skyID = Request.QueryString["skyID"] ?? "";
            if (!string.IsNullOrEmpty(skyID))
            {
                // The ID is passed through UsToolsBadCharSQL rather than converted to a number,
                // then used as the entity key and the view state value.
                skyID = base.UsToolsBadCharSQL(skyID);

                ES.iID = skyID;
                ES = BLLSkyItem.GetEntityByEntity(ES);
                
                base.EntityToForm(Page, ES);
                ViewState["hdniD"] = skyID;

                // 设置导出标记
                ES.sRCIsExport = "0";
                // The flag is written before the export call, so the record stays marked even if
                // the export does not complete.
                BLLSkyItem.UpdateByEntity(ES);
                
                UsWordApp UW = new UsWordApp();
                // ES is passed by reference, so the exporter can replace the entity this page
                // holds; false and "Word" are passed as given.
                UW.ExportWordRegCertificate(ref ES, false, "Word");
            }
            else
            {
                Response.End();
            }
        }
        #endregion
    }

}
