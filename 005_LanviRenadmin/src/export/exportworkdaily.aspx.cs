/*
 * Web page that either exports the morning daily work report to Excel or saves import settings for
 * a file path. The radio-button change events toggle which option panel is shown. The submit
 * handler branches on radOutput: it runs the export, or it puts an ImportClass into session state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Us.Entity;
using Us.FrameWork;
using Us.FrameWork.WebTools;
using Us.BLL.export;

namespace LanviRen.admin.export
{
    public class exportworkdaily : UserBasePage
    {
        private ExportInfo eiBLL = new ExportInfo();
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
        protected void Page_Load(object sender, EventArgs e)
        {
            if(!Page.IsPostBack)
            {
                // CheckInput on the client decides whether the postback happens. The attributes
                // are added only on the first request.
                btnSubmit1.Attributes.Add("onclick", "return CheckInput();");
                // Returns false for key code 13 (Enter), so pressing Enter in the path box does
                // not submit the form.
                txtPath.Attributes.Add("onkeydown", "javascript:return event.keyCode!=13;");
                SkyIsGoFunction(SkyRegisterModel.基本设置系统00);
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
            // Called before either branch, so both export and import pass through it.
            UsThreading();
            if(radOutput.Checked)
            {
                Exportt();
            }
            else
            {
                Inportt();
            }
        }
        private void Inportt()
        {
            ImportClass ctImport = new ImportClass();
            ctImport.sFilePath = txtPath.Text.Trim();
            // 0 when radUpdate is checked, otherwise 1 (radNoOpr).
            ctImport.iOprType = radUpdate.Checked ? 0 : 1;
            ctImport.iSleepTime = 10;
            ctImport.sAdd1 = "";
            ctImport.iImpType = ImportEnum.EvaluationDetail;
            // Only stores the settings in session; nothing in this method performs the import.
            Session["ImportClass"] = ctImport;
        }
        private void Exportt()
        {
            sSQL = @"exec report_daily_morning";
            // Storing the query in ViewState keeps it across later postbacks of this page.
            ViewState["sSQL"] = sSQL;
            pDefault.sExcelTitle = excelopr.excelworkplan_title_a;
            pDefault.sExcelValue = excelopr.excelworkplan_value_a;
            pDefault.sTInfo = "export工作日報(早上)_";
            Log(FuncID.ExportData, OprType.excel, pDefault.sTInfo, null);
            // The export name is the title prefix followed by the current server date in
            // yyyy-MM-dd form.
            UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo + DateTime.Now.ToString("yyyy-MM-dd"));
        }
    }
}
