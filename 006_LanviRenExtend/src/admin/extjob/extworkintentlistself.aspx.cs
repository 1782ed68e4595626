/*
 * Lists work-intent records for the logged-in user, with search, paging, delete and Excel export.
 * Page_Load sets the pDefault table settings on every request and binds the list only on first
 * load. BindRepeater builds a filter from four text boxes, the employment-status dropdown and the
 * current user's ID. It then asks the service for one page of rows and binds them to the repeater
 * and pager. Search, page changes and delete all end in BindRepeater, so each shows the current
 * filters.
 */
namespace LanviRen.Extend.admin.extjob
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Us.BLL.Extend.extjob;
    using Us.Entity;
    using Us.Entity.Extend;
    using Us.FrameWork;

    public class extworkintentlistself : BasePageV5
    {
        #region  Init_Model
        TB_ExtWorkIntentService _BLL;
        
        TB_ExtWorkIntent _Model;

        protected HtmlForm Form1;
        protected TextBox txtUserID;
        protected TextBox txtUserName;
        protected TextBox txtJID;
        protected TextBox txtCID;
        protected DropDownList drpEmploymentStatus;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;
             
        public extworkintentlistself()
        {
            _BLL = new TB_ExtWorkIntentService();
            _Model = new TB_ExtWorkIntent();
        }
        #endregion

        #region  页面加载
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            ///获取表定义及权限(注意任务流闭环)
            pDefault.sSize="300px";
            pDefault.sTInfo="??????????";
            // An absolute path that also serves as the edit URL.
            pDefault.sAddUrl="/admin/extjob/4_extwxmanager.aspx";
            pDefault.sExcelTitle="???????????,?,TB_jobintent!ID???????的id,UserID???,UserName????,TB_Jobclass!id?????,TB_Registration1!id?????,????????,??????????,????,???,???,?????";
            // sExcelValue names 14 fields and is passed with sExcelTitle to UsExcelDataTable when
            // exporting.
            pDefault.sExcelValue="iID,sUserID,sUserName,iJID,iCID,sWDate,sProID,sJobStatus,sEmploymentStatus,sAdmitFeedback,sFeedbackDate,sContentfeedback,sIncentive,sAccessories";
            pDefault.sTName=_Model.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
            // The settings above are applied before this check, so postback handlers such as
            // delete and export can read them.
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                BindRepeater(); 
            }
        }
        #endregion

        #region  自定义函数
        /// <summary>
        /// 方法:列表
        /// </summary>
        protected override void BindRepeater()
        {
            _Model.sUserID = UsToolsBadCharSQL(this.txtUserID.Text.Trim());
            _Model.sUserName = UsToolsBadCharSQL(this.txtUserName.Text.Trim());
            // iJID and iCID are filled as cleaned strings from the text boxes; an empty box yields
            // an empty string.
            _Model.iJID = UsToolsBadCharSQL(this.txtJID.Text.Trim());
            _Model.iCID = UsToolsBadCharSQL(this.txtCID.Text.Trim());
            _Model.sEmploymentStatus = this.drpEmploymentStatus.SelectedItem.Value.ToString();

            // The current user's ID is placed in sCreateBy on every bind and sent with the other
            // filters.
            _Model.sCreateBy = LoginUserInfo.sUserID;

            //---分页处理 begin
            PaginationPage pages = new PaginationPage();
            pages.iPageIndex = Pager.CurrentPageIndex;
            pages.iPageSize = Pager.PageSize;
            SkySortInit(ref pages);
            // Uses the plain GetList query rather than the workflow variant; a return of 0 means
            // the pager and repeater are refreshed.
            int iRet = _BLL.GetList(_Model, ref pages);
            if (iRet == 0)
            {
                Pager.RecordCount = pages.iRecordCount;
                rptInfo.DataSource = pages.dt;
                rptInfo.DataBind();
                ViewState[VSkyOrder]= pages.sSQL;
            }
        }
        #endregion

        #region  用户行为
        
        /// <summary>
        /// 方法:搜索
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, the handler only resets the pager index to 1 and
            // does not call BindRepeater itself.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;            
            }
            else
            {
                BindRepeater();            
            }
        }
        #endregion

        #region  顶部菜单动作
        /// <summary>
        /// 方法:加入，编辑，删除等行为触发器
        /// </summary>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            // The four top-menu buttons share this handler and are dispatched on their lowercased
            // IDs.
            LinkButton lnkbtn = (LinkButton)sender;
            string strthisID = lnkbtn.ID.ToLower();
            switch (strthisID)
            {
                case "lnkbadd":
                    // The redirect goes to the manager page only when an add URL is set.
                    if (pDefault.sAddUrl != "")
                        Response.Redirect(pDefault.sAddUrl);
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                     UsExcelDataTable(pDefault.sExcelTitle,pDefault.sExcelValue,pDefault.sTInfo);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region  列表控制Pager
        /// <summary>
        /// 方法:NextPage
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        #endregion


            #region  UsDeleteList
    /// <summary>
    /// 方法:删除
    /// </summary>
    protected void UsDeleteList()
    {
         // sTName is set in Page_Load, which runs before this click handler on every postback, so
         // it holds "TB_ExtWorkIntent".
         UsDeleteList(pDefault.sTName,pDefault.sTInfo);
    }

    /// <summary>
    /// 方法:删除
    /// </summary>
    /// <param name="sTName">被记录数据库表名</param>
    /// <param name="sLogInfo">删除日志信息的表名称，一般是中文</param>
    protected void UsDeleteList(string sTName, string sLogInfo)
    {
        // After deleting under this function ID, the list is rebound so the removed rows
        // disappear.
        UsDeleteList(FuncID.较T跑社招简历, sTName, sLogInfo,rptInfo);
        BindRepeater();
    }
    #endregion
     }
}
