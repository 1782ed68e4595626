/*
 * Shows and saves a workflow definition record whose note holds chart script text. On the first
 * request UsLoadDefault reads the "id" parameter, loads the matching TB_WorkFlow, fills the form,
 * shows its note in txtResult and keeps the record key in ViewState. btnSubmit_Click writes the
 * form back, replaces the note with txtResult, and adds or updates depending on whether that key
 * is empty, then logs the outcome and shows a message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.FrameWork;
using Us.Entity;
using Us.BLL;
using Us.Entity.Extend;
using Us.BLL.Extend;
using Us.BLL.Extend.workflow;

namespace LanviRen.Extend.admin.workflow
{
    public class workflowdetailjsview : BasePageV5
    {
        private TB_WorkFlowService entityBLL = new TB_WorkFlowService();
        /// <summary>
        /// Each request starts with a new, empty instance that UsLoadDefault or FormToEntity fills.
        /// </summary>
        public Us.Entity.Extend.TB_WorkFlow entity = new Us.Entity.Extend.TB_WorkFlow();
        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected TextBox txtFlowID;
        protected TextBox txtFlowName;
        protected TextBox txtResult;
        protected Button btnSubmit;
        protected Button btnExit;

        protected void Page_Load(object sender, EventArgs e)
        {
            //设置显示的文件名标题
            pDefault.sTInfo = "工作流定义";
            // Data is loaded only on the first request, so postbacks keep the user's edits.
            if (!Page.IsPostBack)
            {
                //默认构造
                this.UsShowDefaultInfo();
                UsLoadDefault();
            }
        }

        /// <summary>
        /// 加载默认值
        /// 用于简化总体应用程序
        /// </summary>
        protected void UsLoadDefault()
        {
            //接收参数
            string sID = Request.Params["id"] == null ? "" : Request.Params["id"];
            txtFlowID.Text = sID;
            if (sID != null)
            {
                //转化数据 
                //id
                entity.sFlowID = UsToolsMath_IsInt(sID);
                //查询结果
                entity = entityBLL.GetEntityByEntitySQL(entity);
                //填充实体
                EntityToForm(Page, entity);
                //ViewState
                this.ViewState["ViewStateIID"] = entity.iID;
                // The note text is what this page displays and lets the user edit.
                txtResult.Text = entity.sFLowNote;
            }
        }

        /// <summary>
        /// 提交
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();//建立线程
            if (PageAuthentication(Page.Controls))
            {
                //提交流程
                string key = string.Empty;
                //构造状态信息 插入时为insert 修改时为update
                string updinfo = "";
                int icount = 0;
                entity = (Us.Entity.Extend.TB_WorkFlow)FormToEntity(Page, entity);
                // Set after FormToEntity so the edited txtResult text is what gets saved as the
                // note.
                entity.sFLowNote = txtResult.Text.Trim();

                // An empty or missing key leads to an add with a null id; otherwise the stored key
                // is used for an update.
                key = Convert.ToString(this.ViewState["ViewStateIID"]);
                if (key == "")
                {
                    updinfo = "添加";
                    entity.iID = null;
                    icount = entityBLL.AddByEntity(entity);
                }
                else
                {
                    updinfo = "修改";
                    entity.iID = key;
                    icount = entityBLL.UpdateByEntity(entity);
                }
                //字符串
                updinfo += pDefault.sTInfo;
                //记录报错
                if (icount == 0)
                {
                    // A result of 0 is treated as success, any other value as failure.
                    updinfo += "成功";

                }
                else
                {
                    updinfo += "失败";
                }
                // Adds and updates are both logged under FuncID.Add.
                Log(FuncID.Add, updinfo, entity);
                //设置消息显示
                if (icount == 0)
                {
                    // A zero result (success) maps to message style 1, and any other result maps to style
                    // 2.
                    icount = 1;
                }
                else
                {
                    icount = 2;
                }
                UsToolMessageArtAlert(updinfo, icount);
            }
        }
    }
}
