/*
 * Lists the steps of one workflow with filtering, paging, deletion and Excel export. Page_Load
 * configures pDefault on every request, taking the flow id from the "id" parameter, and binds only
 * on the first request. BindRepeater turns the filter controls into a TB_WorkFlowDetail query and
 * fills the repeater and pager from one page of results; page changes and deletion call it again,
 * and search does too unless it resets to the first page. The link buttons share SkyLnkBAMD_Click,
 * which dispatches on the clicked control's ID.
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
using Us.BLL;
using Us.Entity.Extend;
using Us.BLL.Extend;
using Us.BLL.Extend.workflow;

namespace LanviRen.Extend.admin.workflow
{
    public class workflowdetaillist: BasePageV5
    {
        private TB_WorkFlowDetailService entityBLL = new TB_WorkFlowDetailService();
        private Us.Entity.Extend.TB_WorkFlowDetail ent = new Us.Entity.Extend.TB_WorkFlowDetail();
        public string sFlowID = "";
        protected HtmlForm Form1;
        protected TextBox txtFlowID;
        protected TextBox txtFDetailID;
        protected TextBox txtFDetailName;
        protected DropDownList drpFDetailState;
        protected DropDownList drpFDetailType;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            //设置显示的文件名标题
            pDefault.sSize = "50";
            pDefault.sTInfo = "工作流步骤";
            pDefault.sAddUrl = "workflowdetailmanager.aspx";
            //设置功能
            pDefault.sExcelTitle = "FlowID=id值|FDetailID=步骤ID|FDetailName=步骤名称|FDetailUserID=指派人ID|FDetailUserName=指派人|FDetailRoleID=指派角色ID|FDetailRoleName=指派角色|FDetailToUserID=足迹人ID|FDetailToUserName=足迹人|FDetailToRoleID=足迹角色ID|FDetailToRoleName=足迹角色|FDetailAllowBack=回退|FDetailState=状态|FDetailOrder=顺序|FDetailType=类型|FDetailLastTime=最后修改时间|FDetailNote=备注|FDetailMark=标识|FDSQL=userSql|FDetailInfo=FlowSql|FlowName=流程文件名";
            pDefault.sExcelValue = "FlowID;FDetailID;FDetailName;FDetailUserID;FDetailUserName;FDetailRoleID;FDetailRoleName;FDetailToUserID;FDetailToUserName;FDetailToRoleID;FDetailToRoleName;FDetailAllowBack;FDetailState;FDetailOrder;FDetailType;FDetailLastTime;FDetailNote;FDetailMark;FDSQL;FDetailInfo;FlowName;";
            sFlowID = Request.Params["id"] == null ? "" : Request.Params["id"];
            //设置对应表名
            pDefault.sTName = ent.GetType().Name;
            // Order matters: the edit URL is copied before the flow id is appended, so only the
            // add URL carries it, for example workflowdetailmanager.aspx?id=7.
            pDefault.sEditUrl = pDefault.sAddUrl;
            pDefault.sAddUrl = pDefault.sAddUrl + "?id="+sFlowID;
            if (!Page.IsPostBack)
            {
                //默认构造
                this.UsShowDefaultInfo();
                // The flow id goes into txtFlowID before binding because BindRepeater reads its
                // flow filter from that box.
                txtFlowID.Text = sFlowID;
                BindRepeater();
            }
        }

        //--绑定Repeater的方法--//
        protected override void BindRepeater()
        {            
        //转化数据 
        //flow_id
        ent.sFlowID=UsToolsBadCharSQL(txtFlowID.Text.Trim());
        //detail_id
        ent.sFDetailID=UsToolsBadCharSQL(txtFDetailID.Text.Trim());
        //detail_name
        ent.sFDetailName=UsToolsBadCharSQL(txtFDetailName.Text.Trim());
        //detail_state
        ent.sFDetailState=drpFDetailState.SelectedItem.Value.ToString();
        //detail_type
        ent.sFDetailType=drpFDetailType.SelectedItem.Value.ToString();
        // The filter entity above passes text boxes through UsToolsBadCharSQL and takes drop-down
        // values as they are; this paging object carries page index, page size and sort into
        // GetList and comes back with the rows, record count and SQL.
        PaginationPage p = new PaginationPage();
        p.iPageIndex = this.Pager.CurrentPageIndex;
        p.iPageSize = this.Pager.PageSize;
        //设置排序信息
        SkySortInit(ref p);
        int icount = entityBLL.GetList(ent, ref p);
        // A return of 0 means the query succeeded; otherwise the repeater and pager keep their
        // previous contents.
        if (icount == 0)
        {
            this.Pager.RecordCount = p.iRecordCount;
            rptInfo.DataSource = p.dt;
            rptInfo.DataBind();
            // Keeps the generated query text under ViewStatesSQL for later postbacks.
            this.ViewState["ViewStatesSQL"] = p.sSQL;
        }
        }
          //查询
        protected void btnSearch_Click(object sender, EventArgs e)
        {

            // When UsIsMoveFirstPage returns true, this branch only resets the pager to page 1 and
            // makes no bind call itself.
            if (UsIsMoveFirstPage())
            {
                this.Pager.CurrentPageIndex = 1;
            }
            else
            { //查询当前页
                BindRepeater();
            }
        }
        //添加修改导出删除
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lb = (LinkButton)sender;
            // IDs are lower-cased before they are compared with the PageDefault button names.
            string sName = lb.ID.ToLower();
            //保存页面当前页状态
            int iPager = this.Pager.CurrentPageIndex;

            switch (sName)
            {
                case Us.FrameWork.PageDefault.sButtonAdd: //add
                    //add a new record
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                // Edit takes no action in this handler.
                case Us.FrameWork.PageDefault.sButtonEdit:
                    break;
                case Us.FrameWork.PageDefault.sButtonDelete:
                    UsDeleteList();
                    break;
                case Us.FrameWork.PageDefault.sButtonExcel:
                    //分页产生excel的datatable
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }
        }

        //分页控制
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        //删除列表
        protected void UsDeleteList()
        {
            // Deletion chains through the overloads: this one supplies the table name and title,
            // the next passes rptInfo to the base deletion and then rebinds so removed rows
            // disappear from the list.
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            UsDeleteList(FuncID.Add, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
    }
}
