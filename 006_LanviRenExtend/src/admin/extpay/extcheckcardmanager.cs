/*
 * Serves the add/edit form for one check-card record. On first load, UsLoadDefault looks for an id
 * in the request; if one is present, it loads that record into the form controls by reflection and
 * keeps the id in ViewState. btnSubmit_Click then reads the controls back into the entity and adds
 * or updates depending on that ViewState value. It logs the outcome and shows an alert. The
 * ViewState id is the only state carried from the first load to the submit.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.Entity.Extend;
using Us.BLL.Extend.extpay;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.Entity;
using Us.BLL;

namespace LanviRen.Extend.admin.extpay
{
    /// <summary>
    /// 功能描述:Extend.Job->extcheckcardmanager
    /// 创建日期: 2016/1/25 08:21:39
    /// <summary>
    public class extcheckcardmanager : BasePageV5
    {
        /// <summary>
        ///  实例化BLL层
        /// </summary>
        TB_ExtCheckCardService usBLL = new TB_ExtCheckCardService();
        /// <summary>
        ///  实例化Entity层
        /// </summary>
        TB_ExtCheckCard usEntity = new TB_ExtCheckCard();
        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected TextBox txtID;
        protected TextBox txtKeyID;
        protected DropDownList drpRoleID;
        protected TextBox txtUserID;
        protected TextBox txtEName;
        protected TextBox txtCardDate;
        protected DropDownList drpEState;
        protected DropDownList drpEType;
        protected Button btnSubmit;
        protected Button btnExit;
        /// <summary>
        /// 功能描述:加载事件
        /// 创建日期:2016/1/25 08:21:39
        /// 参数说明:
        ///          object sender        [输入参数.当前事件的发送者]
        ///          EventArgs e          [输入参数.当前事件状态]
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            #region [Page Load]
            // 当前页参数设置
            pDefault.sTInfo = Resources.Resource.C_extend_job_tb_extcheckcard_list;
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                // Loading only on the first GET keeps a postback from overwriting what the user
                // typed before btnSubmit_Click reads the controls.
                UsLoadDefault();
            }
            #endregion
        }
        /// <summary>
        /// 功能描述:默认加载_默认方法
        /// 创建日期:2016/1/25 08:21:39
        /// 参数说明:无
        /// </summary>
        protected void UsLoadDefault()
        {
            #region [UsLoadDefault]
            string sID = string.Empty;
            // 获取iID
            sID = Request[Resources.Resource.C_NAME_iID];
            // 列表页显示明细信息
            if (sID != null)
            {
                // 根据传值取值
                sID = UsToolsMath_IsInt(sID);
                // The id, after UsToolsMath_IsInt, is the key for GetEntityByEntity, and the
                // returned entity replaces usEntity.
                usEntity.iID = sID;
                usEntity = usBLL.GetEntityByEntity(usEntity);
                // 通过反射绑定界面上表单类控件
                EntityToForm(
                                    Page,
                                    usEntity
                                    );
                // 存储还有POST回来才知道的数据.不隐藏控件
                ViewState[Resources.Resource.C_NAME_UsKeyToHidden] = sID;
            }
            #endregion
        }
        /// <summary>
        /// 功能描述:增加或修改
        /// 创建日期:2016/1/25 08:21:39
        /// 参数说明:
        ///          object sender        [输入参数.当前事件的发送者]
        ///          EventArgs e          [输入参数.当前事件状态]
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            // 按钮权限验证
            if (PageAuthentication(
                                             Page.Controls
                                             ))
            {
                #region [事件触发]
                // 用户体验. 界面
                #region
                // 执行变量
                string sStatus = string.Empty;
                // 日志摘要所需变量
                string sLogInfo = "";
                int iMsgNo = 0;
                #endregion
                #region [处理增加修改]
                // 增加.修改
                usEntity = (TB_ExtCheckCard)FormToEntity(
                                                                    Page,
                                                                    usEntity
                                                                    );
                // 区分增删改
                // 判断是否是修改.BindEntity是通过反射对多个控件的赋值,chk返回的是空
                sStatus = Convert.ToString(ViewState[Resources.Resource.C_NAME_UsKeyToHidden]);
                // Convert.ToString turns a missing ViewState entry (null) into "", so a page
                // opened without an id always takes the add branch.
                if (sStatus == "")
                {
                    // 增加
                    sLogInfo = Resources.Resource.C_respond_actioninfo_Extend_jobAdd;
                    // Clearing iID leaves the new record's id to AddByEntity rather than to
                    // whatever FormToEntity put there.
                    usEntity.iID = null;
                    iMsgNo = usBLL.AddByEntity(usEntity);
                }
                else
                {
                    // 修改
                    sLogInfo = Resources.Resource.C_respond_actioninfo_students_on_postUpd;
                    // The key comes from ViewState rather than the form, so the record updated is
                    // the one loaded on the first GET.
                    usEntity.iID = sStatus;
                    iMsgNo = usBLL.UpdateByEntity(usEntity);
                }
                // The log text is built as action prefix + page title + success or failure suffix,
                // and the same string is shown in the alert.
                sLogInfo += pDefault.sTInfo;
                if (iMsgNo == 0)
                {
                    sLogInfo += Resources.Resource.C_Log_Info_Success;
                }
                else
                {
                    sLogInfo += Resources.Resource.C_Log_Info_Failure;
                }
                Log(FuncID.students_on_post_manager, sLogInfo, usEntity);
                // 弹出Alert框
                // 成功.失败
                if (iMsgNo == 0)
                {
                    // The service's 0-for-success code is remapped for the alert: 0 becomes 1 and
                    // any failure code becomes 2. For example, an update returning 3 shows as type
                    // 2.
                    iMsgNo = 1;
                }
                else
                {
                    iMsgNo = 2;
                }
                UsToolMessageArtAlert(
                                                sLogInfo,
                                                iMsgNo
                                                );
                #endregion
                #endregion
            }
        }
    }

}
