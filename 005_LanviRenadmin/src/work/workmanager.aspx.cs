/*
 * Edits one TB_Work record. On first load it either fills the form from the record named by the
 * sID query value, or prefills a new entry with the logged-in user. The submit handler then adds
 * or updates that record through TB_WorkService. The two page fields share one service and one
 * entity across these steps. ViewState["Edit"] carries the record ID from load to submit, so the
 * handler can tell whether to add or update. The three dropdowns form a chain: the big type
 * decides which small types are listed, and the small type decides the evaluation list, so the
 * loader and both change handlers refill them in that order.
 */
using System;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.BLL;
using Us.Entity;
using Us.BLL.work;

namespace LanviRen.admin.work
{
    public partial class workmanager : BasePageV5
    {
        #region 全局变量定义：
        /// <summary>
        /// One service instance handles the work record and, through its res member, the feedback
        /// row written after each save.
        /// </summary>
        Us.BLL.work.TB_WorkService serviceInfo = new Us.BLL.work.TB_WorkService();
        Us.Entity.TB_Work userInfo = new Us.Entity.TB_Work();
        #endregion

        #region 加载UI：
        /// <summary>
        /// 加载UI。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "资料";
            if (!this.Page.IsPostBack)
            {
                //显示默认信息：
                UsShowDefaultInfo();
                UsToolsInitInnovateTypeBig(drpBITypeID, false);

                // Each of these text boxes gets a client ondblclick handler that calls
                // Us_OnDoubleClick with the box itself.
                txtFUserName.Attributes.Add("ondblclick", "Us_OnDoubleClick(this);");
                txtEvalAddr.Attributes.Add("ondblclick", "Us_OnDoubleClick(this);");
                txtPFUserName.Attributes.Add("ondblclick", "Us_OnDoubleClick(this);");
                txtEvalue.Attributes.Add("ondblclick", "Us_OnDoubleClick(this);");
                txtPUserName.Attributes.Add("ondblclick", "Us_OnDoubleClick(this);");

                // The date list is filled before UsLoadDefault, so that a loaded record's date can
                // be shown in it.
                UsToolsInitDate(drpDateID, false);
                UsLoadDefault();
            }
        }
        #endregion

        #region 加载默认信息：

        /// <summary>
        /// 填充默认信息。
        /// </summary>
        protected void UsLoadDefault()
        {
            string sValue = string.Empty;

            sValue = Request["sID"];
            if (sValue != null)
            {
                // The query value goes through UsToolsMath_IsInt before becoming the key, and that
                // same result is later kept as the edit marker.
                sValue = UsToolsMath_IsInt(sValue);
                userInfo.iID = sValue;
                userInfo = serviceInfo.GetEntityByEntity(userInfo);

                // EntityToForm runs three times because each dependent list is filled only after
                // its parent shows the record's value. The first pass selects the big type, which
                // drives the small-type fill. The second pass selects the small type, which drives
                // the evaluation fill. The third pass selects the evaluation entry.
                this.EntityToForm(this.Page, userInfo);

                UsToolsInitInnovateTypeSmall(drpSITypeID, drpBITypeID.SelectedItem.Value, false);
                this.EntityToForm(this.Page, userInfo);

                UsToolsInitEvaluationDetail(drpEvalID, drpSITypeID.SelectedItem.Value, false);
                this.EntityToForm(this.Page, userInfo);

                // A stored ID makes btnSubmit_Click update instead of add, and the date stays
                // locked while editing.
                this.ViewState["Edit"] = sValue;
                drpDateID.Enabled = false;

                // Non-admin users cannot resubmit a record whose sWorkState is "1", while admins
                // keep the button.
                if (LoginUserInfo.sRoleID != Us.Entity.entity.UserAdmin)
                {
                    if (userInfo.sWorkState == "1")
                    {
                        btnSubmit.Enabled = false;
                    }
                }
            }
            else
            {

                // A new entry defaults to the current user and the "保留" state, and both dependent
                // lists are filled from the first big-type selection.
                txtFUserName.Text = LoginUserInfo.sUserName;
                txtFUserID.Text = LoginUserInfo.sUserID;
                UsToolsDrpSetDefaultValue(drpWorkState, "保留");

                UsToolsInitInnovateTypeSmall(drpSITypeID, drpBITypeID.SelectedItem.Value, false);

                UsToolsInitEvaluationDetail(drpEvalID, drpSITypeID.SelectedItem.Value, false);

            }
        }
        #endregion

        #region 确定保存：
        /// <summary>
        /// 确定保存。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            if (this.PageAuthentication(this.Page.Controls))
            {
                string sValue = string.Empty;
                string sMsg = "";
                int iResult = 0;

                // Form values overwrite the page-level entity, and the ID it carries is replaced
                // just below in both branches.
                userInfo = (Us.Entity.TB_Work)this.FormToEntity(this.Page, userInfo);

                // Convert.ToString turns a missing view-state entry into an empty string, so a
                // page opened without sID takes the add branch.
                sValue = Convert.ToString(this.ViewState["Edit"]);
                if (sValue == "")
                {
                    sMsg = "添加:";

                    //清除ID：
                    userInfo.iID = null;
                    // A new record gets a fresh sWorkID from SkyAutoIDGetSet for TB_Work, and
                    // today's date as sPFDate in year-month-day form with Chinese unit characters.
                    userInfo.sWorkID = SkyAutoIDGetSet("TB_Work");
             
                    userInfo.sPFDate = System.DateTime.Now.ToString("yyyy年MM月dd日");
                    iResult = serviceInfo.AddByEntity(userInfo);
                }
                else
                {
                    sMsg = "编辑:";
                    userInfo.iID = sValue;
                    iResult = serviceInfo.UpdateByEntity(userInfo);
                }

                sMsg += pDefault.sTInfo;
                // A result of 0 counts as success, both for the log text and for the alert level
                // below.
                if (iResult == 0)
                {
                    sMsg += " sucess!\\n";
                }
                else
                {
                    sMsg += " Failed!\\n";
                }
                Log(Us.FrameWork.FuncID.工作维护, sMsg, userInfo);

                // 添加工作反馈信息

                TB_WorkFeedback info = new TB_WorkFeedback();

                // A feedback row is written after every save, whatever iResult was, and is keyed
                // by the record's sWorkID. sWorkState "0" records "退回" and any other state records
                // "申报".
                info.iID = null;
                info.sWorkID = userInfo.sWorkID;
                info.sFInfo = userInfo.sWorkState == "0" ? "退回" : "申报";
                info.sWSFType = "0";


                info.sFdate = System.DateTime.Now.ToString("yyyy年MM月dd日");
                info.sDateID = userInfo.sDateID;


                this.serviceInfo.res.AddByEntity(info);



                // The result is remapped for the alert: 0 becomes 1, and any other code becomes 2.
                if (iResult == 0)
                {
                    iResult = 1;
                }
                else
                {
                    iResult = 2;
                }
                UsToolMessageArtAlert(sMsg, iResult);
            }
        }
        #endregion

        #region 竞赛类别二级菜单：
        /// <summary>
        /// 竞赛类别二级菜单。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void drpSITypeID_SelectedIndexChanged(object sender, EventArgs e)
        {
            UsToolsInitEvaluationDetail(drpEvalID, drpSITypeID.SelectedItem.Value, false);
        }
        #endregion

        #region 成果类别一级菜单：
        /// <summary>
        /// 成果类别一级菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void drpBITypeID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A big-type change refills the small types first, then the evaluation list from the
            // new small-type selection, so all three levels stay consistent.
            UsToolsInitInnovateTypeSmall(drpSITypeID, drpBITypeID.SelectedItem.Value, false);
            UsToolsInitEvaluationDetail(drpEvalID, drpSITypeID.SelectedItem.Value, false);
        }
        #endregion

    }
}
