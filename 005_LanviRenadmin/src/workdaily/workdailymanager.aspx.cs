/*
 * Add and edit form for one work daily record. On first load, it fills the big-type and month
 * dropdowns, then either loads the record named by the iID request value or prefills a new form
 * from the logged-in user. The record key is kept in ViewState, and submit uses it to choose
 * between add and update, log the result, store a feedback row and show a message. Changes to the
 * dependent dropdowns flow in order: big type, then small type, then evaluation list.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.Entity;
using Us.FrameWork;

namespace LanviRen.admin.workdaily
{
    public partial class workdailymanager : BasePageV5
    {
        /*
        * 定义
        */
        Us.BLL.work.TB_WorkDailyService ser = new Us.BLL.work.TB_WorkDailyService();
        /// <summary>
        /// Holds the loaded record in UsLoadDefault and the posted values in btnSubmit_Click;
        /// nothing carries it between requests, so the key goes through ViewState.
        /// </summary>
        Us.Entity.TB_WorkDaily ent = new Us.Entity.TB_WorkDaily();

        #region 页面加载
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "工作日报";

            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();

                UsToolsInitInnovateTypeBig(drpBITypeID, false);

                txtFUserName.Attributes.Add("onClick", "javascript: mmoblog();");
                txtEvalAddr.Attributes.Add("onClick", "javascript: mmoblog();");
                txtPFUserName.Attributes.Add("onClick", "javascript: mmoblog();");
                txtPUserName.Attributes.Add("onClick", "javascript: mmoblog();");
                txtEvalueCK.Attributes.Add("onClick", "javascript: mmoblog();");

                txtPFDate.Text = UsToolsDateFormatyyMMdd2(System.DateTime.Now);

                UsToolsInitDate(drpDateID, false);

                // Runs last because it reads drpBITypeID.SelectedItem, which needs the big-type
                // list filled above.
                UsLoadDefault();
            }
        }
        #endregion

        #region 加载新增与编辑的默认情况
        /// <summary>
        /// 加载新增与编辑的默认情况
        /// </summary>
        protected void UsLoadDefault()
        {
            string iID = string.Empty;
            iID = Request["iID"];

            // Submit stays visible only when actiontype is exactly "edit"; a missing value becomes
            // "" and hides it, whether or not iID is given.
            string sDelType = Request["actiontype"] ?? "";
            if (sDelType != "edit")
            {
                btnSubmit.Visible = false;
            }

            if (iID != null)
            {
                iID = UsToolsMath_IsInt(iID);
                ent.iID = iID;
                ent = ser.GetEntityByEntity(ent);

                // EntityToForm runs three times because each dependent list is built from a value
                // the previous pass put on the form. The first pass sets the big type. The second
                // selects the small type in the list just built. The third selects the evaluation
                // item once drpEvalID is loaded for that small type and txtPUserID.
                EntityToForm(Page, ent);

                UsToolsInitInnovateTypeSmall(drpSITypeID, drpBITypeID.SelectedItem.Value, false);

                EntityToForm(Page, ent);
                string sPUserID = txtPUserID.Text.Trim();
                UsToolsInitEvaluationDetailV2(drpEvalID, drpSITypeID.SelectedItem.Value, false, sPUserID);
                EntityToForm(Page, ent);

                // Read back by btnSubmit_Click, where a non-empty value means update.
                this.ViewState["iID"] = iID;

                drpDateID.Enabled = false;

                // Roles other than UserAdmin cannot submit a record whose sWorkState equals
                // BASE_VO181_1_sWorkState_3.
                if (LoginUserInfo.sRoleID != Us.Entity.entity.UserAdmin)
                {
                    if (ent.sWorkState == Us.Entity.entity.BASE_VO181_1_sWorkState_3)
                    {
                        btnSubmit.Enabled = false;                        
                    }
                }

            }
            else
            {
                // New form: the logged-in user fills both the F and PF user fields, and the work
                // state defaults to the "2" item.
                txtFUserName.Text = LoginUserInfo.sUserName;
                txtFUserID.Text = LoginUserInfo.sUserID;
                txtPFUserID.Text = LoginUserInfo.sUserID;
                txtPFUserName.Text = LoginUserInfo.sUserName;

                UsToolsDrpSetDefaultValue(drpWorkState, "2");

                UsToolsInitInnovateTypeSmall(drpSITypeID, drpBITypeID.SelectedItem.Value, false);

                string sPUserID = txtPUserID.Text.Trim();
                UsToolsInitEvaluationDetailV2(drpEvalID, drpSITypeID.SelectedItem.Value, false, sPUserID);
            }
        }
        #endregion

        #region 提交新增/编辑的数据
        /// <summary>
        /// 提交新增/编辑的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            // Nothing is saved, logged or written to feedback unless PageAuthentication accepts
            // the page's controls.
            if (PageAuthentication(Page.Controls))
            {
                string iID = string.Empty;
                string sLogType = "";
                int iRes = 0;

                ent = (Us.Entity.TB_WorkDaily)FormToEntity(Page, ent);

                // Convert.ToString of a missing ViewState entry gives "", which selects the add
                // branch.
                iID = Convert.ToString(this.ViewState["iID"]);

                if (iID == "")
                {
                    sLogType = "新增";
                    ent.iID = null;
                    // New records get no iID and a generated sWorkID; edits keep the sWorkID
                    // posted from the form, which the feedback row below reuses.
                    ent.sWorkID = SkyAutoIDGetSet("SP");
                    iRes = ser.AddByEntity(ent);
                }
                else
                {
                    sLogType = "编辑";
                    ent.iID = iID;
                    iRes = ser.UpdateByEntity(ent);
                }

                // The log text is action plus sTInfo plus outcome, so a successful add reads
                // 新增工作日报成功; a zero service result counts as success.
                sLogType += pDefault.sTInfo;

                if (iRes == 0)
                {
                    sLogType += "成功";
                }
                else
                {
                    sLogType += "失败";
                }

                Log(FuncID.workdailylist, sLogType, ent);

                //将日报内容中的描述放入反馈表中.
                Us.Entity.TB_WorkFeedback si = new TB_WorkFeedback();
                // A feedback row is added after every submit, add or edit, whatever iRes was, and
                // carries the record's sWorkID and month.
                si.iID = null;
                si.sWorkID = ent.sWorkID;
                // When sWorkState is "1", sReasonDesc is stored; any other state, including the
                // default "2", stores sWorkInfo.
                si.sFInfo = ent.sWorkState == "1" ? ent.sReasonDesc : ent.sWorkInfo;
                si.sWSFType = "1";
                si.sFdate = System.DateTime.Now.ToString("yyyy-MM-dd");
                si.sDateID = ent.sDateID;
                ser.res.AddByEntity(si);

                // The result is remapped for the message: service result 0 becomes 1, and anything
                // else becomes 2.
                if (iRes == 0)
                {
                    iRes = 1;
                }
                else
                {
                    iRes = 2;
                }
                UsToolMessageArtAlert(sLogType, iRes);
            }
        }
        #endregion

       

        protected void drpSITypeID_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sPUserID = txtPUserID.Text.Trim();
            UsToolsInitEvaluationDetailV2(drpEvalID, drpSITypeID.SelectedItem.Value, false, sPUserID);
        }

        protected void drpBITypeID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Small types are rebuilt first because the evaluation list reads drpSITypeID's new
            // selection.
            UsToolsInitInnovateTypeSmall(drpSITypeID, drpBITypeID.SelectedItem.Value, false);

            string sPUserID = txtPUserID.Text.Trim();
            UsToolsInitEvaluationDetailV2(drpEvalID, drpSITypeID.SelectedItem.Value, false, sPUserID);
        }

        //项目负责人变更,重新加载权重表.
        protected void btnChange_Click(object sender, EventArgs e)
        {
            string sPUserID = txtPUserID.Text.Trim();
            UsToolsInitEvaluationDetailV2(drpEvalID, drpSITypeID.SelectedItem.Value, false, sPUserID);
        }
    }
}
