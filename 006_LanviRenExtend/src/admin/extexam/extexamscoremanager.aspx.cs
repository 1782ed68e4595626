/*
 * Edits one exam score record, or creates a new one when no ID is given. On first load
 * UsLoadDefault reads iID from the query string, loads that record into the form and keeps the ID
 * in view state. btnSubmit_Click reads the ID back to choose between update and add, then logs the
 * outcome and shows an alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.FrameWork;
using Us.Entity.Extend;
using Us.BLL.Extend.extexam;

namespace LanviRen.Extend.admin.extexam
{
    /// <summary>
    /// extexamscoremanager 的摘要说明。
    /// </summary>
    public class extexamscoremanager : BasePageV5
    {
        private TB_ExtExamScoreService m_Service = new TB_ExtExamScoreService();//类服务
        private TB_ExtExamScore m_Entity = new TB_ExtExamScore();//实体名
        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected TextBox txtEESID;
        protected TextBox txtEPID;
        protected TextBox txtEppID;
        protected TextBox txtEPSumScore;
        protected TextBox txtEPOKScore;
        protected TextBox txtEPScore;
        protected DropDownList drpEPISOK;
        protected TextBox txtEPAutoScore;
        protected TextBox txtEPHandScore;
        protected TextBox txtEppStartDate;
        protected TextBox txtEppEndDate;
        protected TextBox txtEppUserID;
        protected TextBox txtEppUserName;
        protected TextBox txtEETCount;
        protected TextBox txtEETCountYes;
        protected TextBox txtEETCountNo;
        protected TextBox txtEETCountAYes;
        protected TextBox txtEETCountANo;
        protected DropDownList drpEppState;
        protected TextBox txtEppHandUserID;
        protected TextBox txtEppHandUserName;
        protected TextBox txtEppHandDate;
        protected Button btnSubmit;
        protected Button btnExit;

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "得分表";
            if (!IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
            }
        }
        
        protected void UsLoadDefault()
        {
            //初始化加载数据
            string s_Data = string.Empty;

            //表参数处理
            s_Data = Request.QueryString["iID"] ?? "";
            if (!string.IsNullOrEmpty(s_Data))
            {
                //加载指定的数据
                s_Data = UsToolsMath_IsInt(s_Data);
                // The checked ID becomes the lookup key now and, through iIDForUpdate, the key of
                // the later update.
                m_Entity.iID = s_Data;
                m_Entity = m_Service.GetEntityByEntity(m_Entity);
                base.EntityToForm(Page, m_Entity);
                this.ViewState["iIDForUpdate"] = s_Data;
           }
        }
        
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            //线程工作
            base.UsThreading();

            //是否有访问权限
            if (!base.PageAuthentication(Page.Controls))
            {
                // Without access the form is neither saved nor logged.
                return;
            }

            //提交
            string s_ID = string.Empty;
            string s_Data = "";
            int iR = 0;

	        // Form values are copied into the entity before iID is set, so the key comes from view
	        // state and not from any form field.
	        m_Entity = (TB_ExtExamScore)base.FormToEntity( Page, m_Entity );
            // Convert.ToString turns a missing view state entry into an empty string, so a page
            // opened without iID takes the add branch.
            s_ID = Convert.ToString(this.ViewState["iIDForUpdate"]);
            if (s_ID == "")
            {
                s_Data = "新增";
                m_Entity.iID = null;
                iR = m_Service.AddByEntity(m_Entity);
            }
            else
            {
                s_Data = "更新";
                m_Entity.iID = s_ID;
                iR = m_Service.UpdateByEntity(m_Entity);
            }
            // The message is built in pieces, e.g. "更新" + "得分表" + "成功！" for a successful update,
            // and the same text goes to the log and the alert.
            s_Data += pDefault.sTInfo;
            if (iR == 0)
            {
                s_Data += "成功！";
            }
            else
            {
                s_Data += "失败！";
            }
            base.Log(FuncID.ID_Null, s_Data, m_Entity);
            // A service result of 0 becomes alert type 1, and any other result becomes type 2.
            if (iR == 0)
            {
                iR = 1;
            }
            else
            {
                iR = 2;
            }
            base.UsToolMessageArtAlert(s_Data, iR);
        }
    }
}
