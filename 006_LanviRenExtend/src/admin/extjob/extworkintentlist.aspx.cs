/*
 * Search list of student work-intent registrations with paging, sorting, delete, an add link and
 * Excel export. The filter boxes and the employment-status list fill a probe entity. BindRepeater
 * passes that entity and a PaginationPage to the service, then binds the returned table and row
 * count. Search, page changes and deletes all end by calling BindRepeater. Counsellors see only
 * rows whose sUpdateBy matches their own user ID.
 */
using System;
using System.Web.UI.WebControls;
using Us.FrameWork;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extjob
{
    public partial class extworkintentlist : BasePageV5
    {
        Us.BLL.Extend.extjob.TB_ExtWorkIntentService aidc = new Us.BLL.Extend.extjob.TB_ExtWorkIntentService();
        Us.Entity.Extend.TB_ExtWorkIntent aidm = new Us.Entity.Extend.TB_ExtWorkIntent();

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "s";
            pDefault.sTInfo = "学生工作意向登记查询";
            pDefault.sAddUrl = "extworkintentmanager.aspx";
            // Comma-separated "field|caption[|width]" entries for the export, 16 of them, in the
            // same order as the 16 column expressions in sExcelValue.
            pDefault.sExcelTitle = "deptID|学院代号,ckey|学号,StudentName|姓名|20,className|班级,StudentSex|性别,zhiJieOrDingXiang|直接就业或定向就业,dingXinagState|定向合同状态,OName|职位名称,CName|企业名称,yuanName|原定工作地点,newInfo|新工作地点备注,OName002|要求短期实习的企业,OName003|进入企业时间,admitType|录取类型,AdmitFeedback|录取情况反馈,iLoginIP|登记人IP";
            // Column expressions over aliased tables t1 to t6. A row with iJID greater than 0
            // exports as 直接就业, and any other row as 定向就业.
            pDefault.sExcelValue = "t1.sDept,t2.sUserID,t2.sUserName,t1.sClass,t2.sSSex,(case when t1.iJID>0 then '直接就业' else '定向就业' end) AS zhiJieOrDingXiang,t3.sEmploymentStatus,t4.sOName,t5.sCName,t1.sOyuanAddress,t1.sNoteNewAddress,t6.sOName002,t6.sOName003,t1.sAdmitType,t1.sAdmitFeedback,t1.sLoginIP";
            pDefault.sTName = aidm.GetType().Name;
            // Editing reuses the add page URL.
            pDefault.sEditUrl = pDefault.sAddUrl;

            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                
                //显示工作意向表
                SkyIsGoFunction(Us.Entity.SkyRegisterModel.就业信息系统22);
                BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            aidm.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            aidm.sUserName = UsToolsBadCharSQL(txtUserName.Text.Trim());
            aidm.iJID = UsToolsBadCharSQL(txtJID.Text.Trim());
            aidm.iCID = UsToolsBadCharSQL(txtCID.Text.Trim());
            aidm.sEmploymentStatus = drpEmploymentStatus.SelectedItem.Value.ToString();
            
            // A counsellor login adds its own user ID as the sUpdateBy filter.
            if (base.LoginUserInfo.sRoleID == "辅导员")
            {
                aidm.sUpdateBy = base.LoginUserInfo.sUserID;
            }
            Us.FrameWork.PaginationPage tmpEntity = new PaginationPage();
            tmpEntity.iPageIndex = Pager.CurrentPageIndex;
            tmpEntity.iPageSize = Pager.PageSize;
            // Applies the base page's sort settings to the pagination request before the query
            // runs.
            base.SkySortInit(ref tmpEntity);
            int result = 0;
            // A result of 0 binds the page of rows and keeps the generated SQL in
            // ViewState["sSQL"]. Any other result leaves the repeater as it was.
            result=aidc.GetList(aidm, ref tmpEntity);
            if (result == 0)
            {
                Pager.RecordCount = tmpEntity.iRecordCount;
                rptInfo.DataSource = tmpEntity.dt;
                rptInfo.DataBind();
                ViewState["sSQL"] = tmpEntity.sSQL;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When the base check returns true, only the pager is reset to page 1; otherwise the
            // list rebinds with the current filters.
            if (base.UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }

        /// <summary>
        /// 增、删、改按钮 单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(Object sender, EventArgs e)
        {
            LinkButton tmpBtn = (LinkButton)sender;
            // The ID is lower-cased so that, for example, "LnkBExcel" matches "lnkbexcel".
            string sTagName = tmpBtn.ID.ToLower();  //lnkbadd
            int i = Pager.CurrentPageIndex;
            switch (sTagName)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit":
                    // The edit link does nothing here.
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    // Exports using the column titles and expressions set in Page_Load.
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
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
            UsDeleteList(Us.FrameWork.FuncID.意向登记, sTName, sLogInfo, rptInfo);
            // Rebinds after deleting so the repeater and record count match the remaining rows.
            BindRepeater();
        }
    }
}
