/*
 * Shows a stored workflow's form for one record and lets the current user submit that record to a
 * chosen audit step. On first load, the request values are copied into fields and ViewState. The
 * user control named by the workflow is placed in the panel with its sID set to the record key,
 * and the distinct audit steps fill the radio list with the first one preselected. On submit the
 * values are read back from ViewState, because fields hold only their initializers on a postback.
 * The submit then adds an activity row, marks the business row audited with a new GUID, adds a
 * detail row for the selected step and runs that step's optional message SQL.
 */
using System;
using System.Data;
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
    /// <summary>
    /// 编辑和新增工作流管理信息
    /// </summary>
    public class workflowselfmanage : BasePageV5
    {
        TB_WorkFlowService mBll = new TB_WorkFlowService();        
        TB_WorkFlow mShortEntity = new TB_WorkFlow();

        public string tableName = "TB_WorkFlowManage";
        public string sTBKey = "id";//表的主键
        /// <summary>
        /// Default flow id; on first load it is replaced by the sFlowID request value, or by an
        /// empty string when that value is absent.
        /// </summary>
        public string sFlowID = "41446918424F449E831372D0590DB577";
        public string sTBTitle = "";//表头数据
        public string FlowInfo = "";

        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected HtmlGenericControl panel;
        protected TextBox txtTitle;
        protected RadioButtonList radLType;
        protected TextBox txtUserName;
        protected TextBox txtToRoleID;
        protected TextBox txtToUserID;
        protected TextBox txtUserID;
        protected TextBox txtSHToRoleID;
        protected TextBox txtFInfo;
        protected Button btnSubmit;
        protected Button btnExit;

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "子流程管理"; 
            if (!this.Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
                // Clicking the reviewer name box calls the client loadurl function with the
                // user-selector page and an 860 by 600 size.
                this.txtUserName.Attributes.Add("onclick", "loadurl('/admin/workflow/treeuserselect.aspx','审核人管理', 860, 600);");
            }
        }

        protected void UsLoadDefault()
        {
            // Missing parameters become empty strings, so an absent sFlowID makes LoadData look up
            // an empty flow id.
            sTBTitle = Request.Params["sTBTitle"] ?? "";            
            sFlowID = Request.Params["sFlowID"] ?? "";
            sTBKey = Request.Params["sTBKey"] ?? "";

            this.txtTitle.Text = sTBTitle;
            // These values are kept in ViewState because btnSubmit_Click runs on a postback, where
            // UsLoadDefault is skipped.
            this.ViewState["sTBKey"] = sTBKey;
            this.ViewState["sTBTitle"] = sTBTitle;
            this.ViewState["sFlowID"] = sFlowID;


            LoadData();
        }

        protected void LoadData()
        {
            mShortEntity.sFlowID = sFlowID;
            // Fills the workflow entity by its sFlowID; its sFormAddr is the path of the user
            // control to show.
            mShortEntity = mBll.GetEntityByEntitySQL(mShortEntity);
            
            // The loaded control must expose a public settable sID property, which receives the
            // record key.
            UserControl ctr = (UserControl)this.LoadControl(mShortEntity.sFormAddr);
            System.Type ctrlype = ctr.GetType();
            System.Reflection.PropertyInfo prop = ctrlype.GetProperty("sID");
            prop.SetValue(ctr, sTBKey, null);

            panel.Controls.Clear();
            panel.Controls.Add(ctr);

            // Builds one row per distinct combination of step number, state name, target role and
            // condition, ordered by step number; single quotes in the flow id are doubled to keep
            // the literal intact.
            string SQLString = string.Format(@"select distinct AduitModel as iID,FlowStateName as subject,AduitSHToRoleID as dPID,AduitSHCondition from TB_WorkFlowAudit where FlowID='{0}' order by AduitModel", sFlowID.Replace("'", "''"));
            DataTable AuditTable = new DataTable();
            mBll.dbTools.ExecuteSQL(SQLString, ref AuditTable);


            radLType.Items.Clear();
            for(int i=0;i<AuditTable.Rows.Count;i++)
            {
                ListItem li=new ListItem();
                li.Text = AuditTable.Rows[i]["subject"].ToString();
                li.Value = AuditTable.Rows[i]["iID"].ToString();
                // The target role id is written verbatim as the item's onclick script, and the
                // tooltip reads condition[role]name, for example u1,u2[r7]Manager check.
                li.Attributes.Add("onclick", AuditTable.Rows[i]["dPID"].ToString());
                li.Attributes.Add("title", AuditTable.Rows[i]["AduitSHCondition"].ToString() + "[" + AuditTable.Rows[i]["dPID"].ToString() + "]" + AuditTable.Rows[i]["subject"].ToString());
                // Only the first step is preselected, and its role and condition seed the target
                // boxes.
                if (i == 0)
                {
                    li.Selected = true;
                    txtToRoleID.Text = AuditTable.Rows[i]["dPID"].ToString();
                    txtToUserID.Text = AuditTable.Rows[i]["AduitSHCondition"].ToString();

                    string[] vValues = txtToUserID.Text.Split(',');
                    // A condition without a comma, such as u1, counts as one user and is copied to
                    // the target user and role boxes; u1,u2 splits into two parts and leaves those
                    // boxes unchanged.
                    if (vValues.Length == 1)
                    {
                        txtUserID.Text = txtToUserID.Text;
                        txtUserName.Text = AuditTable.Rows[i]["subject"].ToString();
                        txtSHToRoleID.Text = txtToRoleID.Text;
                    }
                }

                radLType.Items.Add(li);
            }


            SQLString = string.Format(@"select FlowInfo from TB_WorkFlow where sFlowID='{0}'", sFlowID.Replace("'", "''"));            
            DataTable FlowTable = new DataTable();
            mBll.dbTools.ExecuteSQL(SQLString, ref FlowTable);
            // Requires a TB_WorkFlow row for the flow id; with none, Rows[0] throws.
            FlowInfo = FlowTable.Rows[0]["FlowInfo"].ToString();

            // Runs after the loop, so the name box starts empty even when the first-step branch
            // filled it.
            txtUserName.Text = "";
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            // Nothing is saved unless PageAuthentication accepts the page's controls.
            if (PageAuthentication(this.Page.Controls))
            {
                String vWFID = String.Empty;
                // The entity built from the form is used afterwards only as the payload for Log.
                mShortEntity = (TB_WorkFlow)FormToEntity(this.Page, mShortEntity);

                vWFID = Convert.ToString(this.ViewState["sTBKey"]);
                string vTitle = this.ViewState["sTBTitle"].ToString();


                // An empty record key skips every database write, but the log call and alert below
                // still run.
                if (vWFID != "")
                {
                    mShortEntity.iID = null;

                    sFlowID = this.ViewState["sFlowID"].ToString();
                    sTBKey = this.ViewState["sTBKey"].ToString();
                    sTBTitle = this.ViewState["sTBTitle"].ToString();

                    DataTable mdtModel = new DataTable();
                    sSQL = string.Format(@"/*dialect*/select top 1 * from TB_WorkFlow where sFlowID='{0}'", sFlowID.Replace("'", "''"));
                    mBll.dbTools.ExecuteSQL(sSQL, ref mdtModel);

                    // The business table to update comes from the workflow's sFormName column.
                    tableName = mdtModel.Rows[0]["sFormName"].ToString();



                    TB_WorkFlowActivity mShortFlowTEntity = new TB_WorkFlowActivity();
                    mShortFlowTEntity.sFormTitle = vTitle;
                    mShortFlowTEntity.sFormName = tableName;
                    mShortFlowTEntity.sFormID = vWFID;
                    mShortFlowTEntity.sAuditState = "未审核";
                    mShortFlowTEntity.sFActivityInfo = txtFInfo.Text.Trim();
                    mShortFlowTEntity.sUserID = LoginUserInfo.sUserID;
                    mShortFlowTEntity.sRoleID = LoginUserInfo.sRoleID;
                    mShortFlowTEntity.sFDetailID = mdtModel.Rows[0]["iID"].ToString();
                    mShortFlowTEntity.sFDetailName = mdtModel.Rows[0]["subject"].ToString();

                    mShortFlowTEntity.sFlowID = mdtModel.Rows[0]["sFlowID"].ToString();
                    mShortFlowTEntity.sFormAddr = mdtModel.Rows[0]["sFormAddr"].ToString();
                    mShortFlowTEntity.sUserName = LoginUserInfo.sUserName;


                    // Replaces the note set above with a sentence naming the user and form title,
                    // with the typed note appended.
                    mShortFlowTEntity.sFActivityInfo = LoginUserInfo.sUserName + "提交了" + sTBTitle + "审核。" + txtFInfo.Text.Trim() ;    

                    // The activity row is stamped now minus one second and the detail row now, so
                    // ordering by creation time puts the submission ahead of the step entry.
                    mShortFlowTEntity.dCreateDate = DateTime.Now.AddSeconds(-1).ToString();                  
                    mBll.dbTools.AddByEntity(mShortFlowTEntity);



                    string sGUID2 = UsToolsGUID();
                                        
                    // Marks the business record as audited by the current user, with a fresh GUID
                    // and the current time in yyyy-MM-dd HH:mm:ss form, matching the row whose id
                    // equals the record key.
                    sSQL = "update  " + tableName + " set AuditState='已审核',AuditInfo='自动推送流程下一步',dEditDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',AuditUsers='" + LoginUserInfo.sUserID + "',sGUID='" + sGUID2 + "' where id='" + sTBKey.Replace("'", "''") + "'";
                    mBll.dbTools.ExecuteSQL(sSQL);


                    TB_WorkFlowActivityDetail mShortDTEntity = new TB_WorkFlowActivityDetail();
                    mShortDTEntity.sFormName = tableName;
                    mShortDTEntity.sFormID = vWFID;
                    mShortDTEntity.sFShow = txtFInfo.Text.Trim();

                    mShortDTEntity.sUserID = LoginUserInfo.sUserID;
                    mShortDTEntity.sRoleID = LoginUserInfo.sRoleID;


                    // The detail row targets the step chosen in the radio list; its target user
                    // and role come from the boxes filled on load.
                    mShortDTEntity.sFDetailID = radLType.SelectedItem.Value;
                    mShortDTEntity.sFDetailName = radLType.SelectedItem.Text;


                    mShortDTEntity.sFlowID = mdtModel.Rows[0]["sFlowID"].ToString();
                    mShortDTEntity.sFormAddr = mdtModel.Rows[0]["sFormAddr"].ToString();


                    mShortDTEntity.sToUserID = txtUserID.Text;
                    mShortDTEntity.sToRoleID = txtSHToRoleID.Text;
                    mShortDTEntity.sFAudit = "是";
                         

                    mShortDTEntity.sYesNo = "未审核";
                    mShortDTEntity.sAuditState = "是";


                    mShortDTEntity.sUserName = LoginUserInfo.sUserName; ;
                    
                    mShortDTEntity.sFShow = LoginUserInfo.sUserName + "提交了" + sTBTitle + "，允许审核人为" + txtUserName.Text.Trim() + "。";
                    mShortDTEntity.dCreateDate = DateTime.Now.AddSeconds(0).ToString();
                    mBll.dbTools.AddByEntity(mShortDTEntity);


                    // Looks up the selected step's optional message statement; a null or empty
                    // result skips it. Otherwise @sGuid is replaced by the table name and @value
                    // by the quote-escaped record key before the statement runs.
                    sSQL = "select MessageSql from TB_WorkFlowAudit where AduitModel='" + radLType.SelectedItem.Value.Replace("'", "''") + "'";
                    sSQL = mBll.dbTools.ExecuteSQLScalar(sSQL);
                    if (!string.IsNullOrEmpty(sSQL))
                    {
                        sSQL = sSQL.Replace("@sGuid", tableName).Replace("@value", mShortDTEntity.sFormID.Replace("'", "''"));
                        mBll.dbTools.ExecuteSQL(sSQL);
                    }
                }

                // The log entry and the alert both receive this empty message text.
                string sTInfo = "";

                Log(FuncID.commAdd, sTInfo, mShortEntity);
         
                UsToolMessageArtAlert(sTInfo, 1);
            }
        }       
    }
}
