/*
 * Lists the records of the audit step for recommended outstanding students and lets a user search,
 * page, export, delete or approve them. Page_Load sets the page defaults on every request and
 * binds the grid only on first load. BindRepeater copies the filter controls and the logged-in
 * user into the shared entity field, asks the service for one page, and binds only when the
 * service returns 0. Search, paging, delete and approval (LeaveQuit) all refresh the list through
 * BindRepeater, and the export and delete buttons read the defaults that Page_Load set.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.Entity.Extend;
using Us.BLL.Extend.workflow;
using Us.FrameWork;



namespace LanviRen.Extend.admin.workflow
{
    public partial class extgoodstudentauditinglist : LanviRen.Extend.BasePageV5
    {
        //服务层
        TB_ExtGoodStudentService TASMSBLL = new TB_ExtGoodStudentService();

        //基础文件主键
        public TB_ExtGoodStudent entity = new TB_ExtGoodStudent();
        /// <summary>
        /// 页面初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "15";
            pDefault.sTInfo = "信息管理平台-学生工作-学生活动管理-拟推荐校级优秀学生管理信息";
            pDefault.sAddUrl = "extgoodstudentmanager.aspx";
            // Column titles are joined with "[&N]", while the field names below are joined with
            // "|". On export both strings go to UsExcelDataTable together with sTInfo as the
            // title.
            pDefault.sExcelTitle = "学号" + "[&N]" 
+ "班级名称" + "[&N]" 
+ "姓名" + "[&N]" 
+ "性别" + "[&N]" 
+ "出生日期" + "[&N]" 
+ "籍贯" + "[&N]" 
+ "政治面貌" + "[&N]" 
+ "是否家庭困难学生" + "[&N]" 
+ "学有专长" + "[&N]" 
+ "参与各种专题校园文化活动" + "[&N]" 
+ "参加学校志愿服务工作" + "[&N]" 
+ "半年国家奖学金" + "[&N]" 
+ "半年学习成绩排名" + "[&N]" 
+ "推荐奖项" + "[&N]" 
+ "工作单位意见" + "[&N]" 
+ "学院团委意见" + "[&N]" 
+ "学院评估小组评分" + "[&N]" 
+ "学院领导签名确认" + "[&N]" 
+ "学校团委意见" + "[&N]" 
+ "状态";
            pDefault.sExcelValue = "sSkyCID|stzydmdesc|sUserID|sUserName|sUserSex|sUserDate|sUserJG|sUserZheng|sFlagKunNan|sXYZC|sCYCYLHD|sCYZYFWGZ|sJXZXJ|sJXZYCJ|sTJJX|sFDYYJ|sSSXYYJ|sSSXYPFJ|sSSXYQMQD|sSSTYYJ|sWFState|dChar";
            // This gives "TB_ExtGoodStudent", which the delete overload passes on as the table
            // name.
            pDefault.sTName = this.entity.GetType().Name;
            pDefault.sEditUrl = pDefault.sAddUrl;

            // The defaults above are assigned before this check, so postback handlers such as
            // export and delete also see them.
            if (!Page.IsPostBack)
            {
                // The department list must be filled before BindRepeater, because BindRepeater
                // reads drpSkyDID.SelectedItem.
                this.UsToolsInitDepartmentInfo(this.drpSkyDID);
                base.UsShowDefaultInfo();
                BindRepeater();
            }
        }
        
        /// <summary>
        /// 绑定列表
        /// </summary>
        protected override void BindRepeater()
        {
            // The entity is reused as the filter object. Free-text fields are trimmed and passed
            // through UsToolsBadCharSQL, and sCreateBy and sUpdateBy carry the viewer's user ID
            // and role ID rather than record data.
            entity.sSkyDID = this.drpSkyDID.SelectedItem.Value.ToString();
            entity.sSkyCID = this.drpSkyCID.SelectedItem.Value.ToString();
            entity.sUserID =this.UsToolsBadCharSQL(txtUserID.Text.Trim());
            entity.sUserName = this.UsToolsBadCharSQL(txtUserName.Text.Trim());
            entity.sWFState = this.drpWFState.SelectedItem.Value.ToString();
            entity.sCreateBy = this.LoginUserInfo.sUserID;
            entity.sUpdateBy = this.LoginUserInfo.sRoleID;

            PaginationPage page = new PaginationPage();
            page.iPageIndex = Pager.CurrentPageIndex;
            page.iPageSize = Pager.PageSize;
            // Sorting is applied to the paging object by reference, so the query below uses it.
            base.SkySortInit(ref page);
            //注意啊，执行查询之前，我们必须要确定能够查询的条件全部准备好

            int i = this.TASMSBLL.GetListWF(entity,ref page);
            // The service returns 0 on success. Any other value leaves the pager, the repeater and
            // ViewState["sSQL"] as they were.
            if (i == 0) 
            {
                Pager.RecordCount = page.iRecordCount;
                rptInfo.DataSource = page.dt;
                this.rptInfo.DataBind();

                //获得本页的查询条件赋值ViewState["sSQL"]
                ViewState["sSQL"] = page.sSQL;
            }
         }


        /// <summary>
        /// 按模糊条件查找
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When the base says to move to the first page, only the pager index is reset and this
            // branch does not rebind. Otherwise the list is rebound on the current page.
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
        /// 按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton skybtn = (LinkButton)sender;
            // The ID is lower-cased, so "LnkBAdd" matches the case "lnkbadd".
            string sID = skybtn.ID.ToLower();
            int suij = Pager.CurrentPageIndex;
            switch (sID)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "") { Response.Redirect(pDefault.sAddUrl); }
                    break;
                case "lnkbedit":
                    
                    break;
                case "lnkbdelete":
                    this.UsDeleteList();
                    break;
                case "lnkbexcel":
                    string sShow = pDefault.sExcelTitle;
                    string sValue = pDefault.sExcelValue;
                    string sTName = pDefault.sTInfo;
                    UsExcelDataTable(sShow, sValue, sTName);
                    break;
            }
        }

        /// <summary>
        /// 换页后回调函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        /// <summary>
        /// 通用的删除方法（批量删除，主要靠IDS）、删不删，有点激动人心、、心动不如行动
        /// </summary>
        protected void UsDeleteList()
        {
            // Deletes the selected rows using the page's table name and title as the log text.
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        /// <summary>
        /// 通用的删除方法（批量删除，主要靠IDS）、删不删，有点激动人心、、心动不如行动
        /// </summary>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            //Us.FrameWork.FuncID.隐藏删除按钮日志 才是删除的模块   
            base.UsDeleteList(Us.FrameWork.FuncID.隐藏删除按钮日志, sTName, sLogInfo, rptInfo);
            // The list is rebound after deleting so the removed rows disappear.
            BindRepeater();
        }
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills the class list with the classes of the chosen department.
            this.UsToolsInitClassByDeptID(this.drpSkyCID, drpSkyDID.SelectedItem.Value);
        }
        public void LeaveQuit(Object sender, CommandEventArgs e)
        {
            // The repeater command argument carries the record ID. The full record is loaded, its
            // state is set to "sypg", and it is saved back.
            string id = e.CommandArgument.ToString();

            entity.iID = id;
            entity = this.TASMSBLL.GetEntityByEntity(this.entity);
            entity.sWFState = "sypg";
            this.TASMSBLL.UpdateByEntity(entity);

            string sContent = "后台审核流程-老师打分工作流-参评奖学金学生工作-审核通过";
            base.Log(Us.FrameWork.FuncID.隐藏删除按钮日志, sContent, this.entity);
            // BindRepeater overwrites only the filter fields of entity. sFLowID and iID, which are
            // read below, keep the loaded record's values.
            BindRepeater();

            //如果有流程，必须存状态信息
            Us.Entity.Extend.TB_WorkFlowActivityDetail ent = new Us.Entity.Extend.TB_WorkFlowActivityDetail();
            // Records the approval step for this form: flow ID, record ID, state "sypg", result
            // "pass".
            ent.sFlowID = entity.sFLowID;
            ent.sFormID = entity.iID;
            ent.sFormName = this.entity.GetType().Name;//必须是：历史的FormName，因为这样好查找本条记录前面的审核流向
            ent.sAuditState = "sypg";
            ent.sFAudit = "pass";
            ent.sYesNo = "是";
            string sshow = "";
            sshow = this.LoginUserInfo.sUserName + "同意 审核编码为：" + ent.iID + "的记录";
            ent.sFShow = sshow;
            // The detail row is added through the service's res member.
            this.TASMSBLL.res.AddByEntity(ent);

            UsToolMessage(sContent);   //提示信息
        }

    }
}
