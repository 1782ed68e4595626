/*
 * Adds or edits one workflow step. On the first request UsLoadDefault reads two parameters:
 * "DataKey" selects an existing step to load, and "id" gives the flow id; with no DataKey a step
 * id is drawn into txtFDetailID by SkyAutoIDGet. It then looks up the flow's name for display.
 * btnSubmit_Click saves the form as an add or update depending on the key kept in ViewState, and
 * after a successful add calls SkyAutoIDSet for the same "workflowdetail" sequence.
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
    public class workflowdetailmanager : BasePageV5
    {
        private TB_WorkFlowDetailService entityBLL = new TB_WorkFlowDetailService();
        private Us.Entity.Extend.TB_WorkFlowDetail ent = new Us.Entity.Extend.TB_WorkFlowDetail();
        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected TextBox txtFlowID;
        protected TextBox txtFlowName;
        protected TextBox txtFDetailID;
        protected TextBox txtFDetailName;
        protected TextBox txtParentID;
        protected TextBox txtShowID;
        protected TextBox txtRoleName;
        protected TextBox txtRoleID;
        protected TextBox txtUserName;
        protected TextBox txtUserID;
        protected TextBox txtToRoleName;
        protected TextBox txtToRoleID;
        protected TextBox txtToUserName;
        protected TextBox txtToUserID;
        protected DropDownList drpFDetailState;
        protected DropDownList drpFDetailType;
        protected TextBox txtFDSQL;
        protected TextBox txtFDetailInfo;
        protected Button btnSubmit;
        protected Button btnExit;

        protected void Page_Load(object sender, EventArgs e)
        {
            //设置显示的文件名标题
            pDefault.sTInfo = "工作流步骤";
            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                //默认构造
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
            string sID = string.Empty;
            // DataKey is the step record's key, while "id" on the next line is the workflow's flow
            // id.
            sID = Request.QueryString["DataKey"] == null ? "" : Request.QueryString["DataKey"];
            string sFlowID = Request.Params["id"] == null ? "" : Request.Params["id"];
            txtFlowID.Text = sFlowID;
            // A non-empty DataKey means editing an existing step; an empty or missing one means a
            // new step.
            if (!String.IsNullOrEmpty(sID))
            {
                //转化数据 
                //id
                sID = UsToolsMath_IsInt(sID);
                // The converted key is used both for the lookup and as the ViewState key that
                // later makes submit update instead of add.
                ent.iID=sID;
                //查询结果
                ent = entityBLL.GetEntityByEntity(ent);
                //填充实体
                EntityToForm(Page, ent);
                //ViewState
                this.ViewState["ViewStateIID"] = sID;
                // When editing, the stored step's flow id replaces the request's id for the flow
                // name lookup below.
                sFlowID = ent.sFlowID;
                // The step id cannot be changed on an existing step.
                txtFDetailID.Enabled = false;
            }
            else
            { //新入库判断是否存在自动入库信息
                //对应表取流水号产生iid
                SkyAutoIDGet("workflowdetail", txtFDetailID);
            }
            //加载流程名
            long lFlowID;
            // Only an id that parses as a long is put into the SQL text; for example, "12" gives
            // sFlowID='12'.
            if (sFlowID != "" && long.TryParse(sFlowID.Trim(), out lFlowID))
            {
                // A non-numeric id fails TryParse, so the lookup is skipped and the name box keeps
                // its value.
                string sql="select sFLowName from TB_WorkFLow where sFlowID='"+lFlowID.ToString()+"'";
                Object o = new Object();
                entityBLL.res.ExecuteSQL(sql, ref o);
                // ExecuteSQL fills o through its ref parameter, and its text becomes the displayed
                // flow name.
                txtFlowName.Text = o.ToString();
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
                // ent starts empty on each postback, and FormToEntity fills it from the page
                // controls.
                ent = (Us.Entity.Extend.TB_WorkFlowDetail)FormToEntity(Page, ent);
                //如果用户名手工修改为空则id也为空
                if (String.IsNullOrEmpty(ent.sUserName))
                {
                    ent.sUserID = "";
                }
                //同步处理
                if (String.IsNullOrEmpty(ent.sToUserName))
                {
                    ent.sToUserID = "";
                }
                //转化数据
                //id
                key = Convert.ToString(this.ViewState["ViewStateIID"]);
                // An empty key, as for a new step, adds with a null id; otherwise the step is
                // updated using the stored key.
                if (key == "")
                {
                    updinfo = "添加";
                    ent.iID = null;
                    icount = entityBLL.AddByEntity(ent);
                }
                else
                {
                    updinfo = "修改";
                    ent.iID = key;
                    icount = entityBLL.UpdateByEntity(ent);
                }
                //字符串
                updinfo += pDefault.sTInfo;
                //记录报错信息
                if (icount == 0)
                {
                    // A result of 0 counts as success, any other value as failure.
                    updinfo += "成功";
                    // SkyAutoIDSet is called only after a successful add; updates and failures do
                    // not call it.
                    if (key == "")
                    {
                        // After a successful add, the step id drawn on load is handed to SkyAutoIDSet.
                        SkyAutoIDSet("workflowdetail", txtFDetailID);
                    }
                }
                else
                {
                    updinfo += "失败";
                }
                // Both outcomes are logged under FuncID.Add.
                Log(FuncID.Add, updinfo, ent);
                //设置消息显示
                if (icount == 0)
                {
                    // Success shows message style 1 and failure shows style 2.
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
