/*
 * Shows one recommended-student record in read-only form. Assigning sID loads the record through
 * the service, copies its fields into the text boxes, fills the department, professional and class
 * lists for the record's department and selects the stored values. It then calls
 * wPage.UsToolsSetTxtDrpReadOnly and wPage.GetOptionList over the control's child controls. The
 * sID getter always returns "", so only the setter does any work.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.Entity.Extend;
using Us.BLL.Extend.workflow;
using Us.FrameWork;

namespace LanviRen.Extend.admin.workflow
{    
    public partial class extgoodstudentinfo : LanviRen.Extend.UserControlBasePageV5
    {
        public string sPageID = "";
        TB_ExtGoodStudentService TASMSBLL = new TB_ExtGoodStudentService();
        TB_ExtGoodStudent entity = new TB_ExtGoodStudent();
        /// <summary>
        /// 页面初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }

        public string sID
        {
            get { return ""; }
            // Setting the ID triggers the whole load, so it must be assigned after the child
            // controls exist.
            set { UsLoadDefault(value); }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        protected void UsLoadDefault(string id)
        {
            sPageID = id;
            // Only null skips loading. An empty string still queries the service with an empty
            // iID.
            if (sPageID != null)
            {
                entity.iID = sPageID;
                entity = this.TASMSBLL.GetEntityByEntity(this.entity);
                txtSQDate.Text = entity.sSQDate;
                txtUserID.Text = entity.sUserID;
                txtUserName.Text = entity.sUserName;
                txtUserDate.Text = entity.sUserDate;
                txtUserInd.Text = entity.sUserInd;
                txtUserPic.Text = entity.sUserPic;
                txtUserTel.Text = entity.sUserTel;
                txtUserJTDZ.Text = entity.sUserJTDZ;
 
                //初始化系别班级
                this.UsToolsInitDepartmentInfo(this.drpSkyDID);
                // The stored department is selected only after the list has been filled.
                wPage.UsToolsDrpSetDefaultValue(this.drpSkyDID, entity.sSkyDID);
                //专业压根都没有请空也行
                //专业实际就是科别名称
                this.UsToolsInitProfessional(this.drpSkyPID, entity.sSkyDID);
                this.UsToolsInitClassByDeptID(this.drpSkyCID, entity.sSkyDID);

                // These selections come after both lists are filled, so the stored values are
                // present to select.
                wPage.UsToolsDrpSetDefaultValue(this.drpSkyPID, entity.sSkyPID);
                wPage.UsToolsDrpSetDefaultValue(this.drpSkyCID, entity.sSkyCID);

                //控件的只读设置
                wPage.UsToolsSetTxtDrpReadOnly(this.Controls);
                wPage.GetOptionList(this.Controls);
            }
        }
    }
}
