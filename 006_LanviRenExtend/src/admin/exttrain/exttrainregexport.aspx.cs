/*
 * Exports a registration as a Word credit document. On first load it reads the SN parameter,
 * filters it with UsToolsBadCharSQL and loads the registration whose exam number matches. It then
 * hands the record, the wordType parameter (default "doc") and the template name from the
 * "creditTemplateName" app setting to UsWordApp.ExportWordTrainReg.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend.exttrain;

namespace LanviRen.Extend.admin.exttrain
{
    public class exttrainregexport : BasePageV5
    {
        private Us.BLL.Extend.exttrain.TB_ExtTrainRegService trainRegService;
        private Us.Entity.Extend.TB_ExtTrainReg trainReg;
        public exttrainregexport()
        {
            trainRegService = new Us.BLL.Extend.exttrain.TB_ExtTrainRegService();
            trainReg = new Us.Entity.Extend.TB_ExtTrainReg();
        }
        /// <summary>
        /// 设置页面标题、菜单图标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            //IIS 默认信息加载
            pDefault.sTInfo = "信用证明";

            if (!Page.IsPostBack)
            {
                /*默认信息加载*/
                base.UsShowDefaultInfo();

                UsLoadDefault();
            }
        }

        /// <summary>
        /// 加载默认信息
        /// </summary>
        protected void UsLoadDefault()
        {
            string sID = string.Empty;
            sID = Request["SN"];

            if (!string.IsNullOrEmpty(sID))
            {

                sID = base.UsToolsBadCharSQL(sID);
                trainReg.sSTNumber = sID;
                trainReg = trainRegService.GetEntityByEntitySQL(trainReg);
                base.EntityToForm(Page, trainReg);
                // Here the exam number, not a numeric key, is what goes into EditID.
                ViewState["EditID"] = sID;//编辑哪笔信息

                /*创建word实例*/
                UsWordApp uwa = new UsWordApp();
                string sType = Request.Params["wordType"] ?? "doc";//doc
                string sTemplateName = Us.FrameWork.UsConfig.UsAppSettingsGet("creditTemplateName");
                uwa.ExportWordTrainReg(ref trainReg,false, sType, sTemplateName);
            }
            else
            {

                // Without SN the response ends at once, so nothing is rendered or exported.
                Response.End();
            }
        }
    }
}
