/*
 * Lists exam paper type items filtered by four text boxes, paged through Pager into rptInfo, with
 * add, delete and Excel export links. Page_Load sets the shared pDefault values on every request
 * so postback handlers can use them, and it binds the list only on the first GET. BindRepeater
 * rebuilds the filter in aTB_ExtExamPaperTypeItem, fetches one page from the service and refreshes
 * the pager and repeater. Paging and delete call it again, and so does a search unless that search
 * resets the page index.
 */
using Us.FrameWork;
using System;
using System.Web.UI.WebControls;
namespace LanviRen.Extend.admin.extexam
{
    public partial class extexampapertypeitemlist : BasePageV5
    {
        #region 定义类
        Us.BLL.Extend.extexam.TB_ExtExamPaperTypeItemService aTB_ExtExamPaperTypeItemService = new Us.BLL.Extend.extexam.TB_ExtExamPaperTypeItemService();
        Us.Entity.Extend.TB_ExtExamPaperTypeItem aTB_ExtExamPaperTypeItem = new Us.Entity.Extend.TB_ExtExamPaperTypeItem();
        #endregion
        #region 主方法
        protected void Page_Load(object sender, System.EventArgs e)
        {
            pDefault.sSize = LanviRen.Extend.admin.IniPage.sSize;
            pDefault.sTInfo = LanviRen.Extend.admin.extexam.IniPage.extexampapertypeitemInfo;
            pDefault.sAddUrl = LanviRen.Extend.admin.extexam.IniPage.extexampapertypeitemmanager;
            pDefault.sExcelTitle = LanviRen.Extend.admin.extexam.IniPage.extexampapertypeitemExcelTitle;
            pDefault.sExcelValue = LanviRen.Extend.admin.extexam.IniPage.extexampapertypeitemExcelValue;
            // sTName is the entity's type name, TB_ExtExamPaperTypeItem, which the delete path
            // passes on.
            pDefault.sTName = aTB_ExtExamPaperTypeItem.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                this.BindRepeater();
            }
        }
        #endregion
        #region 绑定查询
        protected override void BindRepeater()
        {
            // Each box is trimmed and passed through UsToolsBadCharSQL, then set on the shared
            // entity, replacing the values from the previous bind.
            aTB_ExtExamPaperTypeItem.sTID = this.UsToolsBadCharSQL(txtTID.Text.Trim());
            aTB_ExtExamPaperTypeItem.sEPID = this.UsToolsBadCharSQL(txtEPID.Text.Trim());
            aTB_ExtExamPaperTypeItem.sEPTID = this.UsToolsBadCharSQL(txtEPTID.Text.Trim());
            aTB_ExtExamPaperTypeItem.sDID = this.UsToolsBadCharSQL(txtDID.Text.Trim());
            Us.FrameWork.PaginationPage ap = new PaginationPage();
            // The pager's current index and size pick the page; GetList fills iRecordCount, dt and
            // sSQL in ap by reference.
            ap.iPageIndex = Pager.CurrentPageIndex;
            ap.iPageSize = Pager.PageSize;
            this.SkySortInit(ref ap);
            int re = aTB_ExtExamPaperTypeItemService.GetList(aTB_ExtExamPaperTypeItem, ref ap);
            // A nonzero return leaves the pager and repeater as they were.
            if (re == 0)
            {
                Pager.RecordCount = ap.iRecordCount;
                this.rptInfo.DataSource = ap.dt;
                this.rptInfo.DataBind();
                this.ViewState["TABLE"] = ap.sSQL;
            }
        }
        #endregion
        #region 查询
        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            // When UsIsMoveFirstPage returns true, this handler only resets the pager index to 1
            // and does not bind.
            if (this.UsIsMoveFirstPage()) { Pager.CurrentPageIndex = 1; }
            else
            {
                this.BindRepeater();
            }
        }
        #endregion
        #region 增删改查数据方法
        protected void SkyLnkBAMD_Click(object sender, System.EventArgs e)
        {
            // The switch keys on the lower-cased ID of the clicked link, so LnkBAdd matches
            // lnkbadd; IDs that match no case do nothing.
            LinkButton lnk = (LinkButton)sender;
            string lnkid = lnk.ID.ToLower();
            int iPageIndex = this.Pager.CurrentPageIndex;
            switch (lnkid)
            {
                case "lnkbadd": //添加
                    // An empty add URL makes the add link do nothing.
                    if (pDefault.sAddUrl != "")
                    {
                        this.Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit": //修改
                    break;
                case "lnkbdelete": //删除
                    this.UsDeleteList(); //删除数据
                    break;
                case "lnkbexcel": //导出Excel
                    this.UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 回调函数
        //分页回调函数
        protected void Pager_PageChanged(object sender, System.EventArgs e)
        {
            this.BindRepeater();
        }
        #endregion
        #region 删除数据方法
        protected void UsDeleteList()
        {
            this.UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Deletes through the base method with the repeater, then rebinds so the list shows
            // only the remaining rows.
            this.UsDeleteList(FuncID.NotLogInfo, sTName, sLogInfo, rptInfo);
            this.BindRepeater();
        }
        #endregion
    }
}
