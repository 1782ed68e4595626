/*
 * Edit form for one course-type record, shared by add and change. On the first request, a ctt_iID
 * in the query string loads the record into the controls and keeps its id in ViewState. On submit
 * the controls are read back into the entity. A stored id means update; no stored id means insert,
 * and the insert gets a freshly generated sCTID. The outcome is logged and shown in an alert.
 */
using System;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extexam
{
    /*
     * <id>8264</id>
     * <para>文件名称：extexamcoursetypemanager.aspx.cs</para>
     * <para>功能说明：课程类型信息-信息管理(公共)</para>
     * <para>功能目录：文件/extend/admin/extexam/extexamcoursetypemanager.aspx</para>
     * <para>生成日期：2018/12/21</para>
     */
    public class extexamcoursetypemanager : BasePageV5
    {
        /// <summary>
        /// Per-request fields. The submit handler replaces the entity with the one built from the
        /// form.
        /// </summary>
        Us.BLL.Extend.extexam.TB_ExtExamCourseTypeService SkyBTB_ExtExamCourseType = new Us.BLL.Extend.extexam.TB_ExtExamCourseTypeService();
        Us.Entity.Extend.TB_ExtExamCourseType SkyETB_ExtExamCourseType = new Us.Entity.Extend.TB_ExtExamCourseType();

        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Literal litregscript;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtCTID;
        protected global::System.Web.UI.WebControls.TextBox txtCTName;
        protected global::System.Web.UI.WebControls.DropDownList drpCTType;
        protected global::System.Web.UI.WebControls.TextBox txtShowID;
        protected global::System.Web.UI.WebControls.TextBox txtCTInfo;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnExit;

        /// <summary>
        /// 页面载入
        /// </summary>
        /// <param name="sender">事件发起者</param>
        /// <param name="e">事件参数</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request so the submit messages can use it.
            pDefault.sTInfo = "课程类型信息";
            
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
            sParam = Request.QueryString["ctt_iID"] ?? "";
            if (!string.IsNullOrEmpty(sParam))
            {
                //安全性判断
                sParam = base.UsToolsMath_IsInt(sParam);
                // The checked id keys both the lookup and the ViewState entry used on submit.
                SkyETB_ExtExamCourseType.iID = sParam;
                SkyETB_ExtExamCourseType = SkyBTB_ExtExamCourseType.GetEntityByEntity(SkyETB_ExtExamCourseType);
                base.EntityToForm(Page, SkyETB_ExtExamCourseType);
                // This ViewState entry is the only signal that a later submit should update
                // instead of insert.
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
                SkyETB_ExtExamCourseType = (Us.Entity.Extend.TB_ExtExamCourseType)base.FormToEntity(Page, SkyETB_ExtExamCourseType);
                // A missing ViewState entry converts to "", which selects the insert branch.
                sParam = Convert.ToString(ViewState[pDefault.s_iID]);
                if (sParam == "")
                {
                    sTInfo = "新增";
                    // Clearing iID keeps any id that came from the form out of the new row.
                    SkyETB_ExtExamCourseType.iID = null;
                    // Only on insert, sCTID is replaced by the value SkyAutoIDGetSet returns for
                    // the ctt_autoid key, overriding the txtCTID box. Updates keep whatever sCTID
                    // the form produced.
                    SkyETB_ExtExamCourseType.sCTID = SkyAutoIDGetSet(Us.Entity.Extend.TB_ExtExamCourseType.TableInfo.ctt_autoid);
                    iFlag = SkyBTB_ExtExamCourseType.AddByEntity(SkyETB_ExtExamCourseType);
                }
                else
                {
                    sTInfo = "修改";
                    SkyETB_ExtExamCourseType.iID = sParam;
                    iFlag = SkyBTB_ExtExamCourseType.UpdateByEntity(SkyETB_ExtExamCourseType);
                }
                // Gives messages such as 新增课程类型信息成功 or 修改课程类型信息失败.
                sTInfo += pDefault.sTInfo;
                if (iFlag == 0)
                {
                    sTInfo += "成功";
                }
                else
                {
                    sTInfo += "失败";
                }
                Log(Us.FrameWork.FuncID.None, sTInfo, SkyETB_ExtExamCourseType);
                // Maps the service's 0-for-success code to the alert's codes: 0 becomes 1,
                // anything else becomes 2.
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
