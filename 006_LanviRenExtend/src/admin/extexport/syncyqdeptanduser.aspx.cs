/*
 * Lets staff queue a department, teacher or student sync. The page opens with the input panel
 * shown. Submit runs UsThreading and then, unless radOutput is checked, builds an ExtImportClass
 * whose iOprType encodes the chosen target and stores it in session.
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
    /// Queues a sync of departments, teachers or students by storing parameters in session under
    /// BaseV5p.SessionExtImport, where exportmainserver reads them.
    /// </summary>
    public class syncyqdeptanduser : BasePageV3
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Literal litregscript;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.RadioButton radOutput;
        protected System.Web.UI.WebControls.RadioButton radInput;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbOutput;
        protected System.Web.UI.HtmlControls.HtmlGenericControl tbInput;
        protected System.Web.UI.WebControls.TextBox txtPath;
        protected System.Web.UI.WebControls.RadioButton radSDeptment;
        protected System.Web.UI.WebControls.RadioButton radSTeacher;
        protected System.Web.UI.WebControls.RadioButton radSStudent;
        protected System.Web.UI.WebControls.Button btnSubmit1;
        
        protected void Page_Load(object sender,EventArgs e)
        {
          if(!Page.IsPostBack)
          {
            btnSubmit1.Attributes.Add("onclick", "return ButtonClick(this);");
            // Called directly with null arguments, which the handler does not use, to show the
            // input panel on first load.
            radInput_CheckedChanged(null,null);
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
            // The export branch is empty, so choosing radOutput only runs UsThreading.
            if (radOutput.Checked)
            {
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
            impParam.iSleepTime=10;
            impParam.sAdd1="";
            // These are separate ifs rather than else-if: if more than one were checked the last
            // would win, and if none is checked iOprType keeps the value ExtImportClass starts
            // with.
            if(radSDeptment.Checked)
            {
              // The codes by target are department 9999, teacher 1001 and student 1000.
              impParam.iOprType=9999;
            }
            if(radSTeacher.Checked)
            {
              impParam.iOprType=1001;
            }
            if(radSStudent.Checked)
            {
              impParam.iOprType=1000;
            }
            // Every sync uses ExtImportEnum.考试费用 as the import type; only iOprType carries the
            // target.
            impParam.iImpType=ExtImportEnum.考试费用;//使用枚举作为导入类型判断
            
            // This is the same session key the export pages use, so queuing here replaces an
            // import set there.
            Session[BaseV5p.SessionExtImport]=impParam;
        }
    }
}
