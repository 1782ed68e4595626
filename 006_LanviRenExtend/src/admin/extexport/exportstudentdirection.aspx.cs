/*
 * Drives a staff page that either exports student data to a spreadsheet or queues a student
 * import. The radio handlers switch which panel is visible. The submit handler runs UsThreading
 * and then branches on radOutput. Export fills pDefault's title, meaning and timestamp text, calls
 * UsExcelDataTable and logs pDefault. Import builds an ExtImportClass from the path box and the
 * update choice and stores it in session.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.Entity;
using Us.BLL;
using Us.FrameWork;
using System.Drawing.Drawing2D;
using Us.Entity.Extend;

using Us.Entity;
using Us.BLL;
using Us.BLL.Extend;

namespace LanviRen.Extend.admin.extexport
{
    /// <summary>
    /// Staff choose export or import here. Export builds a spreadsheet at once; import only leaves
    /// its parameters in session under BaseV5p.SessionExtImport, where exportmainserver reads them.
    /// </summary>
    public class exportstudentdirection : BasePageV3
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Literal litregscript;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.RadioButton radOutput;
        protected System.Web.UI.WebControls.RadioButton radInput;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbOutput;
        protected System.Web.UI.WebControls.RadioButton radPDF;
        protected System.Web.UI.WebControls.RadioButton radRTF;
        protected System.Web.UI.WebControls.RadioButton radCVS;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbInput;
        protected System.Web.UI.WebControls.TextBox txtPath;
        protected System.Web.UI.WebControls.RadioButton radUpdate;
        protected System.Web.UI.WebControls.RadioButton radNoOpr;
        protected System.Web.UI.WebControls.Button btnSubmit1;
        
        protected void Page_Load(object sender,EventArgs e)
        {
          if(!Page.IsPostBack)
          {
            // These are set only on the first request; attributes on web controls are saved in
            // view state, so they stay in place on postbacks without being added again.
            btnSubmit1.Attributes.Add("onclick", "return ButtonClick(this);");
            // The client key handler compares the key code with 13, the Enter key, and returns
            // false on a match.
            txtPath.Attributes.Add("onkeydown", "if (event.keycode == 13) return false;");
          }
        }
        protected void radOutput_CheckedChanged(object sender,EventArgs e)
        {		
		    tbOutput.Visible =true;
            tbInput.Visible =false;
        }
        protected void radInput_CheckedChanged(object sender,EventArgs e)
        {		
		    tbOutput.Visible =false;
            tbInput.Visible =true;
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            // Any state other than radOutput checked, including neither radio being checked, falls
            // through to import.
            if (radOutput.Checked)
            {
                ExportData();
            }
            else
            {
                ImportData();
            }
        }
        private void ImportData()
        {
            ExtImportClass impParam=new ExtImportClass();
            impParam.sFilePath=txtPath.Text.Trim();
            // Yields 0 when radUpdate is checked and 1 otherwise, whether radNoOpr is checked or
            // nothing is.
            impParam.iOprType=radUpdate.Checked ? 0 : 1;
            impParam.iSleepTime=10;
            impParam.sAdd1="";
            impParam.iImpType=ExtImportEnum.学生就业方向;//使用枚举作为导入类型判断
            
            // One slot per session: this replaces any job set earlier by this page or the
            // sibling import and sync pages.
            Session[BaseV5p.SessionExtImport]=impParam;
        }
        private void ExportData()
        {
            string rowFilter="";
            
            // fn_Order is written to view state before the export call and is always an empty
            // string here.
            this.ViewState["fn_Order"]=rowFilter;
            
            pDefault.sExcelTitle="Student Page Format";//excel文件表头
            pDefault.sExcelValue="Output the student personal information";//数据表的具体意义
            // HH gives a 24-hour clock, so an afternoon export shows 15:xx rather than 03:xx.
            pDefault.sTInfo="Export results:"+DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");//导出结果描述结果
                    
            UsExcelDataTable(pDefault.sExcelTitle,pDefault.sExcelValue,pDefault.sTInfo);
            
            // Logs with FuncID.Null and OprType.Null, passing pDefault, which now holds the three
            // export strings set above.
            Log(FuncID.Null,OprType.Null,"导出界面学生数据",(object)pDefault);	
        }
    }
}
