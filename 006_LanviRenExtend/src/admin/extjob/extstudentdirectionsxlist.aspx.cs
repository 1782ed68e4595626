/*
 * Lists student direction records with search filters, paging, delete and Excel export.
 * BindRepeater builds a filter entity from the search controls, applies role limits, and asks the
 * service for one page. Search, paging and delete all end up rebinding through it. Add and edit
 * both point to the manager page.
 */
using System;
using System.Web.UI.WebControls;
using Us.Entity;
using Us.BLL;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.BLL.Extend;
using Us.Entity.Extend;
using Us.BLL.Extend.extjob;

namespace LanviRen.Extend.admin.extjob
{
	public partial class extstudentdirectionsxlist : BasePageV5
	{
		private TB_ExtStudentDirectionService aBLL = new TB_ExtStudentDirectionService();
		private TB_ExtStudentDirection aEntity = new TB_ExtStudentDirection();

		protected void Page_Load(object sender, EventArgs e)
		{
			pDefault.sSize = "300,400";
			pDefault.sTInfo = "奖学金审核";
			pDefault.sAddUrl = "extstudentdirectionmanager.aspx";//设置为空隐藏新增与修改
			// Titles and field names pair by position, five each, so adding a column means
			// extending both lists in the same order.
			pDefault.sExcelTitle = "学子信息,学子编号,系别,专业,年级等";
			pDefault.sExcelValue = "sUserName,sDNumber,sDName,sPName,sGrade";

			pDefault.sTName = aEntity.GetType().Name;
			pDefault.sEditUrl = pDefault.sAddUrl;

			if (!IsPostBack)
			{
				UsShowDefaultInfo();
				UsToolsDrpSetDefaultValue(drpWNature, "77");
				//加载用户系别信息
				UsToolsInitDepartmentInfo(drpSkyDID);
				BindRepeater();
			}
		}

		/// <summary>
		/// A non-zero result from GetListSX leaves the repeater and pager as they were.
		/// </summary>
		protected override void BindRepeater()
		{
			aEntity.sDNumber = UsToolsBadCharSQL(txtDNumber.Text.Trim());
			aEntity.sUserName = UsToolsBadCharSQL(txtUserName.Text.Trim());
			aEntity.sCName = UsToolsBadCharSQL(txtCName.Text.Trim());
			aEntity.sJName = UsToolsBadCharSQL(txtJName.Text.Trim());
			aEntity.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
			aEntity.sSkyDID = drpSkyDID.SelectedItem.Value.ToString();
			aEntity.sSkyPID = drpSkyPID.SelectedItem.Value.ToString();
			aEntity.sSkyCID = drpSkyCID.SelectedItem.Value.ToString();
			aEntity.sDirectionStatus = drpDirectionStatus.SelectedItem.Value.ToString();
			// Role limits override the typed filters: a teacher sees only their own department,
			// and a student's own ID replaces any ID typed in the box.
			if (LoginUserInfo.sRoleID == Sys.cRole_Teacher) aEntity.iCID = LoginUserInfo.sPUserDepartmentID;
			if (LoginUserInfo.sRoleID == Sys.cRole_Student) aEntity.sUserID = LoginUserInfo.sUserID;
			PaginationPage aModel = new PaginationPage();
			aModel.iPageIndex = Pager.CurrentPageIndex;
			aModel.iPageSize = Pager.PageSize;
			SkySortInit(ref aModel);
			int iresult = aBLL.GetListSX(aEntity, ref aModel);
			if (iresult == 0)
			{
				Pager.RecordCount = aModel.iRecordCount;
				rptInfo.DataSource = aModel.dt;
				rptInfo.DataBind();
				// Keeps the generated SQL of the last successful query in ViewState under
				// `Sys.cKeyForSQL`.
				ViewState[Sys.cKeyForSQL] = aModel.sSQL;
			}
		}

		protected void btnSearch_Click(object sender, EventArgs e)
		{
			// When UsIsMoveFirstPage returns true, only the page index is reset to 1 and no rebind
			// is called here; otherwise the list is rebound at the current page.
			if (UsIsMoveFirstPage())
			{
				Pager.CurrentPageIndex = 1;
			}
			else
			{
				BindRepeater();
			}
		}

		protected void SkyLnkBAMD_Click(object sender, EventArgs e)
		{
			//增删改导
			LinkButton aLnk = (LinkButton)sender;
			// Dispatches on the lower-cased control ID, so `LnkBDelete` matches "lnkbdelete". The
			// edit case does nothing here.
			string sKind = aLnk.ID.ToLower();
			int iPageIndex = Pager.CurrentPageIndex;
			switch (sKind)
			{
				case "lnkbadd":
					if (pDefault.sAddUrl != "") Response.Redirect(pDefault.sAddUrl);
					break;
				case "lnkbedit":
					break;
				case "lnkbdelete":
					UsDeleteList();
					break;
				case "lnkbexcel":
					UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
					break;
				default:
					break;
			}
		}

		protected void Pager_PageChanged(object sender, EventArgs e)
		{
			BindRepeater();
		}

		protected void UsDeleteList()
		{
			UsDeleteList(pDefault.sTName, pDefault.sTInfo);
		}

		protected void UsDeleteList(string sTName, string sLogInfo)
		{
			// Rebinds after deleting so the list and record count reflect the removal.
			UsDeleteList(FuncID.StandardPage, sTName, sLogInfo, rptInfo);
			BindRepeater();
		}

		/// <summary>
		/// Refills the class and professional lists whenever the department changes.
		/// </summary>
		protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
		{
			UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
			UsToolsInitSkyProfessional(drpSkyPID, true);
			UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value);
		}
	}
}
