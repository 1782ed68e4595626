/*
 * Edits one training plan record. On first view it either fills the form from the record whose ID
 * is in the query string, or, when there is no ID, prefills the sign-up and payment dates for a
 * new plan. The ID is carried in ViewState across the postback. After authorization, the submit
 * handler copies the form into the entity and adds or updates it depending on whether that
 * ViewState value is empty, then logs the outcome and shows it as an alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Us.BLL.Extend.exttrain;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.exttrain
{
    public partial class exttrainplanmanager : BasePageV5
    {
        //实例化业务逻辑
        TB_ExtTrainPlanService ser;
        /// <summary>
        /// ASP.NET builds a new page instance for each request, so on submit this is the
        /// constructor's empty entity that FormToEntity fills; the record loaded on first view is
        /// not kept here.
        /// </summary>
        TB_ExtTrainPlan model;

        /// <summary>
        /// 构造函数
        /// </summary>
        public exttrainplanmanager()
        {
            ser = new TB_ExtTrainPlanService();
            model = new TB_ExtTrainPlan();
        }

        /// <summary>
        /// 页面加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "培训计划";
            // Loading runs only on the first request; on a postback the controls keep their posted
            // values, and refilling them here would overwrite what the user typed.
            if (!Page.IsPostBack)
            {
                base.UsShowDefaultInfo();
                UsLoadDefault();
            }
        }

        /// <summary>
        /// 加载默认设置
        /// </summary>
        protected void UsLoadDefault()
        {
            //定义接收变量
            string sVal = string.Empty;
            //接收参数
            sVal = Request.QueryString["ID"] ?? "";
            //判断类型
            if (!string.IsNullOrEmpty(sVal))
            {
                // The raw query value passes through UsToolsMath_IsInt, and that result, not the
                // raw text, becomes the key and the value saved in ViewState.
                sVal = base.UsToolsMath_IsInt(sVal);
                model.iID = sVal;
                model = ser.GetEntityByEntity(model);
                //根据主键查找 显示在页面
                base.EntityToForm(Page, model);
                //作为全局变量增加
                ViewState["ID"] = sVal;
            }
            else
            {
                // New plan defaults: both start dates are today and both end dates one month
                // later, as yyyy-MM-dd; AddMonths clamps to the month end, so a start on the 31st
                // gives an end on the last day of a shorter next month.
                this.txtBMDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
                this.txtJFDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
                this.txtBMEndDate.Text = DateTime.Now.AddMonths(1).ToString("yyyy-MM-dd");
                this.txtJFEndDate.Text = DateTime.Now.AddMonths(1).ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// 编辑提交按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            //防止重复提交
            base.UsThreading();
            //授权验证
            if (base.PageAuthentication(this.Controls))
            {
                //定义接收变量
                string sVal = string.Empty;
                string sLogInfo = "";
                int iResult = 0;
                //页面控件信息存储到实体对象
                model = (TB_ExtTrainPlan)base.FormToEntity(this.Page, model);
                // Convert.ToString turns a missing ViewState entry (null) into an empty string, so
                // a page opened without an ID takes the add branch.
                sVal = Convert.ToString(ViewState["ID"]);
                if (sVal == "")
                {
                    sLogInfo = "新增";
                    // The key is cleared so the add does not carry one, and the plan gets a new
                    // sTrainID from SkyAutoIDGetSet with the code "0120".
                    model.iID = null;
                    model.sTrainID = SkyAutoIDGetSet("0120");
                    // The creator is recorded: the own-plans list (exttrainplanlistsearch) shows plans by sCreateBy.
                    model.sCreateBy = LoginUserInfo.sUserID;
                    iResult = ser.AddByEntity(model);
                }
                else
                {
                    sLogInfo = "修改";
                    // The update key comes only from the ViewState value saved on first view, not
                    // from anything posted in the form.
                    model.iID = sVal;
                    //设置条件 根据条件修改对象
                    iResult = ser.UpdateByEntity(model);
                }
                //判断操作情况
                sLogInfo = sLogInfo + pDefault.sTInfo;
                // For this save, a result of 0 means it was written.
                if (iResult == 0)
                {
                    sLogInfo = sLogInfo + "成功!";
                }
                else
                {
                    sLogInfo = sLogInfo + "失败!";
                }
                //结束日志
                Log(Us.FrameWork.FuncID.培训工作管理, sLogInfo, model);
                // The alert level is 1 after a successful save and 2 after a failed one.
                if (iResult == 0)
                {
                    iResult = 1;
                }
                else
                {
                    iResult = 2;
                }
                base.UsToolMessageArtAlert(sLogInfo, iResult);
            }
        }
    }
}
