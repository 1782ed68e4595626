/*
 * Edits or adds a single reward detail record, or shows it read-only. On first load, UsLoadDefault
 * reads iID from the query string, copies the record onto the form and keeps the id in ViewState.
 * btnSubmit_Click later uses that ViewState id to choose between insert and update. The
 * department, class and student dropdowns cascade through their change handlers. Choosing a reward
 * fills its type dropdowns, and choosing a student builds the reward name text. Each save is
 * logged and reported in an alert that shows the record id, flow id and reward name.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend.exttrain;
using LanviRen;
using Us.Entity.Extend;
using Us.FrameWork;
namespace LanviRen.Extend.admin.exttrain {
    /// <summary>
    /// 类 extrewardcfdetailmanager 的摘要说明。
    /// 1. 显示实际的内容
    /// 2. 修改内容
    /// </summary>
	public partial class extrewardcfdetailmanager : BasePageRewardDetail {
		TB_ExtRewardDetailService xTB_ExtRewardDetailService = new TB_ExtRewardDetailService();
		TB_ExtRewardDetail xTB_ExtRewardDetail = new TB_ExtRewardDetail();
		#region Web 窗体设计器生成的代码
	    protected void Page_Load(object sender, EventArgs e) {
            // Only sTInfo is set on every request, because the submit handler adds it to the log
            // text.
            pDefault.sTInfo = zInitDefault.sTInfo4;
		    if (!Page.IsPostBack) {
                UsToolsInitDepartmentInfo( drpSkyDID);
		        UsShowDefaultInfo();
                UsToolsInitExtReward(drpRID, true, BaseRewardType2);
                // A new record starts with today's date in yyyy-MM-dd form.
                txtRDDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
                UsLoadDefault();
            }
		}
        
        /// <summary>
        /// 设定专业
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e) {
            // Fills both the professional and class dropdowns for the chosen department. The
            // student list is not refreshed here.
            UsToolsInitProfessional( drpSkyPID, drpSkyDID.SelectedItem.Value.ToString());
			UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
		}
		protected void drpSkyCID_SelectedIndexChanged(object sender, EventArgs e) {
			UsToolsInitStudentByClassID(drpUserID, drpSkyCID.SelectedItem.Value);
		}
        protected void UsLoadDefault() {
            string iID = string.Empty;
            iID = Request.QueryString["iID"] == null ? "" : Request.QueryString["iID"].ToString();
            if (!string.IsNullOrEmpty(iID)) {
                // The id goes through UsToolsMath_IsInt before it is used for the lookup.
                iID = UsToolsMath_IsInt(iID);
                xTB_ExtRewardDetail.iID = iID;
                xTB_ExtRewardDetail = xTB_ExtRewardDetailService.GetEntityByEntity(xTB_ExtRewardDetail);
                EntityToForm(Page, xTB_ExtRewardDetail);
                ViewState["iID"] = iID;
                // Each cascade step refills a dropdown, so EntityToForm runs again afterwards to
                // reselect the stored value in the newly filled list. The department fill is
                // followed by a reselect of the class, and the class fill by a reselect of the
                // student.
                drpSkyDID_SelectedIndexChanged(null, null);
                EntityToForm(Page, xTB_ExtRewardDetail);
                drpSkyCID_SelectedIndexChanged(null, null);
                EntityToForm(Page, xTB_ExtRewardDetail);
            } else {
                // Without an id the form is for a new record, and the recorder defaults to the
                // logged-in user's name.
                txtRDUser.Text = LoginUserInfo.sUserName;
            }

            // 如果不能操作则设置为只读
            string sCommandName = Request.Params["spCommandName"] == null ? "" : Request.Params["spCommandName"].ToString();
            // When the lowercased spCommandName equals pDefault.sLookAName, the page becomes
            // view-only. UsToolsSetTxtDrpEnable is applied to the controls, submit is hidden, and
            // drpSkyPID is disabled on its own.
            if (sCommandName.ToLower() == pDefault.sLookAName) {
                UsToolsSetTxtDrpEnable(Page.Controls);
                btnSubmit.Visible = false;
                drpSkyPID.Enabled = false;
            }
        }
        protected void btnSubmit_Click(object sender, EventArgs e) {
            // UsThreading runs before the PageAuthentication check, and nothing is saved unless
            // that check returns true.
            UsThreading();
            if (PageAuthentication(Page.Controls)) {
                string iID = string.Empty;
                string sLogInfo = "";
                int iCount = 0;
                xTB_ExtRewardDetail = (TB_ExtRewardDetail)FormToEntity(Page, xTB_ExtRewardDetail);
                // The user name comes from the student dropdown's display text, not from a form
                // field.
                xTB_ExtRewardDetail.sUserName = drpUserID.SelectedItem.Text;
                iID = Convert.ToString(ViewState["iID"]);
                // An empty ViewState id, as left when the page opened without iID, means insert.
                // Otherwise the record with that id is updated.
                if (iID == "") {
                    sLogInfo = pDefault.sOptAdd;
                    xTB_ExtRewardDetail.iID = null;
                    xTB_ExtRewardDetail.sWFState = BasePageV2.wfState;
                    xTB_ExtRewardDetail.sWFState = BasePageV2.wfState;
                    iCount = xTB_ExtRewardDetailService.AddByEntity(xTB_ExtRewardDetail);
                    // After the insert, the highest iID in the table named after the entity type
                    // is read back. It is used as the new record's id in the log and the message.
                    sSQL = "select top 1 iID from [" + xTB_ExtRewardDetail.GetType().Name
                        + "] order by iID desc";
                    object iOutID = new Object();
                    xTB_ExtRewardDetailService.dbTools.ExecuteSQL(sSQL, ref iOutID);
                    xTB_ExtRewardDetail.iID = iOutID.ToString();
                } else {
                    sLogInfo = pDefault.sOptModify;
                    xTB_ExtRewardDetail.iID = iID;
                    iCount = xTB_ExtRewardDetailService.UpdateByEntity(xTB_ExtRewardDetail);
                }
                sLogInfo += pDefault.sTInfo;
                // Service calls return 0 on success.
                if (iCount == 0) {
                    sLogInfo += pDefault.sOptSucceed;
                } else {
                    sLogInfo += pDefault.sOptFailed;
                }
                sLogInfo += ",结果：，内容：";
                Log(FuncID.extrewardcfolist, sLogInfo, xTB_ExtRewardDetail);
                // The values are HTML-encoded because the text is shown as markup with <br/>
                // separators.
                string sShow = "标识：" + HttpUtility.HtmlEncode(xTB_ExtRewardDetail.iID) + "<br/>" 
                    + "流程号：" + HttpUtility.HtmlEncode(xTB_ExtRewardDetail.sFlowID) + "<br/>"
                    + "激励：" + HttpUtility.HtmlEncode(xTB_ExtRewardDetail.sRDName);
                // Maps the result to the alert kind, giving 1 when the save succeeded (0) and 2
                // otherwise.
                if (iCount == 0)
                    iCount = 1;
                else
                    iCount = 2;
                UsToolMessageArtAlert(sLogInfo, iCount, sShow);
            }
        }
        protected void drpRID_SelectedIndexChanged(object sender, EventArgs e) {
            // Looks up the chosen reward by sRID and copies its reward type and subtype into the
            // two dropdowns.
            TB_ExtRewardService aTB_ExtRewardService = new TB_ExtRewardService();
            TB_ExtReward aTB_ExtReward = new TB_ExtReward();
            aTB_ExtReward.sRID = drpRID.SelectedItem.Value;
            aTB_ExtReward = aTB_ExtRewardService.GetEntityByEntitySQL(aTB_ExtReward);  
            UsToolsDrpSetDefaultValue(drpRewardType, aTB_ExtReward.sRewardType);
            UsToolsDrpSetDefaultValue(drpRewardCType, aTB_ExtReward.sRewardCType);
        }
        protected void drpUserID_SelectedIndexChanged(object sender, EventArgs e) {
            // The reward name is the student's display text followed directly by the reward's
            // display text, with no separator: "A" and "B" give "AB".
            string sTemp = drpUserID.SelectedItem.Text;
            string sTemp1 = drpRID.SelectedItem.Text;
            sTemp += sTemp1;
            txtRDName.Text = sTemp;
        }
		#endregion
	}
}
