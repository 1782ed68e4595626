/*
 * Shows reward detail totals from GetListSum, either as a paged table or as a chart, with two text
 * boxes as filters. Page_Load sets pDefault on every request, with no add page and a placeholder
 * export map, and binds on first load. BindRepeater sends the same page of rows to the repeater
 * and, when UsChart1 is visible, to the chart. The list and report buttons switch which of the two
 * is visible and then rebind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Us.Entity;
using Us.BLL;
using Us.Entity.Extend;
using Us.BLL.Extend;
using Us.BLL.Extend.exttrain;
using Us.FrameWork;

namespace LanviRen.Extend.admin.exttrain
{
    /// <summary>
    ///系统模块表 
    /// </summary>
    public partial class extrewarddetailsum : BasePageRewardDetail
    {
        /// <summary>   类说明                                                    </summary>
        TB_ExtRewardDetailService myService = new TB_ExtRewardDetailService();

        /// <summary>   实体类                                                                          </summary>
        TB_ExtRewardDetail myEntity = new TB_ExtRewardDetail();
        //查询设置结束

        protected void Page_Load(object sender, EventArgs e)
        {
            #region 初始系统值
            //表信息描述

            pDefault.sTInfo = "TB_ExtRewardDetail";

            //新添加页面,请修改别的文件时用此路径
            pDefault.sAddUrl = "";

            //*使用类名作为表名*//
            //执行类名
            pDefault.sTName = myEntity.GetType().Name;

            //导出Excel文件名
            pDefault.sExcelTitle = "";
            // 列表字段集合,标题单元格,可作为导出文件标题,也用于前端显示
            pDefault.sExcelValue = "TB_ExtRewardDetail:序号,RID:DLL_EXT9,tName:DLL_EXT7,SkyPID:专业,SkyClassNum:班级数,studentNum:学生人数,Rewards:奖证数";

            //置空
            pDefault.sExcelTitle = "";
            // 列表字段集合,标题单元格,可作为导出文件标题,也用于前端显示
            pDefault.sExcelValue = @"无数据,Sample:无数据";

            //新添加中间页Url
            pDefault.sEditUrl = pDefault.sAddUrl;
            //如果是第一次加载页面
            if (!Page.IsPostBack)
            {
                // Only the default settings are applied before the first bind, since this page has
                // no dropdown filters to fill.
                UsShowDefaultInfo();

                ////绑定数据
                BindRepeater();
                #endregion
                //初始化页面控件及数据结束
            }
        }

        //绑定数据
        protected override void BindRepeater()
        {
            //栏位查询参数begin
            myEntity.sSkyDID = UsToolsBadCharSQL(txtTrainID.Text.Trim());
            // The two text boxes feed sSkyDID and sIsDel. Both are cleaned with UsToolsBadCharSQL
            // and reach GetListSum through those entity properties.
            myEntity.sIsDel = UsToolsBadCharSQL(txtTrainName.Text.Trim());



            //栏位查询参数结束
            //分页查询参数
            PaginationPage pageModel = new PaginationPage();
            // Pager position and size, then SkySortInit's order, shape the summary query the same
            // way as on the list page.
            pageModel.iPageIndex = Pager.CurrentPageIndex;
            pageModel.iPageSize = Pager.PageSize;

            //组装排序语句
            SkySortInit(ref pageModel);

            //保存参数结束
            //绑定数据开始
            if (myService.GetListSum(myEntity, ref pageModel) == 0)
            {
                //绑定数据

                Pager.RecordCount = pageModel.iRecordCount;
                // After a successful query the repeater is bound even while hidden. The chart is
                // built from the same DataTable only when UsChart1 is visible, so it shows the
                // current page of rows.
                rptInfo.DataSource = pageModel.dt;
                rptInfo.DataBind();

                //保存sql语句
                ViewState["sSQL"] = pageModel.sSQL;

                //如果UsChart图表属性打开
                if (UsChart1.Visible != true)
                {
                }
                else
                {
                    //绑定数据
                    UsChart1Load(pageModel.dt);
                }
            }

            ////绑定数据结束
        }





        //UsChart1Load
        private void UsChart1Load(System.Data.DataTable dt)
        {
            // Wraps the bound rows in a chart settings object and hands it to UsChart1.
            UsChartSet UsChart1SetT = new UsChartSet();

            UsChart1SetT.dt = dt;

            //最重要 UsChart1绑定图标
            UsChart1SetT.sTitle = "";

            ////设置数据源
            UsChart1SetT.sConfigCName = "2";

            // The group name and key are set twice, and the later pair, "班级数" with "TypeName", is
            // the one UsChart1 receives.
            UsChart1SetT.sConfigGroupName = "图类型";
            UsChart1SetT.sConfigGroupEN = "ctype";
            UsChart1SetT.sConfigGroupName = "班级数";
            UsChart1SetT.sConfigGroupEN = "TypeName";

            UsChart1.UsCharts(UsChart1SetT);
        }

        //检索
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            //是否退回第一页
            if (UsIsMoveFirstPage())
            {
                // In this branch the handler only resets the pager to page 1 and does not call
                // BindRepeater itself.
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }

        //内置方法集
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            //获取Id
            LinkButton myID = (LinkButton)sender;
            //转小写匹配
            string ssBtn = myID.ID.ToLower();
            //保存PageIndx
            int iPageIndex = Pager.CurrentPageIndex;
            //新添加,新添加绑定本页函数
            switch (ssBtn)
            {
                // Page_Load sets sAddUrl to empty on every request, so on this page the add case
                // never redirects.
                case "lnkbadd":
                    //新添加中间页
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbdelete":
                    // Calls the overloads below, which on this page only rebind the repeater.
                    UsDeleteList();
                    break;
                    //导出Excel，约束导出 sExcelTitle,sExcelValue ,指定导出样式，格式化导出内容
                case "lnkbexcel":
                    ////自定义导出
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    // Exports with the placeholder map that Page_Load assigns last, which replaces
                    // the earlier field list.
                    break;
                    //列表显示
                case "lnkblist":
                    // Shows the table and hides the chart, then rebinds so the table holds current
                    // rows.
                    rptInfo.Visible = true;
                    UsChart1.Visible = false;
                    BindRepeater();
                    break;
                    //图表显示
                case "lnkbreport":
                    // Shows the chart and hides the table. The rebind then runs UsChart1Load,
                    // because the chart is now visible.
                    rptInfo.Visible = false;
                    UsChart1.Visible = true;
                    BindRepeater();
                    break;
            }
        }


        //页面改变
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            ////绑定数据
            BindRepeater();
        }


        //物方法集
        //删除,调用SkyDelete优化操作,支持批量操作,支持多表联合操作
        protected void UsDeleteList()
        {
            // Forwards the table name and description, but the receiving overload ignores both and
            // just rebinds.
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }


        //删除,调用SkyDelete优化操作,支持批量操作,支持多表联合操作
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            ////绑定数据
            BindRepeater();
        }
    }
}
