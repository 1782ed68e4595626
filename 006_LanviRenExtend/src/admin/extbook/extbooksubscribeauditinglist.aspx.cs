/*
 * Lists book subscription records for auditing, filtered by several text boxes and drop-downs, and
 * passes the logged-in user's ID as sCreateBy. Page_Load fills pDefault on every request, with
 * audit rights for add and log text and read-only rights for export, and binds the list only on
 * the first request. BindRepeater builds the filter, calls GetListWF and fills the repeater and
 * pager; search, paging and delete all end there. Link buttons route add, delete and Excel export
 * through SkyLnkBAMD_Click by lower-cased control ID.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extbook;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extbook
{
    public partial class extbooksubscribeauditinglist : BasePageV5
    {
        TB_ExtBookSubscribeService bll = new TB_ExtBookSubscribeService();
        TB_ExtBookSubscribe entity = new TB_ExtBookSubscribe();
            
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = SkyDictionaries.UsGetWBSearchSize();
            pDefault.sTInfo = UserAuthority.sFuncNeadAuditing;
            // sEditUrl copies this value, and lnkbadd redirects to it whenever it is non-empty.
            pDefault.sAddUrl = UserAuthority.sFuncNeadAuditing;
            pDefault.sExcelTitle = UserAuthority.sFuncOnlyRead;
            pDefault.sExcelValue = UserAuthority.sFuncOnlyRead;
            pDefault.sTName = entity.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

            //加载时调用///
            if (!Page.IsPostBack)
            {
                //提示是否有权限删除,修改,增加
                UsShowDefaultInfo();

                //加载函数
                BindRepeater();
            }
        }
        /// <summary>
        /// 绑定数据列表
        /// </summary>
        protected override void BindRepeater()
        {
            // Text inputs are trimmed and passed through UsToolsBadCharSQL; the drop-down values
            // below go in unchanged.
            entity.sBSID = UsToolsBadCharSQL(txtBSID.Text.Trim());
            entity.sBSName = UsToolsBadCharSQL(txtBSName.Text.Trim());
            // Each drop-down needs at least one item: on an empty list SelectedItem is null and
            // reading Value throws.
            entity.sBSType = drpBSType.SelectedItem.Value.ToString();
            entity.sSkyDID = UsToolsBadCharSQL(txtSkyDID.Text.Trim());
            entity.sBSUser = UsToolsBadCharSQL(txtBSUser.Text.Trim());
            entity.sBSUserTel = UsToolsBadCharSQL(txtBSUserTel.Text.Trim());
            entity.sBSState = drpBSState.SelectedItem.Value.ToString();
            entity.sWFState = drpWFState.SelectedItem.Value.ToString();
            // drpYesNo fills sIsDel.
            entity.sIsDel = drpYesNo.SelectedItem.Value.ToString();

            // This is set from the login on every bind, not from a control, so the user cannot
            // change this part of the filter.
            entity.sCreateBy = LoginUserInfo.sUserID;

            PaginationPage pOut = new PaginationPage();
            pOut.iPageIndex = Pager.CurrentPageIndex;
            pOut.iPageSize = Pager.PageSize;
            SkySortInit(ref pOut);
            // Only a return of 0 updates the repeater, the pager and the SQL kept in view state
            // under uszd.
            int i = bll.GetListWF(entity, ref pOut);
            if (i == 0)
            {
                Pager.RecordCount = pOut.iRecordCount;
                rptInfo.DataSource = pOut.dt;
                rptInfo.DataBind();
                this.ViewState["uszd"] = pOut.sSQL;
            }
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            //判断是否上移到第一页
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
        /// 批量处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton LnkTemp = (LinkButton)sender;
            // The switch matches the lower-cased control ID, so LnkBAdd arrives as lnkbadd;
            // lnkbedit and any other ID do nothing.
            string sQuest = LnkTemp.ID.ToLower();
            int PageIndex = Pager.CurrentPageIndex;
            switch (sQuest)
            {
                case "lnkbadd"://新增
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete"://删除
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 改变页码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        /// <summary>
        /// 删除处理
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        /// <summary>
        /// 删除处理
        /// </summary>
        /// <param name="sTName">表名</param>
        /// <param name="sLogInfo">日志信息</param>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Passes rptInfo and FuncID.extbook_pid to the base delete, then rebinds so the list
            // and count reflect it on this postback.
            UsDeleteList(FuncID.extbook_pid, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
    }
}
