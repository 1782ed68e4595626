/*
 * Lists student records from us_studentnk, joined with the department, professional and class
 * tables, in a paged GridView, and supports search, add, delete and Excel export. On first load,
 * Page_Load fills the cascading department, professional and class dropdowns and may lock the
 * department to the admin's own. It then calls BtnSearch, which builds the query, counts its rows
 * and binds the current page. The query text lives in the shared sSQL field, so SkyBindSQL must
 * run before SkyBindCount or the paging call reads it. Row binding attaches client-side onclick
 * handlers to each row's link buttons.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LanviRen;
using Us.BLL;
using Us.BLL.clsPublic;
using Us.Entity;
using Us.FrameWork.WebTools;

namespace LanviRen.admin.student
{
    public class studentlistnk : NewBasicWeb
    {
        /// <summary>
        /// Full query text rebuilt from scratch by SkyBindSQL on every search, page change and
        /// delete, then read by SkyBindCount and BindRepeater.
        /// </summary>
        public string sSQL;
        /// <summary>
        /// Shared helper used for counting and paging; SkyProfessional and SkyClass use their own
        /// local variables named res instead.
        /// </summary>
        public SkyTools res;
        protected HtmlHead Head1;
        protected HtmlForm Form1;
        protected TextBox txtID;
        protected TextBox txtName;
        protected TextBox txtInd;
        protected DropDownList drpSkyDID;
        protected DropDownList drpSkyPID;
        protected DropDownList drpSkyCID;
        protected DropDownList drpSZhuce;
        protected DropDownList drpSIsPayment;
        protected TextBox txtSkyDSUserID;
        protected Button btnSearch;
        protected Literal LSelectAll;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBModify;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected GridView gvInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;
        protected Literal LiteralScript;
        public studentlistnk()
        {
            sSQL = string.Empty;
            res = new SkyTools();
        }
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        protected void Page_Load(Object sender, EventArgs e)
        {
            // These base properties are set on every request, postbacks included, because the add
            // redirect, the edit links and SkyDelete read them later.
            base.P_Sky_Redirect = "studentmanage.aspx";
            base.P_Sky_STName = "us_studentnk";
            base.P_Sky_STInfo = "姓名";
            // Dropdowns are filled only on the first request; on postback their items come from
            // view state, and the SelectedIndexChanged handlers keep the cascade in sync.
            if (!Page.IsPostBack)
            {
                SkyIsGoFunction(SkyRegisterModel.学生管理系统01);
                SkyShowDefaultInfo();//显示默认信息
                // Order matters: professionals are loaded for the selected department, then
                // classes for the selected professional.
                SkyInitDepartmentInfo(drpSkyDID);
                SkyProfessional();
                SkyClass();
                //在学生信息管理中，如果二级管理员直接登陆该系统，则自动加载自身所属部门，免去在选择部门和专业方向后再进行学生信息查询的麻烦
                string strAdminDID = SkyAdminDID();
                // An empty string or "0" means the admin has no department, so the department
                // stays selectable.
                if (strAdminDID != "" && strAdminDID != "0")
                {
                    SkyInitDropDownList(drpSkyDID, strAdminDID);
                    // The handler is called directly with null arguments to reload the
                    // professional and class lists for the forced department.
                    drpSkyDID_SelectedIndexChanged(null, null);
                    drpSkyDID.Enabled = false;
                    // Unless SkyConfig.iStudentYX is "1", a department-bound admin can neither add
                    // nor delete students.
                    if (SkyConfig.iStudentYX != "1")
                    {
                        LnkBDelete.Enabled = false;  //不允许删除
                        LnkBAdd.Enabled = false;     //不允许添加
                    }
                }
                BtnSearch();
            }
        }
        /// <summary>
        /// 专业方向
        /// </summary>
        protected void SkyProfessional()
        {
            WebProfessional res = new WebProfessional();
            // Professionals are filtered by the department currently selected, and P_Sky_Select
            // supplies the prompt entry.
            DataTable dt = res.BasicGetProfessionalByDID(this.drpSkyDID.SelectedValue);
            SkyInitDropDownList(this.drpSkyPID, dt, P_Sky_Select);
        }
        protected void SkyClass()
        {
            WebClass res = new WebClass();
            DataTable dt = res.BasicGetClassByPID(this.drpSkyPID.SelectedValue);
            SkyInitDropDownList(this.drpSkyCID, dt, P_Sky_Select);
        }
        /// <summary>
        /// 初始查询
        /// </summary>
        public void SkyBindSQL()
        {
            //判断是否是二级管理员(是否在部门设置中，是否有部门领导权限)
            string strSQL = "SELECT us_studentnk.SkyPhoto,us_studentnk.UID, us_studentnk.SkyUserID,us_studentnk.SkyLoginName,us_studentnk.Sname,us_studentnk.SIdentityType, us_studentnk.SWorkType,us_departmentnk.SDname,professionalnk.SPname,classnk.SCname, us_studentnk.SZhuce,us_studentnk.SIsPayment,us_studentnk.SState FROM us_studentnk Left Join us_departmentnk On us_studentnk.SkyDID=us_departmentnk.UID Left Join professionalnk On us_studentnk.SkyPID=professionalnk.UID Left Join classnk On us_studentnk.SkyCID=classnk.UID  WHERE 1=1";
            // The base query ends in WHERE 1=1 so that every filter below can simply append an AND
            // clause.
            sSQL = strSQL;
            string where = String.Empty;
            // Text filters pass through SkyTool_String_ReplaceBadChar before being concatenated
            // into the query; empty results add no clause.
            string sSkyTemp = SkyTool_String_ReplaceBadChar(this.txtID.Text.ToString());
            if (sSkyTemp != "")
            {
                where += " AND us_studentnk.SkyUserID LIKE '%" + sSkyTemp + "%'";
            }
            sSkyTemp = SkyTool_String_ReplaceBadChar(this.txtSkyDSUserID.Text.ToString());
            if (sSkyTemp != "")
            {
                where += " AND us_studentnk.SkyLoginName LIKE '%" + sSkyTemp + "%'";
            }
            sSkyTemp = SkyTool_String_ReplaceBadChar(this.txtName.Text.ToString());
            if (sSkyTemp != "")
            {
                where += " AND us_studentnk.Sname LIKE '%" + sSkyTemp + "%'";
            }
            sSkyTemp = SkyTool_String_ReplaceBadChar(this.txtInd.Text.ToString());
            // Unlike the other text boxes, this field is matched exactly rather than with LIKE.
            if (sSkyTemp != "")
            {
                where += " AND us_studentnk.sWorkType='" + sSkyTemp + "'";
            }

            sSkyTemp = this.drpSIsPayment.SelectedValue;
            // "0" or "" means no filter; "1" matches the stored value '1', and any other value
            // matches an empty column, for example "2" gives SIsPayment=''.
            if (sSkyTemp != "0" && sSkyTemp != "")
            {
                if (sSkyTemp == "1") where += " AND us_studentnk.SIsPayment = '" + sSkyTemp + "'";
                else where += " and us_studentnk.SIsPayment='' ";
            }
            // Same three-way rule as the payment filter, applied to SZhuce.
            sSkyTemp = this.drpSZhuce.SelectedValue;
            if (sSkyTemp != "0" && sSkyTemp != "")
            {
                if (sSkyTemp == "1") where += " AND us_studentnk.SZhuce = '" + sSkyTemp + "'";
                else where += " and us_studentnk.SZhuce='' ";
            }

            // Only the most specific selection filters: class first, then professional, then
            // department. For example, class "0" with professional "5" adds SkyPID = '5' and
            // ignores the department.
            sSkyTemp = this.drpSkyCID.SelectedValue;
            if (sSkyTemp != "0" && sSkyTemp != "")
            {
                where += " AND us_studentnk.SkyCID = '" + sSkyTemp + "'";
            }
            else
            {
                sSkyTemp = this.drpSkyPID.SelectedValue;
                // This branch tests only "0", so an empty professional value would still add a
                // SkyPID clause.
                if (sSkyTemp != "0")
                {
                    where += " AND us_studentnk.SkyPID = '" + sSkyTemp + "'";
                }
                else
                {
                    sSkyTemp = this.drpSkyDID.SelectedValue;
                    if (sSkyTemp != "0")
                    {
                        where += " AND us_studentnk.SkyDID = '" + sSkyTemp + "'";
                    }
                }
            }

            //当前登陆用户是二级管理员时
            string strClass = "";
            // A non-empty result is inserted verbatim into an IN list, and add and the
            // professional and class dropdowns are disabled.
            strClass = getFZadminClass();
            if (strClass != "")
            {
                where += " and us_studentnk.SkyCID in (" + strClass + ") ";
                LnkBAdd.Enabled = false;
                LnkBAdd.Attributes.Clear();
                drpSkyPID.Enabled = false;
                drpSkyCID.Enabled = false;
            }
            //如果为辅导员时登陆时，直接约束为班级UID，不然修改时会出错  2016-1-17
            UserType userType = SkyGetLoginUserType();
            // Teachers see only classes whose Suserid equals their own Userid, lose add and
            // delete, and have grid columns 11 and 14 hidden.
            if (userType == UserType.Teacher)
            {
                where += " AND classnk.Suserid = " + this.Userid + "";
                LnkBAdd.Enabled = false;
                LnkBAdd.Attributes.Clear();
                drpSkyPID.Enabled = false;
                drpSkyCID.Enabled = false;

                LnkBDelete.Enabled = false;//不允许删除
                this.gvInfo.Columns[11].Visible = false;
                this.gvInfo.Columns[14].Visible = false;
            }
            if (where != "")
            {
                sSQL += where;
            }
            // The ordering is appended last, after all filters, so that the paging and count
            // helpers receive one complete statement.
            sSQL += " order by SkyOrder,SkyId desc";
            SkyToolMessageJS("");
        }
        /// <summary>
        /// gvInfo绑定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvInfo_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header, footer and pager rows are skipped; only data rows get buttons wired.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                SkyGridViewRow(e);

                // Cell 0 supplies the UID for the modify and permission links, and cell 2 supplies
                // the identifier for the detail and print links.
                string uidValue = e.Row.Cells[0].Text.ToString();

                // Any exception here, such as a missing cell or a control that is not a
                // LinkButton, is swallowed, and the row keeps whatever handlers were already
                // added.
                try
                {
                    /* 点击“修改”按键事件 */
                    int iTemp = 13;
                    TableCell tc11 = e.Row.Cells[iTemp];
                    LinkButton linkButton = (LinkButton)tc11.Controls[0];
                    linkButton.Attributes.Add("onclick", SkyGetEdit(P_Sky_Redirect, uidValue));
                    /* 点击“详细资料”按键事件 */
                    tc11 = e.Row.Cells[iTemp + 1];
                    linkButton = (LinkButton)tc11.Controls[0];
                    linkButton.Attributes.Add("onclick", SkyGetEdit("studentdatank.aspx", e.Row.Cells[2].Text.ToString()));
                    /* 点击“打印名片”按键事件 */
                    tc11 = e.Row.Cells[iTemp + 2];
                    linkButton = (LinkButton)tc11.Controls[0];
                    linkButton.Attributes.Add("onclick", SkyGetEdit("studentdatank.aspx?sTool=Print", e.Row.Cells[2].Text.ToString()));
                    /* 点击“批量修改浏览权限”按键事件 */
                    tc11 = e.Row.Cells[iTemp + 3];
                    linkButton = (LinkButton)tc11.Controls[0];
                    linkButton.Attributes.Add("onclick", SkyGetEdit("data_limit.aspx", uidValue));
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// 公共按钮事件：增、改、删、搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnkBtn = (LinkButton)sender;
            // Dispatch uses the lower-cased control ID, so the button IDs must match these cases
            // regardless of capitalisation.
            string sFuncName = lnkBtn.ID.ToLower();
            Int32 iPageIndex = Pager.CurrentPageIndex;
            switch (sFuncName)
            {
                case "lnkbadd":
                    // An empty redirect target makes Add do nothing.
                    if (P_Sky_Redirect == "") { break; }
                    Response.Redirect(P_Sky_Redirect);
                    break;
                case "lnkbmodify":
                    break;
                case "lnkbdelete":
                    SkyDelete(); //删除操作
                    break;
                case "lnkbexcel":
                    SkyExcelGridView(gvInfo);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 公共按钮事件：删除
        /// </summary>
        protected void SkyDelete()
        {
            // The table name and log info come from the values set in Page_Load.
            SkyDeleteList(P_Sky_STName, P_Sky_STInfo);
        }
        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="sTName"></param>
        /// <param name="sLogInfo"></param>
        protected void SkyDeleteList(string sTName, string sLogInfo)
        {
            // The base helper deletes the rows checked in gvInfo and logs them under SkyStudent;
            // BtnSearch then recounts, because the total has changed.
            SkyDelteList(SkyWriteLog_FuncID.SkyStudent, sTName, sLogInfo, this.gvInfo);
            BtnSearch();//重新加载页面信息
        }

        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            // Paging rebuilds the query and binds the new page but keeps the record count from the
            // last search.
            SkyBindSQL();
            BindRepeater();
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BtnSearch();
        }
        public void BtnSearch()
        {
            SkyThreading();
            SkyBindSQL();
            SkyBindCount();
            BindRepeater();
        }
        /// <summary>
        /// 指定条件下的记录总数
        /// </summary>
        public void SkyBindCount()
        {
            // The count over the full filtered query sets RecordCount, from which the pager
            // derives its number of pages.
            int i = Convert.ToInt32(res.SkyGetSQLCount(sSQL));
            Pager.RecordCount = i;
        }
        /// <summary>
        /// 502-2 获得当前页的记录集，并绑定数据
        /// </summary>
        protected override void BindRepeater()
        {
            SkyBindSQL();
            SkyThreading();
            // Only one page is fetched, using the pager's current index and page size.
            DataTable dt = res.SkyDataTablePage(sSQL, Pager.CurrentPageIndex, Pager.PageSize);
            this.gvInfo.DataSource = dt;
            this.gvInfo.DataBind();
            // Grouping runs after DataBind, on the bound rows of columns 5 to 8, and would have no
            // rows to work on if run earlier.
            SkyGroupRows(gvInfo, 5);
            SkyGroupRows(gvInfo, 6);
            SkyGroupRows(gvInfo, 7);
            SkyGroupRows(gvInfo, 8);
        }
        /// <summary>
        /// A new department reloads professionals and then classes, so the class list always
        /// follows the new professional selection.
        /// </summary>
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            SkyProfessional();
            SkyClass();
        }
        protected void drpSkyPID_SelectedIndexChanged(object sender, EventArgs e)
        {
            SkyClass();
        }
    }
}
