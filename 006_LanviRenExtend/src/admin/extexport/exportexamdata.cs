/*
 * Exports student exam results or queues an exam-subject import, with the mode chosen by radio
 * buttons. The submit button runs one branch: export sets a column list and calls the base page's
 * Excel export, and import leaves an import request in session state. On the first load the page
 * also calls SkyIsGoFunction with the online-exam register model.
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
    public partial class exportexamdata : BasePageV5
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                btnSubmit.Attributes.Add("onclick", "return confirm('确定开始操作？');");
                txtPath.Attributes.Add("onkeydown", "Javascript: if(event.keyCode==116){event.keyCode=0;event.cancel = true;}");

                // This is called only on the first load, not on postbacks.
                base.SkyIsGoFunction(SkyRegisterModel.在线考试系统12);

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
            // The import type is fixed to exam subjects. Unlike the course-plan page, sAdd1 is
            // never filled here, so it always stays empty.
            ExtImportClass ex = new ExtImportClass();
            ex.sFilePath = txtPath.Text.Trim();
            // A checked update radio gives 0, and otherwise the value is 1.
            ex.iOprType = (radUpdate.Checked) ? 0 : 1;
            ex.iSleepTime = 10;

            ex.sAdd1 = "";
            ex.iImpType = ExtImportEnum.考试科目;
            // This overwrites any earlier request stored under the same session key.
            Session[BaseV5p.SessionExtImport] = ex;

        }

        /// <summary>
        /// 导出学员考试成绩
        /// </summary>
        private void OutputTermly()
        {
            string sql = "";
            sql = @"SELECT 1 AS '学号'  ";
            ViewState["sql"] = sql;

            // The title and value lists hold the same thirteen names in the same order.
            pDefault.sExcelTitle = "学号,姓名,性别,机构名,班级ID,班级名,考试名称,评语,考勤,老师进度评语,缺考注释,备用字段1,备用字段2";
            pDefault.sExcelValue = @"学号,姓名,性别,机构名,班级ID,班级名,考试名称,评语,考勤,老师进度评语,缺考注释,备用字段1,备用字段2";
            // The title ends with a 14-digit local timestamp that runs from the year to the
            // second.
            pDefault.sTInfo = "导出学员考试成绩" + "时间:" + System.DateTime.Now.ToString("yyyyMMddHHmmss");
            UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
            Log(FuncID.exportinfo, OprType.select, "导出考试试题数据文件名:", pDefault);

        }

    }
}
