/*
 * Edit form for one course resource record, selected by the "m" query value on first load and
 * saved back on submit. The ID kept in ViewState decides between add and update. An update also
 * clears the application-level cache entry keyed by the resource's English name. Every save is
 * logged and shown as an alert whose code reflects the service result.
 */
using System;
using Us.Entity;
using Us.Entity.Extend;
using Us.FrameWork;
using Us.BLL.Extend.extjpcourse;

namespace LanviRen.Extend.admin.extjpcourse
{
    public partial class extresourcesmanager : LanviRen.BasePageV5
    {
        private TB_ExtResourcesService resourcesService = new TB_ExtResourcesService();
        private TB_ExtResources resources = new TB_ExtResources();
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = this.litregscript.Text;
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
            }
        }

        protected void UsLoadDefault()
        {
            string sID = string.Empty;
            // An absent "m" leaves ViewState without an ID, so the next submit adds a new record.
            sID = Request.QueryString["m"] ?? "";
            if (!string.IsNullOrEmpty(sID))
            {
                sID = UsToolsMath_IsInt(sID);
                resources.iID = sID;
                resources = resourcesService.GetEntityByEntity(resources);
                EntityToForm(Page, resources);
                this.ViewState["sID"] = sID;
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            if (PageAuthentication(Page.Controls))
            {
                string sID = string.Empty;
                string sInfo = "";
                int iReturn = 0;
                // Convert.ToString on a missing ViewState value yields "", which signals an add.
                // Reading it before FormToEntity does not matter, because iID is set afterwards.
                sID = Convert.ToString(ViewState["sID"]);
                resources = (TB_ExtResources)FormToEntity(Page, resources);
                if (sID == "")
                {
                    sInfo = "添加";
                    resources.iID = null;
                    iReturn = resourcesService.AddByEntity(resources);
                }
                else
                {
                    sInfo = "修改";
                    resources.iID = sID;
                    // After the update, the Application entry "SysExtResources_" plus sREnglish,
                    // taken from the submitted form, is set to null whether or not the update
                    // returned 0.
                    iReturn = resourcesService.UpdateByEntity(resources);
                    //移程序缓存
                    Application["SysExtResources_" + resources.sREnglish] = null;
                }
                sInfo = sInfo + pDefault.sTInfo;
                if (iReturn == 0)
                {
                    sInfo = sInfo + "成功!";
                }
                else
                {
                    sInfo = sInfo + "失败!";
                }
                Log(FuncID.课程资源管理, sInfo, resources);
                // A service result of 0 becomes alert code 1, and any other result becomes 2.
                if (iReturn == 0)
                {
                    iReturn = 1;
                }
                else
                {
                    iReturn = 2;
                }
                UsToolMessageArtAlert(sInfo, iReturn);
            }
        }
    }
}
