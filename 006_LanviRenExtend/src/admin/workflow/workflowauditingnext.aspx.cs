/*
 * Handles one pending workflow task: on first load it reads the task record named by the iID query
 * value, shows the form the task belongs to, and fills the radio list with the flow's target steps
 * and three fixed actions. The record id and form address go into ViewState so that
 * btnSubmit_Click and UpdateAscx can use them on postback. On submit, the current task is closed,
 * a history row is added, SQL stored on the flow or on the chosen step is run with the form's name
 * and id filled in, and a new pending row is written for the chosen target. The chosen action code
 * decides which stored SQL runs and how the new row is marked.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Us.FrameWork;
using Newtonsoft.Json;
using System.Reflection;

namespace LanviRen.Extend.admin.workflow
{
    public partial class workflowauditingnext : LanviRen.BasePageV5
    {
        /// <summary>
        /// Task service; its dbTools runs every query and insert in this page.
        /// </summary>
        Us.BLL.Extend.workflow.TB_WorkFlowActivityDetailService bll = new Us.BLL.Extend.workflow.TB_WorkFlowActivityDetailService();
        /// <summary>
        /// Task record for the iID in the query string; filled by UsLoadDefault and reloaded in
        /// btnSubmit_Click.
        /// </summary>
        public Us.Entity.Extend.TB_WorkFlowActivityDetail entity = new Us.Entity.Extend.TB_WorkFlowActivityDetail();
        public string FlowInfo = "";
        /// <summary>
        /// 页面初始化方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs on every request, postbacks included, so the log text built in
            // btnSubmit_Click always starts from this value.
            pDefault.sTInfo = "加载页面";            
            if (!Page.IsPostBack)
            {                
                UsShowDefaultInfo();
                UsLoadDefault();

                // Each keypress in the name box calls the page's clearDate() script.
                txtUserName.Attributes.Add("onkeypress", "clearDate()");                
                // This runs after UsLoadDefault, so any name LoadFlow put in txtUserName is
                // cleared again.
                txtUserName.Text = "";
            }
        }

        /// <summary>
        /// 载入默认值
        /// </summary>        
        protected void UsLoadDefault()
        {                        
            string iID = string.Empty;
            iID = Request.QueryString["iID"] ?? "";
            if (!string.IsNullOrEmpty(iID))
            {
                // The value from UsToolsMath_IsInt is what becomes the record id and is kept for
                // postback.
                iID = UsToolsMath_IsInt(iID);
                entity.iID = iID;
                entity = bll.GetEntityByEntity(entity);
                // btnSubmit_Click reads this id back; without it the submit skips all workflow
                // steps.
                this.ViewState["jid"] = iID;

                // sFormID and sFormAddr come from the loaded record, so the form control must be
                // known before the flow list is built.
                LoadData(entity.sFormID, entity.sFormAddr);
                LoadFlow();
            }
            else
            {
                // Without an iID there is no task to show, so the response stops here.
                Response.End();
            }
        }

        /// <summary>
        /// 加载表单控件
        /// </summary>
        /// <param name="sKeyID"></param>
        /// <param name="sFormAddr"></param>
        protected void LoadData(string sKeyID, string sFormAddr)
        {
            // The control at sFormAddr must expose a public property named sID; otherwise
            // GetProperty returns null and SetValue throws.
            UserControl uc = LoadControl(sFormAddr) as UserControl;
            Type t = uc.GetType();
            PropertyInfo ProjectPI = t.GetProperty("sID");
            ProjectPI.SetValue(uc, sKeyID, null);
            //加载到容器
            panel.Controls.Clear();
            // Clearing first leaves only the current form in the panel.
            panel.Controls.Add(uc);

            // These two values let UpdateAscx reload the same form on postback; it fails if
            // LoadData never ran.
            this.ViewState["s_sFormID"] = sKeyID;
            this.ViewState["s_sFormAddr"] = sFormAddr;
        }

        /// <summary>
        /// Stores the chosen action code in Session["s_State"], loads a fresh copy of the form
        /// control and sets its s_FormID, but only if the control has that property.
        /// </summary>
        protected void UpdateAscx(string sState)
        {
            string sFormID = this.ViewState["s_sFormID"].ToString();
            string sFormAddr = this.ViewState["s_sFormAddr"].ToString();
            Session["s_State"] = sState;
            UserControl uc = LoadControl(sFormAddr) as UserControl;
            Type t = uc.GetType();
            PropertyInfo ProjectPI = t.GetProperty("s_FormID");
            if (ProjectPI != null)
            {
                ProjectPI.SetValue(uc, sFormID, null);
            }
            
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted SQL literal, e.g. O'Hara
        /// becomes O''Hara; null stays null.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 流程信息
        /// </summary>
        protected void LoadFlow()
        {
            // Lists every step that is the target of any path in this task's flow, with the role,
            // user ids and user names set on that step.
            string sSQL = @"SELECT sFDetailName,sFDetailID,sRoleID,sUserID,sUserName from TB_WorkFlowDetail
                            where sFDetailID in (SELECT sFDToID from TB_WorkFlowDetailPath where  sFlowID ='" + SqlText(entity.sFlowID) + "')";
            DataTable dt = new DataTable();
            bll.dbTools.ExecuteSQL(sSQL, ref dt);
            radLType.Items.Clear();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ListItem li = new ListItem();
                li.Text = dt.Rows[i]["sFDetailName"].ToString();
                li.Value = dt.Rows[i]["sFDetailID"].ToString();
                li.Attributes.Add("sIndex", dt.Rows[i]["sFDetailID"].ToString());
                // The onclick value packs role id, user id list and user name into one
                // comma-joined string for the page script.
                li.Attributes.Add("onclick", dt.Rows[i]["sRoleID"].ToString() + "," + dt.Rows[i]["sUserID"].ToString() + "," + dt.Rows[i]["sUserName"]);
                // The first step is preselected and its role and user ids are copied into the
                // target boxes.
                if (i == 0)
                {
                    li.Selected = true;
                    txtToRoleID.Text = dt.Rows[i]["sRoleID"].ToString();
                    txtToUserID.Text = dt.Rows[i]["sUserID"].ToString();
                    String[] ids = txtToUserID.Text.Split(',');
                    // Only when the first step has one user id (no comma) are the user and
                    // approving role filled in; with several ids they are left for the user to
                    // choose.
                    if (ids.Length == 1)
                    {
                        txtUserID.Text = txtToUserID.Text;
                        txtUserName.Text = dt.Rows[i]["sUserName"].ToString();
                        //当前环节审核角色
                        txtSHToRoleID.Text = txtToRoleID.Text;
                    }
                }
                radLType.Items.Add(li);                
            }

            // The three fixed actions carry the logged-in user's role, id and name instead of a
            // step's.
            String sInfo = base.LoginUserInfo.sRoleID + "," + base.LoginUserInfo.sUserID + "," + base.LoginUserInfo.sUserName;
            //默认增加终止
            ListItem li1 = new ListItem();
            li1.Text = "终止流程";
            li1.Value = "1000";            
            li1.Attributes.Add("onclick", sInfo);
            radLType.Items.Add(li1);

            // A count of 1 here means the query returned no steps, so the logged-in user becomes
            // the default target.
            if (radLType.Items.Count == 1) {
                txtUserID.Text = base.LoginUserInfo.sUserID;
                txtUserName.Text = base.LoginUserInfo.sUserName;
                txtSHToRoleID.Text = base.LoginUserInfo.sRoleID;
            }

            //默认增加回退至发起节点
            ListItem li2 = new ListItem();
            li2.Text = "回退到发起节点";
            li2.Value = "1001";
            li2.Attributes.Add("onclick", sInfo);
            radLType.Items.Add(li2);

            //默认增加回退至上一节点
            ListItem li3 = new ListItem();
            li3.Text = "回退到上一节点";
            li3.Value = "991";
            li3.Attributes.Add("onclick", sInfo);
            radLType.Items.Add(li3);
        }

        /// <summary>
        /// 流程执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {            
            //开启事务
            base.UsThreading();
            //验证权限
            if (base.PageAuthentication(Page.Controls))
            {
                string iID = string.Empty;
                string sInfo = "";
                
                // Convert.ToString gives an empty string when ViewState holds no id, which skips
                // straight to logging.
                iID = System.Convert.ToString(this.ViewState["jid"]);
                if (iID != "")
                {
                    sInfo = "提交待办工作成功";
                    entity.iID = iID;
                    entity = bll.GetEntityByEntity(entity);
                    entity.sYesNo = "1";
                    // The current pending record is marked done before any new rows are added.
                    bll.dbTools.UpdateByEntity(entity);

                    //生成历史记录
                    Us.Entity.Extend.TB_WorkFlowActivityDetail HisEntity = new Us.Entity.Extend.TB_WorkFlowActivityDetail();
                    HisEntity = entity;
                    // Clearing iID makes AddByEntity insert a new history row instead of touching
                    // the existing one.
                    HisEntity.iID = null;
                    HisEntity.sAuditYesNo = radYes.Checked ? "1" : "0";
                    HisEntity.sYesNo = "1";
                    HisEntity.sFAudit = "0";
                    HisEntity.sAuditState = "1";
                    // This overwrites the line above: radYes checked gives 1000, otherwise 1001.
                    HisEntity.sAuditState = HisEntity.sAuditYesNo == "1" ? "1000" : "1001";
                    HisEntity.dCreateDate = DateTime.Now.ToString();
                    HisEntity.sCreateBy = base.LoginUserInfo.sUserID;
                    HisEntity.sUserName = base.LoginUserInfo.sUserName;
                    HisEntity.sFShow = "经办人：" + base.LoginUserInfo.sUserName + "【" + (HisEntity.sAuditYesNo == "1" ? "同意" : "反对") + "】将该工作流交给" + entity.sUserName + "，请等待流程结束!";
                    // The history row's time is set one second before the new pending row added at
                    // the end of this method.
                    HisEntity.dCreateDate = DateTime.Now.AddSeconds(-1).ToString();
                    bll.dbTools.AddByEntity(HisEntity);


                    String ToSH = radLType.SelectedItem.Value;
                    #region 退回到确认节点
                    // These defaults stay "1" when an ordinary step is chosen and end up in the
                    // new row's sFAudit and sAuditState.
                    String sAuditYesNo = "1";
                    String sFAudit = "1";
                    // Codes 991, 1000 and 1001 are the three fixed items LoadFlow adds; any other
                    // value is a step id from TB_WorkFlowDetail.
                    if (//回退到上一节点
                        ToSH == "991" ||
                        //同意
                        ToSH == "1000" ||
                        //反对
                        ToSH == "1001"                        
                        )
                    {
                        //获取审核SQL
                        Us.BLL.Extend.workflow.TB_WorkFlowService workFlowBll = new Us.BLL.Extend.workflow.TB_WorkFlowService();
                        Us.Entity.Extend.TB_WorkFlow workFlowEntity = new Us.Entity.Extend.TB_WorkFlow();
                        workFlowEntity.sFlowID = entity.sFlowID;
                        workFlowBll.GetEntityByEntitySQL(workFlowEntity);

                        // 991 picks the flow's sFBackSQL, 1000 its sFAgreeSQL and 1001 its
                        // sFDenySQL; an empty string means no flow SQL runs.
                        String tSQL = "";
                        if (ToSH == "991") {
                            //回退
                            if (!String.IsNullOrEmpty(workFlowEntity.sFBackSQL))
                            {
                                tSQL = workFlowEntity.sFBackSQL;
                            }
                        }
                        if (ToSH == "1000")
                        {
                            //同意
                            if (!String.IsNullOrEmpty(workFlowEntity.sFAgreeSQL))
                            {
                                tSQL = workFlowEntity.sFAgreeSQL;
                            }
                        }
                        if (ToSH == "1001")
                        {
                            //反对
                            if (!String.IsNullOrEmpty(workFlowEntity.sFDenySQL))
                            {
                                tSQL = workFlowEntity.sFDenySQL;
                            }
                        }

                       
                        if (!string.IsNullOrEmpty(tSQL))
                        {
                            sSQL = tSQL;
                            // Both placeholders are replaced with quote-doubled values from the
                            // task record before the stored SQL runs.
                            sSQL = sSQL.Replace("#sFormName#", SqlText(entity.sFormName)).Replace("#sFormID#", SqlText(entity.sFormID));                            
                            bll.dbTools.ExecuteSQL(sSQL);
                        }
                        sFAudit = ToSH;
                        // Closes every other still-open record for the same form whose sFDToID
                        // differs from the chosen code.
                        sSQL = @"update TB_WorkFlowActivityDetail set sYesNo=1 where sYesNo=0 and sFormName='" + SqlText(HisEntity.sFormName) + "' and sFDToID<>'" + SqlText(sFAudit) + "' and sFormID=" + SqlText(HisEntity.sFormID);
                        bll.dbTools.ExecuteSQL(sSQL);
                        // With sFAudit now 991, 1000 or 1001, the new row gets sFAudit "0" and
                        // that code as its sAuditState.
                        sAuditYesNo = "0";
                    }
                    else
                    {
                        Us.BLL.Extend.workflow.TB_WorkFlowDetailService workFlowDetailBll = new Us.BLL.Extend.workflow.TB_WorkFlowDetailService();
                        Us.Entity.Extend.TB_WorkFlowDetail workFlowDetailEntity = new Us.Entity.Extend.TB_WorkFlowDetail();
                        workFlowDetailEntity.sFDetailID = ToSH;
                        // The chosen step's own SQL and type are read from its TB_WorkFlowDetail
                        // record.
                        workFlowDetailBll.GetEntityByEntitySQL(workFlowDetailEntity);

                        if (!string.IsNullOrEmpty(workFlowDetailEntity.sFDSQL)) {
                            //写入业务SQL
                            sSQL = workFlowDetailEntity.sFDSQL;
                            sSQL = sSQL.Replace("#sFormName#", SqlText(entity.sFormName)).Replace("#sFormID#", SqlText(entity.sFormID));
                            bll.dbTools.ExecuteSQL(sSQL);
                        }

                        // A step of type 1000 ends the flow: all open records for this form are
                        // closed with sAuditState 1002.
                        if (workFlowDetailEntity.sFDetailType == "1000")
                        {
                            //终止流程
                            sSQL = @"update TB_WorkFlowActivityDetail set sYesNo=1,sAuditState=1002
                                        where sFormID='#sFormID#'
                                        and sFormName='#sFormName#'
                                        and sYesNo=0";
                            sSQL = sSQL.Replace("#sFormName#", SqlText(entity.sFormName)).Replace("#sFormID#", SqlText(entity.sFormID));
                            bll.dbTools.ExecuteSQL(sSQL);
                            sAuditYesNo = "0";
                        }
                    }
                    #endregion
                    Us.Entity.Extend.TB_WorkFlowActivityDetail ActiveEntity = new Us.Entity.Extend.TB_WorkFlowActivityDetail();
                    ActiveEntity = entity;
                    // As with the history row, a null iID makes the next AddByEntity insert a new
                    // pending row.
                    ActiveEntity.iID = null;
                    ActiveEntity.sUserID = base.LoginUserInfo.sUserID;
                    ActiveEntity.sRoleID = base.LoginUserInfo.sRoleID;
                    ActiveEntity.sFDetailID = radLType.SelectedItem.Value;
                    ActiveEntity.sFDetailName = radLType.SelectedItem.Text;
                    // Target user and role come from the boxes LoadFlow filled or the user edited.
                    ActiveEntity.sToUserID = txtUserID.Text;
                    ActiveEntity.sToRoleID = txtSHToRoleID.Text;
                    ActiveEntity.sYesNo = "0";
                    ActiveEntity.sFAudit = sAuditYesNo;
                    ActiveEntity.sAuditState = sFAudit;
                    ActiveEntity.sUserName = base.LoginUserInfo.sUserName;
                    ActiveEntity.sFShow = "经办人：" + base.LoginUserInfo.sUserName + "将该工作流交给" + txtUserName.Text.Trim() + "，请等待流程结束!";
                    //终止
                    if (sFAudit != "1"){
                        ActiveEntity.sFShow = "经办人：" + base.LoginUserInfo.sUserName + "【" + radLType.SelectedItem.Text + "】操作,当前流转终止!";
                    }
                   
                    ActiveEntity.dCreateDate = DateTime.Now.AddSeconds(0).ToString();
                    bll.dbTools.AddByEntity(ActiveEntity);
                    // The form control is told the chosen action code after the new pending row is
                    // saved.
                    UpdateAscx(radLType.SelectedItem.Value);
                   
                }
                // With the page's value this gives e.g. "提交待办工作成功加载页面,审核流程并新增成功,待办工作信息表"; without
                // an id the first part is empty.
                sInfo = sInfo + pDefault.sTInfo;
                sInfo = sInfo + ",审核流程并新增成功";
                sInfo = sInfo + ",待办工作信息表";
                Log(Us.FrameWork.FuncID.了解者系统类, sInfo, entity);
                UsToolMessageArtAlert(sInfo, 1);
            }
        }
    }    
}
