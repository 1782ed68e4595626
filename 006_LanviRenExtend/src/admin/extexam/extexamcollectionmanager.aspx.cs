/*
 * Edit form for one question-bank record, used both to add and to change records. On the first
 * request, an eec_iID in the query string loads the record into the form controls and stores its
 * id in ViewState; without it the form starts blank. On submit the controls are read back into the
 * entity, and the stored id decides between insert and update. The outcome is then logged and
 * shown in an alert.
 */
using System;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extexam
{
    /*
     * <id>6822</id>
     * <para>文件名称：extexamcollectionmanager.aspx.cs</para>
     * <para>功能说明：题库信息-信息管理(公共)</para>
     * <para>功能目录：文件/extend/admin/extexam/extexamcollectionmanager.aspx</para>
     * <para>生成日期：2018/12/12</para>
     */
    public class extexamcollectionmanager : BasePageV5
    {
        /// <summary>
        /// Both fields live for one request only. btnSubmit_Click replaces the entity with the one
        /// built from the form.
        /// </summary>
        Us.BLL.Extend.extexam.TB_ExtExamCollectionService SkyBTB_ExtExamCollection = new Us.BLL.Extend.extexam.TB_ExtExamCollectionService();
        Us.Entity.Extend.TB_ExtExamCollection SkyETB_ExtExamCollection = new Us.Entity.Extend.TB_ExtExamCollection();

        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtDID;
        protected global::System.Web.UI.WebControls.TextBox txtDName;
        protected global::System.Web.UI.WebControls.DropDownList drpEECType;
        protected global::System.Web.UI.WebControls.TextBox txtEECInfo;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;

        /// <summary>
        /// 页面载入
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">事件参数</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request because the submit handler builds its result message from it.
            pDefault.sTInfo = "题库信息";
            
            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                this.UsLoadDefault();
            }
        }
        /// <summary>
        /// 获取信息显示
        /// </summary>
        protected void UsLoadDefault()
        {
            string sParam = string.Empty;
            //Get参数
            sParam = Request.QueryString["eec_iID"] ?? "";
            if (!string.IsNullOrEmpty(sParam))
            {
                //安全性判断
                sParam = base.UsToolsMath_IsInt(sParam);
                // The checked value, not the raw query string, becomes both the lookup key and the
                // id kept for submit.
                SkyETB_ExtExamCollection.iID = sParam;
                SkyETB_ExtExamCollection = SkyBTB_ExtExamCollection.GetEntityByEntity(SkyETB_ExtExamCollection);
                base.EntityToForm(Page, SkyETB_ExtExamCollection);
                // Storing the id here is what puts the later postback into update mode. The query
                // string is not read again on submit.
                ViewState[pDefault.s_iID] = sParam;
            }
        }

        /// <summary>
        /// 提交信息
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">事件参数</param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            base.UsThreading();
            if (this.PageAuthentication(Page.Controls))
            {
                string sParam = string.Empty;
                string sTInfo = "";
                int iFlag = 0;
                SkyETB_ExtExamCollection = (Us.Entity.Extend.TB_ExtExamCollection)base.FormToEntity(Page, SkyETB_ExtExamCollection);
                // Convert.ToString turns a missing ViewState entry into "", so a page opened
                // without eec_iID takes the add branch.
                sParam = Convert.ToString(ViewState[pDefault.s_iID]);
                if (sParam == "")
                {
                    sTInfo = "新增";
                    // Clearing iID keeps any id carried in from the form out of the insert.
                    SkyETB_ExtExamCollection.iID = null;
                    iFlag = SkyBTB_ExtExamCollection.AddByEntity(SkyETB_ExtExamCollection);
                }
                else
                {
                    sTInfo = "修改";
                    SkyETB_ExtExamCollection.iID = sParam;
                    iFlag = SkyBTB_ExtExamCollection.UpdateByEntity(SkyETB_ExtExamCollection);
                }
                // Builds messages such as 新增题库信息成功 or 修改题库信息失败.
                sTInfo += pDefault.sTInfo;
                if (iFlag == 0)
                {
                    sTInfo += "成功";
                }
                else
                {
                    sTInfo += "失败";
                }
                Log(Us.FrameWork.FuncID.None, sTInfo, SkyETB_ExtExamCollection);
                // The service's code, where 0 means success, is remapped for the alert: 0 becomes
                // 1 and any other value becomes 2.
                if (iFlag == 0)
                {
                    iFlag = 1;
                }
                else
                {
                    iFlag = 2;
                }
                UsToolMessageArtAlert(sTInfo, iFlag);
            }
        }
    }
}
