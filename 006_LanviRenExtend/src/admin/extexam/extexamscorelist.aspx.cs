/*
 * Lists exam score records in a paged repeater, filtered by search boxes and two drop-downs, with
 * add, delete and Excel export. Page_Load fills the shared pDefault settings on every request. On
 * first load it also seeds the exam and paper filters from the query string before binding.
 * BindRepeater copies the filter controls into m_Entity, builds a page request from the pager and
 * shows the service's result. Search, paging and delete all end by calling it, and the four link
 * buttons share one handler that dispatches on the button ID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.FrameWork;
using Us.Entity.Extend;
using Us.BLL.Extend.extexam;

namespace LanviRen.Extend.admin.extexam
{
    /// <summary>
    /// extexamscorelist 的摘要说明。
    /// </summary>
    public class extexamscorelist : BasePageV5
    {
        private TB_ExtExamScoreService m_Service = new TB_ExtExamScoreService();//类服务
        private TB_ExtExamScore m_Entity = new TB_ExtExamScore();//实体名
        protected HtmlForm Form1;
        protected TextBox txtEESID;
        protected TextBox txtEppID;
        protected TextBox txtEPID;
        protected TextBox txtEPPName;
        protected TextBox txtEPName;
        protected TextBox txtEppUserID;
        protected TextBox txtEppUserName;
        protected DropDownList drpEppState;
        protected DropDownList drpEPISOK;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "WebControlSizeVL";
            pDefault.sTInfo = "得分表列表";
            pDefault.sAddUrl = "extexamscoremanager.aspx";
            // Export titles and field names hold 16 comma-separated entries each, the Nth title
            // beside the Nth field name, so a new column needs an entry in both strings.
            pDefault.sExcelTitle = "得分表ID,学生应考ID,判卷ID,试卷名称,考生ID,考生姓名,答题状态,是否判卷,本次得分,满分,判卷人ID,判卷人姓名,判卷日期,判卷时间(分钟),继续答题时间(分钟),客户端IP";
            pDefault.sExcelValue = "iID,sEPPID,sEPID,sEPName,sEppUserID,sEppUserName,sEppState,sEPISOK,iEPScore,iEPSumScore,sEppHandUserID,sEppHandUserName,tEppHandDate,iEppTime,iEppTimeCount,sEppClientIP";
            // The entity's type name is kept as the table name later handed to the delete call.
            pDefault.sTName = m_Entity.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!IsPostBack)
            {
                // iEPID and iEppID are read only on the first request; a value present fills its
                // text box, so it then acts as an ordinary search filter.
                string s_ExamID = Request.QueryString["iEPID"] ?? "";
                if (!string.IsNullOrEmpty(s_ExamID))
                {
                    txtEPID.Text = s_ExamID;
                }

                string s_ExamPapersID = Request.QueryString["iEppID"] ?? "";
                if (!string.IsNullOrEmpty(s_ExamPapersID))
                {
                    txtEppID.Text = s_ExamPapersID;
                }

                UsShowDefaultInfo();
                BindRepeater();
            }
        }
        
        protected override void BindRepeater()
        {
            //设置参数
            m_Entity.sEESID = UsToolsBadCharSQL(txtEESID.Text.Trim());
            m_Entity.sEPID = UsToolsBadCharSQL(txtEPID.Text.Trim());
            m_Entity.sEppID = UsToolsBadCharSQL(txtEppID.Text.Trim());
            m_Entity.sEppUserID = UsToolsBadCharSQL(txtEppUserID.Text.Trim());
            m_Entity.sEppUserName = UsToolsBadCharSQL(txtEppUserName.Text.Trim());
            // SelectedItem.Value is read directly, so both drop-downs must hold at least one item.
            m_Entity.sEppState = drpEppState.SelectedItem.Value;
            m_Entity.sEPISOK = drpEPISOK.SelectedItem.Value;
            m_Entity.sEPScore = UsToolsBadCharSQL(txtEPName.Text.Trim());
            m_Entity.sEPSumScore = UsToolsBadCharSQL(txtEPPName.Text.Trim());
            // For any role ID other than "1", sCreateBy is set to the current user's ID; role "1"
            // leaves that filter unset.
            if (base.LoginUserInfo.sRoleID != "1")
            {
                m_Entity.sCreateBy = base.LoginUserInfo.sUserID;
            }

            //设置分页
            Us.FrameWork.PaginationPage page = new Us.FrameWork.PaginationPage();
            // The pager supplies index and size, SkySortInit adds sort settings, and GetList
            // writes record count, data table and SQL back into the same object through ref.
            page.iPageIndex = this.Pager.CurrentPageIndex;
            page.iPageSize = this.Pager.PageSize;
            base.SkySortInit(ref page);

            //查找数据库
            int iR = m_Service.GetList(m_Entity, ref page);
            // Only a result of 0 rebinds; any other code leaves the repeater and pager as they
            // were.
            if (iR == 0)
            {
                this.Pager.RecordCount = page.iRecordCount;
                this.rptInfo.DataSource = page.dt;
                this.rptInfo.DataBind();

                //保存页面列表查询SQL
                ViewState["sqlSelect"] = page.sSQL;
            }
        }
        
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, only the pager index is set to 1 and this handler
            // does not call BindRepeater; otherwise the list is rebound at the current page with
            // the new filters.
            if (base.UsIsMoveFirstPage())
            {
                this.Pager.CurrentPageIndex = 1;
            }
            else
            {
                this.BindRepeater();
            }
        }

        protected void SkyLnkBAMD_Click( object sender, EventArgs e )
        {
            LinkButton s_LnkBtn = ( LinkButton )sender;
            // The lowercased control ID picks the branch, so LnkBDelete becomes "lnkbdelete"; a
            // renamed button matches no case.
            string s_LnkCmd = s_LnkBtn.ID.ToLower();
            int iCurrentPageIndex = this.Pager.CurrentPageIndex;

            switch ( s_LnkCmd )
            {
                case "lnkbadd":
                    {
                        //新增记录
                        if( pDefault.sAddUrl != "" )
                        {
                            Response.Redirect( pDefault.sAddUrl );
                        }
                        break;
                    }
                case "lnkbedit":
                    {
                        break;
                    }
                case "lnkbdelete":
                    {
                        UsDeleteList();
                        break;
                    }
                case "lnkbexcel":
                    {
                        UsExcelDataTable( pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo );
                        break;
                    }
            }

            return;
        }

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            this.BindRepeater();
        }
        
        protected void UsDeleteList()
        {
            //删除记录
            this.UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        
        /// <summary>
        /// The base delete gets the table name, log text and the repeater, and the list is rebound
        /// afterwards so removed rows drop off.
        /// </summary>
        protected void UsDeleteList( string sTName, string sLogInfo )
        {
            //删除记录
            base.UsDeleteList( FuncID.ID_Null, sTName, sLogInfo, rptInfo );
            this.BindRepeater();
        }
    }
}
