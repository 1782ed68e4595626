/*
 * Feedback page for a work record. On first load it trims the feedback-type list and resolves the
 * record in one of two ways. With `id`, it hands the id to the workinfo control, which loads and
 * shows the record; the page then keeps its `WorkID` and `DateID` in ViewState. With only
 * `WorkID`, it looks the record up and shows it read-only. Submitting builds a `TB_WorkFeedback`
 * from the form, fills in the work ID, timestamp and date ID from ViewState, inserts it, logs the
 * result and shows a message.
 */
using System;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.FrameWork;

namespace LanviRen.admin.work
{
public class workfkmanager : BasePageV5
{

    Us.BLL.work.TB_WorkService BLL = new Us.BLL.work.TB_WorkService();
    Us.Entity.TB_Work entity = new Us.Entity.TB_Work();

    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.WebControls.Literal litregscript;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected workinfo workinfo;
    protected System.Web.UI.WebControls.TextBox txtFInfo;
    protected System.Web.UI.WebControls.TextBox txtFAddr;
    protected System.Web.UI.WebControls.DropDownList drpWSFType;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.WebControls.Button btnExit;

    protected void Page_Load(object sender, EventArgs e)
    {
        pDefault.sTInfo = "评估";

        if (this.Page.IsPostBack == false)
        {
            base.UsShowDefaultInfo();

            drpWSFType.Items.RemoveAt(0);
            // Indices shift after the first removal: for items A B C D E F, `RemoveAt(0)` leaves B
            // C D E F, and `RemoveAt(3)` then drops E.
            drpWSFType.Items.RemoveAt(3);
            //加载编辑参数
            UsLoadDefault();
        }
    }

    /// <summary>
    /// 加载默认信息
    /// </summary>
    protected void UsLoadDefault()
    {
        string sID = string.Empty;
        sID = Request["id"];
        txtFAddr.Attributes.Add("ondblclick", "SelectCheckBox4Tree()");


        if (sID != null)
        {
            //防注入检测。
            sID = base.UsToolsMath_IsInt(sID);

            // The id is kept in ViewState so postbacks can still find the record.
            ViewState["id"] = sID;

            // Assigning `sID` makes the control load its entity, so `workinfo.entity` must only be
            // read after this line.
            workinfo.sID = sID;

            // These two ViewState values are what `btnSubmit_Click` reads; only this branch stores
            // them.
            ViewState["WorkID"] = workinfo.entity.sWorkID;
            ViewState["FDateID"] = workinfo.entity.sDateID;
            // State "2" means the work has already been evaluated, so the submit button is hidden.
            if (workinfo.entity.sWorkState == "2")
            {
                //不允许提交报告。已经评估过
                this.btnSubmit.Visible = false;
            }

        }
        else
        {
            //不带返回参数。通过workID来查找
            string sWorkID = Request["WorkID"];
            if (string.IsNullOrEmpty(sWorkID) == false)
            {
                this.entity.sWorkID = sWorkID;
                // The lookup result replaces the page-level entity; its `iID` then drives the same
                // control load as the id branch.
                this.entity = BLL.GetEntityByEntitySQL(this.entity);
                sID = this.entity.iID;

                ViewState["id"] = sID;

                workinfo.sID = sID;

                // Reached by `WorkID` alone, the page is view-only.
                this.btnSubmit.Visible = false;
            }
        }
    }


    /// <summary>
    /// 提交反馈
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        base.UsThreading();
        // If authentication fails, nothing is saved and no message is shown.
        if (base.PageAuthentication(this.Page.Controls) == false)
        {
            //严重错误信息
            return;
        }
        string sRes = string.Empty;
        string sMsg = "";
        int iRes = 0;

        Us.BLL.work.TB_WorkFeedbackService BLLWF = new Us.BLL.work.TB_WorkFeedbackService();
        Us.Entity.TB_WorkFeedback entity = new Us.Entity.TB_WorkFeedback();

        entity = (Us.Entity.TB_WorkFeedback)base.FormToEntity(this.Page, entity);

        string sFWorkID = ViewState["WorkID"].ToString();
        sMsg = "添加";
        // The id is cleared so `AddByEntity` inserts a new row instead of using any id posted with
        // the form.
        entity.iID = null;

        entity.sWorkID = sFWorkID;
        // The server's local time is used as the feedback time, not a form value.
        entity.sFdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        entity.sDateID = ViewState["FDateID"].ToString();

        //添加记录
        iRes = BLLWF.AddByEntity(entity);
        sMsg = sMsg + pDefault.sTInfo;

        // A result of 0 means success; anything else is reported as failure.
        if (iRes == 0) sMsg = sMsg + "成功!"; else sMsg = sMsg + "失败!";

        // Logs against the page-level `TB_Work` field; the local `entity` in this method is the
        // feedback record.
        base.Log(FuncID.WorkAddOrUpdate_ID, sMsg, this.entity);

        //错误级别。
        if (iRes == 0)
        {
            // The result is remapped to the alert level: success 0 becomes 1, any failure becomes
            // 2.
            iRes = 1;
        }
        else
        {
            iRes = 2;
        }
        //提示操作信息
        base.UsToolMessageArtAlert(sMsg, iRes);
    }




}
}
