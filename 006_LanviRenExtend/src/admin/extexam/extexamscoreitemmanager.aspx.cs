/*
 * Edits one score item record. A TID query value loads the item into the form on first request and
 * is kept as CurrentID in ViewState. The submit button reads the form back into the entity and
 * either adds it or updates the stored ID. The outcome, with zero counted as success, is logged
 * and shown in an alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.BLL.Extend.extexam;
using Us.Entity;
using Us.Entity.Extend;
using Us.FrameWork;
namespace LanviRen.Extend.admin.extexam
{
    public partial class extexamscoreitemmanager : BasePageV5
    {
        TB_ExtExamScoreItemService bll = new TB_ExtExamScoreItemService();
        TB_ExtExamScoreItem model = new TB_ExtExamScoreItem();



        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "试题得分选项内容管理";
            if (!this.IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
            }


        }

        /// <summary>
        /// 加载默认信息
        /// </summary>
        protected void UsLoadDefault()
        {
            string sID = string.Empty; //编号
            sID = Request.QueryString["TID"] == null ? "" : Request.QueryString["TID"];
            if (!string.IsNullOrEmpty(sID))
            {
                // The query value goes through UsToolsMath_IsInt before it becomes the lookup key
                // and CurrentID.
                sID = UsToolsMath_IsInt(sID);
                model.iID = sID;
                model = bll.GetEntityByEntity(model);

                EntityToForm(this.Page, model);

                // CurrentID is stored only when TID was given, and that is what later sends a
                // submit down the update branch.
                ViewState.Add("CurrentID", sID);



            }

        }

        /// <summary>
        /// 确定按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            //可以多线程处理逻辑
            UsThreading();
            if (PageAuthentication(Page.Controls))
            {
                string sID = string.Empty; //当前编号
                string sLogInfo = "";
                int result = 0;

                model = (TB_ExtExamScoreItem)FormToEntity(this.Page, model);

                //获取赋值编号 确认编辑或添加
                sID = Convert.ToString(ViewState["CurrentID"]);



                // A missing CurrentID converts to an empty string and inserts with iID cleared;
                // unlike the plan editor, no new business ID is generated here.
                if (sID == "")
                {
                    sLogInfo = "添加";
                    model.iID = null;
                    result = bll.AddByEntity(model);
                }
                else
                {
                    sLogInfo = "修改";
                    model.iID = sID;
                    result = bll.UpdateByEntity(model);
                }

                // The log text joins the action, the module title and the outcome, for example 添加
                // + 试题得分选项内容管理 + 成功 when the service returns 0.
                sLogInfo += pDefault.sTInfo;
                if (result == 0)
                {
                    sLogInfo += "成功";
                }
                else
                {
                    sLogInfo += "失败";
                }
                Log(FuncID.Other, sLogInfo, model);
                // Remaps the result for the alert: 0 (success) becomes 1, and any other value
                // becomes 2.
                if (result == 0) { result = 1; }
                else { result = 2; }
                UsToolMessageArtAlert(sLogInfo, result);
            }

        }





    }
}
