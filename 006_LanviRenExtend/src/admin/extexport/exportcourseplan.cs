/*
 * Exports product course-plan settings to a spreadsheet or queues an import of a teaching-plan
 * file. The operator picks a mode with the two radio buttons, and the confirmed submit button then
 * runs one branch. The export branch builds a SQL query, stores it in ViewState and hands the
 * column lists to the base page's Excel export. The import branch does no import itself: it packs
 * the form values into an import request and leaves it in session state. Both branches narrow to
 * one product when the request carries a userid3 parameter.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.BLL;
using Us.Entity;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using LanviRen;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extexport
{
    public partial class exportcourseplan : BasePageV5
    {
        /// <summary>
        /// Holds the mpid request parameter, or an empty string when the request has none. It is
        /// reset on every load, postbacks included.
        /// </summary>
        public string sSkyPName = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            sSkyPName = Request.Params["mpid"] == null ? "" : Request.Params["mpid"];
            if (!Page.IsPostBack)
            {
                // Added only on the first load, since the attribute persists across postbacks.
                // Returning false from the confirm dialog stops the postback, so cancelling means
                // the server handler never runs.
                btnSubmit1.Attributes.Add("onclick", "return confirm('确定开始操作？');");
                // In the path box, a keydown with key code 116 has its code zeroed and the event
                // cancelled.
                txtPath.Attributes.Add("onkeydown", "Javascript: if(event.keyCode==116){event.keyCode=0;event.cancel = true;}");
            }
        }

        /// <summary>
        /// The two panels are shown one at a time: choosing export hides the import panel, and
        /// choosing import does the reverse.
        /// </summary>
        protected void radOutput_CheckedChanged(object sender, EventArgs e)
        {
            tbOutput.Visible = true;
            tbInput.Visible = false;
        }
        protected void radInput_CheckedChanged(object sender, EventArgs e)
        {
            tbOutput.Visible = false;
            tbInput.Visible = true;
        }
        /// <summary>
        /// UsThreading runs before either branch. Any state other than the export radio being
        /// checked falls through to the import branch.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            base.UsThreading();


            if (radOutput.Checked)
            {
                OutputTermly();
            }
            else
            {
                inputHomeworlAndopr();
            }

        }

        /// <summary>
        /// 导入数据
        /// </summary>
        private void inputHomeworlAndopr()
        {
            // The sleep time is fixed at 10 and the import type is fixed to the teaching-plan
            // kind. Only the path, the operation mode and sAdd1 vary.
            ExtImportClass ex = new ExtImportClass();
            ex.sFilePath = txtPath.Text.Trim();
            // A checked update radio maps to 0, and anything else maps to 1.
            ex.iOprType = (radUpdate.Checked) ? 0 : 1;
            ex.iSleepTime = 10;

            ex.sAdd1 = "";
            ex.iImpType = ExtImportEnum.教学计划导入;
            // sAdd1 stays empty unless userid3 is present and non-empty. In that case the import
            // is tagged with the same value the export filters on.
            string userid3 = Request.Params["userid3"] == null ? "" : Request.Params["userid3"];
            if (!string.IsNullOrEmpty(userid3))
            {
                ex.sAdd1 = userid3;
            }
            // The request sits under one session key, so a later submit in the same session
            // replaces an earlier request that was not yet picked up.
            Session[BaseV5p.SessionExtImport] = ex;

        }

        /// <summary>
        /// 导出课程配置
        /// </summary>
        private void OutputTermly()
        {
            string sql = "";
            // The inner joins keep only products that have both a message-config row with
            // sm_SupId2 = 2 and a parameter-plan row. A product with several matching rows in
            // either table appears once per combination.
            sql = @"SELECT it_id1 AS '产品名称',sm_cr_time AS '布置时间',sm_name AS '布置人',sm_Id1 AS'配置ID', it_cnname1 AS '产品ID'
 
,yp_deal_time_qrend AS '正课确认时间结束',yp_deal_time_qp_end AS '正课启用时间结束',yp_deal_time_stop AS  '正课停课',yp_deal_time_updld AS '正课上课下课时间'
,yp_deal_time_ahead AS  '正课老师上课提示',yp_deal_time_ahead2 AS '正课老师提醒消息',yp_build_stu_days AS '上课时保留名单天数',yp_build_week AS '锁课其最晚持续周数'
,yp_build_jigou_date AS  '上下线以机构配置为主',yp_build_plan_date AS '强制上下课使用课表时间',yp_comment_load_begin AS  '点评开始时间',yp_comment_sp_stop AS '点评结束时间'
,yp_comment_data_days AS '上课后配课数据保存天数',yp_study_deal_load   AS  '记录加载的时间天数',yp_study_deal_qp_end AS '上课后课堂启用时间结束'
,yp_study_message_OP_HM AS   '上课结束时间（是否为 下课时间）',yp_exam_deal_load_fset AS '考试预哪加载时间',yp_exam_deal_qp_end AS  '考试预哪启用时间'
,yp_exam_deal_begin AS '考试开始时间',yp_exam_deal_stop AS  '考试结束时间',qp_vcuild_hour AS '系统启用——直播-提前多少分钟创建-默认配置',qp_class_over_hour AS '系统启用-班级-上课与上下课 时间设置-延后多少分钟结束课程-默认配置'
,qp_class_down_hour AS '系统启用——班级-上课与上下课  时间设置-延后多久自动上下课-默认配置',qp_department_yj AS '之后执行-业绩-修改',qp_kehu_teacher AS '之后执行-客服-为老师项添加'
,qp_tea_measage AS '之后执行-老师-点评提示-提前多久',tea_measage_attend AS  '之后执行-老师-点评提示-提前是否考勤考虑',teacher_measage_content AS '老师-短信提示-提醒消息-修改提示--学生提醒消息内容'
,qp_teacher_copy AS '之后执行-产品复制-老师课表方案',qp_jq_1 AS '上课与下课-提前多少分钟创建（直播特殊）',qp_jq_2 AS '上课与下课-延后多少分钟结束课程',qp_jq_3 AS '上课与下课-延后多久自动上下课'
,qp_jq_4 AS '直播特殊-屏蔽学生聊天区',qp_jq_7 AS '课程阶段起始时间与结束时间-中最小单位为天',qp_exam_teacher AS  '推进中-修改通过的课程|考试表中与产品有关联的'
,qp_exam_kehu AS '推进中-录像|录像管理中 修改老师-客服-修改 班主任'
 
FROM TB_InfoType WITH(NOLOCK)
INNER JOIN TB_SkyMessageConfig WITH(NOLOCK) ON sm_SupId1 = it_id1 AND sm_SupId2 = 2 
INNER JOIN TB_YWYParameterPlan WITH(NOLOCK) ON yp_productsk1 = it_id1
";
            string userid3 = Request.Params["userid3"] == null ? "" : Request.Params["userid3"];
            if (!string.IsNullOrEmpty(userid3))
            {
                // Doubling single quotes keeps the value inside the string literal. For example,
                // ab'c becomes 'ab''c'.
                sql = sql + " WHERE  it_cnname1 = '" + userid3.Replace("'", "''") + "'";
            }
            // ORDER BY has to come after the optional WHERE, which is why it is appended last.
            // Rows come out newest configuration first.
            sql += " ORDER BY sm_cr_time DESC";
            ViewState["sql"] = sql;

            // The title list repeats the SELECT aliases in SELECT order, but some entries carry
            // leading or trailing spaces.
            pDefault.sExcelTitle = "产品名称,布置时间,布置人,配置ID,产品ID" + "," + "正课确认时间结束,正课启用时间结束 ,正课停课,正课上课下课时间 "
                + "," + "  正课老师上课提示 , 正课老师提醒消息 ,上课时保留名单天数 ,锁课其最晚持续周数 "
                + "," + " 上下线以机构配置为主,强制上下课使用课表时间 ,点评开始时间 , 点评结束时间 "
                + "," + " 上课后配课数据保存天数 ,记录加载的时间天数 , 上课后课堂启用时间结束"
                + "," + " 上课结束时间（是否为 下课时间）,考试预哪加载时间,考试预哪启用时间  "
                + "," + " 考试开始时间,考试结束时间,  系统启用——直播-提前多少分钟创建-默认配置, 系统启用-班级-上课与上下课 时间设置-延后多少分钟结束课程-默认配置 "
                + "," + " 系统启用——班级-上课与上下课  时间设置-延后多久自动上下课-默认配置,  之后执行-业绩-修改, 之后执行-客服-为老师项添加 "
                + " ,之后执行-老师-点评提示-提前多久, 之后执行-老师-点评提示-提前是否考勤考虑, 老师-短信提示-提醒消息-修改提示--学生提醒消息内容 "
                + " ,之后执行-产品复制-老师课表方案 ,上课与下课-提前多少分钟创建（直播特殊） ,上课与下课-延后多少分钟结束课程 ,上课与下课-延后多久自动上下课 "
                + " ,直播特殊-屏蔽学生聊天区 ,课程阶段起始时间与结束时间-中最小单位为天, 推进中-修改通过的课程|考试表中与产品有关联的 "
                + " ,推进中-录像|录像管理中 修改老师-客服-修改 班主任";
            // This list names the same aliases as the title list, spread over several lines inside
            // one verbatim string. The line breaks become part of the value.
            pDefault.sExcelValue = @"产品名称,布置时间,布置人,配置ID,产品ID,
正课确认时间结束,正课启用时间结束 ,正课停课,正课上课下课时间,  正课老师上课提示 , 正课老师提醒消息 ,上课时保留名单天数 ,锁课其最晚持续周数 ,
上下线以机构配置为主,强制上下课使用课表时间 ,点评开始时间 , 点评结束时间 , 上课后配课数据保存天数 ,记录加载的时间天数 , 上课后课堂启用时间结束, 上课结束时间（是否为 下课时间）,考试预哪加载时间,考试预哪启用时间  , 考试开始时间,考试结束时间,  系统启用——直播-提前多少分钟创建-默认配置, 系统启用-班级-上课与上下课 时间设置-延后多少分钟结束课程-默认配置 , 系统启用——班级-上课与上下课  时间设置-延后多久自动上下课-默认配置,  之后执行-业绩-修改, 之后执行-客服-为老师项添加 , 之后执行-老师-点评提示-提前多久, 之后执行-老师-点评提示-提前是否考勤考虑, 老师-短信提示-提醒消息-修改提示--学生提醒消息内容 , 之后执行-产品复制-老师课表方案 ,上课与下课-提前多少分钟创建（直播特殊） ,上课与下课-延后多少分钟结束课程 ,上课与下课-延后多久自动上下课 ,直播特殊-屏蔽学生聊天区 ,课程阶段起始时间与结束时间-中最小单位为天, 推进中-修改通过的课程|考试表中与产品有关联的 , 推进中-录像|录像管理中 修改老师-客服-修改 班主任 ";
            // The title ends with a 14-digit local timestamp that runs from the year down to the
            // second.
            pDefault.sTInfo = "导出课程配置" + "时间:" + System.DateTime.Now.ToString("yyyyMMddHHmmss");
            UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
            // The log entry is written after the export call and is passed the whole pDefault
            // settings object.
            Log(FuncID.exportinfo, OprType.select, "导出考试试题数据文件名:", pDefault);

        }

    }
}
