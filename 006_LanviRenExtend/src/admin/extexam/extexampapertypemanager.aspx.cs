/*
 * Adds or edits one exam paper type record. On first load it fills the drop-downs, copies the ID
 * parameter into the paper number box and takes the paper's type from the paper record. Through
 * UsLoadDefault it then loads an existing record and keeps its ID in view state. btnSubmit_Click
 * later reads that view state value to choose between add and update, then logs the outcome and
 * shows an alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extexam;
using Us.Entity.Extend;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.Entity;

namespace LanviRen.Extend.admin.extexam
{
    public partial class extexampapertypemanager : BasePageV5
    {
        TB_ExtExamPaperTypeService p_Service = new TB_ExtExamPaperTypeService();
        TB_ExtExamPaperType p_Entity = new TB_ExtExamPaperType();

        protected void Page_Load(object sender, EventArgs e) //Page_Load
        {
            string sID = HttpContext.Current.Request.Params["ID"] ?? "";
            pDefault.sTInfo = "试卷分类";
            if (!Page.IsPostBack)
            {
                UsToolsInitExtExamType(drpTID, false);
                UsToolsDrpSetDefaultValue(drpTID, "TYPDefault");
                UsShowDefaultInfo();

                txtEPID.Text = sID;
                if (!string.IsNullOrEmpty(sID)) //如果关联id有值
                {
                    TB_ExtExamPaperService p_PaperService = new TB_ExtExamPaperService();
                    TB_ExtExamPaper p_PaperEntity = new TB_ExtExamPaper();
                    p_PaperEntity.sEPID = sID;
                    // drpEPCType is read from the paper that the lookup returns.
                    p_PaperEntity = p_PaperService.GetEntityByEntitySQL(p_PaperEntity);
                    UsToolsDrpSetDefaultValue(drpEPCType, p_PaperEntity.sEPCType);
                }

                UsLoadDefault();
                UsToolsSetTxtReadOnly(txtEPTAllCount);
                UsToolsSetTxtReadOnly(txtEPTSumScore);
            }
        }
        protected void UsLoadDefault()
        {
            string sID = string.Empty;
            // Reads only the query string, unlike Page_Load's Request.Params, so an ID sent only
            // in a form field or cookie loads no record here.
            sID = HttpContext.Current.Request.QueryString["ID"] ?? "";
            if (!string.IsNullOrEmpty(sID))
            {
                sID = UsToolsMath_IsInt(sID);
                p_Entity.iID = sID;
                p_Entity = p_Service.GetEntityByEntity(p_Entity);
                base.EntityToForm(Page, p_Entity);
                // Saving this ID is what makes btnSubmit_Click update instead of add, and the type
                // drop-down is disabled for an existing record.
                ViewState["iID"] = sID;
                drpTID.Enabled = false;
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e) //确定
        {
            UsThreading();
            // Nothing is read or saved unless PageAuthentication accepts the page's controls.
            if (PageAuthentication(Page.Controls))
            {

                string sID = string.Empty;
                string sLogInfo = "";
                int fResult = 0;
                p_Entity = (TB_ExtExamPaperType)base.FormToEntity(Page, p_Entity);

                // Convert.ToString gives an empty string for a missing view state entry, so a
                // record that UsLoadDefault never loaded is added as new.
                sID = Convert.ToString(ViewState["iID"]);
                if (sID == "")
                {
                    sLogInfo = "新增";
                    // A new record gets a null iID and a fresh type number from SkyAutoIDGetSet.
                    p_Entity.iID = null;
                    p_Entity.sEPTID = SkyAutoIDGetSet("TYPExamPaperType"); //系统自定义编号
                    fResult = p_Service.AddByEntity(p_Entity);
                }
                else //修改
                {
                    sLogInfo = "修改";
                    p_Entity.iID = sID;
                    fResult = p_Service.UpdateByEntity(p_Entity);
                }
                // The log text is built as action, type name and outcome, for example 修改 + 试卷分类 +
                // 成功 gives 修改试卷分类成功.
                sLogInfo += pDefault.sTInfo;
                if (fResult == 0) //成功处理
                {
                    sLogInfo += "成功";
                }
                else //失败
                {
                    sLogInfo += "失败";
                }
                Log(FuncGrant.FD_Save, sLogInfo, p_Entity);

                // The service's 0 (success) becomes 1 for the alert, and any other result becomes
                // 2.
                if (fResult == 0)
                {
                    fResult = 1;
                }
                else
                {
                    fResult = 2;
                }
                UsToolMessageArtAlert(sLogInfo, fResult);
            }
        }
    }
}
