/*
 * Add and edit form for one exam paper type item. On the first GET, a ValuesID query parameter
 * loads that record into the controls and keeps its ID in view state; without the parameter the
 * form stays empty for a new record. btnSubmit_Click validates the page, copies the controls into
 * the entity, adds or updates based on the stored ID, logs the result and shows an alert.
 */
using Us.FrameWork;
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Us.Entity;
namespace LanviRen.Extend.admin.extexam
{
    public partial class extexampapertypeitemmanager : BasePageV5
    {
        #region 定义类
        Us.BLL.Extend.extexam.TB_ExtExamPaperTypeItemService aTB_ExtExamPaperTypeItemService = new Us.BLL.Extend.extexam.TB_ExtExamPaperTypeItemService();
        Us.Entity.Extend.TB_ExtExamPaperTypeItem aTB_ExtExamPaperTypeItem = new Us.Entity.Extend.TB_ExtExamPaperTypeItem();
        #endregion
        #region 主方法
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Set on every request because btnSubmit_Click uses it in the log text on postback.
            pDefault.sTInfo = LanviRen.Extend.admin.extexam.IniPage.extexampapertypeitemInfo;
            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                this.UsLoadDefault();
            }
        }
        #endregion
        #region 加载数据
        ///<summary>
        ///加载数据
        ///</summary>
        protected void UsLoadDefault()
        {
            string sValuesID = string.Empty;
            sValuesID = Request.QueryString["ValuesID"] ?? ""; //获得传过来的ID值，并判断是否为int形
            if (!string.IsNullOrEmpty(sValuesID))
            {

                // The parameter passes through UsToolsMath_IsInt before it keys the lookup, and
                // the loaded entity replaces the field.
                sValuesID = this.UsToolsMath_IsInt(sValuesID);
                aTB_ExtExamPaperTypeItem.iID = sValuesID;
                aTB_ExtExamPaperTypeItem = aTB_ExtExamPaperTypeItemService.GetEntityByEntity(aTB_ExtExamPaperTypeItem);
                this.EntityToForm(Page, aTB_ExtExamPaperTypeItem);
                // btnSubmit_Click reads this back to choose update instead of add.
                this.ViewState["ID"] = sValuesID;
            }
        }
        #endregion

        #region 增删改数据方法登陆

        protected void btnSubmit_Click(object sender, System.EventArgs e)
        {
            this.UsThreading();
            if (this.PageAuthentication(this.Page.Controls)) //表单验证
            {
                string sID = string.Empty;
                string sLogInfo = "";
                int re = 0;
                aTB_ExtExamPaperTypeItem = (Us.Entity.Extend.TB_ExtExamPaperTypeItem)this.FormToEntity(Page, aTB_ExtExamPaperTypeItem);
                // A missing view-state entry converts to an empty string, which selects the add
                // path.
                sID = System.Convert.ToString(this.ViewState["ID"]);
                if (sID == "") //添加信息
                {
                    sLogInfo = "添加";
                    // iID is cleared for an add, so the entity carries no key into AddByEntity.
                    aTB_ExtExamPaperTypeItem.iID = null;
                    re = aTB_ExtExamPaperTypeItemService.AddByEntity(aTB_ExtExamPaperTypeItem);
                }
                else //修改信息
                {
                    sLogInfo = "修改";
                    aTB_ExtExamPaperTypeItem.iID = sID;
                    re = aTB_ExtExamPaperTypeItemService.UpdateByEntity(aTB_ExtExamPaperTypeItem);
                }
                sLogInfo += pDefault.sTInfo;
                // A result of 0 from the service means success and picks the Log suffix; any other
                // value picks LogNot.
                if (re == 0)
                {
                    sLogInfo += Us.Business.Logo.FuncObjState.Log;
                }
                else
                {
                    sLogInfo += Us.Business.Logo.FuncObjState.LogNot;
                }
                this.Log(FuncID.NotLogInfo, sLogInfo, aTB_ExtExamPaperTypeItem);
                // The alert expects 1 for success and 2 for failure.
                if (re == 0)
                {
                    re = 1;
                }
                else
                {
                    re = 2;
                }
                this.UsToolMessageArtAlert(sLogInfo, re);
            }
        }
        #endregion
    }
}
