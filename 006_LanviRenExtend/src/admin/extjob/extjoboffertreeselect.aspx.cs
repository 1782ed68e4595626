/*
 * Builds a job offer selection tree for a picker page. On first load, getUserInfo reads the query
 * values and stores "para" in Para, with "正在招聘" as the default. It asks the service for tree
 * markup for the given company ID, hooks the submit button to a client-side check and clears
 * SelectHTML.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extjob;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extjob
{
    public class extjoboffertreeselect : BasePageV5
    {
        public string TreeHTML = "";
        public string SelectHTML = "";
        public string Para = "正在招聘";

        protected Literal litScript;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected Button btnSubmit;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                getUserInfo();
            }
        }

        protected void getUserInfo()
        {
            string para = Request.Params["para"] ?? "正在招聘";

            this.Para = para;

            string type = Request.Params["type"] ?? "";

            #region 获得树结构
            TB_ExtJobOffersService bllTreeJSon = new TB_ExtJobOffersService();

            TB_ExtJobOffers modelTreeJSon = new TB_ExtJobOffers();

            string cid = Request.Params["cid"] ?? "";

            string checkbox = Request.Params["checkbox"] ?? "";

            // An absent cid is passed as an empty string.
            this.TreeHTML = bllTreeJSon.GetUserJobOffersJSSelect(cid);
            #endregion

            #region 页面按钮授权
            // The button's postback goes ahead only when the client function beforesubmit returns
            // true; a false return cancels the click.
            this.btnSubmit.Attributes.Add("onclick", "return beforesubmit()");
            #endregion

            #region 选中值处理
            this.SelectHTML = "";
            #endregion
        }
    }
}
