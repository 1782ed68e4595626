/*
 * Lists students matching many filters and lets each row's state be changed through an in-row
 * dropdown and saved in bulk. Page_Load sets the pDefault settings on every request; only on the
 * first load does it fill the department and origin dropdowns. BindRepeater turns the filters into
 * a SkyStudent entity and asks ExtStudentService.GetListState for the page of rows. When that call
 * succeeds, it fills dtState before binding, because rptInfo_ItemDataBound reads dtState to build
 * each row's state dropdown. Every link button goes through SkyLnkBAMD_Click, which chooses the
 * action from the button's lowercased ID.
 */
using System;
using System.Data;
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
	public class extstudentstatelist : BasePageV5 
	{
		#region 类初始化变量区
		/// <summary>
		/// The service used both for the list query and for saving edited rows back from the
		/// repeater.
		/// </summary>
		ExtStudentService us	= new ExtStudentService();
		Us.Entity.Extend.GX.SkyStudent usE			= new Us.Entity.Extend.GX.SkyStudent();
		/// <summary>
		/// Holds the options for every row's state dropdown. A new instance is created each
		/// request, so it is empty until BindRepeater fills it.
		/// </summary>
		DataTable dtState		= new DataTable();
		#endregion 类初始化变量区

		#region 页面控件区
		protected HtmlForm Form1;
		protected TextBox txtPath;
		protected TextBox txtExcel;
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
		protected Button btnSearch;
		protected LinkButton LnkBAddMul;
		protected LinkButton LnkBEdit;
		protected LinkButton LnkBDelete;
		protected LinkButton LnkBSave;
		protected Repeater rptInfo;
		protected Wuqi.Webdiyer.AspNetPager Pager;
		#endregion 页面控件区
		
		#region 1.1 Page_Load(页面初始化)
		protected void Page_Load(object sender, EventArgs e)
		{
			// These are set on every request, not just the first, because the export and delete
			// handlers that run on postbacks read them.
			this.pDefault.sSize		= "1";
			this.pDefault.sTInfo	= "学生信息";
			this.pDefault.sAddUrl	= "/admin/student/studentmanage.aspx";
			this.pDefault.sExcelTitle="班级,姓名,学制,性别,学号";
			this.pDefault.sExcelValue="SkyCName,SName,SAdd6,SSex,SCode";
			this.pDefault.sTName	= this.usE.GetType().Name;
			this.pDefault.sEditUrl	= this.pDefault.sAddUrl;
			if (!Page.IsPostBack)
			{
				UsShowDefaultInfo();
				UsToolsInitSShengyuandi(drpSShengyuandi,true);
				UsToolsInitDepartmentInfo(drpSkyDID);
				// A page size this large puts practically every matching row on one page, so a
				// bulk save covers the whole result.
				Pager.PageSize	= 100000;
				LnkBAddMul.Attributes.Add("class", "TD_BUTTON_DELETE_OVER");
				LnkBSave.Attributes.Add("class"	 , "TD_BUTTON_SAVE_OVER"); 
			}
		}
		#endregion 1.1 Page_Load(页面初始化)

		#region 1.3	BindRepeater(绑定数据)
		protected override void BindRepeater()
		{
			// Only the free-text filters go through UsToolsBadCharSQL; dropdown values are passed
			// as they are.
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
			usE.sSAdd1			= txtExcel.Text.Trim();
			PaginationPage myPPage		= new PaginationPage();
			myPPage.iPageIndex			= Pager.CurrentPageIndex;
			myPPage.iPageSize			= Pager.PageSize;
			// Sorting is applied to the page object before the query, so the service receives it
			// along with the filters.
			SkySortInit(ref myPPage);
			// A result of 0 means success; any other value leaves the repeater showing what it had
			// before.
			int iResult					= us.GetListState(usE,ref myPPage);
			if (iResult==0)
			{
				// dtState must be filled before DataBind, since ItemDataBound fires during
				// DataBind and reads it for every row.
				us.dbTools.ExecuteSQL(" ORDER BY SkyDID, SPya,SkyPID,iTypeSID,SSex desc", ref dtState);
				Pager.RecordCount					= myPPage.iRecordCount;
				rptInfo.DataSource					= myPPage.dt;
				rptInfo.DataBind();
				// The generated SQL is kept in ViewState so that a later export on a postback
				// works on the same query.
				this.ViewState[entity.sSQL]			= myPPage.sSQL;
			}
		}
		#endregion 1.3	BindRepeater(绑定数据)
		
		#region 1.7	btnSearch_Click(查询按钮)
		protected void btnSearch_Click(object sender, EventArgs e)
		{
			// When UsIsMoveFirstPage returns true, this handler only resets the pager index and
			// does not bind. Otherwise it rebuilds the list directly.
			if (UsIsMoveFirstPage()==true)
			{
				Pager.CurrentPageIndex	= 1;	//如果是第一页，BindRepeater不执行，需要执行！
			}
			else
			{
				BindRepeater();
			}
		}
		#endregion 1.7	btnSearch_Click(查询按钮)

		#region 1.8	LnkB**_Click(增删改查)
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton oLnkB = (LinkButton)sender;
            // The action is chosen from the lowercased control ID; for example, LnkBSave becomes
            // "lnkbsave". IDs with no matching case do nothing.
            string sFuncType = oLnkB.ID.ToLower();
            int iOldPageNo = this.Pager.CurrentPageIndex;
            switch (sFuncType)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbsave":
                    // UsUpdateList reads the edited values from the repeater rows. The message it
                    // returns is shown and logged, and then the list is rebound to show the saved
                    // state.
                    string sMess = us.UsUpdateList(rptInfo);
                    UsToolMessage(sMess);
                    this.Log(FuncID.A51_StudentDiao, sMess);
                    this.BindRepeater();
                    break;
                case "lnkbmore":
                    break;
                case "lnkbdelete":
                    this.UsDeleteList();
                    break;
                case "lnkbexcel":
                    // The export uses the title and field lists set in Page_Load.
                    UsExcelDataTable(this.pDefault.sExcelTitle, this.pDefault.sExcelValue, this.pDefault.sTInfo);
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

		protected void UsDeleteList(string sTName, string sLogInfo)
		{
			// Deletion runs under the A51_StudentDiao function ID against the repeater's rows, and
			// the list is then rebound so removed rows disappear.
			UsDeleteList(FuncID.A51_StudentDiao, sTName, sLogInfo, rptInfo);
			BindRepeater();
		}
		#endregion

		#region 1.17	drpSkyDID_SelectedIndexChanged(部门的DropDownlist Select事件)
		/// <summary>
		/// The class and major lists depend on the selected department, so both are refilled from
		/// its value. The major list gets two calls, in this order.
		/// </summary>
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

		#region 1.34 rptInfo_ItemDataBound(repeater的数据绑定代码)

 		protected void rptInfo_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			// Header, footer and separator items have no row controls, so only data items are
			// handled.
			if (e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
			{
				HiddenField oHSStatus	= (HiddenField)e.Item.FindControl("hSSstateV5");
				DropDownList oDrp		= (DropDownList)e.Item.FindControl("drpSSstate");
				// The dropdown is filled from dtState first and then set to the row's saved state,
				// which comes from the hidden field.
				UsToolsDropDownListInit(oDrp,dtState,"");
				UsToolsDrpSetDefaultValue(oDrp, oHSStatus.Value.ToString());
			}
		}
		#endregion
	}
}
