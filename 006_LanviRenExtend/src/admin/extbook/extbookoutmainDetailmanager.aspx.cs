/*
 * Adds or edits one book line of an outbound order. On first load the order number from the sBSID
 * request parameter goes into txtBSID. When the query string has iID, the stored row is loaded
 * into the form, and the number of TB_ExtBook rows sharing its ISBN is shown in txtACount. On
 * submit, the form is read back into EntityM and ViewState["sID"] decides between insert and
 * update. The outcome is then logged and shown in an alert.
 */
using System;
using Us.FrameWork;
using Us.Entity.Extend;
using Us.BLL.Extend.extbook;
using Us.FrameWork.WebTools;
namespace LanviRen.Extend.admin.extbook
{
    /// <summary>
    /// 页面功能 extbookoutmaindetaillmanager 页面 增加或编辑 －模块 extbook
    /// 页面文件 extbook/extbookoutmaindetaillmanager.aspx
    /// </summary>	
    public partial class extbookoutmaindetaillmanager : BasePageV5
    {
        #region 函数定义
        /// <summary>
        /// Shared by load and submit; replaced by the row read from the service on load and by the
        /// form values on submit.
        /// </summary>
        Us.Entity.Extend.TB_ExtBookOut EntityM;
        Us.BLL.Extend.extbook.TB_ExtBookOutService BLLManager;

        #endregion
        #region 初始化
        public extbookoutmaindetaillmanager()
        {
            BLLManager = new Us.BLL.Extend.extbook.TB_ExtBookOutService();
            EntityM = new TB_ExtBookOut();

        }
        #endregion

        #region 模板函数
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "图书出库明细";
            // The parent order number; empty when the parameter is absent.
            string sBOID = Request.Params["sBSID"] ?? "";
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                txtBSID.Text = sBOID;
                this.ViewState["sBSID"] = sBOID;
                UsLoadDefault();
                // These boxes only display values filled from the loaded row or the ISBN count, so
                // users cannot type into them.
                UsToolsSetTxtReadOnly(txtBName);
                UsToolsSetTxtReadOnly(txtBookPrice);
                UsToolsSetTxtReadOnly(txtBookAuthor);
                UsToolsSetTxtReadOnly(txtBookALLPrice);
                UsToolsSetTxtReadOnly(txtACount);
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
                // The returned row replaces EntityM, so the sOutState check and the ISBN query
                // below use stored values.
                EntityM = BLLManager.GetEntityByEntity(EntityM);
                base.EntityToForm(this.Page, EntityM);
                // A stored sOutState of "0" hides the submit button, so such a line can be viewed
                // but not saved from this page.
                if (EntityM.sOutState == "0")
                {
                    btnSubmit.Visible = false;
                }

                // Single quotes in the ISBN are doubled so the value stays inside the SQL string
                // literal; a null ISBN counts rows with an empty ISBN.
                sSQL = "select count(iID) from TB_ExtBook where sBookISBN='" + (EntityM.sISBN ?? "").Replace("'", "''") + "'";
                string SREPOST = BLLManager.res.ExecuteSQLScalar(sSQL);
                // An empty scalar result is shown as 0.
                if (string.IsNullOrEmpty(SREPOST))
                {
                    SREPOST = "0";
                }
                txtACount.Text = SREPOST;
                // Set only on the edit path, so a new line reaches submit with an empty sID and is
                // inserted.
                this.ViewState["sID"] = id;

            }
        }
        #endregion 加载默认资料结束

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            //防止重复提交
            UsThreading();
            // When PageAuthentication returns false, nothing is saved, logged or shown.
            if (PageAuthentication(this.Page.Controls))
            {
                string sID = string.Empty;
                string sLogInfo = "";
                int iResult = 0;
                EntityM = (TB_ExtBookOut)base.FormToEntity(this.Page, EntityM);
                // Every save forces both fields to "3", overwriting whatever the form or the
                // stored row held.
                EntityM.sOutType = "3";
                EntityM.sOutState = "3";

                sID = Convert.ToString(this.ViewState["sID"]);//用于判断添加还是编辑
                if (sID == "")
                {
                    sLogInfo = "添加";
                    EntityM.iID = null;
                    // New lines get "0" for sSDDetail and iBSDID and a fresh sBOID from the
                    // GV.sTB_ExtBookOut sequence.
                    EntityM.sSDDetail = "0";
                    EntityM.sBOID = SkyAutoIDGetSet(GV.sTB_ExtBookOut);
                    EntityM.iBSDID = "0";
                    iResult = BLLManager.AddByEntity(EntityM);
                }
                else
                {
                    sLogInfo = "修改";
                    EntityM.iID = sID;
                    iResult = BLLManager.UpdateByEntity(EntityM);
                }
                sLogInfo = sLogInfo + pDefault.sTInfo;
                // The service returns 0 on success; any other value is logged as a failure.
                if (iResult != 0)
                {
                    sLogInfo = sLogInfo + GV.sFailed; //操作失败
                }
                else
                {
                    sLogInfo = sLogInfo + GV.sSucceed; //操作成功
                }
                Log(FuncID.ExtBook, sLogInfo, EntityM);//日志操作
                // The alert level is 1 when the row was saved (0) and 2 otherwise.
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
        #endregion

    }
}
