/*
 * An ASP.NET page with two modes: it exports the default course list to Excel, or it stores
 * student import settings in session. Two radio buttons switch which panel is shown. The submit
 * button calls UsThreading and then branches on radOutput. The export path fills the inherited
 * pDefault with column headings and field names, hands them to UsExcelDataTable, and writes a log
 * entry.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Runtime.CompilerServices;
using Us.FrameWork;

namespace LanviRen.admin.export
{
    public class exporuserstudentgzgy : BasePageV3
    {
        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected RadioButton radOutput;
        protected RadioButton radInput;
        protected HtmlGenericControl tbOutput;
        protected RadioButton radPDF;
        protected RadioButton radRTF;
        protected RadioButton radCVS;
        protected HtmlGenericControl tbInput;
        protected TextBox txtPath;
        protected RadioButton radUpdate;
        protected RadioButton radNoOpr;
        protected Button btnSubmit1;

        #region 学生信息导入

        //加载代码
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // If the user declines the confirm dialog, the handler returns false and the
                // browser does not post back.
                btnSubmit1.Attributes.Add("onclick", "return confirm('确认导入学生信息？');");
                // Returning false from the keypress handler suppresses the key, so IsNumber's
                // result decides which keys reach the box.
                txtPath.Attributes.Add("onkeypress", "return IsNumber()");
            }
        }
        //导出模式
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected void radOutput_CheckedChanged(object sender, EventArgs e)
        {
            // Controls with Visible set to false are not rendered at all, so only one panel
            // reaches the browser.
            tbOutput.Visible = true;
            tbInput.Visible = false;
        }
        //导入模式
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected void radInput_CheckedChanged(object sender, EventArgs e)
        {
            tbOutput.Visible = false;
            tbInput.Visible = true;
        }
        //导入数据文件
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // This runs before the branch, so it applies to both export and import.
            UsThreading();       //启动进度条线程
            // If radOutput is not checked, the import path runs.
            if (radOutput.Checked)
            {
                ExportCourses();
            }
            else
            {
                ImportStudents();
            }
        }
        //导入
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void ImportStudents()
        {
            Us.Entity.ImportClass ic = new Us.Entity.ImportClass();

            ic.sFilePath = txtPath.Text.Trim();
            // Operation type is 0 when radUpdate is checked and 1 otherwise, including when
            // radNoOpr is checked.
            ic.iOprType = radUpdate.Checked ? 0 : 1;
            ic.iSleepTime = 10;
            ic.sAdd1 = "";

            ic.iImpType = Us.Entity.ImportEnum.StudentGZGY;
            // No import happens here; the settings replace any earlier ImportClass held in this
            // session.
            Session["ImportClass"] = ic;
        }
        //导出
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void ExportCourses()
        {
            //#1:定义实体
            Us.BLL.ver3.clsV3Basic.SkyDefaultCourseService defaultService = new Us.BLL.ver3.clsV3Basic.SkyDefaultCourseService();
            // pCourse gets no fields set and is only passed to Log.
            Us.Entity.SkyDefaultCourse pCourse = new Us.Entity.SkyDefaultCourse();
            //##绑定主页数据
            string sTableName = "SkyDefaultCourse";

            this.ViewState["TableName"] = sTableName;

            // The headings and the field names in the next line are pipe-separated and parallel.
            // Each list has 17 entries, and the nth heading labels the nth field.
            pDefault.sExcelTitle = "课程代码|科目名称|课程类型|总课时|讲授课时|实验课时|上机课时|课程学分|课程名称English|课程属性|备注|状态(0 待审核；1 启用；2 退回)|课程等级|课程组|教学方式|新课号|级别(0:基础水平;1:专业水平;2:中级水平;3:高级水平) ";
            pDefault.sExcelValue = "iID|sName|iCourseType|dCourseHour|dPreHour|dExpHour|dMacHour|dStuCredit|sNameEn|iType|sNote|iStatus|iCourseLevel|iCourseGroup|iStuType|iNewCourseId|iClassLevle";
            // The date text uses the current culture's weekday name.
            pDefault.sTInfo = "      导出时间:" + System.DateTime.Now.ToString("yyyy年M月d日,dddd");
            UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);

            //#3:操作日志
            Log(FuncID.aCycle, OprType.Export, "导出默认课程列表信息", pCourse);
        }
        #endregion
    }
}
