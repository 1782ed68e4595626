/*
 * Exports exam question sorting data to a spreadsheet, or queues an import of a teaching-system
 * file, depending on the selected radio button. Page_Load wires a confirm prompt onto the submit
 * button, and the two radio handlers show one panel at a time. The export branch builds a join
 * query, stores it in ViewState, runs it once through an exam-sort service and then calls the base
 * page's Excel export with the column lists. The import branch only stores an import request in
 * session state for later processing.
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
    public partial class exportexamsort : BasePageV5
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // This is set only on the first load. Cancelling the confirm dialog stops the
                // postback, so no server branch runs.
                btnSubmit.Attributes.Add("onclick", "return confirm('确定开始操作？');");
                txtPath.Attributes.Add("onkeydown", "Javascript: if(event.keyCode==116){event.keyCode=0;event.cancel = true;}");
            }
        }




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

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // UsThreading is always called first. If the export radio is not checked, the import
            // branch runs.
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
            ExtImportClass ex = new ExtImportClass();
            ex.sFilePath = txtPath.Text.Trim();
            ex.iOprType = (radUpdate.Checked) ? 0 : 1;
            ex.iSleepTime = 10;

            ex.sAdd1 = "";
            // The import type is fixed to the teaching-system kind, and sAdd1 always stays empty.
            ex.iImpType = ExtImportEnum.导入教学体系;
            // The request replaces whatever was stored under this session key before.
            Session[BaseV5p.SessionExtImport] = ex;

        }

        /// <summary>
        /// 导出排题数据
        /// </summary>
        private void OutputTermly()
        {
            string sql = "";
            // Only the first join is an inner join, so a row needs a matching exam with et_p8 =
            // sct_id1. In the first left join, stdis_typeNum = 3 sits in the ON clause, so it
            // limits which dictionary rows match rather than removing comment rows. There is no
            // WHERE or ORDER BY, so every matching row is exported in no guaranteed order.
            sql = @" select  
 sct_p_id1 as '考试补充表主ID',sct_id1 AS '考试试题表ID',TB_SkyDataItemsSubject.stsc_name  as '当前课程类型' , TB_SkyDataItemsSubject.stsc_id0  as '课程ID',et_p3 as '当前难易度',et_p5 as '知识点',et_p6 as '考察点',et_p7 as '题目类型', st_keshi_id as '归属老师课程课程ID', st_p27 as '归属老师课程（完整名称）',et_p8 as '题目ID', TB_SkyDataItemsSubject.stsc_id1 as '升级方向课程ID',et_p9 as '升级方向',et_p10 as '升级方向备注',et_p11 as '概括题意ID' 
 , et_p12 as '概括题意',et_p13 as '讲解改造ID',et_p14 as '讲解改造',et_p15 as '题目组成修饰ID',et_p16 as '题目组成修饰',et_p17 as '时间分配ID'
 , et_p18 as '时间分配',et_p19 as '编程基础ID',et_p20 as '编程基础',et_p21 as '要点匹配ID',et_p22 as '要点匹配',et_p23 as '概括自己的意见ID',et_p24 as '概括自己的意见'
 , et_p_lt as '试题难度',sct_name  as '归属考试类型名称',sct_id1 as '考试分类ID',sct_p1 as '归属考试类型大类',sct_p2 as '归属考试类型分数模式', sct_name9 as '状态名称' ,sct_id9 as '状态', stssu_id0 as '教研确定科目ID', stssu_name as '教研确定科目'
 , et_p2 as '教研确定题目类型ID', stssu_name0 as '教研确定题目类型', sct_p3 as '是否已拒绝',sct_p4 as '是否是特殊处理'
 from TB_ExtExamComment  
  inner join  TB_ExtExam WITH(NOLOCK) on   et_p8=sct_id1
  left join   TB_SkyDataItemsSystems on   sct_id9=stdis_typeDict  and stdis_typeNum=3
  left join   TB_SkyDataItemsSubject on   stsc_id0=sct_id7
left join   TB_SkyDataItemsSubject as x2 on   x2.stsc_id1=st_keshi_id   --  st_grade,st_class 对上面的检索  
    left join TB_SkyDataItemsSubject as x3 on x3.stsc_id0=et_p25    --确定科目-替代课程名
       left join TB_SkyDataItemsSubject as x4 on x4.stsc_id0=et_p2    --确定题目-替代课程名
";
            ViewState["sql"] = sql;

            // The query runs once through this service's database tools before the spreadsheet
            // lists are set up.
            Us.BLL.Extend.extexam.TB_ExtExamSortService service = new Us.BLL.Extend.extexam.TB_ExtExamSortService();
            service.dbTools.ExecuteSQL(sql);



            // The title list repeats the SELECT aliases in SELECT order. One entry, before
            // 教研确定题目类型ID, carries a leading space.
            pDefault.sExcelTitle = "考试补充表主ID,考试试题表ID,当前课程类型,课程ID,当前难易度,知识点,考察点,题目类型,归属老师课程课程ID,归属老师课程（完整名称）,题目ID,升级方向课程ID,升级方向,升级方向备注"
                + ",概括题意ID,概括题意,讲解改造ID,讲解改造,题目组成修饰ID,题目组成修饰,时间分配ID"
                + ",时间分配,编程基础ID,编程基础,要点匹配ID,要点匹配,概括自己的意见ID,概括自己的意见"
                + ",试题难度,归属考试类型名称,考试分类ID,归属考试类型大类,归属考试类型分数模式,状态名称,状态,教研确定科目ID,教研确定科目"
                + " ,教研确定题目类型ID,教研确定题目类型,是否已拒绝,是否是特殊处理";
            // This list names the same aliases as the title list. Because it is a verbatim string,
            // its line breaks and indentation are part of the value.
            pDefault.sExcelValue = @"考试补充表主ID,考试试题表ID,当前课程类型,课程ID,当前难易度,知识点,考察点,题目类型,归属老师课程课程ID,归属老师课程（完整名称）,题目ID,升级方向课程ID,升级方向,升级方向备注
      ,概括题意ID,概括题意,讲解改造ID,讲解改造,题目组成修饰ID,题目组成修饰,时间分配ID
     ,时间分配,编程基础ID,编程基础,要点匹配ID,要点匹配,概括自己的意见ID,概括自己的意见
     ,试题难度,归属考试类型名称,考试分类ID,归属考试类型大类,归属考试类型分数模式,状态名称,状态,教研确定科目ID,教研确定科目 
     ,教研确定题目类型ID,教研确定题目类型,是否已拒绝,是否是特殊处理";
            // The title ends with a 14-digit local timestamp that runs from the year to the
            // second.
            pDefault.sTInfo = "导出排题数据" + "时间:" + System.DateTime.Now.ToString("yyyyMMddHHmmss");
            UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
            // The log entry is written after the export call and is passed the pDefault settings
            // object.
            Log(FuncID.exportinfo, OprType.select, "导出考试试题数据文件名:", pDefault);

        }

    }
}
