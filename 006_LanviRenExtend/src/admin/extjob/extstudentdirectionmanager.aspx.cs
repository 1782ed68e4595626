/*
 * Builds the create-or-edit form for one student direction record and saves it. On first load it
 * picks the record to show in order: the `iid` query value, then the logged-in user's own saved
 * record, then the user's profile data as a blank-record prefill. The chosen record's key goes
 * into ViewState under `Sys.cKeyForID`, and on submit that key decides between add and update. The
 * department dropdown handler is reused during loading so the class and professional lists match
 * the record.
 */
using System;
using Us.Entity;
using Us.BLL;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.BLL.Extend;
using Us.Entity.Extend;
using Us.BLL.Extend.extjob;

namespace LanviRen.Extend.admin.extjob
{
	public partial class extstudentdirectionmanager : BasePageV5
	{
		/// <summary>
		/// Holds the record being shown or saved; the service calls replace it with their result.
		/// </summary>
		private TB_ExtStudentDirectionService aBLL = new TB_ExtStudentDirectionService();
		private TB_ExtStudentDirection aEntity = new TB_ExtStudentDirection();
		private String aAction = "";

		protected void Page_Load(object sender, EventArgs e)
		{
			pDefault.sTInfo = "奖学金信息";
			if (!IsPostBack)
			{
				UsShowDefaultInfo();
				//加载系别信息
				UsToolsInitDepartmentInfo(drpSkyDID);
				//加载默认
				UsLoadDefault();
				//是否有自己的意向信息
				getSelfIsHave();

				// Teachers can view the loaded form but never submit it.
				if (LoginUserInfo.sRoleID == Sys.cRole_Teacher) btnSubmit.Enabled = false;
			}
		}

		/// <summary>
		/// Runs after UsLoadDefault. With `action=apply`, a user who already has a record is
		/// redirected to the same page with its `iid`, so the apply path edits that record instead
		/// of creating a second one.
		/// </summary>
		public void getSelfIsHave()
		{
			aAction = Request.Params["action"] ?? "";
			if (aAction == "apply")
			{
				aEntity.sUserID = LoginUserInfo.sUserID;
				aEntity = aBLL.GetEntityByEntitySQL(aEntity);
				if (!string.IsNullOrEmpty(aEntity.iID))
				{
					Response.Redirect("extstudentdirectionmanager.aspx?iid=" + aEntity.iID);
				}
			}
		}

		protected void UsLoadDefault()
		{
			string sID = string.Empty;
			sID = Request.QueryString["iid"] ?? "";
			if (!string.IsNullOrEmpty(sID))
			{
				sID = UsToolsMath_IsInt(sID);
				aEntity.iID = sID;
				aEntity = aBLL.GetEntityByEntity(aEntity);
				// A student opening another user's record gets a disabled button and an empty
				// form, and no key is stored.
				if (LoginUserInfo.sRoleID == Sys.cRole_Student && aEntity.sUserID != LoginUserInfo.sUserID)
				{
					btnSubmit.Enabled = false;
					return;
				}
				// The first fill selects the department, the handler reloads the class and
				// professional lists for it, and the second fill can then select values that only
				// exist in the reloaded lists.
				EntityToForm(Page, aEntity);
				ViewState[Sys.cKeyForID] = sID;
				drpSkyDID_SelectedIndexChanged(null, null);
				EntityToForm(Page, aEntity);
			}
			else
			{
				//获取意向信息
				aEntity.iID = null;
				aEntity.sUserID = LoginUserInfo.sUserID;
				aEntity = aBLL.GetEntityByEntitySQL(aEntity);
				if (!string.IsNullOrEmpty(aEntity.iID))
				{
					ViewState[Sys.cKeyForID] = aEntity.iID;
					EntityToForm(Page, aEntity);
					drpSkyDID_SelectedIndexChanged(null, null);
					EntityToForm(Page, aEntity);
				}
				else
				{
					//获取最近简历信息
					Us.Entity.Extend.SkyStudent aSkyModel = new Us.Entity.Extend.SkyStudent();
					aSkyModel.sUserID = LoginUserInfo.sUserID;
					TB_ExtStudentProfileService aProfileBLL = new TB_ExtStudentProfileService();
					aProfileBLL.GetEntityByEntitySQL(aSkyModel);
					if (!string.IsNullOrEmpty(aSkyModel.iID))
					{
						EntityToForm(Page, aSkyModel);
						// `sID` is empty in this branch, so the stored key is empty and submitting
						// creates a new record from the profile prefill.
						ViewState[Sys.cKeyForID] = sID;
						drpSkyDID_SelectedIndexChanged(null, null);
						EntityToForm(Page, aSkyModel);
						txtUserPic.Text = aSkyModel.sSPic;
						UsToolsDrpSetDefaultValue(drpUserZZMM, aSkyModel.sSZhengzhi);
						txtUserTel.Text = aSkyModel.sSPTel;
						txtUserInd.Text = aSkyModel.sSInd;
						txtUserDate.Text = aSkyModel.sSAge; //出生日期

					}
				}
			}
		}

		protected void btnSubmit_Click(object sender, EventArgs e)
		{
			UsThreading();
			if (!PageAuthentication(Page.Controls)) return;

			string sKeyCode = string.Empty; //ID
			string sLogInfo = "";//操作日志
			Int32 iResult = 0;

			aEntity = (TB_ExtStudentDirection)FormToEntity(Page, aEntity);
			sKeyCode = Convert.ToString(ViewState[Sys.cKeyForID]);
			//执行实体操作
			if (sKeyCode == "")
			{
				sLogInfo = "用户添加了一条";
				aEntity.iID = null;
				// A new number joins the class value with the next auto ID: class "12" and auto ID
				// "0005" give "120005".
				aEntity.sDNumber = aEntity.iCID.ToString() + SkyAutoIDGetSet("studentdirection");
				iResult = aBLL.AddByEntity(aEntity);
			}
			else
			{
				sLogInfo = "用户修改了一条";
				aEntity.iID = sKeyCode;//设置主键
				iResult = aBLL.UpdateByEntity(aEntity);
			}
			sLogInfo += pDefault.sTInfo;
			// Add and update report success with 0; any other value is logged as failure.
			if (iResult != 0)
			{
				sLogInfo += "执行修改时，操作失败！(数据未变更)";
			}
			else
			{
				sLogInfo += "执行操作成功！";
			}
			Log(FuncID.StandardPage, sLogInfo, aEntity);

			//提示
			if (iResult == 0)
			{
				iResult = 1;
			}
			else
			{
				iResult = 2;
			}
			aAction = Request.Params["action"] ?? "";
			// In apply mode the page closes itself after the message and refreshes the page that
			// opened it.
			if (aAction == "apply")
			{
				UsToolMessageArtAlert(sLogInfo, iResult, "CloseAndParentRefresh();");
			}
			else
			{
				UsToolMessageArtAlert(sLogInfo, iResult);
			}
		}

		protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
		{
			UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
			UsToolsInitSkyProfessional(drpSkyPID, true);
			UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value);
		}
	}
}
