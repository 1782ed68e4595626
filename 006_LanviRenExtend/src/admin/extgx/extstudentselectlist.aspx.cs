/*
 * Lists student records with filters, paging, sorting, deletion and Excel export on top of
 * BasePageV5. Page_Load fills the pDefault settings on every request, because the delete and
 * export handlers read those settings on postbacks. On the first load it fills the province and
 * department lists and then binds the first page. BindRepeater is the single query path: the
 * search, page-change and delete handlers all end by calling it, and it saves the query text in
 * ViewState for the export.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Us.BLL;
using Us.Entity;
using Us.FrameWork;
using Us.BLL.Extend;
using LanviRen;
namespace LanviRen.Extend.admin.extgx
{
    public partial class extstudentselectlist : BasePageV5
    {
        private Us.BLL.Extend.extgx.ExtStudentService ExtStudentS = new Us.BLL.Extend.extgx.ExtStudentService();

        //信息表名
        private Us.Entity.Extend.GX.SkyStudent tSkyStudent = new Us.Entity.Extend.GX.SkyStudent();

        protected void Page_Load(object sender, EventArgs e)
        {
            //显示信息
            pDefault.sSize = "17";
            // sTInfo serves as both the label for delete logging and the title of the Excel
            // export.
            pDefault.sTInfo = "学生信息";
            pDefault.sAddUrl = "/admin/student/studentmanage.aspx";
            pDefault.sExcelTitle = "学号,姓名,性别,院系编码,院系,班级编码,班级";
            // The export columns are matched by position, so sExcelTitle and sExcelValue must list
            // the same number of items in the same order.
            pDefault.sExcelValue = "SStuID,SName,SSexInfo,sDepCode,sDepName,sClassCode,sClassName";
            
            // The entity's type name is passed to the base delete as the table name.
            pDefault.sTName = tSkyStudent.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl; 

            //初始值设定
            if (!this.Page.IsPostBack)
            {
                // Runs before the dropdowns are filled and before the first bind.
                this.UsShowDefaultInfo();
                //省域
                UsToolsInitSShengyuandi(drpSShengyuandi, true);
                //部门
                UsToolsInitDepartmentInfo(drpSkyDID);

                BindRepeater();
            }
        }
        //发送更新请求
        protected override void BindRepeater()
        {
            //固定传入参数
            tSkyStudent.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            // Free-text filters go through UsToolsBadCharSQL, while dropdown values are used
            // exactly as selected.
            tSkyStudent.sUserName = UsToolsBadCharSQL(txtUserName.Text.Trim());
            tSkyStudent.sSInd = UsToolsBadCharSQL(txtSInd.Text.Trim());
            tSkyStudent.sSkyDID = drpSkyDID.SelectedItem.Value;
            tSkyStudent.sSkyPID = drpSkyPID.SelectedItem.Value;
            tSkyStudent.sSkyCID = drpSkyCID.SelectedItem.Value;
            tSkyStudent.sSShengyuandi = drpSShengyuandi.SelectedItem.Value;
            tSkyStudent.sSSex = drpSSex.SelectedItem.Value;
            tSkyStudent.sSState = drpSState.SelectedItem.Value;
            tSkyStudent.sUState2013 = drpUState2013.SelectedItem.Value;
            tSkyStudent.sSDNote = drpSDNote.SelectedItem.Value;
            tSkyStudent.sSPic = drpSPic.SelectedItem.Value;

            // The pager supplies the page index and size, SkySortInit adds the current sort, and
            // GetList fills dt, iRecordCount and sSQL in place.
            PaginationPage tPaginationPage = new PaginationPage();
            tPaginationPage.iPageIndex = Pager.CurrentPageIndex;
            tPaginationPage.iPageSize = Pager.PageSize;
            this.SkySortInit(ref tPaginationPage);
            int iReturn = ExtStudentS.GetList(tSkyStudent, ref tPaginationPage);
            // A return value of 0 means success. On any other value the repeater and pager keep
            // what they showed before.
            if (iReturn == 0)
            {
                Pager.RecordCount = tPaginationPage.iRecordCount;
                rptInfo.DataSource = tPaginationPage.dt;
                // After binding, the query text is stored in ViewState so that an Excel export on
                // a later postback can run the same filtered query.
                rptInfo.DataBind();
                //保存做Excel的数据
                this.ViewState["sSQL"] = tPaginationPage.sSQL;
            }
        }
        //---------------------------------------------------
        //查询信息
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            if (this.UsIsMoveFirstPage())
            {
                // This branch only resets the pager index; only the else branch rebinds directly.
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                this.BindRepeater();
            }
        }

        //---------------------------------------------------
        //增加、删除、EXCEL导出
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton tLinkButton = (LinkButton)sender;
            String sLinkButtonID = tLinkButton.ID.ToLower();

            // One handler serves all the link buttons, picking the action by the lowercase ID of
            // the control that was clicked.
            switch (sLinkButtonID)
            {
                case "lnkbadd":
                    //没有添加页面，表示该页面不能增加，则不跳转
                    if (pDefault.sAddUrl != "")
                    {
                        // sAddUrl is set in Page_Load, so every add click is redirected unless
                        // that setting is cleared.
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                // The edit button does nothing on this page.
                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    this.UsDeleteList();
                    break;
                case "lnkbexcel":
                    // Uses the titles and fields from Page_Load together with the query saved in
                    // ViewState by BindRepeater.
                    this.UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }
        }
        //---------------------------------------------------
        //当单页面执行机构改变时
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            this.BindRepeater();
        }
        //---------------------------------------------------
        //删除列表中选中的项
        protected void UsDeleteList()
        {
            // Fills in the table name and log label so that the base delete works on the rows
            // selected in rptInfo.
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(String sTName, String sLogInfo)
        {
            // Deletes under the EditRight permission and then rebinds, so the list no longer shows
            // the removed rows.
            base.UsDeleteList(FuncID.EditRight, sTName, sLogInfo, this.rptInfo);
            this.BindRepeater();
        }
        //---------------------------------------------------

        //部门
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills the class list for the newly chosen department. The professional list is
            // then reset and refilled for that department, in that order.
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
            UsToolsInitSkyProfessional(drpSkyPID, true);
            base.UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value);
        }
    }
}
