/*
 * Displays one record through the user control its workflow names, followed by the workflow's
 * activity detail log in a repeater. On first load the sFlowID and sTBKey request values are kept
 * in fields and ViewState. LoadData places the control with its sID set to the record key, and
 * loadFlowLog then queries the detail rows for that flow and record.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Us.BLL.Extend;
using Us.BLL.Extend.workflow;
using Us.Entity.Extend;
using Us.FrameWork;
using Us.FrameWork.WebTools;

namespace LanviRen.Extend.admin.workflow
{
    public class workflowselfview : BasePageV5
    {
        TB_WorkFlowService mBll = new TB_WorkFlowService();        
        TB_WorkFlow mShortEntity = new TB_WorkFlow();

        private string sTB = "TB_WorkFlowManage";
        private string sTBKey = "id";//表的主键
        private string sFlowID ="";

        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected HtmlGenericControl panel;
        protected Repeater rptInfo;
        protected Button btnSubmit;
        protected Button btnExit;

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "子流程管理"; 
            if (!this.Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();               
            }
        }

        protected void UsLoadDefault()
        {           
            // Missing parameters become empty strings.
            sFlowID = Request.Params["sFlowID"] ?? "";
            sTBKey = Request.Params["sTBKey"] ?? "";

            // Stored so that postbacks, which skip UsLoadDefault, can still reach the flow and
            // record ids.
            this.ViewState["sTBKey"] = sTBKey;
            this.ViewState["sFlowID"] = sFlowID;

            LoadData();
            loadFlowLog(sFlowID,sTBKey);
        }

        protected void LoadData()
        {
            mShortEntity.sFlowID = sFlowID;
            mShortEntity = mBll.GetEntityByEntitySQL(mShortEntity);

            
            // The control must expose a public settable sID property, which receives the record
            // key.
            UserControl ctr = (UserControl)this.LoadControl(mShortEntity.sFormAddr);
            System.Type ctrlype = ctr.GetType();
            System.Reflection.PropertyInfo prop = ctrlype.GetProperty("sID");
            prop.SetValue(ctr, sTBKey, null);
           

            panel.Controls.Clear();
            panel.Controls.Add(ctr);
        }
        private void loadFlowLog(string sFlowID,string sTBKey)
        {
            TB_WorkFlowActivityDetailService mTSBll = new TB_WorkFlowActivityDetailService();
            TB_WorkFlowActivityDetail mTSEntity = new TB_WorkFlowActivityDetail();
            // Filters the detail rows to this flow and this record's form id.
            mTSEntity.sFlowID = sFlowID;
            mTSEntity.sFormID = sTBKey;
            PaginationPage pPage = new PaginationPage();
            // Requests one page of up to 10000 rows, so the whole log normally arrives in a single
            // call.
            pPage.iPageIndex = 1;
            pPage.iPageSize = 10000;
            int iCountNum = mTSBll.GetListForShow(mTSEntity, ref pPage);
            
            if(iCountNum==0)
            {               
                rptInfo.DataSource=pPage.dt;
                rptInfo.DataBind();
               
                // Keeps the query text from the paging object in ViewState.
                this.ViewState["sSQL"] = pPage.sSQL;
            }
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            if (PageAuthentication(this.Page.Controls))
            {
             
            }
        }       
    }
}
