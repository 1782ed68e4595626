/*
 * Lists graduates with their destination data, filtering by search fields and drop-downs, and lets
 * the user bulk-save edited rows, delete selected rows or export to Excel. Page_Load configures
 * pDefault (titles, URLs, Excel column mapping, table name), which the inherited export, delete
 * and add actions read. BindRepeater is the one place that queries and binds; it also loads the
 * two lookup tables that rptInfo_ItemDataBound uses to fill each row's drop-downs during that
 * bind. Search, paging, save and delete all end by calling BindRepeater.
 */
using System; using System.Web; using LanviRen; using Us.Entity;using Us.BLL;using Us.FrameWork;
using System.Data;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extgx;
using Us.Entity.Extend.GX;

namespace LanviRen.Extend.admin.extgx
{
    public partial class extstudentgraduationlist : BasePageV5
    {
        ExtStudentService studentService = new ExtStudentService();
        Us.Entity.Extend.GX.SkyStudent student = new Us.Entity.Extend.GX.SkyStudent();
        /// <summary>
        /// Both tables are filled in BindRepeater before DataBind, because rptInfo_ItemDataBound
        /// reads them while the repeater binds.
        /// </summary>
        DataTable departmentStateTable = new DataTable();
        DataTable professionalStateTable = new DataTable();
        protected void Page_Load(object sender, EventArgs e)
        {
            //初始化该页面的通用变量
            pDefault.sSize = "1";
            pDefault.sTInfo = "毕业生去向登记信息";
            pDefault.sAddUrl = "/Extend/admin/extgx/extstudentgraduationdetail.aspx";
            // The first entry is the sheet title and the next 15 are column headers; they line up
            // one to one with the 15 keys in sExcelValue, so adding an export column means adding
            // to both strings at the same position.
            pDefault.sExcelTitle = "毕业生去向列表" + ",序号"
                                   + "," + "就业状态"
                                   + "," + "学号"
                                   + "," + "姓名"
                                   + "," + "性别"
                                   + "," + "系部名"
                                   + "," + "班级名"
                                   + "," + "团员"
                                   + "," + "英语四级"
                                   + "," + "就业指导完成情况"
                                   + "," + "毕业生去向"
                                   + "," + "生源地"
                                   + "," + "志愿者意向"
                                   + "," + "政治面貌"
                                   + "," + "以上信息是否正确" + "";
            pDefault.sExcelValue = "序号"
                                     + "," + "sstatename"
                                     + "," + "suserid"
                                     + "," + "susername"
                                     + "," + "ssexname"
                                     + "," + "skydname"
                                     + "," + "skycname"
                                     + "," + "sispartyname"
                                     + "," + "scet4levelname"
                                     + "," + "sisworkhelpfinishname"
                                     + "," + "sdnotename"
                                     + "," + "sshengyuandiname"
                                     + "," + "svolunteername"
                                     + "," + "szhengzhiname"
                                     + "," + "sadjunct1name";
            // The entity's type name is used as the table name for UsDeleteList.
            pDefault.sTName = student.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;
            //用户权限检查在父类中自动执行
            if (!Page.IsPostBack)
            {
                //基本页面初始加载
                UsShowDefaultInfo();
                //下拉式选择框的加载
                UsToolsInitSShengyuandi(drpSShengyuandi,true);
                UsToolsInitDepartmentInfo(drpSkyDID);
                // With a page size of 100000, a search normally returns all matching rows on one
                // page.
                Pager.PageSize = 100000;
                //为控件添加特殊属性，用于绑定提示
                LnkBAddMul.Attributes.Add("onclick", "return MsgConfirm(this)");
                

               // The save link first runs the client-side ConfirmAndStatus check with checkselect
               // and checkmust, and it posts back only when that script returns true.
               LnkBSave.Attributes.Add("onclick", "return ConfirmAndStatus(this,checkselect,checkmust)");
            }
        }
        protected override void BindRepeater()
        {
            //用于页面的实际表现查询
            student.sUserID = UsToolsBadCharSQL(this.txtUserID.Text.Trim());
            student.sUserName = UsToolsBadCharSQL(this.txtUserName.Text.Trim());
            student.sSInd = UsToolsBadCharSQL(this.txtSInd.Text.Trim());
            student.sSkyDID = this.drpSkyDID.SelectedItem.Value;
            student.sSkyPID = this.drpSkyPID.SelectedItem.Value;
            student.sSkyCID = this.drpSkyCID.SelectedItem.Value;
            student.sSShengyuandi = this.drpSShengyuandi.SelectedItem.Value;
            student.sSSex = this.drpSSex.SelectedItem.Value;
            student.sSState = this.drpSState.SelectedItem.Value;
            student.sUState2013 = this.drpUState2013.SelectedItem.Value;
            student.sSPic = this.drpSPic.SelectedItem.Value;
            student.sSDNote = this.drpSDNote.SelectedItem.Value;
            student.sSZhengzhi = this.drpSZhengzhi.SelectedItem.Value;
            student.sSNational = this.drpSNational.SelectedItem.Value;
            student.sSAdd1 = this.txtExcel.Text.Trim();
            //用于传递查询相关参数
            PaginationPage tPageObj = new PaginationPage();
            tPageObj.iPageIndex = Pager.CurrentPageIndex;
            tPageObj.iPageSize = Pager.PageSize;
            //如果页面没有ViewState['SortExpression'],则把sortExpression的实参传递给该参数
            SkySortInit(ref tPageObj);
            // GetListState fills tPageObj with the rows, total count and SQL; the grid, pager and
            // stored SQL are updated only when it returns 0.
            int iRecordCount = studentService.GetListState(student, ref tPageObj);
            if (iRecordCount == 0)
            {
                // This loads department ID/state pairs for the row drop-downs; the next query does
                // the same for professionals.
                studentService.dbTools.ExecuteSQL("select b.sSkyDID,a.sstate from skyclass b left join TB_ExtState_Noteid c on b.sSkyCName=c.sclassname ,skydep a where b.sSkyDID=a.skydid and 1=1", ref departmentStateTable);
                studentService.dbTools.ExecuteSQL("select b.sSkyPID,a.sstate from skyclass b left join TB_ExtState_Noteid c on b.sSkyCName=c.sclassname ,skydep a,skyprofessional d where b.sSkyDID=a.skydid and 1=1 and d.sSkyPID=b.sSkyPID", ref professionalStateTable);
              
                Pager.RecordCount = tPageObj.iRecordCount;//重要
                this.rptInfo.DataSource = tPageObj.dt;
                this.rptInfo.DataBind();
                // The SQL text of this query is saved in ViewState so that later postbacks can
                // read it.
                this.ViewState["strSql"] = tPageObj.sSQL;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, this handler only resets the pager to page 1 and
            // does not rebind here; otherwise it rebinds the current page.
            if (UsIsMoveFirstPage())
            {
                this.Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        #region 列操作区域
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnkBnt = (LinkButton)sender;
            // The switch matches the lowercased control ID, so LnkBSave becomes "lnkbsave"; an ID
            // that is not listed, such as "lnkbaddmul", goes to the default case and does nothing.
            string sName = lnkBnt.ID.ToLower();
            int iPageIndex = Pager.CurrentPageIndex;

            switch (sName)
            {
                case "lnkbadd":
                    if(pDefault.sAddUrl!="")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbsave":
                    // The edited repeater rows are saved through the service, its returned text is
                    // shown to the user and logged, and the list is then reloaded.
                    string sLogInfo = studentService.UsUpdateList(rptInfo);
                    UsToolMessage(sLogInfo);
                    Log(FuncID.FUNC_ID_EXT_STUDENT, sLogInfo, null);
                    BindRepeater();
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexportexcel":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                default:
                    break;
            }
        }
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            //用于实际的删除操作
            UsDeleteList(FuncID.FUNC_ID_EXT_STUDENT, sTName, sLogInfo, this.rptInfo);
            // The list is reloaded after deleting so that removed rows drop out and the pager
            // count is refreshed.
            BindRepeater();
        }
        #endregion
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The class list is filled first, then the professional list is initialised and
            // narrowed to the selected department.
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
            UsToolsInitSkyProfessional(drpSkyPID,true);
            UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value);
        }
       
        protected void rptInfo_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Only data rows contain the hidden fields and drop-downs, so header, footer and
            // separator items are skipped.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                HiddenField hdfSDID = (HiddenField)e.Item.FindControl("hdfSDID");
                DropDownList drpSDID = (DropDownList)e.Item.FindControl("drpSDID");
                HiddenField hdfSPID = (HiddenField)e.Item.FindControl("hdfSPID");
                DropDownList drpSPID = (DropDownList)e.Item.FindControl("drpSPID");
                
                // Each row's drop-down is filled from the lookup table loaded in BindRepeater, and
                // its current value is then selected from the row's hidden field.
                UsToolsDropDownListInit(drpSDID, departmentStateTable, "");
                UsToolsDrpSetDefaultValue(drpSDID, hdfSDID.Value.ToString());
                UsToolsDropDownListInit(drpSPID, professionalStateTable, "");
                UsToolsDrpSetDefaultValue(drpSPID, hdfSPID.Value.ToString());
            }
        }
       
    }
}
