/*
 * Lists extension student pay records for one pay batch and lets staff search, page, export,
 * delete and change their state. Page_Load sets the page defaults on every request. On the first
 * request it also locks the user-ID filter to the signed-in user unless the role is "100000",
 * fills the department and term lists, stores the batch ID from the request in ViewState, and
 * binds the list. BindRepeater turns the filter controls into an entity, fetches one page through
 * GetListStudentSalary and binds it; search, paging and deletion all end there. SaveData marks the
 * checked rows of the stored batch with state '05', and btnNext_Click sets one record to '01'.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.FrameWork;
using Us.BLL;
using Us.BLL.Extend.extpay;
using Us.Entity;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extpay
{
    public class extstudentpaystudentsearchsumlist :BasePageV5
    {
        /// <summary>
        /// One service and one entity per request; the entity carries the search filters in
        /// BindRepeater and the record being changed in btnNext_Click and SaveData.
        /// </summary>
        TB_ExtStudentPayService SkyBLL = new TB_ExtStudentPayService();
        TB_ExtStudentPay SkyEntity = new TB_ExtStudentPay();

        string SkyID = "";
        /// <summary>
        /// Public and filled by SaveData with the batch ID it just updated.
        /// </summary>
        public string sSPID = "";

        protected HtmlForm Form1;
        protected DropDownList drpSkyDID;
        protected DropDownList drpSkyCID;
        protected DropDownList drpSkyTID;
        protected TextBox txtUserID;
        protected TextBox txtUserName;
        protected TextBox txtSPName;
        protected TextBox txtSInd;
        protected DropDownList drpSPState1;
        protected DropDownList drpISExempt;
        protected TextBox txtBeginDate;
        protected TextBox txtEndDate;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBExcel;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = Const.PageSizeListBy10;
            pDefault.sTInfo = "列表";
            pDefault.sAddUrl = Const.UrlTeaMain;
            // Titles and field names are pipe-separated and paired by position, 14 of each, so an
            // added column needs an entry in both strings.
            pDefault.sExcelTitle = "驗證編號|授課編號|授課學院|授課班級|授課教師|教師工號|扣課原因|扣課描述|扣課類型|是否免除|扣課涉及課時數|扣課條目數|課時單價|實扣金額";
            pDefault.sExcelValue = "SPID|SCID|SkyYIDN|SkyCIDN|UserName|SUserID|SPTypeCName|SPState|SPTypeTName|ISExemptN|DWorkTime|ISpNum|SPUnitPrice|ISpActNum";

            pDefault.sTName = SkyEntity.GetType().Name;

            // Edit reuses the add URL.
            pDefault.sEditUrl = pDefault.sAddUrl;

            // Only the first request initialises the controls; on postbacks they keep their posted
            // values.
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();

                txtUserID.Text = LoginUserInfo.sUserID;

                txtUserID.Enabled = false;
                // Role "100000" gets an empty, editable user-ID box so it can search across users.
                if (LoginUserInfo.sRoleID == "100000")
                {
                    txtUserID.Text = "";
                    txtUserID.Enabled = true;
                }

                UsToolsInitDepartmentInfo(drpSkyDID);
                UsToolsInitTermInfoSelect(drpSkyTID);
                // Preselects the last department in the list.
                drpSkyDID.SelectedIndex = drpSkyDID.Items.Count - 1;
                drpSkyDID.Enabled = true;

                UsLoadDefault();

                BindRepeater(); 
            }
        }

        protected void UsLoadDefault()
        {
            // the pay batch the list is opened for (as BindRepeater reads it), for 审核
            ViewState["sSPID"] = Request.Params["bf1d1f55-f51a-434b-be42-733466f282c7"] ?? "";
        }

        /// <summary>
        ///绑定Repeater
        /// </summary>
        protected override void BindRepeater()
        {
            string sUserID = txtUserID.Text.Trim();
            // For every other role the signed-in user's ID replaces whatever the textbox holds, so
            // the list stays limited to that user.
            if (LoginUserInfo.sRoleID != "100000")
            {
                sUserID = (LoginUserInfo.sUserID ?? "").Trim();
            }
            // Entity fields are reused as filter slots: sCreateBy holds the user ID, sUpdateBy the
            // name and sIsDel the text of txtSInd.
            SkyEntity.sCreateBy = base.UsToolsBadCharSQL(sUserID);
            SkyEntity.sUpdateBy = base.UsToolsBadCharSQL(txtUserName.Text.Trim());
            SkyEntity.sIsDel  = base.UsToolsBadCharSQL(txtSInd.Text.Trim());
            SkyEntity.sISExempt = drpISExempt.SelectedItem.Value;
            SkyEntity.sSPState  = drpSPState1.SelectedItem.Value;
            SkyEntity.sSPName  = base.UsToolsBadCharSQL(txtSPName.Text.Trim());
            SkyEntity.sSPID = Request.Params["bf1d1f55-f51a-434b-be42-733466f282c7"] ?? "";


            // The date range goes in through dCreateDate (begin) and iID (end).
            SkyEntity.dCreateDate = txtBeginDate.Text.Trim();
            SkyEntity.iID = txtEndDate.Text.Trim();

            SkyEntity.sSkyYID = base.UsToolsBadCharSQL(drpSkyDID.SelectedItem.Value);
            SkyEntity.sSkyCID = base.UsToolsBadCharSQL(drpSkyCID.SelectedItem.Value);
            SkyEntity.sSkyTID = base.UsToolsBadCharSQL(drpSkyTID.SelectedItem.Value);

            PaginationPage SkyPage = new PaginationPage();
            SkyPage.iPageIndex = Pager.CurrentPageIndex;
            SkyPage.iPageSize = Pager.PageSize;
            // The base page fills the sort settings into SkyPage by reference before the query.
            base.SkySortInit(ref SkyPage);

            // A return of 0 means the query succeeded; on any other value the pager and list keep
            // their previous contents.
            int iTemp = SkyBLL.GetListStudentSalary(SkyEntity, ref SkyPage);

            if (iTemp == 0)
            {
                this.Pager.RecordCount = SkyPage.iRecordCount;
                
                this.rptInfo.DataSource = SkyPage.dt;
                this.rptInfo.DataBind();
                // Keeps the bound table in session and the query text in view state for later
                // postbacks.
                Session["c2790699-8086-46ca-9b13-aa1e7a47c09a"] = SkyPage.dt;
                ViewState["be21b3b0-173b-4e05-8553-ad899dc12d49"] = SkyPage.sSQL;
            }

        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When the base page asks to go back to the first page, only the pager index is reset
            // here; otherwise the list is rebound at once.
            if (base.UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }

        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton SkyLinkB = (LinkButton)sender;
            // Dispatches on the lower-cased control ID, so LnkBAdd becomes "lnkbadd"; the edit
            // case does nothing.
            string sSkyLnkID = SkyLinkB.ID.ToLower();
            int iTemp = Pager.CurrentPageIndex;
            UsExcelSet SkyExcelSet;
            switch (sSkyLnkID)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    SkyExcelSet = UsExcelDataTable2017Get();
                    SkyExcelSet.sExcelTitleKey = pDefault.sExcelTitle;
                    SkyExcelSet.sExcelValueKey = pDefault.sExcelValue;
                    // Column widths, pipe-separated in column order.
                    SkyExcelSet.sExcelWidthKey = "70|70|70|70|50|50|50|50|50|50|50|50";
                    SkyExcelSet.sTitle = pDefault.sTInfo;

                    UsExcelDataTable2017(SkyExcelSet);
                    break;
                default:

                    break;
            }
        }


        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }

        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The base page deletes the selected repeater rows, and rebinding then drops them from
            // the list.
            base.UsDeleteList(0, sTName, sLogInfo, rptInfo);

            BindRepeater();
        }

        protected void btnNext_Click(object sender, EventArgs e)
        {
            SkyID = Convert.ToString(this.ViewState["SPID"]);
            SkyEntity.iID = SkyID;
            // Loads the full record so that it can be written to the log.
            SkyEntity = SkyBLL.GetEntityByEntity(SkyEntity);

            SkyEntity.sSPState = "02";

            int iID;
            // TryParse leaves iID at 0 for a non-numeric ID, so the update then targets iID=0.
            int.TryParse(SkyID, out iID);
            // The stored row gets state '01' from this SQL; the entity passed to Log carries '02'.
            sSQL = "update TB_ExtStudentPay set sSPState='01' where iID=" + iID;

            int iTemp = SkyBLL.dbTools.ExecuteSQL(sSQL);

            string sChangeInfo = Const.LogUpdate;
            base.Log(0, sChangeInfo, SkyEntity);

            // An ExecuteSQL result of 0 shows message type 1; any other result shows type 2.
            if (iTemp == 0)
                iTemp = 1;
            else
                iTemp = 2;

            base.UsToolMessageArtAlert(sChangeInfo, iTemp);
        }
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the class list for the newly chosen department.
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            SaveData(true);
        }
        public void SaveData(bool bShow)
        {

            string skyID = string.Empty;
            string sChangeInfo = "";
            string str = "";

            int iTemp = 0;

            // Copies the posted form values into the entity, then takes the batch ID saved in view
            // state by UsLoadDefault.
            SkyEntity = (TB_ExtStudentPay)base.FormToEntity(this.Page, SkyEntity);
            SkyEntity.sSPID = this.ViewState["sSPID"].ToString();

            skyID = Convert.ToString(this.ViewState["SPID"]);

            string sExist = Const.ExistenceBySQL;
            // Without a record ID in view state nothing is updated and the user is told no record
            // was found.
            if (!string.IsNullOrEmpty(skyID))
            {
                CheckBox chkItem;
                int iCount = 0;
                foreach (RepeaterItem rptItem in rptInfo.Items)
                {
                    chkItem = (CheckBox)rptItem.FindControl("chkItem");
                    // Only rows whose checkbox is both checked and enabled count; each checkbox's
                    // tooltip holds that row's record ID.
                    if (chkItem.Checked && chkItem.Enabled)
                    {
                        sSQL = string.Format(sExist, "count(1)", base.UsToolsBadCharSQL(chkItem.ToolTip.ToString()));
                        SkyBLL.dbTools.ExecuteSQL(sSQL);
                        iCount++;
                        // Builds a quoted ID list, e.g. IDs 12 and 15 give "'12','15',", which the
                        // trim below turns into "'12','15'".
                        str += "'" + base.UsToolsBadCharSQL(chkItem.ToolTip.ToString()) + "',";
                    }
                }
                if (iCount == 0)
                {
                    base.UsToolMessageArtAlert("请选择要操作的记录", 2);
                    return;
                }
            }
            else
            {
                base.UsToolMessageArtAlert("未找到要操作的记录", 2);
                return;
            }
            str = str.Trim(",".ToCharArray());
            sSPID = SkyEntity.sSPID;
            // Only rows of this batch that are not flagged deleted (sIsDel null or '0') move to
            // state '05', and their update date is set.
            sSQL = "update TB_ExtStudentPay set sSPState = '05',dUpdateDate= GETDATE() where sSPID ='{0}' and iID in ({1}) and isnull(sIsDel,'0')='0'";
            sSQL = string.Format(sSQL, base.UsToolsBadCharSQL(SkyEntity.sSPID), str);
            SkyBLL.dbTools.ExecuteSQLScalar(sSQL);

            sChangeInfo += Const.LogUpdate;
            base.Log(0, sChangeInfo, SkyEntity);

            if (iTemp == 0)
                iTemp = 1;
            else
                iTemp = 2;

            // Callers passing false save without showing the message.
            if(bShow) base.UsToolMessageArtAlert(sChangeInfo, iTemp);
        }
    }

}
