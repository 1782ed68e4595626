/*
 * Edits one registration certificate record. It either loads the record named by the sID query
 * value into the form, or prepares a new record with an automatic sequence number, and it saves
 * the form on submit. The record ID travels from load to submit in ViewState under the Sky_ID key.
 * btnSubmit_Click uses whether that ID is present to choose between update and insert.
 */
using Us.FrameWork;
using System;
using System.Web.UI.HtmlControls;

using Us.Entity.Extend;
using Us.BLL.Extend.extjob;

namespace LanviRen.Extend.admin.extjob
{
    public partial class extregcertificatemanager : BasePageV5
    {
        TB_ExtRegCertificateService TBExtRegCertificateService = new TB_ExtRegCertificateService();
        Us.Entity.Extend.TB_ExtRegCertificate TBExtRegCertificate = new Us.Entity.Extend.TB_ExtRegCertificate();
       
        

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = eCf.Key("UsInfo_ExtRegCertificateList");

            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();

                UsToolsInitSkyProfessional(drpSkyPID, false);

                UsLoadDefault();

            }
        }

        #region 加载
        /// <summary>
        /// 加载各自的TS对象
        /// </summary>
        protected void UsLoadDefault()
        {

            string sID = string.Empty;
            sID = Page.Request.QueryString["sID"] ?? "";
            if (!string.IsNullOrEmpty(sID))
            {
                // The query value passes through UsToolsMath_IsInt before it is used as the record
                // key. The same value is stored in ViewState so the submit postback knows which
                // record to update.
                sID = UsToolsMath_IsInt(sID);
                TBExtRegCertificate.iID = sID;

                TBExtRegCertificate = TBExtRegCertificateService.GetEntityByEntity(TBExtRegCertificate);
                EntityToForm(Page, TBExtRegCertificate);
                ViewState[eCf.Key("Sky_ID")] = sID;

                // A record whose export flag equals the haveYes setting opens read-only: submit is
                // disabled and UsToolsSetTxtDrpEnable is applied to the page's controls.
                if (TBExtRegCertificate.sRCIsExport == eCf.Key("haveYes"))
                {

                    btnSubmit.Enabled = false;
                    UsToolsSetTxtDrpEnable(Page.Controls);
                }
            }
            else
            {
                // A new record gets a sequence value in txtRCSEQ from SkyAutoIDGet; SkyAutoIDSet
                // is only called after an insert succeeds.
                SkyAutoIDGet(eCf.Key("TB_ExtRegCertificate.sRCSEQ"), txtRCSEQ);
            }
        }

        #endregion

        #region 编辑
        /// <summary>
        /// 编辑自动取得编辑赋值
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            if (PageAuthentication(Page.Controls))
            {
                string sID = string.Empty;
                string sval = "";
                int iR = 0;
                // 先需实体化，否则不能传值下一层，这关乎描述的实体的灵活定义
                TBExtRegCertificate = (TB_ExtRegCertificate)FormToEntity(Page, TBExtRegCertificate); 
                // Convert.ToString turns a missing ViewState entry into an empty string, so a page
                // opened without sID takes the insert path.
                sID = Convert.ToString(ViewState[eCf.Key("Sky_ID")]);
                if (sID == "")
                {       // 新增
                    sval = eCf.Key("Message_InsertSuccess");
                    TBExtRegCertificate.iID = null;
                    iR = TBExtRegCertificateService.AddByEntity(TBExtRegCertificate);

                }
                else
                {      // 编辑
                    sval = eCf.Key("Message_UpdateSuccess");
                    TBExtRegCertificate.iID = sID;
                    iR = TBExtRegCertificateService.UpdateByEntity(TBExtRegCertificate);
                }
                sval += pDefault.sTInfo;

                if (iR == 0)
                {
                    sval += eCf.Key("UsOK");
                    if (sID == "") SkyAutoIDSet(eCf.Key("TB_ExtRegCertificate.sRCSEQ"), txtRCSEQ);
                }
                else
                {

                    sval += eCf.Key("UsError");
                }
                Log(FuncID.UpdateUserDelByID, sval, TBExtRegCertificate);

                // The service's 0-for-success result is mapped to the alert's codes. A successful
                // insert shows InsertSuccess + sTInfo + UsOK with code 1, and any failure shows
                // the UsError text with code 2.
                if (iR == 0)
                {
                    iR = 1;
                }
                else
                {
                    iR = 2;
                }
                UsToolMessageArtAlert(sval, iR);

            }
        }
        #endregion 保存
    }
}
