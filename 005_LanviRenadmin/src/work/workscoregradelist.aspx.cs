/*
 * Lists score-grade records with search filters and paging. BindRepeater copies four trimmed
 * search boxes, each passed through UsToolsBadCharSQL, into a filter entity. It builds a
 * PaginationPage from the pager, lets SkySortInit adjust it and calls GetList. On a result of 0 it
 * binds the returned table, sets the pager's record count and keeps the returned SQL in ViewState.
 * Page load, search, page changes and delete all refresh the list through BindRepeater. The
 * link-button handler dispatches on the lower-cased control ID to redirect, delete or export to
 * Excel.
 */
using Us.Entity;
using Us.FrameWork;
using Us.BLL.work;
using LanviRen;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Wuqi.Webdiyer;

namespace LanviRen.admin.work
{
    public partial class workscoregradelist : BasePageV5
    {
        TB_WorkScoreGradeService TB_WorkScoreGradeService = new TB_WorkScoreGradeService();
        TB_WorkScoreGrade TB_WorkScoreGrade = new TB_WorkScoreGrade();

        protected void Page_Load(object sender, EventArgs e)
        {
            // These pDefault settings are assigned on every request, postbacks included, because
            // the delete and export handlers read them.
            pDefault.sSize = "0";
            pDefault.sTInfo = "评分等级";
            pDefault.sAddUrl = "workscoregrademanager.aspx";
            pDefault.sExcelTitle = "评分等级,SGID,SGName,SGInfo,SGNote";
            pDefault.sExcelValue = "SGID,SGName,SGInfo,SGNote";
            // GetType().Name yields "TB_WorkScoreGrade", the table name that UsDeleteList later
            // passes to the base delete.
            pDefault.sTName = TB_WorkScoreGrade.GetType().Name;
            // Editing reuses the add page; that page switches to update when it receives an sID.
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (this.Page.IsPostBack == false)
            {
                //绑定操作按钮
                base.UsShowDefaultInfo();
                BindRepeater();
            }//End Postback
        }//End Page_Load事件

        protected override void BindRepeater()
        {
            // Empty boxes give empty strings in the filter entity, not nulls.
            TB_WorkScoreGrade.sSGID = this.UsToolsBadCharSQL(txtSGID.Text.Trim());
            TB_WorkScoreGrade.sSGName = this.UsToolsBadCharSQL(txtSGName.Text.Trim());
            TB_WorkScoreGrade.sSGInfo = this.UsToolsBadCharSQL(txtSGInfo.Text.Trim());
            TB_WorkScoreGrade.sSGNote = this.UsToolsBadCharSQL(txtSGNote.Text.Trim());
            //必须的分页信息
            PaginationPage PaginationPage = new PaginationPage();
            // The page index and page size come from the AspNetPager, so after a page change the
            // query fetches the page the pager now shows.
            PaginationPage.iPageIndex = Pager.CurrentPageIndex;
            PaginationPage.iPageSize = Pager.PageSize;
            SkySortInit(ref PaginationPage);
            //调用类里方法
            int iResult = TB_WorkScoreGradeService.GetList(TB_WorkScoreGrade, ref PaginationPage);
            //获取结果赋值
            if (iResult == 0)
            {
                Pager.RecordCount = PaginationPage.iRecordCount;
                rptInfo.DataSource = PaginationPage.dt;
                rptInfo.DataBind();
                // Overwritten on each successful bind, so it always holds the query behind the
                // rows now shown.
                this.ViewState["sSQLList"] = PaginationPage.sSQL;
            }
        }//End BindRepeater方法

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            //判断是否点击左侧分页 false 内容查询时返回首页   true 点击分页不返回首页
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                //数据绑定
                BindRepeater();
            }
        }//End btnSearch_Click事件

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            // The cast requires the sender to be a LinkButton.
            LinkButton sdr = (LinkButton)sender;
            // IDs are lower-cased, so LnkBAdd matches "lnkbadd". An ID with no case here, such as
            // LnkBEdit, does nothing in this handler.
            string LowerStr = sdr.ID.ToLower();
            //当前页码
            int m_pageindex = Pager.CurrentPageIndex;
            switch (LowerStr)
            {
                case "lnkbadd":
                    //执行新增操作
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);//页面转向
                    }

                    break;

                case "lnkbdelete":
                    //删除查询到的列表
                    UsDeleteList();

                    break;

                case "lnkbexcel":
                    //导出toExcel表
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }//End Switch
        }//End SkyLnkBAMD_Click事件

        /// <summary>
        /// The pager has already moved to the new index, so rebinding fetches that page.
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        #region   用来调用底层

        /// <summary>
        /// 用来删除选中的数据 pDefault里面的表名称和日志所记录的表名称
        /// </summary>
        protected void UsDeleteList()
        {
               // Passes the configured table name and caption to the overload. That overload
               // deletes through the base class with the repeater and then rebinds, so removed
               // rows disappear from the list.
               UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }//end UsDeleteList

        /// <summary>
        /// 用来删除传入的表数据,如果需要记录日志请加入日志记录
        /// </summary>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            //传入表名称，只进行删除最终呈现页面的数据,如果需要日志记录功能请传入日志描述，和进行相应的设置
            //删除内容
            base.UsDeleteList((FuncID)19, sTName, sLogInfo, rptInfo);//传入rp呈现对象
            //删除数据
            BindRepeater();
        }//end UsDeleteList

        #endregion
    }
}
