/*
 * Lists score item records with filtering, paging, deletion and Excel export. Page_Load puts the
 * page settings into pDefault: page size, module title, add and edit URL, Excel columns and table
 * name. BindRepeater builds a filter entity from the search controls, queries one page through the
 * service and binds it. The pager and the delete action both rebind through BindRepeater, so those
 * paths show the current filters and page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.BLL.Extend.extexam;
using Us.Entity;
using Us.Entity.Extend;
using Us.FrameWork;
namespace LanviRen.Extend.admin.extexam
{
    public partial class extexamscoreitemlist : BasePageV5
    {
        TB_ExtExamScoreItemService bll = new TB_ExtExamScoreItemService();
        TB_ExtExamScoreItem model = new TB_ExtExamScoreItem();

        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "15"; //分页数量
            pDefault.sTInfo = "试题得分选项内容管理"; //模块名
            pDefault.sAddUrl = "extexamscoreitemmanager.aspx"; //添加地址
            // The Excel titles and value field names pair up by position, eight each; adding a
            // column means adding to both lists at the same place.
            pDefault.sExcelTitle = "成绩编号,考试计划编号,试卷编号,试题编号,标准答案,考生答案,是否正确,得分";//Excel标题
            pDefault.sExcelValue = "sEESID,sEppID,sEPID,sDID,sDAnswer,sDUserAnswer,sEESIsRight,sEPScore";//Excel值
            // The table name comes from the entity type, TB_ExtExamScoreItem, and is what the
            // delete helper receives.
            pDefault.sTName = model.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
            if (!this.IsPostBack)
            {
                UsShowDefaultInfo();
                BindRepeater();
            }


        }

        /// <summary>
        /// 获取查询实体
        /// </summary>
        protected override void BindRepeater()
        {
            //条件
            model.sEESID = UsToolsBadCharSQL(txtEESID.Text.Trim());
            // Each text filter is trimmed and passed through UsToolsBadCharSQL, while the
            // correctness drop-down value is copied as it is.
            model.sEPID = UsToolsBadCharSQL(txtEPID.Text.Trim());
            model.sEppID = UsToolsBadCharSQL(txtEppID.Text.Trim());
            model.sDID = UsToolsBadCharSQL(txtDID.Text.Trim());
            model.sEESIsRight = drpEESIsRight.SelectedItem.Value.ToString();
            //分页实体
            PaginationPage pageAll = new PaginationPage();
            // The pager's current index and size select the page the service returns; pageAll then
            // carries back the total count, the rows and the SQL used.
            pageAll.iPageIndex = this.Pager.CurrentPageIndex;
            pageAll.iPageSize = this.Pager.PageSize;
            SkySortInit(ref pageAll);
            //查询(分页)

            int iToolState = bll.GetList(model, ref pageAll);
            // Only a zero state updates the pager count, the repeater and the saved SQL; any other
            // state leaves them as they were.
            if (iToolState == 0)
            {
                this.Pager.RecordCount = pageAll.iRecordCount;
                this.rptInfo.DataSource = pageAll.dt;
                this.rptInfo.DataBind();
                // The query SQL is kept in ViewState so later postbacks of this page can read it.
                ViewState.Add("CurrentSql", pageAll.sSQL);


            }

        }


        #region 事件

        /// <summary>
        /// 查询按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {

            // When UsIsMoveFirstPage returns true, this method only resets the pager to page 1 and
            // does not call BindRepeater itself. Otherwise, the current page is rebound with the
            // new filters.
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
        /// 功能列(添加、编辑、删除,excel)单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton sTemp = (LinkButton)sender;
            // The branch is chosen by the lower-cased ID of the clicked LinkButton, so LnkBAdd
            // matches lnkbadd; an unmatched ID does nothing.
            String sID = sTemp.ID.ToLower();
            int iCurrIndex = this.Pager.CurrentPageIndex;
            switch (sID)
            {
                //添加
                case "lnkbadd":
                    {
                        // With an empty add URL, the add action does nothing.
                        if (pDefault.sAddUrl != "")
                        {
                            Response.Redirect(pDefault.sAddUrl);
                        }
                    }
                    break;
                //编辑
                case "lnkbedit":
                    {

                    }
                    break;
                //删除
                case "lnkbdelete":
                    {
                        UsDeleteList();
                    }
                    break;
                case "lnkbexcel":
                    {
                        //调用导出数据Excel方法
                        UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    }
                    break;
                default:
                    break;
            }


        }

        /// <summary>
        /// 当前页改变事件触发方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        /// <summary>
        /// 删除列表(模板中的方法)
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);

        }

        /// <summary>
        /// 删除列表
        /// </summary>
        /// <param name="sTName"></param>
        /// <param name="sLogInfo"></param>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The rebind runs after the base helper processes rptInfo, so the list shows the data
            // as it is after the deletion.
            UsDeleteList(FuncID.Other, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }



        #endregion








    }
}
