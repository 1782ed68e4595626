/*
 * Web form code that lists per-student check-card summary rows as a list or a chart, and exports
 * them to Excel. The rows are filtered by department, class, student type, user ID text and a date
 * range. On first load, SetRequestParam copies the skydid, skycid, stype, sdate and edate request
 * values into the controls, so a request can arrive with filters preset. BindRepeater then reads
 * the controls, queries GetListSumStudent and stores the rows in session. The Excel link exports
 * from that session table rather than querying again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Us.FrameWork;
using Us.BLL.Extend.extpay;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extpay
{
    public class extcheckcardstudentsumstudent : LanviRen.Extend.BasePageV5
    {
        private Us.BLL.Extend.extpay.TB_ExtCheckCardService bTB_ExtCheckCard = new Us.BLL.Extend.extpay.TB_ExtCheckCardService();
        private Us.Entity.Extend.TB_ExtCheckCard eTB_ExtCheckCard = new Us.Entity.Extend.TB_ExtCheckCard();
        /// <summary>
        /// Public copies of the filters; SetRequestParam fills them from the request, and
        /// BindRepeater later overwrites them from the controls.
        /// </summary>
        public string skydid = "";
        public string skycid = "";
        public string stype = "";
        public string sdate = "";
        public string edate = "";

        protected System.Web.UI.WebControls.Literal litregscript;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.DropDownList drpSkyDID;
        protected System.Web.UI.WebControls.DropDownList drpSkyCID;
        protected System.Web.UI.WebControls.DropDownList drpStudentType;
        protected System.Web.UI.WebControls.TextBox txtUserID;
        protected System.Web.UI.WebControls.TextBox txtBeginDate;
        protected System.Web.UI.WebControls.TextBox txtEndDate;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.LinkButton LnkBList;
        protected System.Web.UI.WebControls.LinkButton LnkBReport;
        protected System.Web.UI.WebControls.LinkButton LnkBExcel;
        protected System.Web.UI.WebControls.Repeater rptInfo;
        protected Us.FrameWork.UsChart UsChart1;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        /// <summary>
        /// pDefault is set on every request, postbacks included, because the Excel and delete
        /// handlers read it.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ///---开始通用部分
            pDefault.sTInfo = UsParam.sStudentDetail;//信息的名称，用于提示
            pDefault.sAddUrl = "";//新增的链接地址
            pDefault.sTName = eTB_ExtCheckCard.GetType().Name;//删除用的，传递参数传递类名
            pDefault.sExcelTitle = UsParam.sStudentTitle;
            pDefault.sExcelValue = UsParam.sStudentValue;
            pDefault.sEditUrl = pDefault.sAddUrl;//编辑地址与新增地址相同

            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();//显示默认的版权提示信息
                this.UsToolsSetStartEnd(txtBeginDate, txtEndDate);
                // Departments must be loaded before SetRequestParam tries to select skydid in
                // drpSkyDID.
                this.UsToolsInitDepartmentInfo(drpSkyDID);

                //绑定传来的参数

                SetRequestParam();
                // Runs after SetRequestParam, so request-supplied filters are already in the
                // controls when BindRepeater reads them.
                this.BindRepeater();
            }
        }

        /// <summary>
        /// 绑定传来的参数
        /// </summary>
        private void SetRequestParam()
        {
            //院系、班级、学生类别、起止日期
            skydid = this.Request.Params["skydid"] == null ? "" : this.Request.Params["skydid"].ToString();
            // A missing parameter becomes an empty string, which skips its control below.
            skycid = this.Request.Params["skycid"] == null ? "" : this.Request.Params["skycid"].ToString();
            stype = this.Request.Params["stype"] == null ? "" : this.Request.Params["stype"].ToString();
            sdate = this.Request.Params["sdate"] == null ? "" : this.Request.Params["sdate"].ToString();
            edate = this.Request.Params["edate"] == null ? "" : this.Request.Params["edate"].ToString();


            //显示值

            if (!string.IsNullOrEmpty(skydid))
            {
                UsToolsDrpSetDefaultValue(drpSkyDID, skydid);
                // The class list is reloaded for the chosen department before skycid is selected,
                // since the class must be in the refilled list. Null sender and args are passed,
                // and the handler reads neither.
                drpSkyDID_SelectedIndexChanged(null,null);
            }
            if (!string.IsNullOrEmpty(skycid))
            {
                UsToolsDrpSetDefaultValue(drpSkyCID, skycid);
            }
            if (!string.IsNullOrEmpty(stype))
            {
                UsToolsDrpSetDefaultValue(drpStudentType, stype);
            }
            if (!string.IsNullOrEmpty(sdate))
            {
                // Request dates replace the defaults written by UsToolsSetStartEnd only when
                // present.
                txtBeginDate.Text = sdate;
            }
            if (!string.IsNullOrEmpty(edate))
            {
                txtEndDate.Text = edate;
            }
        }


        /// <summary>
        /// Reads every filter from the controls, so values from the URL and values chosen by the
        /// user count the same. Result code 0 binds the rows, saves them to Session and, when the
        /// chart is visible, charts them.
        /// </summary>
        protected override void BindRepeater()
        {
            //统计人数
            skydid = this.drpSkyDID.SelectedItem.Value;
            skycid = this.drpSkyCID.SelectedItem.Value;
            stype = this.drpStudentType.SelectedItem.Value;
            sdate = this.txtBeginDate.Text.Trim();
            edate = this.txtEndDate.Text.Trim();

            // Department goes in sIsDel, class in sKeyID, user ID text in sUserID, student type in
            // sEName, begin date in dCreateDate and end date in iID, each passed through
            // UsToolsBadCharSQL.
            eTB_ExtCheckCard.sIsDel = base.UsToolsBadCharSQL(this.drpSkyDID.SelectedItem.Value);
            eTB_ExtCheckCard.sKeyID = base.UsToolsBadCharSQL(this.drpSkyCID.SelectedItem.Value);
            eTB_ExtCheckCard.sUserID = base.UsToolsBadCharSQL(this.txtUserID.Text.Trim());
            eTB_ExtCheckCard.sEName = base.UsToolsBadCharSQL(this.drpStudentType.SelectedItem.Value);
            eTB_ExtCheckCard.dCreateDate = base.UsToolsBadCharSQL(this.txtBeginDate.Text.Trim());
            eTB_ExtCheckCard.iID = base.UsToolsBadCharSQL(this.txtEndDate.Text.Trim());


            PaginationPage info = new PaginationPage();
            //显示记录数，为了导出Excel全部数据
            Pager.PageSize = 10000;
            // The 10000 page size set just above replaces the pager's own setting on every bind,
            // so each query asks the service for up to 10000 rows.
            info.iPageIndex = this.Pager.CurrentPageIndex;
            info.iPageSize = this.Pager.PageSize;
            this.SkySortInit(ref info);
            int i = bTB_ExtCheckCard.GetListSumStudent(eTB_ExtCheckCard, ref info);
            if (i == 0)
            {
                this.Pager.RecordCount = info.iRecordCount;
                this.rptInfo.DataSource = info.dt;
                this.rptInfo.DataBind();
                this.ViewState["iSQL"] = info.sSQL;
                // The bound table is kept in session for the Excel link to export without querying
                // again; each successful bind replaces it.
                Session["sExcelData"] = info.dt;

                //2014-08-29增加图形统计
                if (!this.UsChart1.Visible)
                {
                    return;
                }
                DataTable dt = info.dt;
                GetJsInfo(dt);
            }
        }


        /// <summary>
        /// The chart uses class labels with the student information and list group names from
        /// UsParam.
        /// </summary>
        private void GetJsInfo(DataTable dt)
        {
            Us.FrameWork.UsChartSet sCharts = new Us.FrameWork.UsChartSet();
            sCharts.dt = dt;
            sCharts.sTitle = "";
            sCharts.sConfigCName = UsParam.sStudentClass;
            sCharts.sConfigGroupName = UsParam.sStudentsInfomation ;
            sCharts.sConfigGroupEN = UsParam.sStudentList;
            this.UsChart1.UsCharts(sCharts);
        }


        /// <summary>
        /// 查询处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // True from UsIsMoveFirstPage only resets the pager to page 1; false rebinds at the
            // current page.
            if (this.UsIsMoveFirstPage())
            {
                this.Pager.CurrentPageIndex = 1;
            }
            else
            {
                this.BindRepeater();
            }
        }

        /// <summary>
        /// 关联连接按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton thisLink = (LinkButton)sender;
            string sAction = thisLink.ID.ToLower();//小写
            int iPageIndex = Pager.CurrentPageIndex;
            switch (sAction)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit":

                    break;
                case "lnkbdel":
                    this.UsDeleteList();
                    break;
                case "lnkbexcel":
                    // If no bind in this session has succeeded, there is nothing to export and the
                    // click does nothing.
                    if (Session["sExcelData"] == null)
                    {
                        return;
                    }
                    DataTable dt = new DataTable();
                    dt = (DataTable)Session["sExcelData"];
                    // The info text joins the class text and the date range; for example, class
                    // Class1 with dates b and e gives Class1|b至e|.
                    string stInfo = drpSkyCID.SelectedItem.Text + "|" + txtBeginDate.Text + "至" + txtEndDate.Text + "|";
                    // Unlike the other summary pages, this overload receives the exported table
                    // directly.
                    this.UsExcelDataTable(dt, pDefault.sExcelTitle, pDefault.sExcelValue, stInfo);
                    break;
                case "lnkblist":
                    this.rptInfo.Visible = true;
                    this.UsChart1.Visible = false;
                    this.BindRepeater();
                    break;
                // The chart is shown before the rebind so BindRepeater draws it.
                case "lnkbreport":
                    this.rptInfo.Visible = false;
                    this.UsChart1.Visible = true;
                    this.BindRepeater();
                    break;

                default: break;
            }

        }

        /// <summary>
        /// 分页改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            this.BindRepeater();
        }


        /// <summary>
        /// 重新绑定列表
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        /// <summary>
        /// 重新绑定列表
        /// </summary>
        /// <param name="sTName">表名</param>
        /// <param name="sLogInfo">表注释</param>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Rebinds only; nothing is deleted.
            BindRepeater();
        }



        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills the class dropdown for the selected department; SetRequestParam also calls
            // this directly.
            this.UsToolsInitClassByDeptID(drpSkyCID, this.drpSkyDID.SelectedItem.Value);
        }
    }
}
