/*
 * Answers the drag-sort AJAX call for navigation entries. When JsHTTP_REFERERSrc passes and
 * sAction is "TB_ExtJPCourseNavigation", the posted order is saved through AjaxSave and its reply
 * is written back. When the check fails, an empty reply is written.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using Us.Entity;
using Us.FrameWork;
using System.Web.UI.Adapters;
using Us.Entity.Extend;
using Us.BLL.Extend.extjpcourse;

namespace LanviRen.Extend.admin.extjpcourse
{
    public partial class extjpcoursenavigationajax : BasePageV5
    {

        public string TreeHTML = "";

        TB_ExtJPCourseNavigationService mybll = new TB_ExtJPCourseNavigationService();
        TB_ExtJPCourseNavigation myentity = new TB_ExtJPCourseNavigation(); 
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                GetAjax();
            }
        }


        protected void GetAjax()
        {
            string sAction = "";
            if (JsHTTP_REFERERSrc())
            {
                sAction = Request.Params["sAction"] ?? "";

                if (sAction == "TB_ExtJPCourseNavigation")
                {
                    TB_ExtJPCourseNavigation();
                }
            }
            else
            {
                WriteInfo("");
            }

        }
        public void TB_ExtJPCourseNavigation()
        {
            string sReturn = "";
            string sCType = Request.Params["sCType"] ?? "";
            string sDragID = Request.Params["sDragID"] ?? "";

            // Leading and trailing commas are stripped, so "3,5,7," becomes "3,5,7". If either
            // value is empty after that, nothing is saved, logged or written.
            sDragID = sDragID.Trim(",".ToCharArray());
            sCType = sCType.Trim(",".ToCharArray());
            if (sDragID != "" && sCType != "")
            {
                sReturn = mybll.AjaxSave(sDragID, sCType);

                base.Log(FuncID.ExtJPCourse, OprType.Modify, "菜品栏目排序", @"菜品栏目类型ID值：" + sCType);
                base.WriteInfo(sReturn);
            }
        }
    }
}
