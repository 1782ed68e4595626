/*
 * Lists reward detail records for admins, filtered by department, class, reward, reward type,
 * student and workflow state, with paging. Page_Load fills the shared pDefault settings on every
 * request, and on first load only it also fills the filter lists, registers the module permission
 * and binds. BindRepeater is the single data path: it copies the filter controls into myEntity and
 * the pager into a PaginationPage, then binds whatever GetList returns. Search, page changes and
 * deletes all end in BindRepeater, and the link-button handler dispatches add, delete and Excel
 * export by the clicked button's ID.
 */
using System;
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
    public partial class extrewarddetaillist : BasePageRewardDetail
	{
        /// <summary>   类说明                                                    </summary>
        TB_ExtRewardDetailService myService = new TB_ExtRewardDetailService();

        /// <summary>   实体类                                                                          </summary>
		TB_ExtRewardDetail myEntity = new TB_ExtRewardDetail();
		//查询设置结束

		protected void Page_Load(object sender, EventArgs e)
		{
            //每页记录数量
            pDefault.sSize = "Size";
            //表信息描述
            pDefault.sTInfo = "TB_ExtRewardDetail";
            //新添加页面,请修改别的文件时用此路径
            pDefault.sAddUrl = "extrewarddetailmanager.aspx";
            //导出Excel文件名
            pDefault.sExcelTitle = "";
            // 列表字段集合,标题单元格,可作为导出文件标题,也用于前端显示
            pDefault.sExcelValue = "TB_ExtRewardDetail:序号,RID:DLL_EXT9,RDGUID:奖次编码,RDDate:奖次时间,tName:班级使用名,sFlowRetainFuncID:流程类型,FuncID:FuncID,CreateDate:CreateDate,RewardType:DLL_EXT34,RewardCType:DLL_EXT35,SkyDID:部门名称,SkyPID:专业,SkyCID:班级,UserID:,userName:学生名称,FlowID:流程序号{link:/{admin}/Common/ExtReportList.aspx?from=SEIN^&T={$sFlowRetainType}^&Noview={$FlowID}},RDName:奖励记录名称,RDUser:奖励申请人,RDCompany:团体/公司,RDInfo:详细情况,RDAddr:获奖处所,RDSelfNote:个人补评分,RDCompanyNote:中队评分,WFState:状态{0:驳回修改,1:未审核,2:审核中,3:审核完成}";

            //执行类名
            pDefault.sTName = myEntity.GetType().Name;

            //新添加中间页Url
            pDefault.sEditUrl = pDefault.sAddUrl;

            //如果是第一次加载页面
            if (!Page.IsPostBack)
            {
                //初始化选择框
                UsToolsInitDepartmentInfo(drpSkyDID);

                //// 设置默认查询,排序字段，指定排序
                UsShowDefaultInfo();

                ////写入操作权限到ViewState,必须
                SkyIsGoFunction(SkyRegisterModel.奖惩管理系统31);

                //初始化页面下拉框表信息 

                UsToolsInitExtReward(drpRID, true, BaseRewardType);
                // Preselects the reward-type filter with BaseRewardType, the same type drpRID was
                // just filled for, so the first bind below already filters by it.
                UsToolsDrpSetDefaultValue(drpRewardType, BaseRewardType);



                ////绑定数据
                BindRepeater();
                //初始化页面控件及数据结束
            }
		}

        //绑定数据
        protected override void BindRepeater()
		{
            //栏位查询参数begin
            myEntity.sRID = drpRID.SelectedItem.Value.ToString();
            // Free-text boxes go through UsToolsBadCharSQL before reaching the query entity, while
            // dropdown values are taken as they stand.
            myEntity.sRDName = UsToolsBadCharSQL(txtRDName.Text.Trim());
            myEntity.sRewardType = drpRewardType.SelectedItem.Value.ToString();
            myEntity.sUserID = UsToolsBadCharSQL(txtUserID.Text.Trim());
            myEntity.sUserName = UsToolsBadCharSQL(txtUserName.Text.Trim());
            // Every filter is read again on each bind, so a page change uses whatever the controls
            // hold at that postback, not the values of the last search.
            myEntity.sWFState = drpWFState.SelectedItem.Value.ToString();

            // The class filter is picked from the list that drpSkyDID_SelectedIndexChanged builds
            // for the selected department.
            myEntity.sSkyDID = drpSkyDID.SelectedItem.Value.ToString();
            myEntity.sSkyCID = drpSkyCID.SelectedItem.Value.ToString();
            //栏位查询参数结束
            //分页查询参数
            PaginationPage pageModel = new PaginationPage();
			// The pager supplies the page number and size, and SkySortInit then adds the sort
			// order to the same model before the query runs.
			pageModel.iPageIndex = Pager.CurrentPageIndex ;
			pageModel.iPageSize = Pager.PageSize;
            
            //组装排序语句
            SkySortInit(ref pageModel);

            //保存参数结束
            //绑定数据开始
            if (myService.GetList(myEntity, ref pageModel) == 0)
            {
                //绑定数据

                Pager.RecordCount = pageModel.iRecordCount;
                // A GetList result of 0 counts as success and leaves the total count, the page's
                // rows and the SQL text in pageModel; on any other result the repeater is not
                // rebound.
                rptInfo.DataSource = pageModel.dt;
                rptInfo.DataBind();

                //保存sql语句
                ViewState["sSQL"] = pageModel.sSQL;
            }

            ////绑定数据结束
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
                // Button IDs are compared in lower case, so LnkBAdd arrives as "lnkbadd"; an ID
                // with no case here does nothing.
                case "lnkbadd":
                    //新添加中间页
                    if (pDefault.sAddUrl != "")
                    {
                        // The redirect is skipped when sAddUrl is empty. On this page Page_Load
                        // always sets it to the reward detail manager.
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbdelete":
                    // Deletes the rows picked in the repeater and then rebinds, through the
                    // overloads below.
                    UsDeleteList();
                    break;
                    //导出Excel，约束导出 sExcelTitle,sExcelValue ,指定导出样式，格式化导出内容
                case "lnkbexcel":
                    // //自定义导出
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    // Exports with an empty title and the field:caption pairs that Page_Load put
                    // in sExcelValue.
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
            // Forwards the table name taken from the entity type, and the table description, which
            // the delete uses as its log text.
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }


        //删除,调用SkyDelete优化操作,支持批量操作,支持多表联合操作
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            //删除 ,调用SkyDelete优化操作,支持批量操作,支持多表联合操作
            //调用SkyDelete，支持批量操作
            UsDeleteList(FuncID.EntityOperational_传统模式, sTName, sLogInfo, rptInfo);

            ////绑定数据
            BindRepeater();
        }

        //查询选择发生变化
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            //初始化班级
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }
    }
}
