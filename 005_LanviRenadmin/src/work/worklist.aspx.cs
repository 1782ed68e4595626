/*
 * Admin list page for TB_Work records. Page_Load sets the shared pDefault settings (export
 * columns, add/edit URL, table name) and, on the first request only, fills the dropdowns and binds
 * the list. BindRepeater turns the search controls into a filter on userInfo and fetches one
 * sorted page through serviceInfo. The toolbar link buttons go through SkyLnkBAMD_Click to
 * redirect, delete or export. Deletion is split across steps: UsDeleteList records each checked
 * row's sWorkID in dWorkIDs before the base delete runs, and UsDeleteEnd then uses that map to
 * remove the record's feedback.
 */
using System;
using System.Web.UI.WebControls;
using Us.FrameWork;
using Us.Entity;

namespace LanviRen.admin.work
{
    public partial class worklist : BasePageV5
    {
        #region 全局变量定义：
        /// <summary>
        /// Runs the paged list query, and its dbTools runs the cleanup deletes in UsDeleteEnd.
        /// </summary>
        Us.BLL.work.TB_WorkService serviceInfo = new Us.BLL.work.TB_WorkService();
        /// <summary>
        /// Reused as the search filter on every bind; its type name also becomes pDefault.sTName.
        /// </summary>
        Us.Entity.TB_Work userInfo = new Us.Entity.TB_Work();
        //选中记录的工作编号（iID → sWorkID），删除前记下：反馈按工作编号记
        System.Collections.Generic.Dictionary<string, string> dWorkIDs = new System.Collections.Generic.Dictionary<string, string>();
        #endregion

        #region 加载UI：
        /// <summary>
        /// 加载UI。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "925px::530px;::1135px::530px";
            pDefault.sTInfo = "资料";
            pDefault.sAddUrl = "./workmanager.aspx";

            // Export titles and value placeholders are "^^"-separated lists matched by position,
            // so a column added to one list must also be added to the other at the same place.
            pDefault.sExcelTitle = "团队名称^^填报类别^^成果类别^^级别^^负责人^^负责单位^^操作标识^^册数^^成果简介^^指导老师^^工作量^^备注^^创建时间^^创立人^^是否参加竞赛^^核定级别^^竞赛成绩^^发表刊物^^刊物级别^^刊物时间^^是否作品特色^^作品名称^^特色证明";
            pDefault.sExcelValue = "^^[WorkName]^^[BITypeName]^^[SITypeName]^^[TLevelName]^^[PUserName]^^[PFUserName]^^[OperaSign]^^[BookCounts]^^[WorkInfo]^^[TGUserName]^^[WorkWorkLoad]^^[WorkRemark]^^[pCDate]^^[UserName]^^[IsContest]^^[ContestLevelName]^^[ContestScore]^^[Publication]^^[PublishLevelName]^^[PublicationDate]^^[IsFeature]^^[FeatureName]^^[FtType]";

            pDefault.sTName = userInfo.GetType().Name;
            // Editing opens the same page as adding.
            pDefault.sEditUrl = pDefault.sAddUrl;

            // Runs only on the first request, so postbacks keep the user's filter choices and
            // current page.
            if (!this.Page.IsPostBack)
            {
                //显示默认信息：
                UsShowDefaultInfo();
                UsToolsInitDate(drpDateID, true);

                // Only the big-category list is filled here; the small-category list is filled
                // when the big selection changes.
                UsToolsInitInnovateTypeBig(drpBITypeID, true);
                BindRepeater();
            }
        }
        #endregion

        #region 绑定Repeater：

        /// <summary>
        /// 绑定Repeater。
        /// </summary>
        protected override void BindRepeater()
        {
            // Free-text inputs go through UsToolsBadCharSQL, while dropdown values are copied
            // unchanged.
            userInfo.sWorkID = UsToolsBadCharSQL(txtWorkID.Text.Trim());
            userInfo.sWorkName = UsToolsBadCharSQL(txtWorkName.Text.Trim());
            userInfo.sBITypeID = drpBITypeID.SelectedItem.Value.ToString();
            userInfo.sSITypeID = drpSITypeID.SelectedItem.Value.ToString();
            userInfo.sWorkState = drpWorkState.SelectedItem.Value.ToString();
            userInfo.sPUserName = UsToolsBadCharSQL(txtPUserName.Text.Trim());
            userInfo.sPFUserName = UsToolsBadCharSQL(txtPFUserName.Text.Trim());
            userInfo.sDateID = drpDateID.SelectedItem.Value;
            // Non-admin users are filtered to records they created; for the admin role the creator
            // filter is cleared to an empty value.
            userInfo.sCreateBy = LoginUserInfo.sUserID;

            if (LoginUserInfo.sRoleID == Us.Entity.entity.UserAdmin)
            {
                userInfo.sCreateBy = "";
            }

            Us.FrameWork.PaginationPage pageInfo = new Us.FrameWork.PaginationPage();
            pageInfo.iPageIndex = Pager.CurrentPageIndex;
            pageInfo.iPageSize = Pager.PageSize;
            // Sorting is set on pageInfo by reference before the query reads it.
            SkySortInit(ref pageInfo);

            int iResult = serviceInfo.GetList(userInfo, ref pageInfo);
            // A result of 0 refreshes the pager, the rows and the stored query; any other value
            // leaves the previous page as it was.
            if (iResult == 0)
            {
                Pager.RecordCount = pageInfo.iRecordCount;
                this.rptInfo.DataSource = pageInfo.dt;
                this.rptInfo.DataBind();

                // Keeps the generated query text in ViewState across postbacks.
                this.ViewState["dsRepeater"] = pageInfo.sSQL;

                UsGroupRowsRepeater(this.rptInfo, "sGroup1");
            }
        }
        #endregion

        #region 搜 索：
        /// <summary>
        /// 搜 索：
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Either jumps back to page 1 or, when UsIsMoveFirstPage returns false, rebinds at the
            // current page.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }

        }
        #endregion

        #region 会话函数：
        /// <summary>
        /// 添加、编辑、删除、导出。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton btnSender = (LinkButton)sender;
            // The sender's ID is lower-cased so it matches the case labels; the edit button has no
            // action here.
            string sID = btnSender.ID.ToLower();
            int sAdvIndex = Pager.CurrentPageIndex;

            switch (sID)
            {
                case "lnkbadd":
                    // An empty add URL causes no redirect.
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
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
            }
        }
        #endregion

        #region 页码改变：

        /// <summary>
        /// 页码改变。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        #endregion

        #region 删除记录：

        /// <summary>
        /// 删除记录。
        /// </summary>
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        /// <summary>
        /// 删除记录。
        /// </summary>
        /// <param name="sTName">数据表名</param>
        /// <param name="sLogInfo">删除信息，指导人、编辑人等删除时会输入原因</param>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // The work number must be read while the TB_Work row still exists. Each checked row's
            // iID comes from the checkbox ToolTip, and a row the query doesn't find gets no map
            // entry.
            foreach (RepeaterItem item in rptInfo.Items)
            {
                CheckBox chk = item.FindControl("chkSkyChoose") as CheckBox;
                if (chk != null && chk.Checked)
                {
                    System.Data.DataTable dt = UsQuery("select sWorkID from TB_Work where iID=@p0", chk.ToolTip);
                    if (dt.Rows.Count > 0)
                    {
                        dWorkIDs[chk.ToolTip] = this.serviceInfo.dbTools.UsToolsIsDBNull(dt.Rows[0]["sWorkID"]);
                    }
                }
            }
            // After the base delete, rebinding refreshes the list so the removed rows disappear.
            UsDeleteList(Us.FrameWork.FuncID.工作维护, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }

        protected void drpBITypeID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the small-category list for the newly chosen big category.
            UsToolsInitInnovateTypeSmall(drpSITypeID, drpBITypeID.SelectedItem.Value, true);
        }

        /// <summary>
        /// 删除电子档案
        /// </summary>
        /// <param name="sID"></param>
        public override void UsDeleteEnd(string sID)
        {
            long lID;
            // An ID that does not parse as a long skips both cleanups.
            if (!long.TryParse(sID, out lID))
            {
                return;
            }

            // Resources are linked to the record through sMokuaiID, which holds the numeric iID.
            sSQL = @"Delete TB_Resource where sMokuaiID =" + lID + " ";
            this.serviceInfo.dbTools.ExecuteSQL(sSQL);

            string sWorkID;
            // Feedback is keyed by work number rather than iID, so it is deleted only when
            // UsDeleteList recorded that iID's sWorkID.
            if (dWorkIDs.TryGetValue(sID, out sWorkID))
            {
                sSQL = @"Delete TB_WorkFeedback where  sWorkID =@sWorkID ";
                this.serviceInfo.dbTools.ExecuteSQL(sSQL, new System.Data.Common.DbParameter[] { new System.Data.SqlClient.SqlParameter("@sWorkID", sWorkID) });
            }


        }

        #endregion

    }
}
