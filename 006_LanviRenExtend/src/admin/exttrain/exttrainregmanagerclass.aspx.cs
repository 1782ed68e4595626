/*
 * Code-behind for an admin page that assigns one training registrant to a department, professional
 * and class, plus a rule from the list filled by SkyInitSalaryRule. On first load it looks up the
 * registration named by the ID query value and fills the form. When the registration carries a
 * workflow student ID, it also loads the student record and locks the form. The ID and the
 * registrant's sUserInd are kept in ViewState for the postback. On submit it rebuilds the entity
 * from the form and runs a chain of raw SQL updates across the registration, login account,
 * sign-in, message and greeting tables, then logs and shows a dialog.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Us.Entity;
using Us.Entity.Extend;

using Us.FrameWork;
using Us.FrameWork.WebTools;


using Us.BLL;
using Us.BLL.Extend;
using Us.BLL.Extend.exttrain;
namespace LanviRen.Extend.admin.exttrain
{
    public partial class exttrainregmanagerclass : BasePageV5
    {
        /// <summary>
        /// Service used both for entity lookups and, through its dbTools, for every raw SQL
        /// statement run on submit.
        /// </summary>
        TB_ExtTrainRegService _Service = new TB_ExtTrainRegService();   //[文件]:TB_ExtTrainRegService.cs
        /// <summary>
        /// Shared between methods: UsLoadDefault fills it from the database on first load, and
        /// btnSubmit_Click overwrites it with FormToEntity before logging it.
        /// </summary>
        public TB_ExtTrainReg entity = new TB_ExtTrainReg();  //model名称


        //载入
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "报名人员管理";   //日志信息           
            if (!Page.IsPostBack) 
            {   
                UsShowDefaultInfo();     //页面初始化
                // The rule and department lists must be filled before UsLoadDefault runs, because
                // it selects values in them.
                SkyInitSalaryRule(drpRuleID);
                UsToolsInitDepartmentInfo(drpSkyDID); //初始化单位信息
                btnSubmit.Text = "保存";   //按钮             
                UsLoadDefault();   //默认数据显示
            }
        }

        /// <summary>
        /// Runs only on first load. It matches the ID query value against sSTNumber, selects the
        /// record's rule, and saves ID and sUserInd in ViewState because btnSubmit_Click needs both
        /// on postback.
        /// </summary>
        protected void UsLoadDefault()
        {
            
            string id = string.Empty;
            id = Request["ID"];
            if (id != null)
            {
                entity.sSTNumber = id;
                entity = _Service.GetEntityByEntitySQL(entity);
                UsToolsDrpSetDefaultValue(drpRuleID, entity.sRuleID);
                ViewState["ID"] = id;
                
                ViewState["UserI"] = entity.sUserInd;
                // A non-empty sWFInfo is used as a student user ID: the student record is loaded,
                // and the dropdowns, text box and submit button are all disabled.
                if (entity.sWFInfo != "")
                {
                    entity.sUserID = entity.sWFInfo;
                    entity = _Service.GetEntityByEntitySQLStudent(entity);
                    // EntityToForm runs twice: the first pass selects the department, the handler
                    // then refills the professional and class lists for it, and the second pass
                    // can select values in those new lists.
                    EntityToForm(Page, entity);
                    drpSkyDID_SelectedIndexChanged(null, null); //初始化后课加载其他数据
                    EntityToForm(Page, entity);
                    txtUserID.Text = entity.sWFInfo;
                    btnSubmit.Enabled = false;
                    drpSkyDID.Enabled = false;
                    drpSkyPID.Enabled = false;
                    drpSkyCID.Enabled = false;
                    txtUserID.Enabled = false;
                }
                else
                {
                    EntityToForm(Page, entity);
                    drpSkyDID_SelectedIndexChanged(null, null); //初始化后课加载其他数据
                    EntityToForm(Page, entity);
                }
                
            }
            else
            {
                // Without an ID there is no record to update, so saving is disabled.
                btnSubmit.Enabled = false;

            }

            // A missing st becomes an empty string so ToLower cannot hit null; st=1 means
            // view-only.
            string seetype = Request.Params["st"] ?? "";
            if (seetype.ToLower() == "1")
            {  
                //查看状态
                btnSubmit.Enabled = false;           
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();      //线程处理模块
            // Nothing is saved unless PageAuthentication accepts the page controls.
            if (PageAuthentication(Page.Controls))
            {

                string id = string.Empty;
                string message = "";
                int g=0;
                entity = (TB_ExtTrainReg)(FormToEntity(Page, entity));

                // Password source is the last six characters of sUserInd when it is longer than
                // six, otherwise "123456"; e.g. "ABCD9X1234" gives "9X1234", while exactly six
                // characters also falls back to "123456".
                string u = ViewState["UserI"].ToString();
                if (u.Length > 6)
                {
                    u = u.Substring(u.Length - 6, 6);
                }
                else
                {
                    u = "123456";
                }
                u = UsBasePage.MD5Encrypt2013(u, "");

                // Convert.ToString turns a missing ViewState entry into an empty string, so no
                // update runs when the page was opened without an ID.
                id = Convert.ToString(ViewState["ID"]);
                if (id != "")
                {
                    message =pDefault.sTInfo;
                    // Entered user ID with single quotes doubled; the sign-in, message and
                    // greeting statements reuse it.
                    String iuid = SqlText(txtUserID.Text);  //输入的存储在iuid内
                    sSQL = @"update TB_RecruitReg set sWFState='1',sRuleID='{2}',sSkyCID_X='{0}' where iID='{1}';";
                    // sSkyCID_X becomes department, professional, class and entered user ID joined
                    // by pipes, each escaped separately, e.g. 3, 12, 7 and S01 give "3|12|7|S01".
                    sSQL = String.Format(sSQL,SqlText(drpSkyDID.SelectedItem.Value)+"|"+SqlText(drpSkyPID.SelectedItem.Value) + "|" + SqlText(drpSkyCID.SelectedItem.Value)+ "|"+SqlText(txtUserID.Text.Trim()),SqlText(id),SqlText(drpRuleID.SelectedItem.Value)  );
                    _Service.dbTools.ExecuteSQL(sSQL);
                   
                    sSQL = @"update tb_logonAccount set sPassword='368427f6e2c9aae3' where sAccountID='sUserID' and TrainID='10'; ";
                    // Text replacement sets sAccountID to the entered ID and the password to the
                    // MD5Encrypt2013 result; only accounts with TrainID 10 are touched.
                    sSQL = sSQL.Replace("userI", SqlText(id)).Replace("sUserID",iuid).Replace("368427f6e2c9aae3",SqlText(u));
                    sSQL = sSQL.Replace("餐饮部（烹饪工艺）", "|" + SqlText(drpSkyDID.SelectedItem.Value) + "|").Replace("客房部（客房管理与服务）", "|" + SqlText(drpSkyPID.SelectedItem.Value) + "|").Replace("sSkyCID", "|" + SqlText(drpSkyCID.SelectedItem.Value) + "|");
                    _Service.dbTools.ExecuteSQL(sSQL);

                    // Both sign-in updates are limited to rows whose StuNo is the entered ID; this
                    // first one also requires SignStartTime other than '0'.
                    sSQL = @"update tb_studyClassroomSign set SignIndex='{2}'  where bMajorID='{0}' and bClassRoom='{1}' and StuNo='{3}' and SignStartTime!='0';";
                    sSQL = String.Format(sSQL,SqlText(drpSkyDID.SelectedItem.Value),SqlText(drpSkyPID.SelectedItem.Value),SqlText(drpSkyCID.SelectedItem.Value),iuid);  
                    _Service.dbTools.ExecuteSQL(sSQL);

                    sSQL = @"update tb_studyClassroomSign set SignIndex='{2}'  where bMajorID='{0}' and bClassRoom='{1}' and StuNo='{3}';";
                    sSQL = String.Format(sSQL,SqlText(drpSkyDID.SelectedItem.Value),SqlText(drpSkyCID.SelectedItem.Value),SqlText(id),iuid);
                    _Service.dbTools.ExecuteSQL(sSQL);

                    // Message rows move from GroupID equal to the page ID to the entered ID only
                    // when the two differ.
                    if (id != iuid)   //两个值不一样，修改GroutID
                    {
                        sSQL = @"update tb_Message set GroupID='sUserID' where GroupID='userI'";
                        sSQL = sSQL.Replace("userI", SqlText(id)).Replace("sUserID", iuid);
                        _Service.dbTools.ExecuteSQL(sSQL);
                    }
                    sSQL = @"update tb_job_Greet set SignIndex='" + SqlText(id + "|") + "' where SignIndex='" + iuid + "' and SignStartTime>'0'";
                    _Service.dbTools.ExecuteSQL(sSQL);

                }

                // With g at 0 the message gets the success text and the dialog receives 6; any
                // other g gives the failure text and 2.
                message = pDefault.sTInfo;
                if (g == 0)
                {
                    message += "修改成功！";
                }
                else
                {
                    message += "修改失败!-1错误，未知";
                }
                
                message += "修改时间：";
                Log(FuncID.TB_RecruitReg, message, entity);
                if (g == 0)
                {
                    g = 6;
                }
                else
                {
                    g = 2;
                }
                UsToolMessageArtAlertZs(message,g); 
                btnSubmit.Enabled = false;
            }
        }

        //专业改变相应改变班级
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills the professional and class lists from the selected department; UsLoadDefault
            // calls it with null arguments, so it must not use sender or e.
            UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value.ToString());

            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }

        protected void drpSkyDSDID_SelectedIndexChanged(object sender, EventArgs e)
        {
        }



        //弹出信息
        public void UsToolMessageArtAlertZs(string sInfo, int retdata)
        {
            // Builds an artDialog alert whose callback calls jump with retdata; CRLF becomes an
            // underscore and a bare LF becomes a backslash-n escape, keeping the script on one
            // line.
            String sresult = "art.dialog.alert('" + sInfo.Replace("\r\n", "_").Replace("\n", "\\n") + "',function(){jump(" + retdata.ToString() + ");}, {icon: 'succeed',title: '系统提示', fixed: false, lock: true, drag: false, resize: false, close: true, background: '#000', opacity: '0.87',cssText:'cssText'});";
            // Under the fixed key "dialog", only the first block registered for this page type in
            // a request is emitted.
            ClientScript.RegisterClientScriptBlock(GetType(), "dialog", "<script type='text/javascript'> " + sresult + "</script>");
        }

        private static string SqlText(string value)
        {
            // Doubles single quotes for SQL string literals and maps null to empty, e.g. O'Neil
            // becomes O''Neil.
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
