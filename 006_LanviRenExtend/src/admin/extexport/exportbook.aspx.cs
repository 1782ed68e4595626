/*
 * Lets an administrator either export a fixed student query to a spreadsheet or queue a
 * book-information import. The two radio buttons decide which option panel is shown. The submit
 * button calls UsThreading and then branches on radOutput. For an import, the page does no import
 * work itself: it only stores an ExtImportClass settings object in session state under
 * BaseV5p.SessionExtImport.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.FrameWork;
using Us.Entity;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extexport
{
	/// <summary>
	/// 此类说明：数据的导入和导出引接口作！
	/// </summary>
	public class exportbook: BasePageV5 
	{
		#region 页面控件区
		protected HtmlHead Head1;
		protected Literal litregscript;
		protected HtmlForm form1;
		protected RadioButton radOutput;
		protected RadioButton radInput;
		protected HtmlGenericControl tbOutput;
		protected RadioButton radPDF;
		protected RadioButton radRTF;
		protected RadioButton radCVS;
		protected HtmlGenericControl tbInput;
		protected TextBox txtPath;
		protected RadioButton radUpdate;
		protected RadioButton radNoOpr;
		protected Button btnSubmit;
		#endregion 页面控件区
		
		#region 1.1 Page_Load(页面初始化)
		protected void Page_Load(object sender, EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				// The client-side confirm result is returned, so cancelling the dialog stops the
				// postback and neither branch runs.
				btnSubmit.Attributes.Add("onclick","return GetConfirmResult('开始导出吗?')");
				txtPath.Attributes.Add("onKeyDown","Getkey(this)");
			}
		}
		#endregion 1.1 Page_Load(页面初始化)
		
		#region 1.4 radOutput_CheckedChanged(控件3:导出两选择:Input| Output|动响应函数)
		protected void radOutput_CheckedChanged(object sender, System.EventArgs e)
		{
			tbOutput.Visible	= true;
			tbInput.Visible		= false;
		}
		#endregion 1.4 radOutput_CheckedChanged(控件3:导出两选择:Input| Output|动响应函数)
		
		#region 1.5 radInput_CheckedChanged(控件3:导出两选择:Input| Output|动响应函数)
		protected void radInput_CheckedChanged(object sender, System.EventArgs e)
		{
			tbOutput.Visible	= false;
			tbInput.Visible		= true;
		}
		#endregion 1.5 radInput_CheckedChanged(控件3:导出两选择:Input| Output|动响应函数)
		
		#region 1.9 btnSubmit_Click(输出数据函数)
		protected void btnSubmit_Click(object sender, EventArgs e)
		{
			this.UsThreading();
			if (radOutput.Checked==true)
			{
				UsOutDataExcel();
			}
			else
			{
				UsInDataExcel();
			}
		}
		#endregion 1.9 btnSubmit_Click(输出数据函数)

		#region 1.12 btnSubmit_Click2(导入数据)
		private void UsInDataExcel()
		{
			ExtImportClass pClass	= new ExtImportClass();
			pClass.sFilePath		= this.txtPath.Text.Trim();
			// radUpdate gives 0, and any other choice, including radNoOpr, gives 1.
			pClass.iOprType			=(this.radUpdate.Checked==true)?0:1;
			pClass.iSleepTime		= 10;
			pClass.sAdd1			= "";
			pClass.iImpType			= ExtImportEnum.图书信息导入;
			// Storing the settings object in session is the whole import step on this page;
			// nothing here reads it back.
			Session[BaseV5p.SessionExtImport]	= pClass;
		}
		#endregion 1.12 btnSubmit_Click2(导入数据)

		#region 1.14 UsOutDataExcel(导出数据)
		private void UsOutDataExcel()
		{
			string sSql						= " SELECT * FROM extstudent ";
			// The query goes into ViewState under entity.sSQL before UsExcelDataTable is called,
			// so it is in place when the export runs.
			this.ViewState[entity.sSQL]		= sSql;
			// Both lists hold 13 comma-separated entries, and the nth title sits beside the nth
			// field in the list below, so they must be edited together.
			pDefault.sExcelTitle			= "学号,姓名,性别,身份证,院系,系所,民族,籍贯,培养层次,专业课程,入校日期,学制,分班班级";
			pDefault.sExcelValue			= "SCode,SName,SEx,SMail,SkyDName,SkyCName,SCompany,SSH,SPerAdd1,SPerPostalCode,SPerTel,SPerMail,SSaveDate";
			// The current time is appended so that each export gets a distinct title.
			pDefault.sTInfo					= "EXT教学导出文件表"+DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss");
			this.UsExcelDataTable(pDefault.sExcelTitle,pDefault.sExcelValue,pDefault.sTInfo);
			// The log entry is written after the export and carries the pDefault settings used for
			// it.
			this.Log(FuncID.A0_All,OprType.P0,"数据批量导入",pDefault);
		}
		#endregion
	}
}
