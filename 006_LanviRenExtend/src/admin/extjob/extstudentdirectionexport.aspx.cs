/*
 * Looks up one student direction record by the number passed in the request and exports it as a
 * Word document through UsWordApp. The form is filled from the record before the export. A request
 * without that number ends the response at once.
 */
using System;

using Us.Entity.Extend;
using Us.FrameWork;
using Us.BLL.Extend.extjob;

namespace LanviRen.Extend.admin.extjob
{
    public class extstudentdirectionexport : BasePageV5
    {
        TB_ExtStudentDirectionService TBExtStudentDirectionService = new TB_ExtStudentDirectionService();
        Us.Entity.Extend.TB_ExtStudentDirection TBExtStudentDirection = new Us.Entity.Extend.TB_ExtStudentDirection();

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = eCf.Key("UsInfo_ExtStudentDirection_Export");
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
            }
        }

        #region 加载
        protected void UsLoadDefault()
        {
            string sID = string.Empty;
            // The request parameter name comes from the UsRequest_sDNumber configuration key, not
            // from a fixed literal.
            sID = Page.Request[eCf.Key("UsRequest_sDNumber")];
            if (!string.IsNullOrEmpty(sID))
            {
                sID = UsToolsBadCharSQL(sID);
                TBExtStudentDirection.sDNumber = sID;
                TBExtStudentDirection = TBExtStudentDirectionService.GetEntityByEntityDNumber(TBExtStudentDirection);
                EntityToForm(Page, TBExtStudentDirection);
                ViewState[eCf.Key("Sky_ID")] = sID;
                
                UsWordApp w = new UsWordApp();
                string sGType = Page.Request.Params[eCf.Key("sGType")] ?? "stu"; //判断请求页面是stu 还是 emp
                string reqUrl = System.Web.HttpContext.Current.Request.Url.ToString();
                reqUrl = reqUrl.Replace(eCf.Key("UsRequestOfUrl_extstudentdirectionexport"), "");
                //求得上级目录
                reqUrl = reqUrl.Substring(0, reqUrl.IndexOf(eCf.Key("UsSlashF")));
                reqUrl = eCf.Key("UsRequestOfUrl_extstudentdirectionexport") + reqUrl;
                // The URL handed to the Word export is the application setting named by the
                // UsIPList key.
                reqUrl = Us.FrameWork.UsConfig.UsAppSettingsGet(eCf.Key("UsIPList"));
                // The entity is passed by reference, so ExportWordStudentDirection can replace the
                // loaded record.
                w.ExportWordStudentDirection(ref TBExtStudentDirection, false, sGType, reqUrl);

            }
            else Response.End();
        }
        #endregion

    }
}
