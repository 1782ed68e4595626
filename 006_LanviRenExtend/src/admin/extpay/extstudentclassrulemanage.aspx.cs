/*
 * Page for giving each student in a class a salary calculation rule. A department and a class are
 * chosen first, from the query parameters "src" and "src1" or from the dropdowns. BindRepeater
 * then lists that class's students on one large page, and UsInitList fills each row's rule
 * dropdown with the rule table from LoadClassRule, preselecting the row's stored value. btnNext
 * writes every row's selected rule back to tb_student, one SQL statement per row. The shared add,
 * delete and Excel export links work from the pDefault settings made in Page_Load.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Us.Entity;
using ICSharpCode.SharpZipLib.Zip;
using Wuqi.Webdiyer;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extpay
{
    public partial class extstudentclassrulemanage : BasePageV5
    {
        #region 初始化
        /// <summary>
        /// 定义application
        /// </summary>
        Us.BLL.Extend.extpay.TB_ExtStudentPayService service = new Us.BLL.Extend.extpay.TB_ExtStudentPayService();

        Us.Entity.Extend.TB_ExtStudentPay entity = new Us.Entity.Extend.TB_ExtStudentPay();
        #endregion

        #region 页面加载及初始化信息
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "12";
            pDefault.sTInfo = "工资计算规则";
            pDefault.sAddUrl = "b_base_tenproperties3.aspx";
            // Excel export header text and field names match by position: "学号" pairs with sSkyPID,
            // and so on through "计算规则方式" with sCheckType.
            pDefault.sExcelTitle = "学号,姓名,性别,班级,月份,计算规则方式";
            pDefault.sExcelValue = "sSkyPID,sUserName,sSex,sClassName,yearmonth,sCheckType";
            // The entity type name is used as the table name when selected rows are deleted.
            pDefault.sTName = entity.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
            //页面初如化
            if (!Page.IsPostBack)
            {
                //用户信息
                UsShowDefaultInfo();
                // The department list must be filled before UsLoadDefault, because that method
                // selects a value in it.
                UsToolsInitDepartmentInfo(drpSkyDID);
                UsLoadDefault();
                BindRepeater();
            }
        }
        protected void UsLoadDefault()
        {
            string sSrc = Request.Params["src"] ?? "";
            if (!string.IsNullOrEmpty(sSrc))
            {
                // The department is set first and the class list reloaded for it, so that the
                // "src1" value exists in drpSkyCID when it is applied below. That call also binds
                // the list once, and Page_Load binds it again afterwards.
                UsToolsDrpSetDefaultValue(drpSkyDID, sSrc);
                drpSkyDID_SelectedIndexChanged(null, null);
            }
            string sSrc1 = Request.Params["src1"] ?? "";
            if (!string.IsNullOrEmpty(sSrc1))
            {
                UsToolsDrpSetDefaultValue(drpSkyCID, sSrc1);
            }
            // Reads drpSkyCID.SelectedItem, so the class list must hold at least one item by this
            // point.
            LoadClassRule(drpRuleID, drpSkyCID.SelectedItem.Value, "", "");

        }
        protected override void BindRepeater()
        {
            // The department value goes into iID and the class into sSkyCID; GetListStudentRule
            // receives the filter through these entity fields.
            entity.iID = UsToolsBadCharSQL(drpSkyDID.SelectedItem.Value);
            entity.sSkyCID = UsToolsBadCharSQL(drpSkyCID.SelectedItem.Value);
            this.labCName.Text = this.drpSkyCID.SelectedItem.Text;
            // With no class selected nothing is queried, so the repeater keeps whatever it showed
            // before.
            if (!string.IsNullOrEmpty(entity.sSkyCID))
            {
                PaginationPage paging = new PaginationPage();
                paging.iPageIndex = this.Pager.CurrentPageIndex;
                // A page size of 10000 puts the whole class on one page, so btnNext can reach
                // every student through rptInfo.Items.
                this.Pager.PageSize = 10000;
                paging.iPageSize = this.Pager.PageSize;
                base.SkySortInit(ref paging);

                int iRes = service.GetListStudentRule(entity, ref paging);
                if (iRes == 0)
                {
                    this.Pager.RecordCount = paging.iRecordCount;
                    this.rptInfo.DataSource = paging.dt;
                    this.rptInfo.DataBind();
                    // The table is kept in Session and the SQL in ViewState for use on later
                    // requests. UsInitList must run after DataBind, because before that the
                    // repeater rows do not exist.
                    Session["TB_Student"] = paging.dt;
                    this.ViewState["sSQL"] = paging.sSQL;
                    UsInitList();//数据加载完后加载各个列表中添加的控件
                }
            }
        }
        #endregion

        #region 列表事件
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When the base class reports that paging should reset, only the page index is set to
            // 1. Otherwise the current page is rebound directly.
            if (base.UsIsMoveFirstPage())
            {
                this.Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        /// <summary>
        /// 添加、删除、导出共用事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton _this = (LinkButton)sender;
            // The link ID is lower-cased before matching, so the control LnkBDelete matches the
            // case "lnkbdelete".
            string strKey = _this.ID.ToLower();

            //记录选择页
            int iPageIndex = this.Pager.CurrentPageIndex;
            switch (strKey)
            {
                case "lnkbadd":
                    //添加
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;

                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    //删除                    
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }
        }
        #endregion

        #region 站内方法
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        /// <summary>
        /// 删除列表中选中的记录
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        /// <summary>
        /// 表名，内容
        /// </summary>
        /// <param name="sTName"></param>
        /// <param name="sLogInfo"></param>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The base method deletes the rows selected in rptInfo and writes the log entry.
            // Rebinding afterwards drops the deleted rows from the view.
            base.UsDeleteList(FuncID.Web_Log_SetUp, sTName, sLogInfo, this.rptInfo);
            //重新绑定数据
            BindRepeater();
        }
        #endregion

        #region 页面控件OnClick事件

        #region 学生列表控件页面初始化
        public void UsInitList()
        {
            // Only the DataTable returned by LoadClassRule is used here; this dropdown serves as
            // its argument.
            DropDownList drpSkySC = new DropDownList();
            DataTable dt = LoadClassRule(drpSkySC, this.drpSkyCID.SelectedItem.Value, "", "");
            foreach (RepeaterItem item in this.rptInfo.Items)
            {
                DropDownList drpSkyRuleID = (DropDownList)item.FindControl("drpSkyRuleID");
                HiddenField hId = (HiddenField)item.FindControl("hfvalue");
                SkyInitSalaryRule(drpSkyRuleID, dt);
                // Each row's hidden field holds the row's current rule, which is reselected in the
                // freshly filled dropdown.
                base.UsToolsDrpSetDefaultValue(drpSkyRuleID, hId.Value);
            }


        }
        #endregion

        #endregion

        #region 新方法

        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the class list for the new department, then rebinds the list using the newly
            // selected class.
            UsToolsInitClassByDeptID(this.drpSkyCID, this.drpSkyDID.SelectedItem.Value);
            BindRepeater();
        }
        protected void btnNext_Click(object sender, EventArgs e)
        {
            //线程重启
            UsThreading();
            //权限验证
            if (PageAuthentication(this.Page.Controls))
            {
                DropDownList drpSkyRuleID;
                CheckBox cbtn;
                int iRes = 0;
                // {0} takes the selected rule value and {1} takes the student number that each row
                // carries in its checkbox ToolTip.
                string sUpdata = @"update tb_student set sCheckType = '{0}' where sSkyPID = '{1}';";
                foreach (RepeaterItem item in this.rptInfo.Items)
                {
                    drpSkyRuleID = (DropDownList)item.FindControl("drpSkyRuleID");
                    cbtn = (CheckBox)item.FindControl("cbtnID");
                    // Single quotes are doubled before being placed inside the SQL literals; for
                    // example, the value a'b becomes a''b.
                    sSQL = string.Format(sUpdata, drpSkyRuleID.SelectedItem.Value.Replace("'", "''"), cbtn.ToolTip.ToString().Replace("'", "''"));
                    // Each row runs as its own statement, in repeater order.
                    service.res.ExecuteSQL(sSQL);
                }
                //记录日志             
                var sLog = "修改了" + this.labCName.Text.ToString() + "的工资计算方法";
                this.Log(FuncID.Web_Log_SetUp, sLog, this.entity);

                UsToolMessageArtAlert(sLog, 1);


            }
        }
        protected void drpSkyCID_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindRepeater();
            LoadClassRule(drpRuleID, drpSkyCID.SelectedItem.Value, "", "");
        }
        private DataTable LoadClassRule(DropDownList drpSkySC, string sClassName, string sRoomName, string sGradeName)
        {
            string sRuleID = "";
            string sSkyPID = "";
            // The class value is quoted the same way, and null is treated as an empty string.
            sSQL = @"select sRuleID,sSkyPID from tb_student where sSkyCID = '" + (sClassName ?? "").Replace("'", "''") + "'";
            DataTable dt = new DataTable();
            service.dbTools.ExecuteSQL(sSQL, ref dt);
            // Only the first returned student supplies sRuleID and sSkyPID. When the class has no
            // students both stay empty and txtSkyPID keeps its previous text.
            if (dt.Rows.Count > 0)
            {
                sRuleID = dt.Rows[0]["sRuleID"].ToString();
                sSkyPID = dt.Rows[0]["sSkyPID"].ToString();
                txtSkyPID.Text = sSkyPID;

            }
            // SkyInitSalaryRule fills drpRuleID from these values and returns the rule table that
            // UsInitList applies to each row.
            return SkyInitSalaryRule(drpRuleID, sRuleID, sSkyPID, sClassName, sRoomName, sGradeName);

        }
        #endregion
    }
}
