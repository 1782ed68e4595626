/*
 * Edits a workflow definition record and can generate chart script text from its steps. On the
 * first request UsLoadDefault reads the "id" parameter, loads the matching TB_WorkFlow, fills the
 * form and puts the record key, flow id and flow name into ViewState, where later postbacks read
 * them back. btnCreate_Click uses the stored flow id and name to fetch the step rows, builds
 * script text for the sweetflowchart calls and writes it into txtResult. btnSubmit_Click saves the
 * form with txtResult as the note, so generated text is stored only when Create is followed by
 * Submit.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.FrameWork;
using Us.Entity;
using Us.BLL;
using Us.Entity.Extend;
using Us.BLL.Extend;
using Us.BLL.Extend.workflow;

namespace LanviRen.Extend.admin.workflow
{
    public class workflowdetailjsmanager : BasePageV5
    {
        private TB_WorkFlowService entityBLL = new TB_WorkFlowService();
        /// <summary>
        /// Shared by load and submit within one request only; each postback starts with a new,
        /// empty entity that FormToEntity fills from the form.
        /// </summary>
        private Us.Entity.Extend.TB_WorkFlow entity = new Us.Entity.Extend.TB_WorkFlow();
        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected TextBox txtFlowID;
        protected TextBox txtFlowName;
        protected TextBox txtResult;
        protected Button btnCreate;
        protected Button btnSubmit;
        protected Button btnExit;

        protected void Page_Load(object sender, EventArgs e)
        {
            //设置显示的文件名标题
            pDefault.sTInfo = "工作流定义";
            // Loading only on the first request keeps values the user typed from being overwritten
            // on postback.
            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                //默认构造
                UsLoadDefault();
            }
        }

        /// <summary>
        /// 加载默认值
        /// 用于简化总体应用程序
        /// </summary>
        protected void UsLoadDefault()
        {
            //接收参数
            string sID = Request.Params["id"] == null ? "" : Request.Params["id"];
            txtFlowID.Text = sID;
            if (sID != null)
            {
                //转化数据 
                //id
                entity.sFlowID=UsToolsMath_IsInt(sID);
                //查询结果
                entity = entityBLL.GetEntityByEntitySQL(entity);
                //填充实体
                EntityToForm(Page, entity);
                //ViewState
                this.ViewState["ViewStateIID"] = entity.iID;
                // The note column holds the text that is shown and edited in txtResult.
                txtResult.Text = entity.sFLowNote;
                // Flow id and name are kept for btnCreate_Click, which reads them on a later
                // postback and throws a null reference exception if they are missing.
                this.ViewState["ViewStateFlowID"] = sID;
                this.ViewState["ViewStateFlowName"] = entity.sFLowName;
            }
        }

        /// <summary>
        /// 提交
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();//建立线程
            if (PageAuthentication(Page.Controls))
            {
                //提交流程
                string key = string.Empty;
                //构造状态信息 插入时为insert 修改时为update
                string updinfo = "";
                int icount = 0;
                // The note is set after FormToEntity so the txtResult text replaces any note value
                // the form mapping put there.
                entity = (Us.Entity.Extend.TB_WorkFlow)FormToEntity(Page, entity);
                entity.sFLowNote = txtResult.Text.Trim();

                // Convert.ToString turns a missing key into an empty string, which selects the add
                // branch; a stored key selects update.
                key = Convert.ToString(this.ViewState["ViewStateIID"]);
                if (key == "")
                {
                    updinfo = "添加";
                    entity.iID = null;
                    icount = entityBLL.AddByEntity(entity);
                }
                else
                {
                    updinfo = "修改";
                    entity.iID = key;
                    icount = entityBLL.UpdateByEntity(entity);
                }
                //字符串
                updinfo += pDefault.sTInfo;
                //记录报错
                if (icount == 0)
                {
                    // A result of 0 counts as success here, and any other value is reported as
                    // failure.
                    updinfo += "成功";

                }
                else
                {
                    updinfo += "失败";
                }
                // Adds and updates are both logged under FuncID.Add with the message built above.
                Log(FuncID.Add, updinfo, entity);
                //设置消息显示
                if (icount == 0)
                {
                    // A zero result (success) maps to message style 1, and any other result maps to style
                    // 2.
                    icount = 1;
                }
                else
                {
                    icount = 2;
                }
                UsToolMessageArtAlert(updinfo, icount);
            }
        }
        protected void btnCreate_Click(object sender, EventArgs e)
        {
            //生成流程的js文件
            string sReturn = "";
            // Start node; the chart JSON sits inside a double-quoted JavaScript string, which is
            // why every inner quote is written as backslash-quote.
            string sAdd = "var flowChart;\n"
                        + "function init() {"
                        + "$(\"#holder\").empty();"
                        + "flowChart = $('#holder').sweetflowchart('Create', \" [{"
                        + "\\\"id\\\" : \\\"step1\\\",\\\"titleColor\\\": \\\"black\\\",\\\"title\\\" : \\\"开始\\\",\\\"content\\\" : \\\"节点开始\\\",\\\"type\\\" : \\\"start round\\\" ,"
                        + "\\\"nextSteps\\\" : ["
                        + "]			}";
            // A step node: its targetIDs fragment and ID, position, title, meeting flag and type, filled per row below.
            string sStep = ",{[#Name#]\\\"],\\\"pos\\\" : \\\"[#TopH#]\\\",\\\"titleColor\\\": \\\"black\\\",\\\"title\\\" : \\\"[#UserID#]\\\",\\\"isMeet\\\" : \\\"[#IsMeet#]\\\",\\\"type\\\" : \\\"[#FDetailType#]\\\"}";
            string sN = "";
            string sT = "";
            // Prefix for a step's targetIDs array; the step id and the closing bracket from sStep
            // complete it, so id 3 yields a targetIDs array holding "3".
            string sUserT = "\\\"targetIDs\\\" : [\\\"";

            string sEnd = "]}";
            string sAll = "";
            string sMiD = "";
            // Depends on ViewStateFlowID and ViewStateFlowName stored during the first load.
            DataTable dt = entityBLL.GetWorkFlowDetailByIDFlowID(this.ViewState["ViewStateFlowID"].ToString());
            int iLength = dt.Rows.Count;
            int iTop = 60;
            if (iLength != 0)
            {
                // Spreads the steps over 380 units with integer division: 4 rows give 95, placing
                // steps at 10, 105, 200 and 295; with no rows the loop does not run.
                iTop = 380 / iLength;
            }
            string sYB = "pass";
            for (int i = 0; i < iLength; i++)
            {
                DataRow dr = dt.Rows[i];
                sReturn = sStep;
                sYB = dr["sFDetailType"].ToString();
                // Type codes "yb" and "fb" become "abort" and "block"; any other code, such as
                // "p", is written unchanged.
                if (sYB == "yb")
                {
                    sYB = "abort";
                }
                else if (sYB == "fb")
                {
                    sYB = "block";
                }
                if (sYB == "yb")
                {
                    sYB = "pass";
                }
                // Fills the template with the step id, position 10 + i * iTop, a title of step
                // name with the user name in parentheses, isMeet fixed at "1", and the mapped
                // type.
                sReturn = sReturn.Replace("[#Name#]", sUserT + dr["sFDetailID"].ToString()).Replace("[#UserID#]", dr["sFDetailName"].ToString() + "(" + dr["sUserName"].ToString() + ")").Replace("[#IsMeet#]", "1").Replace("[#TopH#]", (10 + i * iTop).ToString()).Replace("[#FDetailType#]", sYB);
                sAll += sReturn;
                string sT1 = dr["sFDetailType"].ToString();
                // Only steps whose type is neither empty nor "p" add a connection entry to sT.
                if (sT1 != "" && sT1 != "p")
                {
                    sReturn = sN;
                    sReturn = sReturn.Replace("[#Name#]", "step" + dr["sFDetailID"].ToString()).Replace("[#UserID#]", sUserT + sT1).Replace("[#Type#]", "step" + dr["sFDetailID"].ToString());
                    sT += sReturn;
                }

            }
            // Closes the step list and appends the end node, whose id is the flow name followed by
            // 结束.
            sMiD = "]},{\\\"pos\\\" : \\\"88\\\",\\\"id\\\" : \\\"" + this.ViewState["ViewStateFlowName"].ToString() + "结束\\\",\\\"title\\\" : \\\"终止\\\",\\\"content\\\" : \\\"节点影响终止。\\\",\\\"titleColor\\\": \\\"black\\\",\\\"type\\\" : \\\"end round\\\" ,\\\"nextSteps\\\" : [";
            sAll = sAdd + sAll + sMiD;
            sAll = sAll.Trim(new char[] { ','});
            sAll = "{\"root\" : {"+sAll+sEnd;
            sT = sT.Trim(new char[] { ',' });
            // sT goes into the 'Load' call's solid array after its edge commas are trimmed.
            sT = "$('#holder').sweetflowchart('Load', {solid : [" + sT+"]});}";

            string s2 = "";

            // The alert reports the flow name and the number of step rows read.
            s2 = "alert(\"流程：" + this.ViewState["ViewStateFlowName"].ToString() + ")每个环节节点应用js函数生成。共" + iLength.ToString() + "个节点\")";
            s2 += "}";
            // The result is only shown in txtResult; nothing is saved until Submit stores it as
            // the note.
            txtResult.Text = sAll + sT + "  " + s2;
        }
    }
}
