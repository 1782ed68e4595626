/*
 * Shows stored exam results as a paged table or a chart, filtered by the checked dates, a mode
 * drop-down, a department ID and a user ID. On every request Page_Load sets the shared pDefault
 * settings: title, table name and Excel columns. On the first request it also fills the filter
 * controls and binds. BindRepeater builds the filter entity from the controls, asks the service
 * for one page of rows, and feeds the result to the repeater, the pager and, when shown, the
 * chart. The link-button handler dispatches on the clicked control's ID to add, delete, export or
 * switch views. Most of these paths rebind afterwards.
 */
using System;
using Us.FrameWork;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Us.BLL.analysis;
using Us.Entity;

namespace LanviRen.admin.analysis
{
    /// <summary>
    /// 考试情况(历史存储)(管理界面)
    /// </summary>
    public partial class scorebakdatelist : UserBasePage
    {
        #region "定义对象"
        //业务逻辑
        private TB_Score_BakService B = new TB_Score_BakService();
        //对象实体
        private TB_Score_Bak E = new TB_Score_Bak();
        /// <summary>
        /// BindRepeater rewrites this on each bind: the centered attribute in mode "0", an empty
        /// string in any other mode.
        /// </summary>
        public string sUserStyle = "align=center";

        /// <summary>
        /// 是否管理员
        /// </summary>
        public bool bIsAdministrator = false;
        #endregion

        #region "页面加载"
        //------------------ 页面加载 begin ------------------
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            //信息
            pDefault.sTInfo = "考试情况(历史存储)";
            // With an empty add URL the "lnkbadd" case never redirects, and the edit URL copied
            // from it below is empty too.
            pDefault.sAddUrl = "";

            //表名、编辑URL
            pDefault.sTName = E.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

            //报表 
            pDefault.sExcelTitle = "序号#考号#姓名#性别#所属部门#考试名称#考试日期#笔试分数#笔试登录名#笔试时间#机试分数#机试登录名#机试时间#加试分数(不计总分)#加试登录名#加试时间#总分"; ;
            // Titles and field names are '#'-separated and paired by position, so the second title
            // 考号 goes with sUserID. Page_Load runs before any click handler, so these per-person
            // columns are restored on every postback.
            pDefault.sExcelValue = "ItemNum#sUserID#sRealName#sSex#sDeptName#sLName#dLDate#sScore1#sLoginName1#dEndTime1#sScore2#sLoginName2#dEndTime2#sScore3#sLoginName3#dEndTime3#sScore#";

            //判断是否管理员
            bIsAdministrator = this.UserIsAdministrator();

            
            //高度
            pDefault.sSize = "250px";
            //页面第一次加载
            if (!this.Page.IsPostBack)
            {
                UsToolsInitDate(cblDateID, true);
                // The "ltype" query parameter picks the starting mode and defaults to "0" when it
                // is absent.
                String sLType = (Request.Params["ltype"] != null) ? Request.Params["ltype"] : "0";
                UsToolsDropDownListInit(drpLType, sLType);

                // Runs after the date list has been filled, so there are items to check.
                UsSetCheckBoxLisChecked(cblDateID);
                //默认信息
                UsShowDefaultInfo();
                //绑定数据
                BindRepeater();
            }//回发判断结束
        }//函数结束
        //------------------ 页面加载 end ------------------

        //------------------ 绑定信息 begin ------------------
        /// <summary>
        /// 绑定信息
        /// </summary>
        protected override void BindRepeater()
        {
            E.sUserID = txtUserID.Text.Trim();
            E.sDeptID = txtDeptID.Text.Trim();
            E.sLType = drpLType.SelectedItem.Value.ToString();
            E.sDateID = UsGetCheckBoxListChecked(cblDateID, ",");
            // Strips leading and trailing commas from the joined values, so "3,5," becomes "3,5".
            E.sDateID= E.sDateID.Trim(",".ToCharArray());
            // Mode "0" drops any typed user ID, so a department query is never narrowed to one
            // person.
            if (E.sLType == "0")
            {
                //部门
                E.sUserID = "";
            }
            if (E.sLType == "0")
            {
                //部门
                sUserStyle = "align=center";
            }
            else
            {
                sUserStyle = "";
            }

            //初始化数据
            Us.FrameWork.PaginationPage p = new Us.FrameWork.PaginationPage();
            // The service takes the page position from p and fills in p.iRecordCount, p.dt and
            // p.sSQL, which are read below.
            p.iPageIndex = Pager.CurrentPageIndex;
            p.iPageSize = Pager.PageSize;

            //排序
            SkySortInit(ref p);          

            //查询全部数据
            int iResult = B.GetListSumDate(E, ref p);
            // Only a result of 0 binds anything. Any other code leaves the pager, repeater and
            // chart as they were.
            if (iResult == 0)
            {
                //得到页数 
                Pager.RecordCount = p.iRecordCount;
                rptInfo.DataSource = p.dt;
                rptInfo.DataBind();
                // Keeps the query text in ViewState so it survives postbacks.
                ViewState["spSql"] = p.sSQL;
                // The view link buttons set this flag before they call BindRepeater, which decides
                // whether the chart is redrawn.
                if (UsChart1.Visible)
                {
                    SetChart1(p.dt);
                }
                //合并行
                UsGroupRowsRepeater(rptInfo, "dDate");
            }

        }//绑定信息结束
        //------------------ 绑定信息 end ------------------

        #region "编辑、删除、导出"
        //------------------ 编辑、删除、导出 begin ------------------

        //------------------ 查询信息 begin ------------------
        /// <summary>
        /// 查询信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When the base check asks for the first page, only the index is reset here. Otherwise
            // the current page is rebound with the new filters.
            if (UsIsMoveFirstPage()) { Pager.CurrentPageIndex = 1; } else { this.BindRepeater(); }
        }//函数结束
        //------------------ 查询信息 end ------------------			      

        //------------------ 事件 begin ------------------
        /// <summary>
        /// 事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            // One handler serves several link buttons. It matches on the lower-cased control ID,
            // so the button LnkBExcel takes the "lnkbexcel" case.
            LinkButton s = (LinkButton)sender;
            String id = s.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;
            switch (id)
            {

                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkblist":
                    break;
                case "lnkbdelsel":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    // Mode "0" swaps in 25 department-statistics columns, such as sHgRate1 under
                    // 笔试人数合格率. Page_Load restores the defaults on the next request, so the swap
                    // lasts only for this export.
                    if (drpLType.SelectedItem.Value == "0")
                    {
                        pDefault.sTInfo = "考试情况(历史存储)";
                        pDefault.sExcelTitle = "序号#所属部门#笔试显示人数#笔试实际人数#笔试缺考人数#笔试人数合格率#笔试人数优秀率#笔试平均分#笔试平均分名次#机试显示人数#机试实际人数#机试缺考人数#机试人数合格率#机试人数优秀率#机试平均分#机试平均分名次#加试显示人数#加试实际人数#加试缺考人数#加试人数合格率#加试人数优秀率#加试平均分#加试平均分名次#总分名次#时间";
                        pDefault.sExcelValue = "ItemNum#sDeptName#sCount1#sShiJi1#sQueKao1#sHgRate1#sYXRate1#sValue1#sValuePM1#sCount2#sShiJi2#sQueKao2#sHgRate2#sYXRate2#sValue2#sValuePM2#sCount3#sShiJi3#sQueKao3#sHgRate3#sYXRate3#sValue3#sValuePM3#sScorePM#dDate";
                    }
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                case "lnkbviewdt":
                    // Table view hides the chart, then rebinds the same filters.
                    this.rptInfo.Visible = true;
                    UsChart1.Visible = false;
                    BindRepeater();
                    break;
                case "lnkbviewtj":
                    // Chart view hides the table. The rebind then draws the chart, because the
                    // visibility check in BindRepeater now passes.
                    this.rptInfo.Visible = false;
                    UsChart1.Visible = true;
                    BindRepeater();
                    break;
                default:
                    break;
            }//选择项结束
        }//函数结束
        //--- 事件 end ---
        #endregion


        //------------------ 翻页 begin ------------------
        protected void Pager_PageChanged(object src, EventArgs e)
        {
            this.BindRepeater();
        }
        //------------------ 翻页 end ------------------
        //------------------ 删除 begin ------------------
        protected void UsDeleteList()
        {
            // Uses the table name set in Page_Load from the entity's type name.
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }//函数结束
        protected void UsDeleteList(String sTName, String sLogInfo)
        {
            UsDeleteList(Us.FrameWork.FuncID.考试情况列表_久_, sTName, sLogInfo, rptInfo);
            // Rebinds so the list no longer shows the deleted rows.
            BindRepeater();
        }//函数结束
        //------------------ 删除 end ------------------
        //--- 编辑、删除、导出 end ---
        #endregion

        /// <summary>
        /// 设置统计图
        /// </summary>
        /// <param name="dt"></param>
        private void SetChart1(DataTable dt) {
            Us.FrameWork.UsChartSet eSet = new Us.FrameWork.UsChartSet();
            eSet.dt = dt;
            eSet.sTitle = "";
            eSet.sConfigCName = "DTJDataSGLName";
            // Mode "0" charts by department and takes a different chart configuration name.
            if (drpLType.SelectedItem.Value.ToString() == "0")
            {
                eSet.sConfigCName = "DTJDataSDeptName";
            }

            //横轴名称
            eSet.sConfigGroupName = "sSGLName";
            //横轴字段英文名
            eSet.sConfigGroupEN = "sGLID";

            UsChart1.UsCharts(eSet);
        }
    }//类继续
}//命名空间
