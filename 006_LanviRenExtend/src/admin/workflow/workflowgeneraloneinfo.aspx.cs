/*
 * User control that shows one workflow record in read-only controls. Setting sID loads the record,
 * fills the text boxes and read-only controls, and fills the cascading department, professional,
 * class and student drop-downs. Setting sSaveID calls UpdateInfo, which reads the session role ID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LanviRen;
using Us.FrameWork;
using Us.Entity;
using Us.Entity.Extend;
using Us.BLL;
using Us.BLL.Extend.workflow;
namespace LanviRen.Extend.admin.workflow
{
    public partial class workflowgeneraloneinfo : UserControlBasePageV5
    {
        /// <summary>
        /// 公用信息
        /// </summary>
        public string sPageID = "-1";
   
        /// <summary>
        /// Starts as a resource default; loading a record replaces it with the selected GO type's
        /// display text.
        /// </summary>
        public string sGeneralName = Resource.iTBMain_10960;
        TB_WorkFlowGeneralOneService obj = new TB_WorkFlowGeneralOneService();
        TB_WorkFlowGeneralOne myEntity = new TB_WorkFlowGeneralOne();
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// ID（读取某一记录的详细信息）
        /// </summary>
        public string sID { get { return ""; } set { UsLoadDefault(value); } }
        /// <summary>
        /// UsLoadDefault 读取某一记录的详细信息
        /// </summary>
        protected void UsLoadDefault(string id)
        {
            // Only null is rejected, so an empty string still triggers a lookup with an empty iID.
            sPageID = id;
            if (sPageID != null)
            {
                myEntity.iID = sPageID;
                myEntity = obj.GetEntityByEntity(myEntity);
                txtSQDate.Text = myEntity.sSQDate;
                txtUserTitle.Text = myEntity.sUserTitle;
                txtUserName.Text = myEntity.sUserName;
                txtUserTel.Text = myEntity.sUserTel;
                txtSQDate.Text = myEntity.sSQDate;
                txtUserAttach.Text = myEntity.sUserAttach;
                // The controls are made read-only and the option lists filled before the drop-down
                // values are set below.
                wPage.UsToolsSetTxtDrpReadOnly(this.Controls);
                wPage.GetOptionList(this.Controls);
                // Each list is filled before its value is set, and each child list is built from
                // the entity's parent key: professionals and classes from sSkyDID, students from
                // sSkyCID.
                UsToolsInitDepartmentInfo(drpSkyDID);
                wPage.UsToolsDrpSetDefaultValue(drpSkyDID, myEntity.sSkyDID);
                UsToolsInitProfessional(drpSkyPID, myEntity.sSkyDID);
                wPage.UsToolsDrpSetDefaultValue(drpSkyPID, myEntity.sSkyPID);
                UsToolsInitClassByDeptID(drpSkyCID, myEntity.sSkyDID);
                wPage.UsToolsDrpSetDefaultValue(drpSkyCID, myEntity.sSkyCID);
                UsToolsInitStudentByClassID(drpUserID, myEntity.sSkyCID);
                wPage.UsToolsDrpSetDefaultValue(drpUserID, myEntity.sUserID);
                wPage.UsToolsDrpSetDefaultValue(drpGOType, myEntity.sGOType);
                // If drpGOType has no items, SelectedItem is null and this line throws
                // NullReferenceException.
                sGeneralName = drpGOType.SelectedItem.Text;
            }
        }
        /// <summary>
        /// UpdateInfo 执行保存（插入或更新）
        /// </summary>
        public string sSaveID { get { return ""; } set { UpdateInfo(value); } }
        /// <summary>
        /// UpdateInfo 执行保存（插入或更新）
        /// </summary>
        public void UpdateInfo(string id)
        {
            // Throws NullReferenceException if the session has no "SkyJobGroup" entry.
            string sAspUserRoleID = Session["SkyJobGroup"].ToString();
            if (sAspUserRoleID == "0" || sAspUserRoleID == "999")
            {
               
            }
        }
    }
}
