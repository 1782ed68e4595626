/*
 * Edits a single purchase order detail row. On first load it places the order number from the
 * request in txtBPID and loads the row named by iId, if one is given. It hides submit when that
 * row's status is not "0", and makes the name, price, author and total boxes read-only. On submit
 * the form is mapped onto the entity and inserted or updated depending on ViewState "iID", then
 * logged, and an alert is shown.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Security.Cryptography;
using Us.Entity.Extend;

using Us.BLL.Extend.extbook;
using Us.FrameWork;


namespace LanviRen.Extend.admin.extbook
{
    public partial class extbookpurchasedetailmanager : BasePageV5
    {
        #region 变量定义
        
        private TB_ExtBookPurchaseDetailService BLLTB_ExtBookPurchaseDetail = new TB_ExtBookPurchaseDetailService(); 
        private TB_ExtBookPurchaseDetail entity = new TB_ExtBookPurchaseDetail();       
        #endregion 变量定义
        
        #region Page_Load  
        protected void Page_Load(object sender, EventArgs e)
        {   
            #region 设置通用变量 
            pDefault.sTInfo = "进货单";            
            #endregion 设置通用变量

            #region 获取其他变量
            // Request.Params searches the query string, form fields, cookies and server variables.
            string sBPID = Request.Params["sBPID"] ?? "";
            #endregion 获取其他变量

            if (!Page.IsPostBack)
            {                
                #region 显示通用信息
                UsShowDefaultInfo();
                #endregion 显示通用信息   
    
                // Set before UsLoadDefault, so any value that EntityToForm writes into the form
                // comes afterwards.
                txtBPID.Text = sBPID;

                UsLoadDefault();

                // Read-only boxes still keep their values in the form, so FormToEntity can map
                // them on submit.
                UsToolsSetTxtReadOnly(txtBName);
                UsToolsSetTxtReadOnly(txtBookPrice);
                UsToolsSetTxtReadOnly(txtBookAuthor);
                UsToolsSetTxtReadOnly(txtBookALLPrice);
                
            }
        }

        #endregion Page_Load

        #region UsLoadDefault 加载默认数据
        protected void UsLoadDefault()
        {
            string iId = string.Empty;
            iId = Request.QueryString["iId"] ?? "";
            if (!string.IsNullOrEmpty(iId))
            {
                iId = UsToolsMath_IsInt(iId);

                entity.iID = iId;
                entity = BLLTB_ExtBookPurchaseDetail.GetEntityByEntity(entity);
                EntityToForm(Page, entity);
                // A stored id switches every later submit to an update.
                this.ViewState["iID"] = iId;

                // The comparison is on text; any status other than "0", including null, hides the
                // submit button.
                if (entity.sSDDetail != "0")
                {
                    btnSubmit.Visible = false;
                }
            }
        }
        #endregion 加载默认数据

        #region Button & LinkButton btnSubmit_Click
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();

            if (PageAuthentication(Page.Controls))
            {
                #region 新增编辑前
                string sID = string.Empty;
                string sLog = "";
                int intRes = 0;
                // FormToEntity writes onto the existing entity instance, so loaded fields missing
                // from the form keep their values.
                entity = (TB_ExtBookPurchaseDetail)FormToEntity(Page, entity);//表单变对象赋值
                sID = Convert.ToString(this.ViewState["iID"]);



                // A missing ViewState entry converts to "", so a page opened without iId always
                // inserts.
                if (sID == "")
                {
                    sLog = "新增";
                    entity.iID = null;
                    intRes = BLLTB_ExtBookPurchaseDetail.AddByEntity(entity);
                }
                else
                {
                    sLog = "编辑";
                    entity.iID = sID;
                    intRes = BLLTB_ExtBookPurchaseDetail.UpdateByEntity(entity);
                }
                sLog += pDefault.sTInfo;

                // A return of 0 from the service means success here.
                if (intRes == 0)
                {
                    sLog += "成功";
                }
                else
                {
                    sLog += "失败";
                }

                Log(FuncID.InStock, sLog, entity);
                // The return code is remapped for the alert: 1 for success and 2 for failure.
                if (intRes == 0)
                {
                    intRes = 1;
                }
                else
                {
                    intRes = 2;
                }
                UsToolMessageArtAlert(sLog, intRes);                
                #endregion 新增编辑后                
              
            }
        }

        #endregion Button & btnSubmit_Click        
    }
}
