/*
 * Shows and saves a student's area change request, one record of TB_ExtChangeArea tied to the flow
 * id in sFlowID. On first load the origin and department lists are filled, inputs are made
 * read-only, and UsLoadDefault fills the form from one of two sources: a stored record picked by
 * the ID query value, or the student found by the typed user id. The search button reruns that
 * load. The ID of a loaded record is kept in view state under NewInfo. btnSubmit_Click reads it to
 * choose between adding a record and updating that one, then logs the outcome and returns to this
 * page with the record's ID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.FrameWork.WebTools;
using Us.FrameWork;
using Us.Entity.Extend.GX;

namespace LanviRen.Extend.admin.extgx
{
    public class extstudentchangemanager : BasePageV5
    {
        #region 定义变量
        private Us.BLL.Extend.extgx.TB_ExtChangeAreaService TB_ExtChangeAreaService = new Us.BLL.Extend.extgx.TB_ExtChangeAreaService();
        /// <summary>
        /// Working entity. UsLoadDefault and btnSubmit_Click replace it with the object returned by
        /// the service or by form mapping, so it holds the record last loaded or submitted in this
        /// request.
        /// </summary>
        private Us.Entity.Extend.GX.TB_ExtChangeArea TB_ExtChangeArea = new Us.Entity.Extend.GX.TB_ExtChangeArea();
        /// <summary>
        /// Written into sFLowID on every add and edit, and passed back in the redirect URL.
        /// </summary>
        public string sFlowID = "TB_ExtChangeArea_Activity1";//地区变更流程
        #endregion

        #region 页面控件
        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected TextBox txtUserID;
        protected Button btnSearch;
        protected TextBox txtUserName;
        protected TextBox txtSDate;
        protected TextBox txtSkyAName;
        protected Image imaSpic;
        protected TextBox txtSkyDName;
        protected TextBox txtSkyPName;
        protected TextBox txtSkyCName;
        protected TextBox txtSPTel;
        protected TextBox txtSSexName;
        protected TextBox txtSAge;
        protected TextBox txtSInd;
        protected DropDownList drpCAType;
        protected DropDownList drpSShengyuandi;
        protected DropDownList DepartmentDropDown;
        protected DropDownList drpSkyPID;
        protected DropDownList ClassDropDown;
        protected TextBox txtSkyAddr;
        protected TextBox txtSkyNote;
        protected Button btnSubmit;
        protected Button btnExit;
        #endregion

        #region Page_load事件
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = Resources.RStuChangeManager.sTInfo;
            if (!Page.IsPostBack)
            {
                UsToolsInitSShengyuandi(drpSShengyuandi, true);//初始化生源地

                UsToolsInitDepartmentInfo(DepartmentDropDown); // 初始化系别

                UsShowDefaultInfo();//初始化默认学院等级等

                // Runs before UsLoadDefault, so fields are read-only for both new and stored
                // records; the audit case adds further locks afterward.
                UsToolsSetTxtDrpReadOnly(Page.Controls);

                // Removing the maxlength attribute drops the browser's length limit on the note
                // box.
                txtSkyNote.Attributes.Remove("maxlength");
                //加载默认操作信息                
                UsLoadDefault();
            }
        }
        #endregion

        #region 系别联动专业、班级
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fills the professional and class lists from the selected department's value.
            // UsLoadDefault calls this with null arguments, which works because neither argument
            // is read.
            UsToolsInitProfessional(drpSkyPID, DepartmentDropDown.SelectedItem.Value.ToString());
            UsToolsInitClassByDeptID(ClassDropDown, DepartmentDropDown.SelectedItem.Value);
        }
        #endregion

        #region UsLoadDefault加载默认操作信息
        protected void UsLoadDefault()
        {
            string sUserID = txtUserID.Text.Trim();
            string sID;
            // A missing ID parameter becomes an empty string, so the stored-record branch is
            // skipped.
            sID = Request.Params["ID"] == null ? "" : Request.Params["ID"].ToString();

            if (!string.IsNullOrEmpty(sID))
            {
                TB_ExtChangeArea.iID = sID;
                TB_ExtChangeArea = TB_ExtChangeAreaService.GetEntityByEntity(TB_ExtChangeArea);
                // The entity is mapped twice around the department handler. The first pass selects
                // the department, the handler then fills the professional and class lists for it,
                // and the second pass can select values in those now-filled lists.
                EntityToForm(Page, TB_ExtChangeArea);
                drpSkyDID_SelectedIndexChanged(null, null);
                EntityToForm(Page, TB_ExtChangeArea);
                imaSpic.ImageUrl = TB_ExtChangeArea.sSPic;
                UsToolsDrpSetDefaultValue(drpSShengyuandi, TB_ExtChangeArea.sSkyAID);
                // Remembering the ID makes a later submit update this record instead of adding a
                // new one.
                this.ViewState["NewInfo"] = sID;
            }
            else if (!string.IsNullOrEmpty(sUserID))
            {
                TB_ExtChangeArea.sUserID = sUserID;
                DataTable dt = new DataTable();
                // Besides the entity, the query result comes back through dt; its first row
                // supplies the personal details and photo below.
                TB_ExtChangeArea = TB_ExtChangeAreaService.GetEntityByEntitySQL(TB_ExtChangeArea, ref dt);
                EntityToForm(Page, TB_ExtChangeArea);
                drpSkyDID_SelectedIndexChanged(null, null);
                EntityToForm(Page, TB_ExtChangeArea);
                // A lookup by user id starts a new request, so its date defaults to today in
                // year-month-day form.
                txtSDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
                if (dt.Rows.Count > 0)
                {
                    DataRow dtr=dt.Rows[0];
                    // UsToolsIsDBNull turns database column values into text for the boxes; the
                    // area name box is filled from the sSkyAID column.
                    txtSkyAName.Text = TB_ExtChangeAreaService.res.UsToolsIsDBNull(dtr["sSkyAID"]);
                    txtSPTel.Text = TB_ExtChangeAreaService.res.UsToolsIsDBNull(dtr["sTel"]);
                    txtSSexName.Text = TB_ExtChangeAreaService.res.UsToolsIsDBNull(dtr["sSex"]);
                    txtSAge.Text = TB_ExtChangeAreaService.res.UsToolsIsDBNull(dtr["age"]);
                    txtSInd.Text = TB_ExtChangeAreaService.res.UsToolsIsDBNull(dtr["sIDENTITY"]);
                    imaSpic.ImageUrl = TB_ExtChangeAreaService.res.UsToolsIsDBNull(dtr["sSpic"]);
                    UsToolsDrpSetDefaultValue(drpSShengyuandi, TB_ExtChangeAreaService.res.UsToolsIsDBNull(dtr["scbyd"]));//初始化生源地

                }
            }


            string sType;
            sType = Request.Params["TYPE"] == null ? "" : Request.Params["TYPE"].ToString();
            // A TYPE value of audit, matched case-insensitively, opens the page for viewing only:
            // submit is hidden and every drop-down is disabled.
            if (sType.ToLower() == "audit")
            {
                UsToolsSetTxtDrpReadOnly(Page.Controls);
                btnSubmit.Visible = false;
                DepartmentDropDown.Enabled= false;
                drpSkyPID.Enabled= false;
                ClassDropDown.Enabled= false;
                drpCAType.Enabled= false;
                drpSShengyuandi.Enabled=false;
            }
        }
        #endregion

        #region  btnSubmit_Click点击按钮事件
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            //判断页面权限
            if (PageAuthentication(Page.Controls))
            {
                string sOldInfo = string.Empty; //获取隐藏域值   
                string sLog;
                int iResult = 0;

                //将表单数据填充到对象中
                TB_ExtChangeArea = (Us.Entity.Extend.GX.TB_ExtChangeArea)FormToEntity(Page, TB_ExtChangeArea);
                // The origin value and the current photo URL are set by hand after the form
                // mapping.
                TB_ExtChangeArea.sSkyAID = drpSShengyuandi.SelectedItem.Value;
                TB_ExtChangeArea.sSPic = imaSpic.ImageUrl.ToString();
                sOldInfo = Convert.ToString(this.ViewState["NewInfo"]);
                // Convert.ToString turns a missing view state entry into an empty string, which
                // selects the add branch.
                if (sOldInfo == "")//判断所选项数据仓库中是否存在数据
                {
                    //写入日志描述
                    sLog = Resources.RBaseCommon.AddOperation;
                    //添加对象值
                    TB_ExtChangeArea.iID = null;
                    // New requests start in the not-submitted workflow state, with a null id so
                    // the insert assigns one.
                    TB_ExtChangeArea.sWFState = Resources.RBaseCommon.NotSubmit;
                    TB_ExtChangeArea.sFLowID = sFlowID;
                    //执行添加
                    iResult = TB_ExtChangeAreaService.AddByEntity(TB_ExtChangeArea);
                    //创建SQL
                    sSQL = "SELECT iID FROM dbo." + TB_ExtChangeArea.GetType().Name + " WHERE iID=@@IDENTITY";
                    //执行SQL获取ID
                    object iIDResult = new object();
                    // Reads back the row just inserted by its identity value, so the redirect URL
                    // can carry the new record's ID.
                    TB_ExtChangeAreaService.dbTools.ExecuteSQL(sSQL, ref iIDResult);
                    TB_ExtChangeArea.iID = iIDResult.ToString();

                }
                else
                {
                    //写入日志描述
                    sLog = Resources.RBaseCommon.EditOperation;
                    TB_ExtChangeArea.iID = sOldInfo;
                    TB_ExtChangeArea.sFLowID = sFlowID;
                    //执行修改
                    iResult = TB_ExtChangeAreaService.UpdateByEntity(TB_ExtChangeArea);
                }
                sLog += pDefault.sTInfo;

                // A zero result from the service counts as success.
                if (iResult == 0)
                {
                    sLog += Resources.RBaseCommon.AddSuccess;
                }
                else
                {
                    sLog += Resources.RBaseCommon.AddFail;
                }
                sLog += Resources.RBaseCommon.OperationRecord;
                Log(FuncID.btnSubmit, sLog, TB_ExtChangeArea);
                //提示并跳到列表页面
                string sURL = "extstudentchangemanager.aspx?ID=" + TB_ExtChangeArea.iID + "&TYPE=edit&flowid=" + TB_ExtChangeArea.sFLowID +
                    "&sUserName=" + TB_ExtChangeArea.sUserName + ""; //设定跳转URL，并将ID带回
                // Maps the service result to the alert kind: 0 becomes 1 for success, and any
                // other value becomes 2.
                if (iResult == 0)
                {
                    iResult = 1;
                }
                else
                {
                    iResult = 2;
                }
                // Shows the log text as an alert and then goes to sURL, so after saving, the page
                // reopens in edit mode on this record.
                UsToolMessageArtAlert(sLog, iResult, sURL);
            }
        }
        #endregion

        #region 查询
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            UsLoadDefault();
        }
        #endregion
    }
}
