/*
 * Runs an admin page that adds or edits a single TB_ExtBookOut record. On the first load, an ID in
 * the query string loads that record into the form and keeps the ID in ViewState. Without an ID,
 * the form starts empty except for an automatically produced value in txtBOID. On submit, after
 * the page check passes, the form is copied into the entity. The kept ID then decides between add
 * and update, and the outcome is logged and shown in an alert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using Us.Entity;
using Us.FrameWork;
using Us.BLL;
using Us.Entity.Extend;
using Us.BLL.Extend.extbook;

namespace LanviRen.Extend.admin.extbook
{
    public partial class extbookoutmanager : BasePageV5
    {
        #region 类属性
        /// <summary>
        /// Both are created in the constructor; apExtBookReview is replaced by the loaded entity
        /// and then refilled from the form on submit.
        /// </summary>
        TB_ExtBookOutService apBookOutService = null;
        TB_ExtBookOut apExtBookReview = null;
        #endregion




        #region 默认加载页面类构造函数
        /// <summary>
        ///在此方法中初始化创建类属性实例对象
        /// </summary>
        public extbookoutmanager()
        {
            apBookOutService = new TB_ExtBookOutService();
            apExtBookReview = new TB_ExtBookOut();
        }
        #endregion


        #region 默认加载页面方法
        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request, postbacks included, because btnSubmit_Click appends sTInfo to
            // its log text.
            pDefault.sTInfo = StringTable.StringLookup.GetString(212060);
            if (!Page.IsPostBack)
            {
                base.UsShowDefaultInfo();
                UsLoadDefault();
            }
        }
        #endregion

        #region 默认加载页面类数据
        protected void UsLoadDefault()
        {
            string sID = string.Empty;
            // A missing key becomes "" so the new-record branch runs.
            sID = Request.QueryString[StringTable.StringLookup.GetString(57604)] ?? "";
            if (!string.IsNullOrEmpty(sID))
            {
                sID = base.UsToolsMath_IsInt(sID);
                apExtBookReview.iID = sID;
                apExtBookReview = apBookOutService.GetEntityByEntity(apExtBookReview);
                base.EntityToForm(Page, apExtBookReview);
                // The ID survives the postback here; btnSubmit_Click reads it back to choose
                // update over add.
                ViewState[StringTable.StringLookup.GetString(30070)] = sID;
            }
            else
            {
                txtBOID.Text = base.SkyAutoIDGetSet(StringTable.StringLookup.GetString(212878));
            }
        }
        #endregion

        #region 单击提交按钮调用放方法
        protected void btnSubmit_Click(object sender, EventArgs e)
        {


                base.UsThreading();
            if (base.PageAuthentication(Page.Controls))
                {
                string sID = string.Empty;
                string sTInfoLog = "";

                int result = 0;

                // Form values overwrite the entity fields before saving.
                apExtBookReview = (TB_ExtBookOut)base.FormToEntity(Page, apExtBookReview);

                sID = System.Convert.ToString(ViewState[StringTable.StringLookup.GetString(30070)]);

                if (sID == "")
                {
                    sTInfoLog = StringTable.StringLookup.GetString(30080);
                    // Cleared so an added record carries no ID left over from earlier state.
                    apExtBookReview.iID = null;
                    result = apBookOutService.AddByEntity(apExtBookReview);

                }
                else
                {
                    sTInfoLog = StringTable.StringLookup.GetString(30120);
                    apExtBookReview.iID = sID;
                    result = apBookOutService.UpdateByEntity(apExtBookReview);
                }
                sTInfoLog = sTInfoLog + pDefault.sTInfo;

                if (result == 0)
                {
                    sTInfoLog = sTInfoLog + StringTable.StringLookup.GetString(30128);
                }
                else
                {
                    sTInfoLog = sTInfoLog + StringTable.StringLookup.GetString(30138);

                }

                


                
                #region     日志记录操作
                base.Log(FuncID.ExtBookOut, sTInfoLog, apExtBookReview);//记录添加修改日志
                #endregion
                // The service result becomes the alert type: 0 maps to 1, and any other value,
                // such as 5, maps to 2.
                if (result == 0)
                {
                    result = 1;
                }
                else
                {
                    result = 2;
                }

                base.UsToolMessageArtAlert(sTInfoLog, result);

                
             
            }
        }
        #endregion
    }
}
