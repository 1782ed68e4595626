/*
 * Builds a per-class score summary page: for the chosen class and exam term it lists the class's
 * students, adds one column per result record found for that class and term, and fills each column
 * from that result's own student-result table. It then adds total, average and rank columns and
 * binds the table to the grid or the chart. Cascading dropdowns (drpSkyDID, then drpSkyPID, then
 * drpSkyCID) supply the class ID, and drpSkyTID supplies the term ID. BindRepeater does the work
 * and is reached from search, paging, class change and the list/report buttons;
 * gvInfo_RowDataBound marks scores under 60 while it binds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;

using Us.Entity;
using Us.FrameWork;

namespace LanviRen.admin.score
{
    /// <summary>
    /// 教研管理 - 备课组成绩统计
    /// </summary>
    public partial class classscoresumbk : NewBasicWeb
    {
        #region 定义公共变量
        /// <summary>
        /// 得到SqlString
        /// </summary>
        public string sSQL = string.Empty;
        /// <summary>
        ///Used
        /// </summary>
        public string sUsed = "Used";
        /// <summary>
        /// NoUsed
        /// </summary>
        public string sNoUsed = "NoUsed";

        //自定义变量区
        public Us.BLL.SkyTools res = new Us.BLL.SkyTools();
        /// <summary>
        /// 1统计2平均
        /// </summary>
        public int iSkyScoreSumState = 1;
        /// <summary>
        /// 显示类型 1为分数优先列表　２为名次优先列表
        /// </summary>
        public int iSkyScoreSumShowType = 1;
        #endregion

        #region 页面初始加载
        /// <summary>
        /// 页面初始加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            //核心功能自动生成  SkyAuto Start
            P_Sky_Redirect = "/Default.aspx?error=admin2score";
            // These P_Sky_ values are set outside the IsPostBack check, so they are in place on
            // every postback; SkyDelete passes the table name and log text to the delete helper,
            // and the add button redirects to P_Sky_Redirect.
            P_Sky_STName = "Us_Class";
            P_Sky_STInfo = "删除 班级　类和ID为";
            //核心功能自动生成  SkyAuto End

            if (!Page.IsPostBack)
            {
                // On the first request the module, login and administrator checks run before any
                // dropdown or data loading; postbacks do not repeat them here.
                SkyIsGoFunction(SkyRegisterModel.成绩管理系统06);
                skyUserisLogin();//用户是否已登录
                SkyMustAdministrator();//判断用户是否是管理员
                SkyShowDefaultInfo();//找服务器信息

                SkyLoadDefault();//加载查询下拉列表

                // Starting with the NoUsed display type makes BindRepeater append the alternate
                // score after a comma for flagged results.
                UsToolsDrpSetDefaultValue(drpShowType, "NoUsed");


                //加载主函数
                Pager.PageSize = 1000;//PageSize        
                // The page size is set before the first search, because the student query in
                // BindRepeater is paged with it; a class of up to 1000 students fits on one page.
                BtnSearch();
            }
        }
        #endregion

        #region 加载查询下拉列表
        /// <summary>
        /// 加载查询下拉列表
        /// </summary>
        protected void SkyLoadDefault()
        {
            SkyInitDepartmentInfo(drpSkyDID);//加载教研组
            // RemoveAt(Count - 1) needs at least one item; on an empty list the index is -1 and it
            // throws.
            drpSkyDID.Items.RemoveAt(drpSkyDID.Items.Count - 1);//去除添加部分
            SkyInitTermInfo(drpSkyTID);

            // Order matters: specialties are loaded for the selected department, then classes for
            // the selected specialty.
            SkyProfessional();//加载专业
            SkyClass();//加载班级
            //当老师属于主管备课组时
            string sAdminDID = SkyAdminDID();//老师属于管理员教研组
            // When the teacher's admin department is non-empty and not "4", the department is
            // forced to it and locked; calling the change handler with null arguments clears the
            // grid and reloads the specialty and class lists for that department.
            if (sAdminDID != "" && sAdminDID != "4")
            {
                SkyInitDropDownList(drpSkyDID, sAdminDID);
                drpSkyDID_SelectedIndexChanged(null, null);
                drpSkyDID.Enabled = false;
            }
        }
        #endregion

        #region 加载专业
        /// <summary>
        /// 加载专业
        /// </summary>
        protected void SkyProfessional()
        {
            Us.BLL.clsPublic.WebProfessional bllProfessional = new Us.BLL.clsPublic.WebProfessional();
            DataTable dt = bllProfessional.BasicGetProfessionalByDID(drpSkyDID.SelectedValue);
            SkyInitDropDownList(drpSkyPID, dt, P_Sky_Select);
            drpSkyPID.Items.RemoveAt(drpSkyPID.Items.Count - 1);//去除添加部分
        }
        #endregion

        #region 加载班级
        /// <summary>
        /// 加载班级
        /// </summary>
        protected void SkyClass()
        {
            Us.BLL.clsPublic.WebClass bllClass = new Us.BLL.clsPublic.WebClass();
            // Classes are read for drpSkyPID's current value, so SkyProfessional must have filled
            // that list first.
            DataTable dt = bllClass.BasicGetClassByPID(drpSkyPID.SelectedValue);
            SkyInitDropDownList(drpSkyCID, dt, P_Sky_Select);
            drpSkyCID.Items.RemoveAt(drpSkyCID.Items.Count - 1);//去除添加部分
        }
        #endregion

        /// <summary>
        /// Reads the ScoreSumState and ScoreSumShowType app settings into the two fields, treating
        /// an empty setting as 0 and 1; a non-numeric setting makes Convert.ToInt32 throw. An empty
        /// ScoreSumState therefore gives 0, not the field's initial 1. BindRepeater calls this
        /// first so RowDataBound, which fires during its DataBind, sees the configured values.
        /// </summary>
        public void GetScoreShowState()
        {
            string sScoreShowState = WebConfigGetAppSettings("ScoreSumState");
            if (sScoreShowState == "") { sScoreShowState = "0"; }
            iSkyScoreSumState = Convert.ToInt32(sScoreShowState);

            string sScoreSumShowType = WebConfigGetAppSettings("ScoreSumShowType");
            if (sScoreSumShowType == "") { sScoreSumShowType = "1"; }
            iSkyScoreSumShowType = Convert.ToInt32(sScoreSumShowType);
        }

        #region gvInfo_RowDataBound
        /// <summary>
        /// gvInfo_RowDataBound
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvInfo_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                //设置行样式 
                SkyGridViewRow(e);

                int iNum = 0;
                // Cells from index 3 up to the last four are taken as result score cells, matching
                // the table BindRepeater builds: three leading columns, the results, then total,
                // average and two rank columns. A cell under 60 turns red and is counted, so "55"
                // adds one, and for "95,88/理/文" only 95 is compared.
                for (int i = 3; i < e.Row.Cells.Count - 4; i++)
                {
                    if (UsStringToSingle(e.Row.Cells[i].Text) < 60)
                    {
                        e.Row.Cells[i].Attributes.Add("style", "color:Red");
                        iNum++;
                    }
                }
                // The count of failing scores overwrites the text of the last cell.
                e.Row.Cells[e.Row.Cells.Count - 1].Text = iNum.ToString();

                int iSkyRow = 0;
                // ScoreSumState 0 formats the average (Count - 3) and total (Count - 4) with
                // SkyTool_Math_SigleNN and a second argument of 0; any other value uses
                // SkyTool_Math_SigleN2 instead.
                if (iSkyScoreSumState == 0)//0表示不科学
                {
                    iSkyRow = e.Row.Cells.Count - 3;
                    e.Row.Cells[iSkyRow].Text = SkyTool_Math_SigleNN(e.Row.Cells[iSkyRow].Text.ToString(), 0);
                    iSkyRow = e.Row.Cells.Count - 4;
                    e.Row.Cells[iSkyRow].Text = SkyTool_Math_SigleNN(e.Row.Cells[iSkyRow].Text.ToString(), 0);
                }
                else//1表示科学
                {
                    iSkyRow = e.Row.Cells.Count - 3;
                    e.Row.Cells[iSkyRow].Text = SkyTool_Math_SigleN2(e.Row.Cells[iSkyRow].Text);
                    iSkyRow = e.Row.Cells.Count - 4;
                    e.Row.Cells[iSkyRow].Text = SkyTool_Math_SigleN2(e.Row.Cells[iSkyRow].Text);
                }
            }
        }
        #endregion

        #region BindRepeater 判断班级是否为空
        /// <summary>
        /// BindRepeater 判断班级是否为空
        /// </summary>
        protected override void BindRepeater()
        {
            //加载获取设置时的配置
            GetScoreShowState();

            //判断是否统计单科
            SkyThreading();

            // The loading message is issued before any of the checks below, so it goes out even
            // when a check returns early.
            SkyToolMessageJS("正在加载数据　请耐心等待");

            bool bShowMyDCount = false;
            // NoUsed, the default chosen in Page_Load, turns on appending the alternate score text
            // for flagged results.
            if (drpShowType.SelectedItem.Value == "NoUsed")
            {
                bShowMyDCount = true;
            }

            long lSkyID;

            //1　判断是否选择了班级
            string sSkyCID = drpSkyCID.SelectedValue;
            // A class value that is empty, "0" or not parseable as a long stops the build; lSkyID
            // only receives the parse result, and the check means only a long-parseable value is
            // concatenated into the SQL below.
            if (sSkyCID == "" || sSkyCID == "0" || !long.TryParse(sSkyCID, out lSkyID))
            {
                SkyToolMessage("请先选择要查看的班级");
                return;
            }

            DataTable dtAll;
            //生成显示班级所有学生名单如果没有就显示没有数据
            sSQL = "select Sky_Name from Us_Student where Sky_ClassID=" + sSkyCID + "";
            // The clause from bll.getIsStudent() is appended, and the rows are fetched for Pager's
            // current page; later code reads subject values at index i + 3, so the paged table is
            // expected to hold three columns before the subject columns added below.
            sSQL += "" + bll.getIsStudent();
            DataColumn dc;
            dtAll = res.SkyDataTablePage(sSQL, Pager.CurrentPageIndex, Pager.PageSize);
            if (dtAll.Rows.Count <= 0)
            {
                SkyToolMessage("请到班级页面添加学生");
                return;
            }

            //2　判断是否选择了考试
            string sSkyTID = drpSkyTID.SelectedValue;
            // The term value follows the same rule as the class value: empty, "0" or non-numeric
            // stops the build.
            if (sSkyTID == "" || sSkyTID == "0" || !long.TryParse(sSkyTID, out lSkyID))
            {
                SkyToolMessage("请先选择要查看的考试");
                return;
            }

            //根据班级和学期到Result表里查
            sSQL = "select Sky_ResultID,Sky_ResultName From Us_Result where Sky_ClassID=" + sSkyCID + "";
            // Results are ordered by ID, so the subject columns appear in result ID order.
            sSQL += " and Sky_TermID=" + sSkyTID + " order by Sky_ResultID"; ;
            sSQL += bll.getIsStudent();
            DataTable dtResult = res.SkyDataCreateDT(sSQL);

            string sSubject = "";
            string sSubjectID = "";

            Us.BLL.clsResults.WebStudentResults bllStudentResults = new Us.BLL.clsResults.WebStudentResults();

            int iSubjectCount = 0;

            iSubjectCount = dtResult.Rows.Count;

            //3　判断是否有考试
            if (iSubjectCount <= 0)
            {
                // Returning when there are no results also keeps the average below from dividing
                // by an iSubjectCount of zero.
                SkyToolMessage("当前没有考试请管理员添加");
                return;
            }
            for (int i = 0; i < dtResult.Rows.Count; i++)
            {
                sSubjectID = SkyTool_DBNull(dtResult.Rows[i]["Sky_ResultID"]);
                // The column name is the result name plus sSplit plus the result ID, so two
                // results with the same name still get distinct columns; the header loop at the
                // end splits this name to show only the name part.
                sSubject = SkyTool_DBNull(dtResult.Rows[i]["Sky_ResultName"]) + sSplit + sSubjectID;
                dc = new DataColumn(sSubject, typeof(String));
                dtAll.Columns.Add(dc);

                // The sync for this result and class runs before its table is read below.
                bllStudentResults.BasicSyncStudentResults(sSubjectID,sSkyCID);

                // Each result has its own table, Us_Student_Result_ plus the result ID; rows with
                // an empty Sky_ClassName are left out, and the flag column named by
                // Us.Tool.Various.cSkyTabel_XSum is read along with both scores.
                sSQL = "SELECT Sky_Name,Sky_XSum,Sky_Sum," + Us.Tool.Various.cSkyTabel_XSum + " FROM Us_Student_Result_" + sSubjectID + " WHERE Sky_ClassName<>'' ORDER BY Sky_StudentID";
                DataTable dt = res.SkyDataCreateDT(sSQL);
                string xx = "";
                // If that table has no rows, this result's column stays unset for every student.
                if (dt.Rows.Count > 0)
                {
                    for (int j = 0; j < dtAll.Rows.Count; j++)
                    {

                        //得到成绩
                        string sName = dtAll.Rows[j]["Sky_Name"].ToString();
                        // Students are matched by name, with single quotes doubled so a name
                        // containing an apostrophe still forms a valid filter; when several rows
                        // match, the first one is used.
                        DataRow[] drs = dt.Select("Sky_Name='" + sName.Replace("'", "''") + "'");
                        if (drs.Length >= 1)
                        {
                            xx = drs[0]["Sky_XSum"].ToString();
                            string sXSumFlag = drs[0][Us.Tool.Various.cSkyTabel_XSum].ToString();
                            // A flag of "0" means the student's Sky_Sum is shown instead of
                            // Sky_XSum. When drpShowType is "NoUsed", the Sky_XSum value is kept
                            // after a comma with "/理/文", for example "95,88/理/文". UsStringToSingle
                            // reads only the part before the comma when it parses that text.
                            if (sXSumFlag == "0")
                            {
                                string aaa = xx;
                                xx = drs[0]["Sky_Sum"].ToString();

                                if (bShowMyDCount) { xx += "," + aaa + "/理/文"; }
                            }
                        }
                        else
                        {
                            // A student missing from the result table, or with an empty score,
                            // gets "0".
                            xx = "0";
                        }
                        if (xx == "")
                        {
                            xx = "0";
                        }
                        dtAll.Rows[j][sSubject] = xx;
                    }
                }
            }

            // These four columns follow the result columns, so they sit at iSubjectCount + 3
            // through iSubjectCount + 6, and the loop below writes them by those indices.
            dc = new DataColumn("Sky_XSumAll", typeof(Single));
            dtAll.Columns.Add(dc);
            dc = new DataColumn("Sky_PJSum", typeof(Single));
            dtAll.Columns.Add(dc);
            //班级排名
            dc = new DataColumn("Sky_Number", typeof(Single));//班级排名绑定数据会报错
            dtAll.Columns.Add(dc);
            dc = new DataColumn("Sky_ClassNumber", typeof(Single));//年级排名//现在是单班级不统计年级
            dtAll.Columns.Add(dc);
            
            //计算总和与平均分
            Single totalSum = 0;
            for (int j = 0; j < dtAll.Rows.Count; j++)
            {
                totalSum = 0;
                for (int i = 0; i < iSubjectCount; i++)
                {
                    // Each score is cut at a comma before parsing. With two results, 80 and
                    // "70,65/理/文", the total is 150 and the average is 150 / 2 = 75 before
                    // SkyTool_Math_SigleN2 formats it.
                    totalSum += UsStringToSingle(dtAll.Rows[j][i + 3]);
                }
                dtAll.Rows[j][iSubjectCount + 3] = totalSum;
                dtAll.Rows[j][iSubjectCount + 4] = Convert.ToSingle(SkyTool_Math_SigleN2(totalSum / iSubjectCount));
                // Sky_Number gets a placeholder 1 here; the ranking loop below overwrites it.
                dtAll.Rows[j][iSubjectCount + 5] = 1;
            }

            dtAll.DefaultView.Sort = "Sky_XSumAll desc";
            // ToTable copies the rows in total-descending order so the rank loop walks them
            // highest first.
            DataTable dt2 = dtAll.DefaultView.ToTable();
            //计算班级排名
            Single XSum = 0;
            Single XSumOld = 0;
            int iNum2 = 0;
            // Ranks are dense: a row gets a new rank only when its total differs from the previous
            // row's, so totals 300, 300 and 280 get ranks 1, 1 and 2.
            foreach (DataRow dr in dt2.Rows)
            {
                XSumOld = Convert.ToSingle(dr["Sky_XSumAll"]);
                if (XSumOld != XSum) { iNum2++; }
                dr["Sky_Number"] = iNum2.ToString();
                XSum = XSumOld;
            }

            //默认按照分数来排序为1，为2则按照名次排序
            if (iSkyScoreSumShowType == 1)
            {
                // Show type 1 sorts the view on Sky_ClassNumber ascending; any other value sorts
                // by total descending.
                dt2.DefaultView.Sort = "Sky_ClassNumber ASC";

            }
            else
            {
                dt2.DefaultView.Sort = "Sky_XSumAll desc";
            }

            gvInfo.DataSource = dt2.DefaultView;
            gvInfo.DataBind();

            // ShowGDIImages reads gvInfo.HeaderRow, so it must run after DataBind; in chart mode
            // the grid is still bound but hidden.
            if (UsChart1.Visible)
            {
                ShowGDIImages(dt2);
                gvInfo.Visible = false;
            }
            else
            {
                gvInfo.Visible = true;
            }
            // Header renaming needs the bound HeaderRow and must come after ShowGDIImages, which
            // reads the raw column names.
            gvInfo.HeaderRow.Cells[0].Text = "考生";
            gvInfo.HeaderRow.Cells[1].Text = "班排";
            gvInfo.HeaderRow.Cells[2].Text = "总分";
            string sSharpZipOldName = "";
            for (int i = 0; i < iSubjectCount; i++)
            {
                sSharpZipOldName = gvInfo.HeaderRow.Cells[i + 3].Text;
                string[] sSharpZip;
                // Split breaks on each character of sSplit; the first piece becomes the header
                // text and the full column name goes into the tooltip.
                sSharpZip = sSharpZipOldName.Split(sSplit.ToCharArray());
                gvInfo.HeaderRow.Cells[i + 3].Text = sSharpZip[0];
                gvInfo.HeaderRow.Cells[i + 3].ToolTip = "考试期数:" + sSharpZipOldName;
            }
        }
        #endregion

        #region 操作按钮
        /// <summary>
        /// 操作按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            LinkButton btnDel = (LinkButton)sender;
            // The sender's lowercased control ID chooses the action, so each LinkButton ID must
            // match one of the cases.
            string sID = btnDel.ID.ToLower();

            int iSkyThisPage;
            iSkyThisPage = Pager.CurrentPageIndex;

            switch (sID)
            {
                case "lnkbadd":
                    if (P_Sky_Redirect != "")
                    {
                        Response.Redirect(P_Sky_Redirect);
                    }
                    break;
                case "lnkbdelete":
                    SkyDelete();
                    break;
                case "lnkblist":
                    gvInfo.Visible = true;
                    UsChart1.Visible = false;
                    BindRepeater();
                    break;
                case "lnkbreport":
                    gvInfo.Visible = false;
                    // Making the chart visible before BindRepeater is what makes BindRepeater draw
                    // the chart and hide the grid.
                    UsChart1.Visible = true;
                    BindRepeater();
                    break;


                case "lnkbexcel":
                    int ColCount = 0;
                    GridView gvInfos = gvInfo;
                    // ColCount ends up equal to the first data row's cell count, or 0 when the
                    // grid has no rows.
                    if (gvInfos.Rows != null && gvInfos.Rows.Count > 0)
                    {
                        if (gvInfos.Rows[0].Cells != null && gvInfos.Rows[0].Cells.Count > 0)
                        {
                            for (int i = 0; i < gvInfos.Rows[0].Cells.Count; i++)
                            { ColCount++; }
                        }
                    }
                    string sWidthKey;
                    sWidthKey = "S-1-8=200";
                    // The width key starts with a fixed entry and adds ColCount - 3 equal parts of
                    // 112; with 10 cells that is 7 entries of 112 / 7 = 16.
                    int iWidth = 112 / (ColCount - 3);
                    for (int i = 0; i < ColCount - 3; i++)
                    {
                        sWidthKey = sWidthKey + "|" + iWidth;
                    }

                    DataTable dt = new DataTable();
                    UsExcel UsExcelTemp = new UsExcel();
                    UsExcelSet setInfo = new UsExcelSet();

                    setInfo.sExcelWidthKey = "Sky_1=20";
                    setInfo.sExcelWidthKey = sWidthKey;
                    setInfo.sExcelTypeKey = "";
                    setInfo.bExcelToClient = true;
                    Us.BLL.clsPublic.WebSoftConfig bllSoftConfig = new Us.BLL.clsPublic.WebSoftConfig();
                    // The school name used in the title comes from the soft-config record with ID
                    // "1".
                    S_DorteVexConfig mSoftConfig = bllSoftConfig.BasicGetSoftConfigByID("1");
                    setInfo.sTitle = mSoftConfig.sSchoolName + "--成绩单";

                    string sSkyTName = "";
                    string sSkyDName = "";
                    string sSkyCName = "";

                    sSkyTName = drpSkyTID.SelectedItem.Text.Trim();
                    sSkyDName = drpSkyDID.SelectedItem.Text.Trim();
                    // The class name is added only when the class list has a selected index.
                    if (drpSkyCID.SelectedIndex >= 0)
                    { sSkyCName = drpSkyCID.SelectedItem.Text.Trim(); }

                    setInfo.sTitleSub = "考试名称：" + sSkyTName + "　　教研组：" + sSkyDName + "　　班级：" + sSkyCName;
                    setInfo.sShowName = sSkyTName + " - " + sSkyDName + " - " + sSkyCName + "--成绩单";
                    setInfo.gr = gvInfo;
                    setInfo.Landscape = true;
                    UsExcelTemp.UsExcelGridView(ref setInfo);
                    break;
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        protected void SkyDelete()
        {
            SkyDeleteList(P_Sky_STName, P_Sky_STInfo);
        }
        #endregion

        #region 删除 复选框列表
        /// <summary>
        /// 删除 复选框列表
        /// </summary>
        /// <param name="sTName">表名</param>
        /// <param name="sLogInfo">日志详细</param>
        protected void SkyDeleteList(string sTName, string sLogInfo)
        {
            // After the delete, the search runs again, which repeats the class-access check and
            // rebuilds the table.
            SkyDelteList(SkyWriteLog_FuncID.System, sTName, sLogInfo, gvInfo);
            BtnSearch();
        }
        #endregion

        #region 分页改变 Pager_PageChanged
        /// <summary>
        /// 分页改变 Pager_PageChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            // Paging rebuilds the whole table for the new page index.
            BindRepeater();
        }
        #endregion

        #region 查询按钮
        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BtnSearch();
        }
        /// <summary>
        /// 查询
        /// </summary>
        public void BtnSearch()
        {
            // An empty value from getFZadminClass skips the check; otherwise the selected class ID
            // must appear in it as a whole number, so "12" does not match inside "112" or "123".
            string sFZadminClass = getFZadminClass();
            if (sFZadminClass != "")
            {
                string sClassDrp = drpSkyCID.SelectedItem.Value;
                // A staff member with a list of assigned classes may view only a class whose ID is
                // found in that list as a whole ID. Otherwise a message is shown and
                // the search stops.
                if (Regex.IsMatch(sFZadminClass, @"(?<!\d)" + Regex.Escape(sClassDrp) + @"(?!\d)"))
                {
                }
                else
                {
                    SkyToolMessage("对不起该班级不是您负责班级　【" + drpSkyCID.SelectedItem.Text + "】");
                    return;
                }
            }
            // BindRepeater calls SkyThreading again itself, and SkyBindCount has an empty body.
            SkyThreading();
            SkyBindCount();
            BindRepeater();
        }
        #endregion

        #region 统计数量
        /// <summary>
        /// 统计数量
        /// </summary>
        public void SkyBindCount()
        {
        }
        #endregion

        #region 清空grid
        /// <summary>
        /// 清空grid
        /// </summary>
        protected void SetGridViewNull()
        {
            // Binding null empties the grid, so the old summary does not stay on screen after a
            // filter changes.
            gvInfo.DataSource = null;
            gvInfo.DataBind();
        }
        #endregion

        #region 考试改变时
        //考试改变时
        protected void drpSkyTID_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetGridViewNull();
        }
        #endregion
        #region 教研组改变时
        //教研组改变时
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid is cleared first, then specialties and then classes are reloaded, since
            // classes come from the newly selected specialty.
            SetGridViewNull();
            SkyProfessional();
            SkyClass();
        }
        #endregion
        #region 
        protected void chkTrue_CheckedChanged(object sender, EventArgs e)
        {
            SetGridViewNull(); ;
        }
        #endregion
        #region 专业改变时
        //专业改变时
        protected void drpSkyPID_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetGridViewNull();
            SkyClass();
        }
        #endregion
        #region 班级改变时
        //班级改变时
        protected void drpSkyCID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unlike the other filters, a class change rebuilds the summary at once instead of
            // waiting for the search button.
            SetGridViewNull();
            BindRepeater();
        }
        #endregion

        #region 显示状态
        /// <summary>
        /// 显示状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnShow_Click(object sender, EventArgs e)
        {
            Response.Redirect("ScoreSumSet.aspx");
        }
        #endregion
       
        #region ShowGDIImages GDI+
        /// <summary>
        /// ShowGDIImages GDI+
        /// </summary>
        /// <param name="dt"></param>
        public void ShowGDIImages(DataTable dt)
        {
            // If the header matches the table's columns, n results give n + 7 header cells, so end
            // is n + 4 and the loop takes indices 3 through n + 3: the result headers plus the
            // total header.
            int end = gvInfo.HeaderRow.Cells.Count - 3;
            int count = gvInfo.HeaderRow.Cells.Count - 6;
            string sConfigCName = "";
            string sConfigGroupName = "";

            sConfigCName = ""; //课目名字
            for (int i = 3; i < end; i++)
            {
                string sName = gvInfo.HeaderRow.Cells[i].Text.Trim();
                sConfigGroupName += sName + ",";
                // The headers still hold the raw column names here, since BindRepeater renames
                // them only after this call; the short name is the text before the first "-".
                sConfigCName += sName.Split(Convert.ToChar("-"))[0] + ",";
            }
            sConfigCName = sConfigCName.Trim(Convert.ToChar(","));
            sConfigGroupName = sConfigGroupName.Trim(Convert.ToChar(","));
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                // Values in columns 3 through Count - 4 are replaced by their text with any "-学号-"
                // suffix cut off; a comma part is kept.
                for (int i = 3; i < dt.Columns.Count - 3; i++)
                {
                    dt.Rows[j][i] = UsStringToSingleGDI(dt.Rows[j][i]);
                }
            }
            UsChartSet setInfo = new UsChartSet();
            setInfo.dt = dt;
            setInfo.sTitle = "";
            setInfo.sConfigCName = "班级";
            setInfo.sConfigGroupName = sConfigCName;
            setInfo.sConfigGroupEN = sConfigGroupName;
            UsChart1.UsCharts(setInfo);
        }
        #endregion
        #region UsStringToSingle

        /// <summary>
        /// Parses a score cell or table value to Single; it is used for the failing-score check and
        /// for the totals.
        /// </summary>
        public Single UsStringToSingle(object o)
        {
            string sTemp = o.ToString();
            // Anything from "-学号-" or from a comma onward is dropped before parsing. A value of
            // "" or other non-numeric text makes Convert.ToSingle throw.
            int iNum = sTemp.IndexOf("-学号-");
            if (iNum > 0)
            {
                // For "87-学号-x" this leaves "87"; because the tests are > 0, a marker at index 0
                // is not cut.
                sTemp = sTemp.Substring(0, iNum);
            }
            iNum = sTemp.IndexOf(",");
            if (iNum > 0)
            {
                sTemp = sTemp.Substring(0, iNum);
            }
            return Convert.ToSingle(sTemp);
        }
        #endregion
        #region UsStringToSingle
        /// <summary>
        /// UsStringToSingle
        /// </summary>
        /// <param name="o">object</param>
        /// <returns></returns>
        public string UsStringToSingleGDI(object o)
        {
            // Makes the same cut at "-学号-" as UsStringToSingle but returns the text without
            // parsing and without cutting at a comma, so "95,88/理/文" stays as it is.
            string sTemp = o.ToString();
            int iNum = sTemp.IndexOf("-学号-");
            if (iNum > 0)
            {
                sTemp = sTemp.Substring(0, iNum);
            }
            return sTemp;
        }
        #endregion

    }
}
