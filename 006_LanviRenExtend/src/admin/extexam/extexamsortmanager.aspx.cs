/*
 * Edits or creates an exam subject category, which sits in a tree under a parent ID where "0"
 * marks the root. UsLoadDefault fills the form from the request in one of three ways and stores
 * the record's iID in view state when an existing record is loaded. btnSubmit_Click adds a record
 * with a generated sSID when that view state is empty and updates otherwise. btnDelete_Click
 * removes a record by the category ID in the text box.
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
    /// extexamsortmanager 的摘要说明。
    /// </summary>
    public class extexamsortmanager : BasePageV5
    {
        private TB_ExtExamSortService m_Service = new TB_ExtExamSortService();//类服务
        private TB_ExtExamSort m_Entity = new TB_ExtExamSort();//实体名
        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected TextBox txtSID;
        protected TextBox txtSName;
        protected TextBox txtParentID;
        protected TextBox txtParentName;
        protected TextBox txtShowID;
        protected TextBox txtSTree;
        protected DropDownList drpSExamType;
        protected TextBox txtSInfo;
        protected Button btnSubmit;
        protected Button btnDelete;

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "专业分类";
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
                m_Entity.iID = s_Data;
                m_Entity = m_Service.GetEntityByEntity(m_Entity);
                base.EntityToForm(Page, m_Entity);
                this.ViewState["iIDForUpdate"] = s_Data;
            }
            else
            {
                // Without iID, sSID picks a record by category ID for editing, and sParentID,
                // checked next, prepares a new child. If both are present, the sParentID branch
                // runs last and its parent name wins.
                string s_SID = UsToolsBadCharSQL(Request["sSID"] ?? "");
                if(!string.IsNullOrEmpty(s_SID))
                {
                    //修改模式
                    m_Entity.sSID = s_SID;
                    m_Entity = m_Service.GetEntityByEntitySQL(m_Entity);
                    base.EntityToForm(Page, m_Entity);
                    this.ViewState["iIDForUpdate"] = m_Entity.iID;

                    //加载父节点信息
                    txtSID.ReadOnly = true;
                    // The same entity is reused as the parent query: its sSID becomes the parent
                    // ID and, unless that is "0", its name is blanked before the lookup whose
                    // result fills txtParentName.
                    m_Entity.sSID = m_Entity.sParentID;
                    if (m_Entity.sParentID != "0")
                    {
                        m_Entity.sSName = "";
                        m_Entity = m_Service.GetEntityByEntitySQL(m_Entity);
                        txtParentName.Text = m_Entity.sSName;
                    }
                    else
                    {
                        txtParentName.Text = "根目录";
                    }
                }

                s_SID = UsToolsBadCharSQL(Request["sParentID"] ?? "");
                if (!string.IsNullOrEmpty(s_SID))
                {
                    //新增模式
                    m_Entity.sSID = s_SID;
                    m_Entity = m_Service.GetEntityByEntitySQL(m_Entity);
                    // In add mode the parent ID and name are put into the form for the new record.
                    txtParentID.Text = s_SID;
                    txtParentName.Text = m_Entity.sSName;
                }
            }
        }
        
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            //线程工作
            base.UsThreading();

            //是否有访问权限
            if (!base.PageAuthentication(Page.Controls))
            {
                return;
            }

            //提交
            string s_ID = string.Empty;
            string s_Data = "";
            int iR = 0;

	        m_Entity = (TB_ExtExamSort)base.FormToEntity( Page, m_Entity );
            s_ID = Convert.ToString(this.ViewState["iIDForUpdate"]);
            // Empty view state means add mode: iID is cleared and a new sSID comes from
            // SkyAutoIDGetSet with "DT". An update leaves the form's sSID as it is.
            if (s_ID == "")
            {
                s_Data = "新增";
                m_Entity.iID = null;
                m_Entity.sSID = SkyAutoIDGetSet("DT");
                iR = m_Service.AddByEntity(m_Entity);
            }
            else
            {
                s_Data = "更新";
                m_Entity.iID = s_ID;
                iR = m_Service.UpdateByEntity(m_Entity);
            }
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
            if (iR == 0)
            {
                iR = 1;
            }
            else
            {
                iR = 2;
            }
            base.UsToolMessageArtAlert(s_Data, 4);
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            string s_ID = "";
            string s_Data = "";

            s_ID = Convert.ToString(this.ViewState["iIDForUpdate"]);
            // Deletion keys on the category ID in txtSID, while the messages quote the iID kept in
            // view state. Any non-zero result is reported as the warning that the record must have
            // no child nodes.
            int iR = m_Service.DeleteById(txtSID.Text);
            if (iR != 0)
            {
                s_Data = "警告：删除ID为[" + s_ID + "]的记录本身必须不存在子节点！";
            }
            else
            {
                s_Data = "删除ID为[" + s_ID + "]的记录成功！";
            }
            base.UsToolMessageArtAlert(s_Data, 4);
        }
    }
}
