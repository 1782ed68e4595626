/*
 * Adds or edits an outbound order header. First load fills the department list, today's date and
 * the current user. It then either loads the order named by iID or gets a new order number. With
 * sAction=viw all inputs are disabled. On submit the header is saved. Stock in TB_ExtBook is then
 * reduced for every ISBN in the order's TB_ExtBookOut lines, and a failure of that update marks
 * the whole save as failed. Changing the department refills the professional and class dropdowns.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.FrameWork;
using Us.Entity;
using Us.Entity.Extend;
using Us.FrameWork.WebTools;
using Us.BLL.Extend.extbook;
namespace LanviRen.Extend.admin.extbook
{
    /// <summary>
    /// 页面功能 TB_ExtBookOutMainmanager 页面 增加或编辑 －模块ExtBook
    /// 页面文件 ExtBook/extbookoutmainmanager.aspx
    /// </summary>	
    public partial class extbookoutmainmanager : BasePageV5
    {
        #region 函数定义
        Us.Entity.Extend.TB_ExtBookOutMain EntityM;
        Us.BLL.Extend.extbook.TB_ExtBookOutMainService BLLManager;
        /// <summary>
        /// The order number; read from txtBSID on every request and from ViewState in the
        /// department handler.
        /// </summary>
        public string sBSID = "";
        #endregion

        public string sAction = "";

        #region 初始化
        public extbookoutmainmanager()
        {
            BLLManager = new Us.BLL.Extend.extbook.TB_ExtBookOutMainService();
            EntityM = new TB_ExtBookOutMain();
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "图书出库登记";
            // Read before any postback handler runs, so handlers see the posted order number.
            sBSID = txtBSID.Text.Trim();
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                base.UsToolsInitDepartmentInfo(drpSkyDID);//初始化部门信息                
                // Defaults for a new order; on the edit path EntityToForm overwrites them.
                txtBSDate.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
                txtBSUser.Text = LoginUserInfo.sUserName;
                SkyIsGoFunction(SkyRegisterModel.教材管理系统27);
                UsLoadDefault();
            }
        }

        #region 加载默认资料
        protected void UsLoadDefault()
        {
            //获取ID 传递过来的参数ID,更新操作
            string id = string.Empty;
            id = Request.QueryString["iID"] ?? "";
            if (!string.IsNullOrEmpty(id))
            {
                id = UsToolsMath_IsInt(id);
                EntityM.iID = id;
                EntityM = BLLManager.GetEntityByEntity(EntityM);
                base.EntityToForm(this.Page, EntityM);
                // The first EntityToForm selects the stored department; this call fills the
                // professional and class lists for it; the second EntityToForm then selects the
                // stored professional and class in the refilled lists.
                drpSkyDID_SelectedIndexChanged(null, null);
                base.EntityToForm(this.Page, EntityM);
                this.ViewState["sID"] = id;
                // A state of "3" hides the submit button and sets its tooltip.
                if (EntityM.sBSState == "3")
                {
                    btnSubmit.Visible = false;
                    btnSubmit.ToolTip = "已经出库单已审批完成，无需再修改";
                }
            }
            else
            {
                //新增操作，自动获取编号
                txtBSID.Text = SkyAutoIDGetSet(GV.sTB_ExtBookOutMain); //初始化内部编号
            }
            // Both the add and edit paths store the order number in ViewState for the department
            // handler.
            sBSID = txtBSID.Text;
            this.ViewState["sBSID"] = sBSID;

            sAction = Request.Params["sAction"] ?? "";
            // Compared case-insensitively; view mode disables inputs and hides submit after the
            // data is loaded.
            if (sAction.ToLower() == "viw")
            {
                base.UsToolsSetTxtDrpEnable(this.Page.Controls);
                btnSubmit.Visible = false;
            }
        }
        #endregion 加载默认资料结束

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            //防止重复提交
            UsThreading();
            if (PageAuthentication(this.Page.Controls))
            {
                string sID = string.Empty;
                string sLogInfo = "";
                int iResult = 0;
                EntityM = (TB_ExtBookOutMain)base.FormToEntity(this.Page, EntityM);

                sID = Convert.ToString(this.ViewState["sID"]);//用于判断添加还是编辑
                if (sID == "")
                {
                    sLogInfo = "添加";
                    EntityM.iID = null;
                    // New orders start with workflow and order state both "0".
                    EntityM.sWFState = "0";
                    EntityM.sBSState = "0";
                    iResult = BLLManager.AddByEntity(EntityM);
                }
                else
                {
                    sLogInfo = "修改";
                    EntityM.iID = sID;
                    iResult = BLLManager.UpdateByEntity(EntityM);
                }
                sLogInfo = sLogInfo + pDefault.sTInfo;
                if (iResult != 0)
                {
                    sLogInfo = sLogInfo + GV.sFailed; //操作失败
                }
                else
                {
                    sLogInfo = sLogInfo + GV.sSucceed; //操作成功
                }
                //扣减库存表部分，修改图书信息的库存量
                sSQL = "-- Sky.SQL.ExtBook.UpdateExtBookStock";
                // For each book whose ISBN appears in this order's lines, FunBookOutNumber(ISBN,
                // order) is subtracted from sBookAccount, with null stock counted as 0; for
                // example 50 in stock and a result of 5 leaves 45. This runs on every submit, for
                // adds and edits, whatever iResult is.
                sSQL += "\n	update TB_ExtBook set sBookAccount= isnull(sBookAccount,0)- dbo.FunBookOutNumber(sBookISBN,'{sBSID}')";
                sSQL += "\n	where sBookISBN in (select sISBN from TB_ExtBookOut where sBOID = '{sBSID}')";
                // The placeholder is replaced in both places with the order number; quotes are
                // doubled and a null number becomes an empty string.
                sSQL = sSQL.Replace("{sBSID}", (EntityM.sBSID ?? "").Replace("'", "''"));
                string SREPost = BLLManager.dbTools.ExecuteSQL(sSQL).ToString();
                // Any result other than "0" (success) marks the whole save as failed and replaces
                // the log text with the error.
                if (SREPost != "0")
                {
                    iResult = 1;
                    sLogInfo = " 出错。" + SREPost;
                }

                Log(FuncID.ExtBook, sLogInfo, EntityM);//日志操作
                // The alert shows level 1 for success and 2 for failure.
                if (iResult == 0)
                {
                    iResult = 1;
                }
                else
                {
                    iResult = 2;
                }
                base.UsToolMessageArtAlert(sLogInfo, iResult);
            }

        }
        #region 函数

        //显示部门信息
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ViewState["sBSID"] != null)
            {
                sBSID = this.ViewState["sBSID"].ToString();//传递过来的编号，决定是修改还是添加
            }
            //显示专业信息
            base.UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value.ToString());
            //显示班级信息
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }
        #endregion 函数结束
    }
}
