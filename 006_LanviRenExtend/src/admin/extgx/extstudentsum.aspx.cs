/*
 * Builds student statistics with the same filters as the list page, plus drpSumType, whose value
 * goes into usE.iID to choose the kind of summary. GetListSum returns a table whose columns are
 * not fixed, so BindRepeater rebuilds the GridView columns from it on every bind. When UsChart1 is
 * visible, BindRepeater also draws a chart from the same data. The link buttons switch between
 * grid and chart or export the grid's generated headers. gvList_Sorting keeps the sort key and
 * direction in ViewState and resets the pager to page 1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.BLL.Extend;
using Us.BLL.Extend.extgx;
using Us.Entity;
using Us.Entity.Extend;
using Us.Entity.Extend.GX;

namespace LanviRen.Extend.admin.extgx
{
	/// <summary>
	/// 此类说明:绩效工资，学生基本信息表
	/// </summary>
	public class extstudentsum : BasePageV5 
	{
		#region 类初始化变量区
		ExtStudentService	us	= new ExtStudentService();
		Us.Entity.Extend.GX.SkyStudent usE			= new Us.Entity.Extend.GX.SkyStudent();
		#endregion 类初始化变量区

		#region 页面控件区
		protected HtmlForm Form1;
		protected TextBox txtPath;
		protected TextBox txtUserID;
		protected TextBox txtUserName;
		protected DropDownList drpSkyDID;
		protected DropDownList drpSkyPID;
		protected DropDownList drpSkyCID;
		protected DropDownList drpSState;
		protected DropDownList drpSSex;
		protected TextBox txtSInd;
		protected DropDownList drpSShengyuandi;
		protected DropDownList drpUState2013;
		protected DropDownList drpSDNote;
		protected DropDownList drpSPic;
		protected DropDownList drpSZhengzhi;
		protected DropDownList drpSNational;
		protected DropDownList drpSumType;
		protected Button btnSearch;
		protected Label labInfo;
		protected LinkButton LnkBList;
		protected LinkButton LnkBReport;
		protected LinkButton LnkBExcel;
		protected GridView rptInfo;
		protected UsChart UsChart1;
		protected Wuqi.Webdiyer.AspNetPager Pager;
		#endregion 页面控件区
		
		#region 1.1 Page_Load(页面初始化)
		protected void Page_Load(object sender, EventArgs e)
		{
			this.pDefault.sSize		= "1";
			this.pDefault.sTInfo	= "学生统计";
			this.pDefault.sAddUrl	= "/admin/student/studentmanage.aspx";
			this.pDefault.sExcelTitle="班级,姓名,学制,性别,学号";
			this.pDefault.sExcelValue="SkyCName,SName,SAdd6,SSex,SCode";
			this.pDefault.sTName	= this.usE.GetType().Name;
			this.pDefault.sEditUrl	= this.pDefault.sAddUrl;
			if (!Page.IsPostBack)
			{
				UsShowDefaultInfo();
				// The default sort key is set before the first bind; btnSearch_Click restores the
				// same key.
				ViewState[entity.sortKeyID]="SVSID";
				UsToolsInitSShengyuandi(drpSShengyuandi,true);
				UsToolsInitDepartmentInfo(drpSkyDID);
				// Unlike the list page, the statistics are bound on the first load, so the page
				// opens with results.
				BindRepeater();
			}
		}
		#endregion 1.1 Page_Load(页面初始化)

		#region 1.3	BindRepeater(绑定数据)
		protected override void BindRepeater()
		{
			usE.sUserID			= this.UsToolsBadCharSQL(txtUserID.Text.Trim());
			usE.sUserName		= this.UsToolsBadCharSQL(txtUserName.Text.Trim());
			usE.sSInd			= this.UsToolsBadCharSQL(txtSInd.Text.Trim());
			usE.sSkyDID			= drpSkyDID.SelectedItem.Value;
			usE.sSkyPID			= drpSkyPID.SelectedItem.Value;
			usE.sSkyCID			= drpSkyCID.SelectedItem.Value;
			usE.sSShengyuandi	= drpSShengyuandi.SelectedItem.Value;
			usE.sSSex			= drpSSex.SelectedItem.Value;
			usE.sSState			= drpSState.SelectedItem.Value;
			usE.sUState2013		= drpUState2013.SelectedItem.Value;
			usE.sSPic			= drpSPic.SelectedItem.Value;
			usE.sSDNote			= drpSDNote.SelectedItem.Value;
			usE.sSZhengzhi		= drpSZhengzhi.SelectedItem.Value;
			usE.sSNational		= drpSNational.SelectedItem.Value;
			usE.iID				= drpSumType.SelectedItem.Value;
			PaginationPage myPPage		= new PaginationPage();
			myPPage.iPageIndex			= Pager.CurrentPageIndex;
			myPPage.iPageSize			= Pager.PageSize;
			SkySortInit(ref myPPage);
			int iResult					= us.GetListSum(usE,ref myPPage);
			if (iResult==0)
			{
				// The label text is reused later as part of the export's title argument.
				labInfo.Text						= myPPage.sMVCUserID;
				Pager.RecordCount					= myPPage.iRecordCount;
				this.ViewState[entity.sSQL]			= myPPage.sSQL;
				//动态创建DataGrid的列标题
				rptInfo.Columns.Clear();//首次先清除所有列标题
				for (int iCol=0;iCol<myPPage.dt.Columns.Count;iCol++)
				{
					BoundField oBLD		= new BoundField();//首先创建一个BoundField（无绑定计算列标题）
					string sHeaderText	= myPPage.dt.Columns[iCol].ColumnName;
					// The "base" column is never shown. A table with columns A, base and B yields
					// two grid fields, A and B.
					if (sHeaderText=="base")
					{
						continue;
					}
					BoundField objCField= new BoundField();
					objCField.HeaderText= sHeaderText;
					// The header text and the data field are the same column name, which lets the
					// Excel export use one list for both.
					objCField.DataField	= sHeaderText;
					objCField.HeaderStyle.Wrap	= false;
					objCField.ItemStyle.Wrap	= false;
					objCField.HtmlEncode		= false;
					// The sort expression is the column name, and gvList_Sorting receives it as
					// e.SortExpression.
					objCField.SortExpression = objCField.DataField;	//排序
					rptInfo.Columns.Add(objCField);
				}
				//绑定数据
				rptInfo.DataSource		= myPPage.dt;
				rptInfo.DataBind();
				// The chart is only built when it is visible, so binding in grid mode skips that
				// work.
				if(UsChart1.Visible==false)
					return;//绑表时不同时生产图形，节省内存和资源的开销！
				//绑定数据图形
				this.BindChart(myPPage);
			}
		}
		#endregion 1.3	BindRepeater(绑定数据)
		
		#region 1.7	btnSearch_Click(查询按钮)
		protected void btnSearch_Click(object sender, EventArgs e)
		{
			// A new search returns to the default sort key and to page 1; this handler binds
			// nothing itself.
			this.ViewState[entity.sortKeyID]="SVSID";
			Pager.CurrentPageIndex	= 1;
		}
		#endregion 1.7	btnSearch_Click(查询按钮)

		#region 1.8	LnkB**_Click(增删改查)
		/// <summary>
		/// 这个函数生成基于DataList的同时生成图形
		/// </summary>
		private void BindChart(PaginationPage myPPage)
		{
			// The literal title, name and group values set first are overwritten by the sMVC
			// fields from myPPage, so only those fields reach UsCharts.
			UsChartSet vUChart			= new UsChartSet();
			vUChart.dt					= myPPage.dt;
			vUChart.sTitle				= "";
			vUChart.sConfigCName		= "统计";
			vUChart.sConfigGroupName	= "图形|表格";
			vUChart.sConfigGroupEN		= "Chart|DataGrid";
			vUChart.sConfigCName		= myPPage.sMVCOID;
			vUChart.sConfigGroupName	= myPPage.sMVCOther;
			vUChart.sConfigGroupEN		= myPPage.sMVCOther;
			UsChart1.UsCharts(vUChart);
		}

		protected void SkyLnkBAMD_Click(object sender, EventArgs e)
		{
			LinkButton oLnkB			= (LinkButton)sender;
			string sFuncType			= oLnkB.ID.ToLower();
			int iOldPageNo				= this.Pager.CurrentPageIndex;
			switch(sFuncType)
			{
				// Visibility is set before BindRepeater, because BindRepeater checks
				// UsChart1.Visible to decide whether to draw the chart.
				case "lnkbreport":
					rptInfo.Visible			= true;
					UsChart1.Visible		= false;
					BindRepeater();
					break;
				case "lnkblist":
					rptInfo.Visible			= false;
					UsChart1.Visible		= true;
					BindRepeater();
					break;
				case "lnkbexcel":
					pDefault.sExcelTitle	= "";
					// The header cell count matches the generated columns, since "base" never gets
					// a column. Headers A and B build "A,B,", and the trim below makes it "A,B".
					for(int i=0;i<rptInfo.HeaderRow.Cells.Count;i++)
					{
						string sColumn		= rptInfo.Columns[i].HeaderText.Trim();
						pDefault.sExcelTitle=pDefault.sExcelTitle+sColumn+",";
					}
					pDefault.sExcelTitle	= pDefault.sExcelTitle.Trim(",".ToCharArray());
					// The title list is also passed as the field list, which works because each
					// generated column's data field equals its header text.
					UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelTitle,labInfo.Text+",班级");
					break;
				default:
					break;
			}
		}
		#endregion 1.8	LnkB**_Click(增删改查)

		#region 1.9	Pager_PageChanged(翻页代码)
		protected void Pager_PageChanged(object sender, System.EventArgs e)
		{
			BindRepeater();
		}
		#endregion

		#region 1.11 UsDeleteList(删除)
		protected void UsDeleteList()
		{
			UsDeleteList(pDefault.sTName, pDefault.sTInfo);
		}

		/// <summary>
		/// This overload only rebinds the grid.
		/// </summary>
		protected void UsDeleteList(string sTName, string sLogInfo)
		{
			BindRepeater();
		}
		#endregion

		#region 1.17	drpSkyDID_SelectedIndexChanged(部门的DropDownlist Select事件)
		protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
		{
			string sID=drpSkyDID.SelectedItem.Value;
			//绑当前系班级
			UsToolsInitClassByDeptID(drpSkyCID, sID);
			//初始化专业
			UsToolsInitSkyProfessional(drpSkyPID,true);
			UsToolsInitProfessional(drpSkyPID, sID);//..................绑定专业.完成
		}
		#endregion
		
		/// <summary>
		/// 用于排序的总函数
		/// </summary>
		protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
		{
			// Clicking a new column starts it in ASC order, and clicking the same column again
			// flips the order. For example, clicking SName twice gives ASC and then desc, and a
			// third click gives ASC again, because any value other than "ASC" flips back to it.
			string sOKey	= "";
			string sOOrder	= "";
			if(ViewState[entity.sortKeyID] != null)
				sOKey	= ViewState[entity.sortKeyID].ToString();
			if(ViewState[entity.sortOrder] != null)
				sOOrder	= ViewState[entity.sortOrder].ToString();
			string sNKey= e.SortExpression.ToString();
			if (sOKey!=sNKey)
			{
				ViewState[entity.sortKeyID]	= sNKey;
				ViewState[entity.sortOrder]	= "ASC";
			}
			else
			{
				if(sOOrder=="ASC")
				{
					ViewState[entity.sortOrder]="desc";
				}
				else
				{
					ViewState[entity.sortOrder]="ASC";
				}
			}
			// The pager goes back to page 1 so the re-sorted result starts from its first row.
			Pager.CurrentPageIndex = 1;
		}
	}
}
