/*
 * Lets a user create or edit one TB_ExtCalendar record. On the first request an iID query value
 * selects the record, whose values are copied into the form, and its ID is kept in ViewState. On
 * submit the form is read back, the ViewState ID picks add or update, and the outcome is logged
 * and shown as an alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Us.FrameWork;


using Us.BLL.Extend.extcalendar;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extcalendar
{
    //行事曆_子功能_營管系統
    public partial class extcalendarmanager : BasePageV5
    {
        /// <summary>
        /// Both fields are recreated on every request, so on a postback InstclasPHY starts empty
        /// and the record's ID has to come from ViewState.
        /// </summary>
        TB_ExtCalendarService InstHSE = new TB_ExtCalendarService();
        TB_ExtCalendar InstclasPHY = new TB_ExtCalendar();

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "臺經院行事曆_子功能_營管系統";
            // The form is filled only on the first request, so a submit postback does not
            // overwrite the user's edits with stored values.
            if (!IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
            }
        }

        protected void UsLoadDefault()
        {
            string sID = string.Empty;
            sID = Request["iID"];
            if (sID != null)
            {
                sID=UsToolsMath_IsInt(sID);
                InstclasPHY.iID = sID;
                InstclasPHY = InstHSE.GetEntityByEntity(InstclasPHY);

                EntityToForm(Page, InstclasPHY);
                ViewState["EditID"] = sID;
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            if (PageAuthentication(Page.Controls))
            {
                string ID = string.Empty;
                string sTInfo = "";
                int ireturn = 0;
                InstclasPHY = (TB_ExtCalendar)FormToEntity(Page, InstclasPHY);

                // Convert.ToString gives an empty string for a missing ViewState entry, so a page
                // opened without iID takes the add path.
                ID = Convert.ToString(ViewState["EditID"]);
                if (ID == "")
                {
                    sTInfo = "新增資料";

                    InstclasPHY.iID = null;
                    ireturn = InstHSE.AddByEntity(InstclasPHY);
                }
                else
                {
                    sTInfo = "更新資料";
                    InstclasPHY.iID = ID;
                    ireturn = InstHSE.UpdateByEntity(InstclasPHY);
                }
                sTInfo = sTInfo + pDefault.sTInfo;

                // A return of zero from the add or update call is treated as success; any other
                // value counts as failure.
                if (ireturn != 0)
                {
                    sTInfo = sTInfo +"失敗"  ;
                }
                else
                {
                    sTInfo = sTInfo + "成功";
                }
                Log(FuncID.Insert,sTInfo,InstclasPHY);
                // ireturn is reused here to hold the alert type: a nonzero result maps to the
                // error style and zero maps to success.
                if (ireturn != 0)
                    ireturn = (int)EnumTool.UsToolMessageArtAlertTypes.error;
                else ireturn = (int)EnumTool.UsToolMessageArtAlertTypes.success;
                UsToolMessageArtAlert(sTInfo, ireturn);
            }
        }
 
    }
}
