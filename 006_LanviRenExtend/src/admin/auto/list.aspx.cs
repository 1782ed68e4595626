/*
 * Builds a configurable admin list page from database template rows. LoadTemplate runs on every
 * request. It reads the template and configuration rows for the iTNTypeID query value, loads
 * search-condition and button user controls into Panel1 and Panel2, and adds grid columns.
 * btnSearch_Click gathers each condition control's ConditionString into a where clause, inserts it
 * into the template's query format and stores it in ViewState. BindRepeater then fetches one page
 * of that query, adds any template-defined computed columns, and shows the result either in the
 * GridView or in the chart. Button controls report a command code through SearchControlsFun, which
 * runs delete, export or view switching and then rebinds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.Entity;
using Us.BLL;
using Us.FrameWork;
using Us.Entity.Extend;
using Us.BLL.Extend;
using Aspose.Words;
using Aspose.Words.Tables;
using System.Collections.Generic;
using Aspose.Words.Drawing;



namespace LanviRen.Extend.admin.auto
{
    /// <summary>
    /// 通用列表统一和多功能模版
    /// 
    /// Modify Datetime: 2010-8-23 13:20:14
    /// </summary>
    public class autolist : BasePageV5
    {


        #region 变量
        // ========================================================================
        // 统一变量
        // ========================================================================


        //单表名称
        private Us.BLL.Extend.auto.TB_Auto_ConfigurationService autoService = new Us.BLL.Extend.auto.TB_Auto_ConfigurationService();
        /// <summary>
        /// Configuration row for the current template. It is reloaded by LoadTemplate on each
        /// request and also kept in Session so LcDelete can read its delete SQL and tooltip.
        /// </summary>
        private Us.Entity.Extend.TB_Auto_Configuration pConfigEntity = new Us.Entity.Extend.TB_Auto_Configuration();

        /// <summary>
        /// Controls declared in the page markup. Panel1 receives the condition controls and Panel2
        /// the button controls; gvList and UsChart1 are the two alternative result views.
        /// </summary>
        protected System.Web.UI.WebControls.Literal litAutoTitle1;
        protected System.Web.UI.HtmlControls.HtmlForm Form2;
        protected System.Web.UI.WebControls.Literal litAutoTitle4;
        protected System.Web.UI.WebControls.Literal litAutoTitle2;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.WebControls.Literal Literal1;
        protected System.Web.UI.WebControls.Literal litAutoTitle3;
        protected System.Web.UI.WebControls.Panel Panel2;
        protected System.Web.UI.WebControls.GridView gvList;
        protected Us.FrameWork.UsChart UsChart1;
        protected Wuqi.Webdiyer.AspNetPager Pager;

        #endregion
        #region 页面初始化操作
        // ========================================================================
        // 页面初始化操作
        // ========================================================================
        /// <summary>
        /// 页面加载事件
        /// Modify Datetime: 2010-8-23 14:44:20
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            // Runs before the IsPostBack check because dynamically loaded controls must be
            // recreated on every request; otherwise their posted values and events would not be
            // restored on postback.
            LoadTemplate();
            if (!Page.IsPostBack)
            {
                // The pager is configured only on first load; its page size and info text are then
                // kept across postbacks by the control itself.
                Wuqi.Webdiyer.AspNetPager ucPager = (Wuqi.Webdiyer.AspNetPager)this.FindControl("Pager");
                if (ucPager != null)
                {
                    // The %CurrentPageIndex%, %PageCount% and %RecordCount% placeholders are
                    // filled in by the pager when it renders.
                    ucPager.CustomInfoHTML = "转页 <b>%CurrentPageIndex%</b> 共 <b>%PageCount%</b> , 总共有记录 <b>%RecordCount%</b> 项";
                    if (Application["ListPageSize"] != null)
                    {
                        // An application-wide ListPageSize value, when present, overrides the
                        // pager's own page size for every list page.
                        ucPager.PageSize = Convert.ToInt32(Application["ListPageSize"]);
                    }

                }

                // Runs the initial search so ViewState["strWhere"] exists before BindRepeater or
                // any later postback handler reads it.
                btnSearch_Click(null, null);
            }
        }
        #endregion

        /// <summary>
        /// 读取模版
        /// </summary>
        #region LoadTemplate 读取模版
        /// <summary>
        /// LoadTemplate 读取模版 
        /// </summary>
        public void LoadTemplate()
        {
            AutoPara OAutoPara = new AutoPara();

            // Template id used when the query string has no iTNTypeID; the same id also selects
            // the configuration row below.
            string iTNTypeID = "63";//模版ID
            iTNTypeID = Request.QueryString["iTNTypeID"] ?? iTNTypeID;
            // The value is passed through UsToolsMath_IsInt before it is concatenated into the SQL
            // text below.
            iTNTypeID = UsToolsMath_IsInt(iTNTypeID);//安全过滤

            string sql = "SELECT * FROM [TB_TemplateName] WHERE iTNTypeID =" + iTNTypeID;
            DataTable dtTN = new DataTable();
            autoService.dbTools.ExecuteSQL(sql, ref dtTN);

            //通用的类型配置信息
            pConfigEntity.iID = iTNTypeID;
            pConfigEntity = autoService.GetEntityByEntitySQL(pConfigEntity);
            // Stored so LcDelete, which runs from a control event, can read the configuration that
            // was loaded when the page was built.
            Session["UsPageConfigEntity"] = pConfigEntity;
            DataTable dtConditionColList = new DataTable();//条件KEY
            DataTable dtListColList = new DataTable();//列表KEY

            if (dtTN.Rows.Count > 0)
            {
                string sconditionKEY = autoService.dbTools.UsToolsIsDBNull(dtTN.Rows[0]["sconditionKEY"]);
                string sbuttonKEY = autoService.dbTools.UsToolsIsDBNull(dtTN.Rows[0]["sbuttonKEY"]);
                string scolumnKEY = autoService.dbTools.UsToolsIsDBNull(dtTN.Rows[0]["scolumnKEY"]);
                string slistKEY = autoService.dbTools.UsToolsIsDBNull(dtTN.Rows[0]["slistKEY"]);
                string SearchButton = autoService.dbTools.UsToolsIsDBNull(dtTN.Rows[0]["SearchButton"]);
                // All four title literals show the template's SearchButton text; LcExport later
                // uses litAutoTitle1 as the export title.
                litAutoTitle2.Text = litAutoTitle3.Text = litAutoTitle1.Text = litAutoTitle4.Text = SearchButton;

                // Kept in ViewState so BindRepeater can build computed columns on postbacks
                // without rereading the template row.
                ViewState["slistKEY"] = slistKEY;
                // This field is used as a format string. btnSearch_Click puts the collected where
                // conditions into its {0} placeholder to form the full query.
                ViewState["OrderByField"] = autoService.dbTools.UsToolsIsDBNull(dtTN.Rows[0]["sOrderByField1"]);

                string sFOLKeyPre = "";

                //生成模版条件

                if (sconditionKEY != "")
                {
                    // sconditionKEY is a comma-separated list of iCKEY ids. All matching rows are
                    // fetched in one IN query, then looked up one by one in the list's order so
                    // the controls appear in that order.
                    sql = "select * from TB_Conditionkey where iCKEY in({0})";
                    sql = string.Format(sql, sconditionKEY);
                    autoService.dbTools.ExecuteSQL(sql, ref dtConditionColList);

                    string[] arrConKey = sconditionKEY.Split(',');
                    for (int c = 0; c < arrConKey.Length; c++)
                    {
                        DataRow[] pRow;
                        pRow = dtConditionColList.Select("iCKEY=" + arrConKey[c]);

                        // Ids with no matching row are skipped silently, and the index c still
                        // advances, so control IDs stay tied to list positions.
                        if (pRow.Length > 0)
                        {
                            DataRow dr = pRow[0];
                            OAutoPara = new AutoPara();
                            string sCSQLID = autoService.dbTools.UsToolsIsDBNull(dr["sCSQLID"]);


                            // The row's sCSQLID names the user control to load; it must derive
                            // from clsauto or the cast throws.
                            clsauto SearchControls = (clsauto)LoadControl(sCSQLID);
                            // The ID is built from the list position, so it is the same on every
                            // request. That lets ASP.NET match posted values and view state back
                            // to the recreated control.
                            SearchControls.ID = "SearchControls" + c.ToString();

                            OAutoPara.sTNTile = autoService.dbTools.UsToolsIsDBNull(dr["sTNTile"]);
                            OAutoPara.CssClass = autoService.dbTools.UsToolsIsDBNull(dr["sTNSQL"]);
                            OAutoPara.sTNCode = autoService.dbTools.UsToolsIsDBNull(dr["sTNCode"]);
                            OAutoPara.sTNDefault = autoService.dbTools.UsToolsIsDBNull(dr["sTNDefault"]);
                            // A query-string value named sSortKey followed by the row's iTNTypeID,
                            // when non-empty, replaces the configured default. For example, with
                            // iTNTypeID 5, ?sSortKey5=abc gives the control the default "abc".
                            string sParaValue = Request.QueryString["sSortKey" + autoService.dbTools.UsToolsIsDBNull(dr["iTNTypeID"])] ?? "";
                            if (sParaValue != "")
                            {
                                OAutoPara.sTNDefault = sParaValue;
                            }
                            OAutoPara.sTNNote = autoService.dbTools.UsToolsIsDBNull(dr["sTNNote"]);

                            // Every loaded control reports its command code to SearchControlsFun,
                            // which runs the action and rebinds the list.
                            SearchControls.OnLiEventHandler += new LiEventHandler(SearchControlsFun);

                            SearchControls.ConditionPara = OAutoPara;
                            Panel1.Controls.Add(SearchControls);
                        }
                    }
                }

                //生成模版列表

                if (sbuttonKEY != "")
                {
                    // Same lookup as for conditions, but for sbuttonKEY. The resulting controls go
                    // into Panel2, and their IDs use the "SearchControl" prefix so they cannot
                    // clash with the condition controls.
                    sql = "select * from TB_Conditionkey where iCKEY in({0})";
                    sql = string.Format(sql, sbuttonKEY);
                    autoService.dbTools.ExecuteSQL(sql, ref dtListColList);
                    string[] arrConKey = sbuttonKEY.Split(',');

                    for (int c = 0; c < arrConKey.Length; c++)
                    {
                        DataRow[] pRow;
                        pRow = dtListColList.Select("iCKEY=" + arrConKey[c]);

                        if (pRow.Length > 0)
                        {
                            DataRow dr = pRow[0];
                            OAutoPara = new AutoPara();
                            string sLSQLID = autoService.dbTools.UsToolsIsDBNull(dr["sCSQLID"]);

                            clsauto SearchControls = (clsauto)LoadControl(sLSQLID);
                            SearchControls.ID = "SearchControl" + c.ToString();
                            OAutoPara.sTNTile = autoService.dbTools.UsToolsIsDBNull(dr["sTNTile"]);
                            OAutoPara.CssClass = autoService.dbTools.UsToolsIsDBNull(dr["sTNSQL"]);
                            OAutoPara.sTNCode = autoService.dbTools.UsToolsIsDBNull(dr["sTNCode"]);
                            OAutoPara.sTNDefault = autoService.dbTools.UsToolsIsDBNull(dr["sTNDefault"]);
                            OAutoPara.sTNNote = autoService.dbTools.UsToolsIsDBNull(dr["sTNNote"]);

                            // Buttons also carry a stored-procedure name; condition controls do
                            // not receive one.
                            OAutoPara.StoredProcedure = autoService.dbTools.UsToolsIsDBNull(dr["sTSP"]);
                            sFOLKeyPre = autoService.dbTools.UsToolsIsDBNull(dr["2"]);

                            // In this case, ADD and DEL buttons have their CssClass replaced by
                            // the configuration's add and delete URL values instead of the row's
                            // sTNSQL text.
                            if (sFOLKeyPre == "2")
                            {
                                if (OAutoPara.sTNCode == "ADD")
                                {
                                    OAutoPara.CssClass = pConfigEntity.sBURLAdd;
                                }
                                if (OAutoPara.sTNCode == "DEL")
                                {
                                    OAutoPara.CssClass = pConfigEntity.sBURLDel;
                                }
                            }


                            SearchControls.OnLiEventHandler += new LiEventHandler(SearchControlsFun);
                            SearchControls.ConditionPara = OAutoPara;

                            Panel2.Controls.Add(SearchControls);
                        }
                    }
                }

                //生成列表列

                if (scolumnKEY != "")
                {
                    // Columns are added only while the grid holds two or fewer. If the grid
                    // already has more columns, for example restored on a postback, they are not
                    // added again.
                    if (gvList.Columns.Count <= 2)
                    {
                        // scolumnKEY entries have the form field:header. For example,
                        // "sName:Name,iAge:Age" adds two bound columns, bound to sName and iAge
                        // and headed Name and Age. An entry without a colon makes arrField[1]
                        // throw.
                        string[] arrColumnKey = scolumnKEY.Split(',');
                        for (int c = 0; c < arrColumnKey.Length; c++)
                        {
                            string[] arrField = arrColumnKey[c].Split(':');
                            BoundField pField = new BoundField();
                            pField.HeaderText = arrField[1];
                            pField.DataField = arrField[0];
                            pField.HeaderStyle.Wrap = false;
                            pField.ItemStyle.Wrap = false;
                            // HTML encoding is turned off so computed columns that contain markup
                            // (see BindRepeater) are rendered as HTML.
                            pField.HtmlEncode = false;
                            pField.SortExpression = pField.DataField;
                            // Field names longer than seven characters that start with "idelete"
                            // in any case, such as iDeleteList, get no sort expression and so
                            // cannot be sorted. A name of exactly "iDelete" is not matched,
                            // because of the length check.
                            if (arrField[0].Length > 7)
                            {
                                if (arrField[0].Substring(0, 7).ToLower() == "idelete")
                                {
                                    pField.SortExpression = "";
                                }
                            }
                            gvList.Columns.Add(pField);
                        }
                    }
                }

            }

            // The initial view comes from iBChartType only on first load: "0" shows the grid, and
            // any other value shows the chart. On postbacks, visibility set by LcShowType is left
            // as it is.
            if (!Page.IsPostBack)
            {
                if (pConfigEntity.iBChartType == "0")
                {
                    UsChart1.Visible = false;
                    gvList.Visible = true;
                }
                else
                {
                    UsChart1.Visible = true;
                    gvList.Visible = false;
                }
            }
        }

        #endregion

        #region getAutoTemplateDt 取得自动模版数据
        /// <summary>
        /// getAutoTemplateDt 取得自动模版数据
        /// </summary>
        public void getAutoTemplateDt()
        {


        }
        #endregion


        #region 类消息装入列表执行
        #region BindRepeater 将按任意条件查询出来的结果装入数据控件中显示
        /// <summary>
        /// BindRepeater 将按任意条件查询出来的结果装入数据控件中显示
        /// </summary>
        protected override void BindRepeater()
        {
            // Both values are written by LoadTemplate and btnSearch_Click. BindRepeater throws if
            // it runs before the first search has stored strWhere.
            string connection = ViewState["strWhere"].ToString();
            string slistKEY = ViewState["slistKEY"].ToString();
            //数据分页读取
            PaginationPage pPaginationPage = new PaginationPage();
            pPaginationPage.iPageIndex = Pager.CurrentPageIndex;
            pPaginationPage.iPageSize = Pager.PageSize;

            // SkySortInit and GetSort fill the pagination object's sort order, which is then
            // appended to the query below.
            this.SkySortInit(ref pPaginationPage);
            GetSort(ref pPaginationPage);

            string order = " order by " + pPaginationPage.sOrder;////构造排序条件
            // The stored query may already end with the order clause from an earlier bind. It is
            // removed before being appended again, so repeated binds with the same sort do not
            // stack "order by" clauses.
            if (connection.EndsWith(order)) connection = connection.Remove(connection.Length - order.Length);
            connection += order;

            int iRecordCount = autoService.dbTools.PaginationPage(connection, ref pPaginationPage);
            if (iRecordCount == 0)
            {
                if (slistKEY != "")
                {
                    // slistKEY entries have the form column:template. Each adds a string column
                    // whose value per row is the template with every [ColumnName] replaced by that
                    // row's value. For example, "sLink:<a href='e.aspx?id=[iID]'>[sName]</a>" on a
                    // row with iID 7 and sName Bob gives <a href='e.aspx?id=7'>Bob</a>.
                    Dictionary<string, string> listAddKey = new Dictionary<string, string>();
                    string[] arrListKeyList = slistKEY.Split(',');

                    foreach (string dal in arrListKeyList)
                    {
                        if (dal != "")
                        {
                            // An entry without a colon gives IndexOf -1, and Substring(0, -1)
                            // throws. A colon at position 0 yields an empty key, and the entry is
                            // skipped.
                            int iKey = dal.IndexOf(":");
                            string sAddKey = dal.Substring(0, iKey);
                            if (sAddKey != "")
                            {
                                string slistTextAdd = dal.Substring(iKey + 1, dal.Length - iKey - 1);
                                DataColumn dc = new DataColumn(sAddKey, typeof(string));
                                pPaginationPage.dt.Columns.Add(dc);
                                // A repeated key name fails here, because DataColumnCollection
                                // rejects duplicate column names, as does the dictionary.
                                listAddKey.Add(sAddKey, slistTextAdd);
                            }
                        }
                    }
                    //FillistAddKey
                    foreach (KeyValuePair<string, string> item in listAddKey)
                    {
                        string sAddKey = item.Key;
                        string slistTextAdd = item.Value;

                        string slistTextAddResult = "";

                        for (int iAddKeyRows = 0; iAddKeyRows < pPaginationPage.dt.Rows.Count; iAddKeyRows++)
                        {

                            // Replacement restarts from the unfilled template for each row. All
                            // columns are scanned, including the new ones, so a template can also
                            // reference an earlier computed column once that column has been
                            // filled.
                            slistTextAddResult = slistTextAdd;
                            for (int iAddKeyCols = 0; iAddKeyCols < pPaginationPage.dt.Columns.Count; iAddKeyCols++)
                            {

                                string colName = pPaginationPage.dt.Columns[iAddKeyCols].ColumnName.ToString();
                                slistTextAddResult = slistTextAddResult.Replace("[" + colName + "]", UsToolsIsDBNull(pPaginationPage.dt.Rows[iAddKeyRows][colName]));
                            }
                            pPaginationPage.dt.Rows[iAddKeyRows][sAddKey] = slistTextAddResult;
                        }


                    }
                }

                string iDeleteLists = "iDeleteList";
                // Makes sure the bound table has an integer iDeleteList column even when the query
                // did not return one.
                int in_iDeleteList = pPaginationPage.dt.Columns.IndexOf(iDeleteLists);
                if (in_iDeleteList < 0)
                {
                    DataColumn dc = new DataColumn(iDeleteLists, typeof(int));
                    pPaginationPage.dt.Columns.Add(dc);
                }

                //数据行列切换
                if (!UsChart1.Visible)
                {
                    gvList.DataSource = pPaginationPage.dt;
                    gvList.DataBind();
                }

                if (UsChart1.Visible)
                {
                    // sBChartCValue is split on ':', and only its first part is used as the
                    // chart's value column name.
                    string[] arrConKey = pConfigEntity.sBChartCValue.Split(':');
                    string[] arrConKeyGroup = pConfigEntity.sBChartSValue.Split(',');
                    string sConfigGroup = "";
                    string sConfigGroupEN = "";
                    // sBChartSValue entries have the form field:label. For example,
                    // "a:Alpha,b:Beta" gives group names "Alpha,Beta" and English names "a,b". An
                    // entry without a colon makes pRow[1] throw.
                    for (int c = 0; c < arrConKeyGroup.Length; c++)
                    {
                        string[] pRow = arrConKeyGroup[c].Split(':');
                        sConfigGroup += pRow[1] + ",";
                        sConfigGroupEN += pRow[0] + ",";
                    }
                    sConfigGroup = sConfigGroup.Trim(',');
                    sConfigGroupEN = sConfigGroupEN.Trim(',');


                    UsChartSet pUsChartSet = new UsChartSet();
                    pUsChartSet.dt = pPaginationPage.dt;
                    pUsChartSet.sTitle = pConfigEntity.sBChartName;
                    pUsChartSet.sConfigCName = arrConKey[0];
                    pUsChartSet.sConfigGroupName = sConfigGroup;
                    pUsChartSet.sConfigGroupEN = sConfigGroupEN;
                    UsChart1.UsCharts(pUsChartSet);
                }

                // The record count comes from the pagination object filled by PaginationPage, not
                // from the row count of the current page.
                Pager.RecordCount = pPaginationPage.iRecordCount;
            }
            else
            {
                gvList.DataSource = null;
                gvList.DataBind();
            }
        }
        #endregion
        #endregion

        #region GetRequert 取得Requert参数
        /// <summary>
        /// GetRequert 取得Requert参数
        /// </summary>
        protected void GetRequert()
        {
        }
        #endregion




        #region Pager_Command 页变更 如果控件不支持可以使用此方法实现
        /// <summary>
        /// Pager_Command 页变更
        /// </summary>
        protected void Pager_Command(object sender, CommandEventArgs e)
        {
            int currnetPageIndex = Convert.ToInt32(e.CommandArgument);
            // The pager's index is set before rebinding because BindRepeater reads
            // CurrentPageIndex to choose the page.
            Pager.CurrentPageIndex = currnetPageIndex;
            BindRepeater();
        }
        #endregion

        /// <summary>
        /// 排序事件
        /// </summary>
        #region gvList_Sorting 排序事件
        protected void gvList_Sorting(object sender, GridViewSortEventArgs e)
        {
            // SetSort records the new sort for GetSort to pick up. The page resets to 1 because
            // the old page index may not fit the reordered result.
            SetSort(gvList, e.SortExpression);
            Pager.CurrentPageIndex = 1;
            BindRepeater();
        }
        #endregion

        /// <summary>
        /// 搜索按钮事件
        /// </summary>
        #region btnSearch_Click 搜索按钮事件
        /// <summary>
        /// 搜索按钮事件
        /// </summary>
        protected void btnSearch_Click(object sender, CommandEventArgs e)
        {
            string strWhere = "";
            string sValue = "";
            // Only direct children of Panel1 that are clsauto controls are read. Each non-empty
            // ConditionString is joined with " and ". For example, conditions "a=1" and "b=2" give
            // " and a=1 and b=2".
            foreach (object otr in Panel1.Controls)
            {

                if (otr is clsauto)
                {
                    clsauto pAuto = (clsauto)otr;
                    sValue = pAuto.ConditionString;
                    if (sValue != "")
                    {
                        strWhere += " and " + sValue;
                    }
                }
            }

            //将条件放入查询字符串中
            ViewState["strWhere"] = string.Format(ViewState["OrderByField"].ToString(), strWhere);
            // A new search always starts on the first page.
            Pager.CurrentPageIndex = 1;
            BindRepeater();
        }


        #endregion

        #region LcShowType 切换列表类型
        /// <summary>
        /// LcShowType
        /// </summary>
        public void LcShowType(int iType)
        {
            if (iType == 0)
            {
                UsChart1.Visible = false;
                gvList.Visible = true;
            }
            else
            {
                UsChart1.Visible = true;
                gvList.Visible = false;
            }
        }
        #endregion
        #region LcDelete 删除记录
        /// <summary>
        /// LcDelete 删除记录
        /// </summary>
        public void LcDelete()
        {
            // Configuration comes from Session, not from the field, because this method runs from
            // a control event raised during the request.
            pConfigEntity = (Us.Entity.Extend.TB_Auto_Configuration)Session["UsPageConfigEntity"];
            HtmlInputCheckBox pHtmlInputCheckBox;
            string iDel = "";
            foreach (GridViewRow gvr in gvList.Rows)
            {
                // Rows without an iDeleteList checkbox are skipped; each checked box's value is
                // collected.
                pHtmlInputCheckBox = (HtmlInputCheckBox)gvr.FindControl("iDeleteList");
                if (pHtmlInputCheckBox != null)
                {
                    if (pHtmlInputCheckBox.Checked)
                    {
                        // Selected values are joined with commas. For example, rows with values 3
                        // and 12 give "3,12", which becomes the {0} argument of the configured
                        // delete SQL.
                        iDel += UsToolsMath_IsInt(pHtmlInputCheckBox.Value.ToString()) + ",";//安全过滤
                    }
                }
            }
            if (iDel == "")
            {
                UsToolMessage("您没有选择要操作的记录！");
                return;
            }
            string sql = "";
            string strMess = "";
            iDel = iDel.Trim(',');



            // No delete is attempted when the configuration has no delete SQL; the user only gets
            // a message.
            if (string.IsNullOrEmpty(pConfigEntity.sBDelSQL))
            {
                UsToolMessage("您没有选择操作！");
                return;
            }

            sql = string.Format(pConfigEntity.sBDelSQL, iDel);
            int iExsql = EntityMapper.ExecuteSQL(sql);
            // The configured tooltip text starts the result message. Which suffix is used depends
            // on whether ExecuteSQL returned zero, and in the non-zero case the executed SQL is
            // appended.
            pDefault.sTInfo = pConfigEntity.sBDelToolTip;

            if (iExsql == 0)
            {
                strMess = "<script type='text/javascript'>" + pDefault.sTInfo + "成功 </script>";

            }
            else
            {
                strMess = "<script type='text/javascript'>" + pDefault.sTInfo + "不成功<br> </script>" + sql.ToString();
            }

            UsToolMessage(strMess);
        }

        #endregion


        #region LcExport 导出列表
        /// <summary>
        /// LcExport 导出列表
        /// </summary>
        public void LcExport()
        {
            // The export uses the same stored query text as the list and the first title literal
            // as its heading.
            UsExcelGridViewAuto(gvList, ViewState["strWhere"].ToString(), litAutoTitle1.Text.Trim());
        }
        #endregion
        /// <summary>
        /// SearchControlsFun 搜索内控件绑定事件
        /// </summary>
        #region SearchControlsFun 搜索内控件绑定事件
        /// <summary>
        /// SearchControlsFun 搜索内控件绑定事件
        /// </summary>
        /// <param name="sFun"></param>
        private void SearchControlsFun(string sFun)
        {

            // Codes not listed here, and listed codes with no action, still fall through to the
            // rebind below.
            switch (sFun)
            {
                case "bntList":
                    break;
                case "DEL"://删除用的
                    LcDelete();
                    break;
                case "bntExport":
                    LcExport();
                    break;
                case "bntSortUp":
                    break;
                case "do":
                    break;
                case "bntListType0"://列表
                    LcShowType(0);
                    break;
                case "bntListType1"://统计表
                    LcShowType(1);
                    break;
                case "btnSearchUp":
                    // This reruns the search with the current condition values and resets to page
                    // 1; the rebind below then runs again.
                    btnSearch_Click(null, null);
                    break;
                default:
                    break;
            }
            // Every command ends with a rebind, so deletes and view switches are reflected right
            // away.
            BindRepeater();

        }

        #endregion
        /// <summary>
        /// gvList_RowDataBound 列表控件绑定事件
        /// </summary>
        #region gvList_RowDataBound 列表控件绑定事件
        /// <summary>
        /// gvList_RowDataBound 列表控件绑定事件
        /// </summary>
        protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {

                // Only the first cell of data rows is searched for the iDeleteList checkbox.
                HtmlInputCheckBox chkId = (HtmlInputCheckBox)e.Row.Cells[0].FindControl("iDeleteList");
                if (chkId != null)
                {
                    // A checkbox that would be hidden is instead shown disabled, so every data row
                    // shows a checkbox but hidden ones cannot be ticked.
                    if (chkId.Visible == false)
                    {
                        chkId.Disabled = true;
                        chkId.Visible = true;
                    }
                }
            }




        }
        #endregion

        #region bt_render
        /// <summary>
        /// The pager has already updated its current page index by the time this event runs, so a
        /// plain rebind shows the new page.
        /// </summary>
        protected void Pager_PageChanged(Object sender, EventArgs e)
        {
            // Retrieve the appropriate records to populate the current page. 
            BindRepeater();

        }
        #endregion
    }
}
