/*
 * Lists sign-up type records in a paged, filterable repeater and handles the search, add, delete
 * and Excel export commands. Page_Load fills the shared pDefault settings on every request, and on
 * the first request it shows the defaults and calls BindRepeater. BindRepeater turns the filter
 * boxes and the pager position into a query through the service. The pager, the delete path and
 * one branch of the search handler all call back into it, so the grid follows the current filters
 * and page.
 */
using Aspose.Words;
using Aspose.Words.Drawing;
using Us.BLL.Extend.extsignup;
using Us.Entity.Extend;
using Us.FrameWork;

using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


namespace LanviRen.Extend.admin.signup
{
    public class extsignuptypelist : BasePageV5
    {
        /// <summary>
        /// The service and the filter entity belong to the page instance, so each request gets a
        /// new pair. The entity carries the filter values into GetList.
        /// </summary>
        TB_ExtSignUpTypeService ser = new TB_ExtSignUpTypeService();
    
        TB_ExtSignUpType entity = new TB_ExtSignUpType();

      #region   Web 窗体设计器生成的代码

        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.TextBox txtSUTID;
        protected System.Web.UI.WebControls.TextBox txtSUTName;
        protected System.Web.UI.WebControls.DropDownList drpIsEnable;
        protected System.Web.UI.WebControls.TextBox txtUserName;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.LinkButton LnkBAdd;
        protected System.Web.UI.WebControls.LinkButton LnkBEdit;
        protected System.Web.UI.WebControls.LinkButton LnkBDelete;
        protected System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected System.Web.UI.WebControls.Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;



		#endregion
		#region  快速设置项目1：全局变量定义
		#region  全局变量定义，需特别注意的就是要结合单表修改

		/// <summary>
		/// 页面装载处理过程
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
           // 在此处放置用户代码以初始化页面

			pDefault.sSize = "PLACEHOLDER_SIZE";
			pDefault.sTInfo = "PLACEHOLDER_TINFO";
			// These settings are assigned on every request, postbacks included, because the add,
			// export and delete handlers read them during the postback.
			pDefault.sAddUrl = "extsignuptypemanager.aspx?SysInitType=100&menuvalue=101";  //新建的URL
			// Title and value lists run in parallel and are split on '|': the n-th title labels
			// the n-th field, with five pairs here. A new export column needs an entry in both
			// lists.
			pDefault.sExcelTitle = "[SUTID]:报名类型编号|[SUTName]:报名类型名称|[UserName]:操作人名称|[UpdateDT]:更新时间|[SUTInfo]:报名类型描述";  //需导出的Excel的列名称
			pDefault.sExcelValue = "SUTID|SUTName|UserName|UpdateDT|SUTInfo";  //需导出Excel的列值，最好是中文++英文
			// The entity's runtime type name, TB_ExtSignUpType, is what the delete path passes on
			// as the table name.
			pDefault.sTName = entity.GetType().Name;
		   pDefault.sEditUrl = pDefault.sAddUrl;  //设置编辑页面的URL为 新建页面的URL
			if (!this.IsPostBack)
			{
				UsShowDefaultInfo();
				BindRepeater();
			}
		}
		#endregion
		#endregion
		#region  快速设置项目2：重载BindRepeater
		#region   绑定数据集

		/// <summary>
		///绑定数据集
		/// </summary>

	 protected override  void   BindRepeater()
		{
			//执行绑定
			entity.sSUTID=UsToolsBadCharSQL( txtSUTID.Text.Trim());
				// Text filters are trimmed and passed through UsToolsBadCharSQL, while the enable
				// flag is taken straight from the drop-down's selected value.
				entity.sSUTName=UsToolsBadCharSQL( txtSUTName.Text.Trim());
				entity.sIsEnable= drpIsEnable.SelectedItem.Value.ToString();
				entity.sUserName=UsToolsBadCharSQL( txtUserName.Text.Trim());

			PaginationPage page = new PaginationPage();
			// Page index and size come from the pager, so the service returns only the rows for
			// the current page.
			page.iPageIndex = Pager.CurrentPageIndex;
			page.iPageSize = Pager.PageSize;
			SkySortInit(ref page); //设置排序
			int iReturn=0;
			  // GetList fills page with the record count, the rows and the SQL it used, and zero
			  // means success.
			  iReturn=ser.GetList(entity, ref page);
			if(iReturn==0)
			{
				// On a non-zero result none of this runs, so the repeater keeps what it showed
				// before.
				Pager.RecordCount = page.iRecordCount;
				rptInfo.DataSource = page.dt;
				rptInfo.DataBind();
				// The generated SQL is stored in view state so it survives postbacks.
				ViewState["LogSQL"]=page.sSQL;
		  }
		}



		#endregion
		#endregion
		#region  快速设置项目3：页面右上角的按钮功能
		//页面右上角的按钮功能处理，查询，新建，删除，导出
		#region   页面右上角的按钮功能处理

		/// <summary>
		/// 页面右上角的按钮功能处理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>


	 protected void btnSearch_Click(object sender, System.EventArgs e) {
		  // When UsIsMoveFirstPage is true, this method binds nothing itself and only moves the
		  // pager back to page 1.
		  if (UsIsMoveFirstPage())
		  {
			 Pager.CurrentPageIndex = 1;
		  }
		  else
		  {
			 BindRepeater();
		  }
	 }
	 /// <summary>
	 /// One handler serves the link buttons and picks the action from the sender's ID in lower
	 /// case, so "LnkBAdd" matches "lnkbadd". An ID with no case here, such as LnkBEdit's, does
	 /// nothing.
	 /// </summary>
	 protected void SkyLnkBAMD_Click(object sender, EventArgs e) {
		  LinkButton tlnk = (LinkButton)sender;
		  string SkyDoType = tlnk.ID.ToLower();
		  int index = Pager.CurrentPageIndex;
		  switch (SkyDoType) {
				case "lnkbadd": //新建
					 // An empty add URL skips the redirect.
					 if (pDefault.sAddUrl != "")
					 {
						 Response.Redirect(pDefault.sAddUrl);
					 }
					 break;


				case "lnkbdelete": //删除
					 UsDeleteList(); break; //删除列表
				case "lnkbexcel": //excel
					 // Export uses the parallel title and value lists set in Page_Load, with
					 // sTInfo passed as the third argument.
					 UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
					 break;
		  }


	 }
	  protected void Pager_PageChanged(object sender, EventArgs e){
		  BindRepeater();
	  }
		/// <summary>
		/// 删除指定的数据列表
		/// </summary>
		protected void UsDeleteList()
		{
			UsDeleteList(pDefault.sTName,pDefault.sTInfo );
		}
		/// <summary>
		/// 删除指定的数据列表
		/// </summary>
		protected void UsDeleteList(string sTName,string sLogInfo)
		{
		  // After the base delete acts on the rows of rptInfo, the repeater is rebound so removed
		  // records vanish from the current page.
		  UsDeleteList(FuncID.IDNone,sTName,sLogInfo,rptInfo);
		  //重新绑定
		  BindRepeater() ;   
		}
		#endregion
		#endregion
	}
}
