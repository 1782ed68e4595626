/*
 * Admin form for a single sign-up record, used both to add a record and to change one. On first
 * load, an id request value loads that record into the form and stores the id in ViewState;
 * without an id, the start date defaults to today. btnSubmit_Click reads the form back into the
 * entity and either adds or updates it, depending on whether ViewState holds an id. It then logs
 * the outcome and shows an alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extsignup;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.signup
{
    /// <summary>
    /// extsignupmanager
    /// </summary>
    public partial class extsignupmanager : BasePageV5
    {
        TB_ExtSignUpService TB_ExtSignUpService = new TB_ExtSignUpService();
        TB_ExtSignUp TB_ExtSignUp = new TB_ExtSignUp();

        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "管理员点击信息处理";

            if (Page.IsPostBack)
            {
                return;
            }

            UsShowDefaultInfo();
            UsToolsInitSignUpType(drpSUTID, true);
            UsLoadDefault();
        }

        protected void UsLoadDefault()
        {
            String sID = String.Empty;

            // Request returns null when no id is sent, which selects the new-record branch below.
            sID = Request["id"];

            if (null != sID)
            {
                sID = UsToolsMath_IsInt(sID);

                TB_ExtSignUp.iID = sID;

                TB_ExtSignUp = TB_ExtSignUpService.GetEntityByEntity(TB_ExtSignUp);

                EntityToForm(Page, TB_ExtSignUp);

                // The id survives postbacks in ViewState, and btnSubmit_Click reads it there to
                // choose between add and update.
                this.ViewState["id"] = sID;
            }
            else
            {
                txtStartDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// btnSubmit_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();

            // If PageAuthentication returns false, the handler stops before anything is read or
            // saved.
            if (!PageAuthentication(Page.Controls))
            {
                return;
            }

            #region 保存

            String sID = String.Empty;
            String userType = "";

            int iSaveType = 0;

            // The form is read first, so the iID assigned below replaces whatever the form mapping
            // put there.
            TB_ExtSignUp = (TB_ExtSignUp)FormToEntity(Page, TB_ExtSignUp);

            // Convert.ToString turns a missing ViewState entry into an empty string, so a page
            // opened without an id takes the add branch.
            sID =Convert.ToString(this.ViewState["id"]);

            if ("" == sID)
            {
                userType = "添加";
                TB_ExtSignUp.iID = null;
                // For a new record, sSUID comes from SkyAutoIDGetSet, and the role and user are
                // taken from the logged-in user rather than from the form.
                TB_ExtSignUp.sSUID = SkyAutoIDGetSet(""+(int)FuncID.IDsignuptypePublicTable +"");
                TB_ExtSignUp.sRoleID = LoginUserInfo.sRoleID;
                TB_ExtSignUp.sUserID = LoginUserInfo.sUserID; ;

                iSaveType = TB_ExtSignUpService.AddByEntity(TB_ExtSignUp);
            }
            else
            {
                userType = "修改";
                TB_ExtSignUp.iID = sID;

                iSaveType = TB_ExtSignUpService.UpdateByEntity(TB_ExtSignUp);
            }

            userType += pDefault.sTInfo;
            if (0 == iSaveType)
            {
                userType += "成功";
            }
            else
            {
                userType += "失败";
            }

            Log(FuncID.None, userType, TB_ExtSignUp);

            // A service result of 0 means success. For example, a successful add builds 添加 +
            // sTInfo + 成功 and maps to alert type 1, while any other result appends 失败 and maps to
            // type 2.
            if (0 == iSaveType)
            {
                iSaveType = 1;
            }
            else
            {
                iSaveType = 2;
            }

            UsToolMessageArtAlert(userType, iSaveType);

            #endregion
        }

    }
}
