/*
 * On first load, fills the repeater with one page, ten rows, of the logged-in user's exam
 * collection records of type "1", with the page taken from the iPage request parameter.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extexam;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.vip.exam
{
    public class examcollectionlist : BasePageV5
    {
        public string sPage = "1";
        public string sPageAll = "1";
        public string status = "";
        private TB_ExtExamCollectionService collectionService = new TB_ExtExamCollectionService();
        private TB_ExtExamCollection collectionEntity = new TB_ExtExamCollection();
        protected examusertop examusertop;
        protected Repeater rptInfo;
        protected examuserfoot examuserfoot;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            // A missing iPage becomes "1". The value then goes through UsToolsMath_IsInt, because
            // Convert.ToInt32 below throws on a string that is not an integer.
            sPage = Request.Params["iPage"] ?? "1";
            status = Request.Params["status"] ?? "";
            sPage = UsToolsMath_IsInt(sPage);
            status = UsToolsBadCharSQL(status);

            collectionEntity.sEppUserID = LoginUserInfoRoleIDUserID();
            collectionEntity.sEECType = "1";


            PaginationPage page = new PaginationPage();
            page.iPageIndex = Convert.ToInt32(sPage);
            page.iPageSize = 10;
            // The repeater is bound only when the service returns 0. Otherwise it stays unbound
            // and sPageAll keeps "1". sPageAll holds the total record count, not a page count.
            int iret = collectionService.GetListFront(collectionEntity, ref page);
            if (iret == 0)
            {
                this.rptInfo.DataSource = page.dt;
                sPageAll = page.iRecordCount.ToString();
                this.rptInfo.DataBind();
            }
        }
    }
}
