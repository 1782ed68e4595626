/*
 * Shows one area-change record read-only inside a user control. Nothing loads in Page_Load;
 * loading starts only when a caller assigns ChangeId. UsLoadDefault fetches the record and lets
 * the host page make the inputs read-only, fill option lists and copy the entity onto the form. It
 * then sets the text boxes from the entity and fills the second set of name boxes from the first
 * row of GetDataList.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend;
using Us.BLL.Extend.extgx;
using Us.Entity.Extend.GX;

namespace LanviRen.Extend.admin.extgx
{
    /// <summary>
    /// 信息
    /// </summary>
    public partial class extstudentchangeinfo : UserControlBasePageV5
    {
        public string sPageID = "0";//主键

        #region New 实体
        private TB_ExtChangeAreaService objService = new TB_ExtChangeAreaService();
        private TB_ExtChangeArea objEntity = new TB_ExtChangeArea();
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Assigning this property runs UsLoadDefault with the value, while reading it always
        /// returns an empty string.
        /// </summary>
        public string ChangeId
        {
            set { UsLoadDefault(value); }
            get { return ""; }
        }

        /// <summary>
        /// 初始化函数
        /// </summary>
        protected void UsLoadDefault(string id)
        {
            sPageID = id;
            
            if (sPageID != null)
            {
                objEntity.iID = sPageID;
                objEntity = objService.GetEntityByEntity(objEntity);
                wPage.UsToolsSetTxtDrpReadOnly(Controls);
                wPage.GetOptionList(Controls);
                // EntityToForm works on the whole Page, and the lines below then set this
                // control's boxes directly from the entity.
                wPage.EntityToForm(Page, objEntity);
                txtUserID.Text = objEntity.sUserID;
                txtUserName.Text = objEntity.sUserName;
                txtSkyDName.Text = objEntity.sSkyDName;
                txtSkyPName.Text = objEntity.sSkyPName;
                txtSkyCName.Text = objEntity.sSkyCName;
                txtSkyAName.Text = objEntity.sSkyAName;
                txtSQDate.Text = objEntity.sSDate;
                txtSPTel.Text = objEntity.sSPTel;
                txtSSexName.Text = objEntity.sSSexName;
                txtSInd.Text = objEntity.sSInd;
                txtSAge.Text = objEntity.sSage;
              
               
                wPage.UsToolsDrpSetDefaultValue(drpCAType, objEntity.sCAType);
                var dt = new System.Data.DataTable();
                dt = objService.GetDataList(objEntity.iID);
                // With no rows, the four boxes ending in "1" keep their previous text. Each column
                // is passed through UsToolsIsDBNull, and the area box reads the column
                // "sSkyAName1".
                if (dt.Rows.Count > 0)
                {
                    var o = dt.Rows[0];
                    txtSkyDName1.Text = objService.dbTools.UsToolsIsDBNull(o["sSkyDName"]);
                    txtSkyPName1.Text = objService.dbTools.UsToolsIsDBNull(o["sSkyPName"]);
                    txtSkyCName1.Text = objService.dbTools.UsToolsIsDBNull(o["sSkyCName"]);
                    txtSkyAName1.Text = objService.dbTools.UsToolsIsDBNull(o["sSkyAName1"]);
                }
     

            }
        }

    }
}
