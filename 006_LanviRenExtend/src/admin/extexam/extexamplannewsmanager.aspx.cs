/*
 * Builds an announcement for an exam plan and hands it to a view page. On first load with a TID,
 * the plan is loaded and several fields are overwritten with display text: a clickable exam link
 * and readable labels for the attempt limit, validity period and password. The result is run
 * through the ExtExam_NewsPli message template. The title and body are put in Session, and the
 * request is redirected to extexamplannewsview.aspx. The submit handler uses the plan editor's
 * add-or-update path, keyed by CurrentID in ViewState.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.BLL.Extend.extexam;
using Us.Entity;
using Us.Entity.Extend;
using Us.FrameWork;
namespace LanviRen.Extend.admin.extexam
{
    public partial class extexamplannewsmanager : BasePageV5
    {
        TB_ExtExamPlanService bll = new TB_ExtExamPlanService();
        TB_ExtExamPlan model = new TB_ExtExamPlan();



        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "得分依据试卷设初始金额管理";
            if (!this.IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
            }


        }

        /// <summary>
        /// 加载默认信息
        /// </summary>
        protected void UsLoadDefault()
        {
            string sID = string.Empty; //编号
            sID = Request.QueryString["TID"] == null ? "" : Request.QueryString["TID"];
            if (!string.IsNullOrEmpty(sID))
            {
                sID = UsToolsMath_IsInt(sID);
                model.iID = sID;
                model = bll.GetEntityByEntity(model);

                EntityToForm(this.Page, model);

                ViewState.Add("CurrentID", sID);
                //替换地址为当前

                model.dUpdateDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // sIsDel carries the exam link into the template. The link is the base URL plus
                // the learner's exam page with the plan ID and paper ID, e.g.
                // .../vip/exam/examplanselect.aspx?PlanID=P1&PaperID=E1. This method never saves model, so the
                // overwritten fields only affect the message text.
                model.sIsDel = UsToolsGetBaseURL() + "/vip/exam/examplanselect.aspx?PlanID=" + model.sEppID+"&PaperID="+model.sEPID;
                // The link is wrapped in an anchor whose visible text is the URL itself and which
                // opens in a new window.
                model.sIsDel = "<span class='text_md'><a href='" + model.sIsDel + "' target='_blank'>" + model.sIsDel + "</a>";

                // An empty attempt limit becomes 不限制 and any other value becomes 限考次, so the count
                // itself is not shown.
                if (model.sEppNumber == "") { model.sEppNumber = "不限制"; } else { model.sEppNumber = "限考次"; }
                // An empty sEppDate becomes 永久有效; otherwise the stored start and end dates are
                // joined into a range sentence with an HTML line break.
                if (model.sEppDate == "")
                {
                    model.sEppDate = "永久有效";
                }
                else
                {
                    model.sEppDate = "考试信息有效时间<br/>"+model.sEppStartDate+"至" + model.sEppEndDate+"范围内有效";
                }

                // Only whether a password is set is shown: empty becomes 否, and anything else
                // becomes 是.
                if (model.sEppIsPwd == "")
                {
                    model.sEppIsPwd = "否";
                }
                else
                {
                    model.sEppIsPwd = "是";
                }

                string info = "";
                string name = "";
                string infoTXT = "";
                string infoTXTEXcel = "";
               
                // The template receives the relabeled model, so every overwrite above must happen
                // before this call.
                info = MessageTemplate("ExtExam_NewsPli", model, ref infoTXT);

                // The plan name is put between doubled single quotes inside the announcement
                // title.
                name = "系统系统自动辅导员关于''" + model.sEppName + "''"+" 的公告";

                
               



                    txtEppName.Text = name;
                    txtEppInfo.Text = info;

                // Session holds the title and body so they are still available after the redirect
                // below ends this request.
                Session["txtEppName"] = name;
                Session["txtEppInfo"] = info;
                


                //跳转
                Response.Redirect("extexamplannewsview.aspx");
            }

        }

        /// <summary>
        /// 确定按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            //可以多线程处理逻辑
            UsThreading();
            if (PageAuthentication(Page.Controls))
            {
                string sID = string.Empty; //当前编号
                string sLogInfo = "";
                int result = 0;

                model = (TB_ExtExamPlan)FormToEntity(this.Page, model);

                //获取赋值编号 确认编辑或添加
                sID = Convert.ToString(ViewState["CurrentID"]);
                

                // This follows the same insert-or-update rule as the plan editor: an empty
                // CurrentID inserts with a new sEppID, and otherwise the stored ID is updated.
                // Unlike that editor, no date fields are cleared first.
                if (sID == "")
                {
                    sLogInfo = "添加";
                    model.iID = null;
                    model.sEppID = SkyAutoIDGetSet("TBEPlan");
                    result = bll.AddByEntity(model);
                }
                else
                {
                    sLogInfo = "修改";
                    model.iID = sID;
                    result = bll.UpdateByEntity(model);
                }

                sLogInfo += pDefault.sTInfo;
                if (result == 0)
                {
                    sLogInfo += "成功";
                }
                else
                {
                    sLogInfo += "失败";
                }
                Log(FuncID.Other, sLogInfo, model);
                if (result == 0) { result = 1; }
                else { result = 2; }
                UsToolMessageArtAlert(sLogInfo, result);
            }

        }





    }
}
