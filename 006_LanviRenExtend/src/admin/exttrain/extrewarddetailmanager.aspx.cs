/*
 * Adds or edits one reward detail record. On first load it fills the department and reward lists
 * and today's date. UsLoadDefault then either loads the record named by the sId query value or
 * starts a new one with the logged-in user as applicant, and Action=view makes the form read-only.
 * The record id kept in ViewState lets btnSubmit_Click choose between insert and update, after
 * which it logs the result and shows an alert. The dropdown handlers chain department to majors
 * and classes, and class to students, and they fill the type lists and the record name from the
 * chosen reward and student.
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
	///Admin模块表
	/// </summary>
	public partial class extrewarddetailmanager : BasePageRewardDetail
	{
		/// <summary>
        /// TB_ExtRewardDetail服务类            
        /// </summary>

        TB_ExtRewardDetailService myService = new TB_ExtRewardDetailService();
        /// <summary>
        /// TB_ExtRewardDetail数据实体
        /// </summary>
        TB_ExtRewardDetail myEntity = new TB_ExtRewardDetail();

		//查询设置结束

        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
            // //表信息描述
            pDefault.sTInfo = "TB_ExtRewardDetail";

            //如果是第一次加载页面
            if ((Page.IsPostBack == false))
            {
                //初始化选择框
                UsToolsInitDepartmentInfo(drpSkyDID);
                // //写入操作权限到ViewState,必须
                UsShowDefaultInfo();
                SkyIsGoFunction(SkyRegisterModel.奖惩管理系统31);
                // The reward list is limited to BaseRewardType, the same call the list page uses
                // for its filter.
                UsToolsInitExtReward(drpRID, true, BaseRewardType);
                //日期
                txtRDDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
                
                //加载
                UsLoadDefault();
            }
        }

        /// <summary>
        /// UsLoadDefault also calls this directly with null arguments, which works because only the
        /// dropdown's current selection is read.
        /// </summary>
        protected void drpSkyDID_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value.ToString());
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);

        }

        protected void drpSkyCID_SelectedIndexChanged(System.Object sender, System.EventArgs e )
        {
            UsToolsInitStudentByClassID(drpUserID, drpSkyCID.SelectedItem.Value);
        }

        protected void UsLoadDefault()
        {
            String sID = String.Empty;

            sID = Request.QueryString["sId"] ?? "";
            if (!string.IsNullOrEmpty(sID))
            {
                // The sId value goes through UsToolsMath_IsInt before it is used as the record id.
                sID = UsToolsMath_IsInt(sID);
                myEntity.iID = sID;
                myEntity = myService.GetEntityByEntity(myEntity);
                // The form is filled three times because each cascade call rebuilds a dependent
                // list. The first fill selects the department, and drpSkyDID_SelectedIndexChanged
                // then builds the majors and classes. The second fill selects the stored class,
                // and drpSkyCID_SelectedIndexChanged builds that class's students. The third fill
                // selects the stored student.
                EntityToForm(Page, myEntity);

                // Saving the id here is what makes btnSubmit_Click update rather than insert on
                // later postbacks.
                ViewState["iID"] = sID;
                drpSkyDID_SelectedIndexChanged(null, null);
                EntityToForm(Page, myEntity);
                drpSkyCID_SelectedIndexChanged(null, null);
                EntityToForm(Page, myEntity);
            }
            else
            {
                txtRDUser.Text = LoginUserInfo.sUserName;
            }

            string sAction = this.Request.Params["Action"] == null ? "" : this.Request.Params["Action"];
            // The Action value is compared in lower case, so "View" also opens the form read-only
            // with the submit button hidden.
            if (sAction.ToLower() == "view")
            {
                UsToolsSetTxtDrpEnable(Page.Controls);
                btnSubmit.Visible = false;
                drpSkyPID.Enabled = false;
                
            }
        }




        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // 线程
            UsThreading();

            //权限验证,支持Pageview操作
            if (PageAuthentication(Page.Controls))
            {
                string sOperating = String.Empty;

                string sLog = "";
                int iResult = 0;

                myEntity = (TB_ExtRewardDetail)FormToEntity(Page, myEntity);
                // sUserName comes from the student list's display text, not from a form field.
                myEntity.sUserName = drpUserID.SelectedItem.Text;
                sOperating = Convert.ToString(ViewState["iID"]);
                // Convert.ToString turns a missing ViewState entry into an empty string, so a form
                // opened without sId takes the insert path.
                if (sOperating == "")
                {
                    sLog = "新添加";

                    //要添加的特殊字段在这儿给值
                    //字段名不能为空
                    myEntity.iID = null; //不能指定 ID，或者设置null
                    // New records start in workflow state 1, which the list page's state map shows
                    // as unreviewed.
                    myEntity.sWFState = "1";//初始化为未审核
                    ////特殊操作结束
                    
                    iResult = myService.AddByEntity(myEntity);
                    //获取刚插入的记录的 iInstanceID

                    sSQL = @" SELECT @@identity AS iInstanceID FROM [" + myEntity.GetType().Name + @"] ";
                    Object rs = new object();
                    // The new row's id is read back with a separate @@identity query on the
                    // entity's table and stored on the entity for the log and the alert.
                    myService.dbTools.ExecuteSQL(sSQL, ref rs);
                    myEntity.iID = rs.ToString();//保存记录编号

                }
                else
                {
                    sLog = "编辑";
                    myEntity.iID = sOperating;
                    iResult = myService.UpdateByEntity(myEntity);
                }

                //处理日志方法开始 

                sLog += pDefault.sTInfo;
                // A service result of 0 counts as success for both add and edit, as in GetList.
                if (iResult == 0)
                {
                    sLog += "成功";
                }
                else
                {
                    sLog += "失败";
                }

                // Example: a successful insert logs "新添加TB_ExtRewardDetail成功,动作类型<b>" followed by
                // the page's runtime type name and "</b>".
                sLog += ",动作类型<b>" + this.GetType() + "</b>";
                //处理日志方法结束
                //记录日志方法(流水代码,日志内容)
                //日志当中加上这个实体

                Log(FuncID.EntityOperational_传统模式, sLog, myEntity);
                //记录日志方法结束

                //消息提醒方法开始
                var strS = @"您的信息ID为：" + myEntity.iID + @",工作流编码" + myEntity.sFlowID + @",信息名称为" + myEntity.sRDName + @"";
                // iResult is reused as the alert mode: 1 after a success, 2 after a failure.
                if (iResult == 0)
                {
                    iResult = 1;
                }
                else
                {
                                        iResult = 2;
                }
                // The alert gets the log text and a line holding the record id, flow id and record
                // name.
                UsToolMessageArtAlert(sLog, iResult, strS);
                //消息提醒方法结束
            }
        }

        protected void drpRID_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            var xUs = new Us.BLL.Extend.exttrain.TB_ExtRewardService();

            var xEnt = new Us.Entity.Extend.TB_ExtReward();
            xEnt.sRID = drpRID.SelectedItem.Value;

            // Looks up the chosen reward and selects its sRewardType and sRewardCType in the two
            // type lists.
            xEnt = xUs.GetEntityByEntitySQL(xEnt);
            UsToolsDrpSetDefaultValue(drpRewardType, xEnt.sRewardType);
            UsToolsDrpSetDefaultValue(drpRewardCType, xEnt.sRewardCType);

        }

        protected void drpUserID_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            var xUserName = drpUserID.SelectedItem.Text;
            var xDTName = drpRID.SelectedItem.Text;
            // The record name is the student's display text followed by the reward's, so student
            // "A" with reward "B" gives "AB".
            xUserName = xUserName + xDTName;
            txtRDName.Text = xUserName;
        }


    }
}
