/*
 * User control that shows one registration read-only: assigning sID loads the record with that
 * iID, prepares the controls through wPage, marks text boxes and dropdowns read-only and fills
 * them.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Us.Entity;
using LanviRen;
using Us.FrameWork;
namespace LanviRen.Extend.admin.extreg
{
    public partial class extstudentregistrationinfo : UserControlBasePageV5
    {
        public string sPageID;
        Us.BLL.Extend.extreg.TB_ExtStudentRegistrationService wPage_Object;
        Us.Entity.Extend.TB_ExtStudentRegistration wPage_entity;
        public extstudentregistrationinfo()
        {
            sPageID = "1";
            wPage_Object = new Us.BLL.Extend.extreg.TB_ExtStudentRegistrationService();
            wPage_entity = new Us.Entity.Extend.TB_ExtStudentRegistration();
        }
        
    
        protected void Page_Load(object sender, EventArgs e)
        {
         
        }

        /// <summary>
        /// Setting sID is what triggers the load; reading it always returns an empty string, not
        /// the last value set.
        /// </summary>
        public string sID {
            get { return "";}
            set { UsLoadDefault(value);}
        }
        
       protected void UsLoadDefault(string id)
        {
           
            sPageID =  id;

            // A null ID skips loading and leaves sPageID null; the constructor's "1" is
            // overwritten on every set.
            if (sPageID != null)
            {
                wPage_entity.iID = sPageID;
                wPage_entity = wPage_Object.GetEntityByEntity(wPage_entity);

                // Option setup and read-only marking run before EntityToForm, so values are
                // written into controls that are already prepared.
                wPage.GetOptionList(Controls);
                wPage.UsToolsSetTxtDrpReadOnly(Controls);
                wPage.EntityToForm(Controls, wPage_entity);
            }
        }
       
    }
}
