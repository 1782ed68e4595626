/*
 * User control that shows one registration's personal and train details read-only. Loading is
 * driven by the sID property rather than Page_Load. Assigning sID fetches the registration by key
 * and copies its fields into the text boxes. It then looks up the train plan by the registration's
 * train ID to fill the four plan date boxes. Once filled, the controls are made read-only and
 * GetOptionList is run over them.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend.exttrain;

namespace LanviRen.Extend.admin.exttrain
{
    public class exttrainreginfo : UserControlBasePageV5
    {
        /// <summary>
        /// Holds the last ID passed to sID; it stays "0" until sID is assigned.
        /// </summary>
        public string sPageID = "0";

        private Us.BLL.Extend.exttrain.TB_ExtTrainRegService trainRegService;
        private Us.Entity.Extend.TB_ExtTrainReg trainReg;

        protected TextBox txtTrainName;
        protected TextBox txtBMModey;
        protected TextBox txtBMDate;
        protected TextBox txtBMEndDate;
        protected TextBox txtJFDate;
        protected TextBox txtJFEndDate;
        protected TextBox txtUserID;
        protected TextBox txtUserName;
        protected DropDownList drpUserSex;
        protected TextBox txtUserDate;
        protected TextBox txtUserInd;
        protected TextBox txtUserPic;
        protected TextBox txtUserJTDZ;
        protected TextBox txtUserTel;
        protected TextBox txtSPEmail;

        public exttrainreginfo()
        {
            trainRegService = new Us.BLL.Extend.exttrain.TB_ExtTrainRegService();
            trainReg = new Us.Entity.Extend.TB_ExtTrainReg();
        }

        /// <summary>
        /// 设置页面标题、菜单图标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 此属性定义为控件ID标识
        /// </summary>
        public string sID
        {
            get
            {
                // The getter always returns an empty string, so reading sID never gives back the
                // loaded ID; that is kept in sPageID.
                return "";
            }
            set
            {
                // Every assignment reloads the control, so setting the same value twice queries
                // twice.
                UsLoadDefault(value);
            }
        }
        /// <summary>
        /// 加载默认信息
        /// </summary>
        protected void UsLoadDefault(string id)
        {
            sPageID = id;
            // A null ID leaves every box as it was; an empty string still goes to the lookup.
            if (sPageID != null)
            {
                trainReg.iID = sPageID;
                trainReg = trainRegService.GetEntityByEntity(trainReg);
                this.txtUserID.Text = trainReg.sUserID;
                this.txtUserName.Text = trainReg.sUserName;
                this.txtUserDate.Text = trainReg.sUserDate;
                this.txtUserInd.Text = trainReg.sUserInd;
                this.txtUserPic.Text = trainReg.sUserPic;
                this.txtUserTel.Text = trainReg.sUserTel;
                this.txtUserJTDZ.Text = trainReg.sUserJTDZ;
                this.txtTrainName.Text = trainReg.sTrainName;
                this.txtBMModey.Text = trainReg.sBMModey;
                this.txtSPEmail.Text = trainReg.sSPEmail;
                // The plan lookup uses the registration's sTrainID, so the registration must be
                // loaded before UsLoadOther runs.
                UsLoadOther(trainReg.sTrainID);
                // Read-only marking and GetOptionList run only after all boxes are filled.
                wPage.UsToolsSetTxtDrpReadOnly(this.Controls);
                wPage.GetOptionList(this.Controls);

            }
        }
        /// <summary>
        /// 加载其他信息
        /// </summary>
        protected void UsLoadOther(string sPlanID)
        {
            Us.BLL.Extend.exttrain.TB_ExtTrainPlanService tep = new Us.BLL.Extend.exttrain.TB_ExtTrainPlanService();
            Us.Entity.Extend.TB_ExtTrainPlan model = new Us.Entity.Extend.TB_ExtTrainPlan();
            model.sTrainID = sPlanID;
            // The return value is not kept; the date boxes are filled from model afterwards.
            tep.GetEntityByEntitySQL(model);
            this.txtBMDate.Text = model.sBMDate;
            this.txtJFDate.Text = model.sJFDate;
            this.txtBMEndDate.Text = model.sBMEndDate;
            this.txtJFEndDate.Text = model.sJFEndDate;
        }
    }
}
