/*
 * Code-behind for an admin list of training registrations with scores, limited to sBMState 1.
 * Page_Load sets the export, logging and URL settings in pDefault on every request. On first load
 * only, it also fills the train and professional filters, calls SkyIsGoFunction and binds.
 * BindRepeater turns the search controls into a filter entity and fetches one page of rows;
 * search, paging and deletion all end in it. Toolbar link buttons are dispatched by control ID,
 * and LeaveQuit changes one record's workflow state and records a workflow activity for it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Us.Entity;
using Us.Entity.Extend;

using Us.FrameWork;
using Us.FrameWork.WebTools;


using Us.BLL;
using Us.BLL.Extend;
using Us.BLL.Extend.exttrain;
namespace LanviRen.Extend.admin.exttrain
{
    public partial class exttrainregscorelist : BasePageV5
    {
        TB_ExtTrainRegService _Service = new TB_ExtTrainRegService();   //[文件]:TB_ExtTrainRegService.cs
        TB_ExtTrainReg entity = new TB_ExtTrainReg();  //model名称
         
        //载入
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "16"; //导出大小
            pDefault.sTInfo = "报名成绩表";   //日志信息
            pDefault.sAddUrl = "exttrainregmanager.aspx";  //添加页面
            // Excel headers and entity fields are pipe lists matched by position: 学号 takes
            // sSTNumber, 姓名 sUserName, 身份证号 sUserInd.
            pDefault.sExcelTitle = "学号|姓名|身份证号";      //主标题|子标题|ID            
            pDefault.sExcelValue = "sSTNumber|sUserName|sUserInd";   //主ID|子ID|model            
            // Batch delete uses the entity's type name, TB_ExtTrainReg, as the table name.
            pDefault.sTName = entity.GetType().Name;   //标名称  
            pDefault.sEditUrl = pDefault.sAddUrl;
           
            if (!Page.IsPostBack)
            {             
                UsShowDefaultInfo();   //页面初始化 
                UsToolsInitTrainType(drpTrainID, true);
                UsToolsInitSkyProfessional(drpSkyPID, true);  //专业
                SkyIsGoFunction(SkyRegisterModel.培训报名系统30);
                BindRepeater();            
            }
        }

        //绑定Repeater列表
        protected override void BindRepeater()
        {
            // Free-text filters pass through UsToolsBadCharSQL, while dropdown values are copied
            // as they are.
            entity.sSTNumber = UsToolsBadCharSQL(txtSTNumber.Text.Trim());
            entity.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            entity.sUserName = UsToolsBadCharSQL(txtUserName.Text.Trim());
            entity.sUserInd = UsToolsBadCharSQL(txtUserInd.Text.Trim());
            entity.sBMType = drpBMType.SelectedItem.Value.ToString();
            entity.sSkyPID = drpSkyPID.SelectedItem.Value.ToString();
            entity.sBMState = "1";
            entity.sCJState = drpCJState.SelectedItem.Value.ToString();
            entity.sCertIsHave = drpCertIsHave.SelectedItem.Value.ToString();
            entity.sCertSendState = drpCertSendState.SelectedItem.Value.ToString();
            entity.sTrainID = drpTrainID.SelectedItem.Value.ToString(); ;


            //分页
            Us.FrameWork.PaginationPage pg = new Us.FrameWork.PaginationPage();
            pg.iPageIndex = Pager.CurrentPageIndex;
            pg.iPageSize = Pager.PageSize;
            // SkySortInit sets sorting on pg before the query runs.
            SkySortInit(ref pg);
            int g = _Service.GetList(entity,ref pg);
            // Only a result of 0 updates the pager and grid, so on any other result the previous
            // page stays shown; the generated SQL is kept in ViewState after a successful query.
            if (g == 0)
            {     
                Pager.RecordCount = pg.iRecordCount;
                rptInfo.DataSource = pg.dt;
                rptInfo.DataBind();
                ViewState["sSQL"] = pg.sSQL;
            }
        }

        //查询
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true the pager is reset to page 1 instead of binding here;
            // otherwise the current page is rebound with the new filters.
            if (UsIsMoveFirstPage())
                Pager.CurrentPageIndex = 1;
            else
                BindRepeater();
        }

        //重设Add按钮调转URL和批量删除按钮
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton lnkB = (LinkButton)sender;
            // IDs are lowercased so LnkBAdd matches "lnkbadd"; the edit case and unknown IDs do
            // nothing.
            string sType = lnkB.ID.ToLower();
            switch (sType)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                        Response.Redirect(pDefault.sAddUrl);
                    break;
                case "lnkbedit":

                    break;
                case "lnkbdelete":
                   UsDeleteList();
                    break;
                case "lnkbexcel":
                    UsExcelDataTable(pDefault.sExcelTitle,pDefault.sExcelValue,pDefault.sTInfo);
                    break;
                default:
                    break;
            }
        }

        //分页事件
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        //批量删除
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        //批量删除
        protected void UsDeleteList(string sTName,string sLogInfo)
        {
            // Rebinding after the base delete keeps the rows and record count current.
            base.UsDeleteList(FuncID.TB_ExtTrainReg, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }

        //请假操作
        public void LeaveQuit(object sender, CommandEventArgs e)
        {

            // The command argument is the registration iID; the full record is loaded first so the
            // update keeps its other fields while sWFState becomes 3.
            string ids = e.CommandArgument.ToString();
            entity.iID = ids;
            entity = _Service.GetEntityByEntity(entity);
            entity.sWFState = "3";
            _Service.UpdateByEntity(entity);

            string message = "修改成功！";
            Log(FuncID.TB_ExtTrainReg, message, entity);
            BindRepeater();

            // The activity row points back to the record through sFlowID, sFormID and the entity
            // type name, with audit state 3 and result 不通过.
            TB_WorkFlowActivityDetail wfad = new TB_WorkFlowActivityDetail();
            wfad.sFlowID = entity.sFlowID;
            wfad.sFormID = entity.iID;
            wfad.sFormName = entity.GetType().Name;
            wfad.sAuditState = entity.sWFState;  //只用在取消状态用，所以这是定值
            wfad.sFAudit = "后期形象";   //取消
            wfad.sYesNo = "不通过";
            string s = "";
            s = base.LoginUserInfo.sUserName + "进行后期形象至" + wfad.iID;
            wfad.sFShow = s;
            _Service.res.AddByEntity(wfad);
            base.UsToolMessage(message);

        }

    }
}
