/*
 * Adds or edits one exam type record. On the first load, a BackURL query value is taken as the
 * record key: the record is loaded into the form controls, and the key is kept in
 * ViewState["KEYVALUE"]. On submit, the form is copied back into the entity. An empty KEYVALUE
 * adds a new record and a non-empty one updates that key. A message built from the action, the
 * type label and the outcome is then logged and shown in an alert.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Us.Entity.Extend;
using Us.BLL.Extend.extexam;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extexam
{
    public class extexamtypemanager : BasePageV5
    {
        private TB_ExtExamTypeService bll = new TB_ExtExamTypeService();
        private TB_ExtExamType modelProperty = new TB_ExtExamType();
        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected TextBox txtTID;
        protected TextBox txtTName;
        protected TextBox txtIsShow;
        protected TextBox txtTCode1;
        protected TextBox txtTCode2;
        protected TextBox txtTInfo;
        protected Button btnSubmit;
        protected Button btnExit;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            pDefault.sTInfo = "类型";
            if (!Page.IsPostBack)
            {
                //权限处理
                UsShowDefaultInfo();
                UsLoadDefault();
            }
        }
        protected void UsLoadDefault()
        {
            string sBackURL = string.Empty;
            sBackURL = Request.QueryString["BackURL"] ?? "";
            if (!string.IsNullOrEmpty(sBackURL))
            {
                //sBackURL为键值；
                sBackURL = UsToolsMath_IsInt(sBackURL);
                // The key is passed through UsToolsMath_IsInt before it is used for the lookup.
                modelProperty.iID = sBackURL;
                modelProperty = bll.GetEntityByEntity(modelProperty);
                EntityToForm(Page, modelProperty);
                // The key stored in ViewState is what tells btnSubmit_Click on postback to update
                // this record instead of adding one.
                this.ViewState["KEYVALUE"] = sBackURL;
                // In edit mode the type ID box cannot be changed.
                txtTID.Enabled = false;
            }
        }

        //btnSubmit 按钮确认
        protected void btnSubmit_Click(object sender, System.EventArgs e)
        {
            UsThreading();//基于事务作用下对并发进行处理
            // When PageAuthentication fails, nothing is saved, logged or shown.
            if (PageAuthentication(Page.Controls))
            {
                string _KEYVALUE = string.Empty;
                string tsMsg = "";
                int iRes = 0;
                modelProperty = (TB_ExtExamType)FormToEntity(Page, modelProperty);
                // Convert.ToString turns a missing ViewState entry (null) into "", so a page
                // opened without BackURL takes the add branch.
                _KEYVALUE = System.Convert.ToString(this.ViewState["KEYVALUE"]);
                if (_KEYVALUE == "")
                {
                    tsMsg = "添加";
                    modelProperty.iID = null;
                    iRes = bll.AddByEntity(modelProperty);
                }
                else
                {
                    tsMsg = "修改";
                    modelProperty.iID = _KEYVALUE;
                    iRes = bll.UpdateByEntity(modelProperty);
                }
                // For example, a successful edit builds "修改" + "类型" + "成功".
                tsMsg = tsMsg + pDefault.sTInfo;
                if (iRes == 0)
                {
                    tsMsg = tsMsg + "成功";
                }
                else
                {
                    tsMsg = tsMsg + "失败";
                }
                //参数sFun 表示操作功能编号
                //参数2 为日志信息
                Log(FuncID.ExtExamType, tsMsg, modelProperty);
                // The service result is remapped for the alert: 0 becomes 1 and any other value
                // becomes 2.
                if (iRes == 0)
                {
                    iRes = 1;
                }
                else
                {
                    iRes = 2;
                }
                UsToolMessageArtAlert(tsMsg, iRes);
            }
        }

    }
}
