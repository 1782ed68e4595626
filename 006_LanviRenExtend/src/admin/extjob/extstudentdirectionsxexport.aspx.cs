/*
 * Exports one student direction record to a Word document. The `iid` parameter is looked up as the
 * record's number (`sDNumber`), the record is loaded into the form, and `UsWordApp` writes the
 * export. It uses the `filepath` parameter and the `EntStudentDirecetionSX` app setting. A request
 * without `iid` is ended with no output.
 */
using System;
using Us.Entity;
using Us.BLL;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.BLL.Extend;
using Us.Entity.Extend;
using System.Data.SqlClient;
using Us.BLL.Extend.extjob;

namespace LanviRen.Extend.admin.extjob
{
	public partial class extstudentdirectionsxexport : BasePageV5
	{
		TB_ExtStudentDirectionService aBLL = new TB_ExtStudentDirectionService();
		TB_ExtStudentDirection aEntity = new TB_ExtStudentDirection();

		protected void Page_Load(object sender, EventArgs e)
		{
			
			pDefault.sTInfo = "奖学金申请";
			if (!IsPostBack)
			{
				UsShowDefaultInfo();
				UsLoadDefault();
			}
		}

		protected void UsLoadDefault()
		{
			string sID = string.Empty;
			sID = Request["iid"];
			if (!string.IsNullOrEmpty(sID))
			{
				//一些安全操作
				sID = UsToolsBadCharSQL(sID);
				// Here `iid` holds the record number, not the numeric key the manager page uses.
				aEntity.sDNumber = sID;
				aEntity = aBLL.GetEntityByEntityDNumber(aEntity);
				EntityToForm(Page, aEntity);
				ViewState[Sys.cKeyForID] = sID;

				UsWordApp aUsWordApp = new UsWordApp();
				string sFilePath = Request.Params["filepath"] ?? "unknown";
				string sDomainName = "";
				sDomainName = Us.FrameWork.UsConfig.UsAppSettingsGet("EntStudentDirecetionSX");
				aUsWordApp.ExportWordStudentDirectionSX(ref aEntity, false, sFilePath, sDomainName);
			}
			else
			{
				// Stops the response so nothing is rendered when no record is named.
				Response.End();
			}
		}
	}
}
