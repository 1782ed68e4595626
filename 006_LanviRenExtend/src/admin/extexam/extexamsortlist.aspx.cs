/*
 * Lists exam subject categories with paging, filtered by ID, name and exam type, and offers add,
 * delete and Excel export. Page_Load sets the shared pDefault settings on every request but binds
 * only on the first load. Later binds come from search, paging and deletion. BindRepeater turns
 * the filter controls into a query entity and asks the service for one page.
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
    /// extexamsortlist 的摘要说明。
    /// </summary>
    public class extexamsortlist : BasePageV5
    {
        private TB_ExtExamSortService m_Service = new TB_ExtExamSortService();//类服务
        private TB_ExtExamSort m_Entity = new TB_ExtExamSort();//实体名
        protected HtmlForm Form1;
        protected TextBox txtSID;
        protected TextBox txtSName;
        protected DropDownList drpSExamType;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "WebControlSizeL";
            pDefault.sTInfo = "专业分类列表";
            pDefault.sAddUrl = "extexamsortmanager.aspx";
            pDefault.sExcelTitle = "专业分类ID,专业分类名称,专业分类日期,专业分类描述,状态";
            // Five export titles pair by position with five field names, so both strings need the
            // same count and order.
            pDefault.sExcelValue = "sSID,sSName,sCreateDate,sSInfo,sSState";
            pDefault.sTName = m_Entity.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!IsPostBack)
            {
                UsShowDefaultInfo();
                BindRepeater();
            }
        }
        
        protected override void BindRepeater()
        {
            //设置参数
            m_Entity.sSID = UsToolsBadCharSQL(txtSID.Text.Trim());
            m_Entity.sSName = UsToolsBadCharSQL(txtSName.Text.Trim());
            // Exam type is taken straight from the drop-down's selected value, so the list must
            // hold at least one item.
            m_Entity.sSExamType = drpSExamType.SelectedItem.Value.ToString();

            //设置分页
            Us.FrameWork.PaginationPage page = new Us.FrameWork.PaginationPage();
            // The pager supplies index and size, SkySortInit adds sort settings, and GetList
            // writes record count, data table and the SQL used back through the ref parameter.
            page.iPageIndex = this.Pager.CurrentPageIndex;
            page.iPageSize = this.Pager.PageSize;
            base.SkySortInit(ref page);

            //查找数据库
            int iR = m_Service.GetList(m_Entity, ref page);
            // Any non-zero result skips binding, leaving the previous rows and record count on
            // screen.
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
            // If UsIsMoveFirstPage returns true, only the pager index is reset to 1 and
            // BindRepeater is not called here; otherwise the current page is rebound with the new
            // filters.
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
            // The lowercased button ID picks the action, so LnkBExcel maps to "lnkbexcel"; a
            // renamed button no longer matches any case.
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
        
        protected void UsDeleteList( string sTName, string sLogInfo )
        {
            //删除记录
            base.UsDeleteList( FuncID.ID_Null, sTName, sLogInfo, rptInfo );
            this.BindRepeater();
        }
    }
}
