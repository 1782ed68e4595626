/*
 * Code-behind for a workflow-oriented list of student registration-code records, with the same
 * paging, search, delete and Excel export layout as the admin list. The filter additionally takes
 * a yes/no flag, the FDetailID selection and the logged-in user's ID, and the data comes from
 * GetListWF. A FDetailID passed in the request is preselected on the first load and its dropdown
 * is locked. IsFBShow decides per row whether the edit control is hidden, using audit and workflow
 * values.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.BLL.Extend.extreg;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extreg
{
    /// <summary>
    /// 学生信息管理列表
    /// 流程列表
    /// </summary>
    public partial class extstudentregistrationauditinglist : BasePageV5
    {
        //逻辑类
        private TB_ExtStudentRegistrationService BLL = new TB_ExtStudentRegistrationService();
        //实体类
        private TB_ExtStudentRegistration Entity = new TB_ExtStudentRegistration();
        /// <summary>
        /// Filled from the request on every load and also applied to drpFDetailID on the first
        /// load.
        /// </summary>
        public string FDetailID = "";
        #region 加载数据
        /// <summary>
        /// 中转区，加载数据
        /// </summary>
        protected	 void Page_Load(object sender, EventArgs e)
        {
            //参数初始化，不需要改变
            pDefault.sSize =  "每页显示条数";//按页面显示改变其值
            pDefault.sTInfo = "学生注册码信息";//用于错误提示信息文件名
            pDefault.sAddUrl =  "extstudentregistrationmanager.aspx";
            // The header list and the field list are both '#'-separated with 15 entries each,
            // matched by position, so they must be changed together.
            pDefault.sExcelTitle = "学生ID#学生姓名#身份证号#学生注册码#所属系部#所属班级#缴费类型#缴费金额#定制标记#缴费金额#状态#工作流#生成时间#备注#上传码照片";//Execl生成文件的标题头
            pDefault.sExcelValue = "UserID#UserName#SInd#SkyRegisterCode#SkyRDID#SkyRCID#SJType#SSkyReMoney#SIsOutMoney#SSkyOutMoney#ExtRegState#WFState#dCreateDate#sRemark#sYXPhoto";//Excel文件列的英文
            pDefault.sTName = Entity.GetType().Name;
		    pDefault.sEditUrl = pDefault.sAddUrl;
            // An empty value leaves the FDetailID dropdown free for the user to pick.
            FDetailID = Request.Params["FDetailID"]??"";
                //第一次运行时
            if (!Page.IsPostBack)
            {
                //初始化第一层次的功能
                this.UsShowDefaultInfo();
                //验证是否有执行权限
                this.SkyIsGoFunction(Us.Entity.SkyRegisterModel.招生入学系统28);
                // When a value is supplied, it is selected and the dropdown is disabled, so every
                // search on this page stays limited to that value.
                if (!string.IsNullOrEmpty(FDetailID))
                {
                    // This must run before BindRepeater, which reads drpFDetailID's selection into
                    // the filter.
                    UsToolsDrpSetDefaultValue(drpFDetailID, FDetailID);
                    drpFDetailID.Enabled = false;
                }
                // The department list has to be filled before BindRepeater reads
                // drpSkyDID.SelectedItem.
                this.UsToolsInitDepartmentInfo(drpSkyDID);
                this.BindRepeater();
            }
            
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        protected	override void BindRepeater()
        {
            ////由实体类封装数据
            Entity.sUserID = this.UsToolsBadCharSQL(txtUserID.Text.Trim());
            // Only the text filters go through UsToolsBadCharSQL; the dropdown values below are
            // passed on as they are.
            Entity.sUserName = this.UsToolsBadCharSQL(txtUserName.Text.Trim());
            Entity.sSInd = this.UsToolsBadCharSQL(txtSInd.Text.Trim());
            Entity.sSJType = drpSJType.SelectedItem.Value.ToString();
            Entity.sSIsOutMoney  = drpSIsOutMoney.SelectedItem.Value.ToString();
            Entity.sExtRegState = drpExtRegState.SelectedItem.Value.ToString();
            Entity.sSkyDID = drpSkyDID.SelectedItem.Value.ToString();
            Entity.sSkyCID = drpSkyCID.SelectedItem.Value.ToString();
            Entity.sWFState = drpWFState.SelectedItem.Value.ToString();
            // The yes/no dropdown is carried in sIsDel, and the FDetailID selection is carried in
            // sIP.
            Entity.sIsDel = drpYesNo.SelectedItem.Value.ToString();
            Entity.sIP = drpFDetailID.SelectedItem.Value.ToString();
            // The logged-in user's ID is added to every query, so GetListWF can scope the results
            // to that user.
            Entity.sCreateBy = LoginUserInfo.sUserID;
            ////引用分页类
            PaginationPage pPage = new PaginationPage();
            pPage.iPageIndex = Pager.CurrentPageIndex; //当前页码
            pPage.iPageSize = Pager.PageSize;//显示记录条数
            this.SkySortInit(ref pPage);//排序
            // GetListWF fills pPage; the grid is updated only when it returns 0.
            int iResult = BLL.GetListWF(Entity, ref pPage);
            if (iResult == 0)
			{
                // The total record count lets the pager work out how many pages there are.
                Pager.RecordCount = pPage.iRecordCount; //显示所有记录 ，不加会报错7-8
                rptInfo.DataSource = pPage.dt;
                rptInfo.DataBind();
                // The executed SQL is kept in view state under "UsSQL" for later postbacks.
                this.ViewState["UsSQL"] = pPage.sSQL;
            }
        }
        #endregion

        #region 检索数据
        /// <summary>
        /// 检索处理
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            //判断是否移动到首页
            if(this.UsIsMoveFirstPage())
            {
                // Only the else branch rebinds directly; this branch only resets the pager to page
                // 1.
                Pager.CurrentPageIndex=1;
            }
            else
            {
               this.BindRepeater();
            }
        }
        #endregion

        #region 单击事件
        protected	void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton Lnk = (LinkButton)sender;
            // Lower-cased IDs such as "lnkbadd" come from the LnkB* buttons.
            string sID = Lnk.ID.ToLower();
            int iPage = Pager.CurrentPageIndex;
            switch(sID)
            {
                case "lnkbadd"://新增
                {
                    // The redirect to the manager page happens only when sAddUrl is set.
                    if(pDefault.sAddUrl!="")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                }
                case "lnkbedit"://修改 
                {
                    break;
                }
                case "lnkbdelete"://删除
                {
                     // The delete goes through the two-argument overload with the configured table
                     // name and info text, then rebinds.
                     this.UsDeleteList();
                    break;
                }
                case "lnkbexcel"://生成Excel
                {
                    // Export uses the paired header and field lists set in Page_Load.
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);                   
                    break;
                }
            }
        }
        #endregion

        #region 分页
        /// <summary>
        /// 分页处理
        /// </summary>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        #endregion

        #region 删除列
    
        /// <summary>
        /// 删除用户集合
        /// </summary>
        protected void UsDeleteList()
        {
            // The table name comes from the entity's type name, as set in Page_Load.
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        /// <summary>
        /// 删除用户集合
        /// </summary>
        /// <param name="sTName">表名</param>
        /// <param name="sLogInfo"></param>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The base helper receives the Extend function ID and the repeater. BindRepeater then
            // refreshes the grid so deleted rows disappear.
            this.UsDeleteList(Us.FrameWork.FuncID.Extend, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
        #endregion

        #region 改变下拉菜单
        /// <summary>
        /// 选中单个院系
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void  drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            //初始化班级
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }
        #endregion

        #region 用户数据格式转换
        //处理用户是否可以编辑源数据信息
        public string IsFBShow(object FAudit, object YesNo, object FDetailID, object WFInfo)
        {
            // Shown ("") is the result when FAudit is "1" and YesNo is "0". For example, FAudit
            // "1" with YesNo "0" returns "" whatever the other values are.
            string Result="";           
            //审核完成
            if (FAudit.ToString() == "1" && YesNo.ToString() == "0")
            {
            }
            else
            {
                // Otherwise the row starts hidden and becomes visible only when FDetailID is
                // "admin" and WFInfo is empty. For example, FAudit "0", "admin" and empty WFInfo
                // returns "", while the same values with WFInfo "x" stay hidden.
                Result = "style=display:none";
                // The parameter FDetailID hides the page field of the same name, so the row's own
                // value is tested.
                if ("admin" == FDetailID.ToString())
                {
                    if (string.IsNullOrEmpty(WFInfo.ToString()))
                    {
                        Result = "";
                    }
                }
            }
            return Result;
        }
        #endregion
    }
}
