/*
 * Sums up lecture counts per teacher over a date range and shows how many weeks the range spans.
 * On first load it fills the department and term lists and sets a default range that starts twelve
 * weeks before this week's Monday and ends this Sunday, then binds. BindRepeater parses both dates
 * and writes the week count into the title and into the filter entity before fetching the summary.
 * The fetched table is kept in Session, and the Excel link exports that table.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Us.BLL.Extend.extlecture;
using Us.Entity.Extend;
using Us.FrameWork;
using Us.BLL.Extend;
namespace LanviRen.Extend.admin.extlecture
{
	public partial class extv2lecturesumlist : BasePageV5
    {
        TB_ExtV2LectureService m_TB_ExtV2LectureService = new TB_ExtV2LectureService();
        SkyTeacher m_SkyTeacher = new SkyTeacher();
        protected void Page_Load(object sender, System.EventArgs e)
        {
            pDefault.sTInfo = "系列讲座汇总";
            pDefault.sAddUrl = "index_main.aspx?";
            pDefault.sTName = "SkyCity.dbo.SkyTeacher";
            pDefault.sEditUrl = pDefault.sAddUrl;
            pDefault.sExcelTitle = "教师号,教师名,所属部门,讲座年度,开学时间,截止时间,第几周,总讲座数";
            pDefault.sExcelValue = "sUserID,sUserName,sSkyDID,sYear,dCreateDate,iID,sUState2013,iNum";
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsToolsInitDepartmentInfo(drpSkyDID);
                UsToolsInitTermInfo(drpSkyTID);

                int iWeek, iMinus, iAdd;
                string sTemp, sTemp1;
                // DayOfWeek gives Sunday as 0. Mapping it to 7 numbers the days Monday 1 through
                // Sunday 7.
                iWeek = Convert.ToInt32(DateTime.Now.DayOfWeek);
                iWeek = iWeek == 0 ? 7 : iWeek;
                // iMinus steps back to Monday and iAdd steps forward to Sunday. On a Wednesday,
                // iWeek is 3, so iMinus is -2 and iAdd is 4.
                iMinus = (-1) * iWeek + 1;
                iAdd = 7 - iWeek;

                // Going back 84 more days starts twelve full weeks earlier. From that Monday to
                // this Sunday is 90 days, which UsGetWeek turns into week 13.
                sTemp = DateTime.Now.AddDays(iMinus).AddDays(-84).ToString("yyyy-MM-dd");
                sTemp1 = DateTime.Now.AddDays(iAdd).ToString("yyyy-MM-dd");

                txtEndDate.Text = sTemp1;
                txtBeginDate.Text = sTemp;


                BindRepeater();
            }
        }

        protected override void BindRepeater()
        {
            m_SkyTeacher.sSInd = drpSkyTID.SelectedItem.Value.ToString();
            m_SkyTeacher.sSkyDID = drpSkyDID.SelectedItem.Value.ToString();
            m_SkyTeacher.sUserID = drpUserID.SelectedItem.Value.ToString();
            m_SkyTeacher.sUserName = UsToolsBadCharSQL(txtUserID.Text.Trim());
            // dCreateDate carries the begin date text and iID carries the end date text into
            // GetListSum.
            m_SkyTeacher.dCreateDate = UsToolsBadCharSQL(txtBeginDate.Text.Trim());
            m_SkyTeacher.iID = UsToolsBadCharSQL(txtEndDate.Text.Trim());

            string sTemp = "参与讲座时间：";
            DateTime dBegin, dEnd;
            // If either date fails to parse, the method returns before touching the title or the
            // grid, so the previous results stay on screen.
            if (!DateTime.TryParse(m_SkyTeacher.dCreateDate, out dBegin) || !DateTime.TryParse(m_SkyTeacher.iID, out dEnd))
            {
                return;
            }
            int iWeek = UsGetWeek(dBegin, dEnd);
            sTemp = sTemp + "，" + m_SkyTeacher.dCreateDate + " 至 " + m_SkyTeacher.iID + "\r\n\r\n第 " + iWeek.ToString() + " 周";
            litTitle.Text = sTemp;
            // The week count reaches GetListSum through sUState2013.
            m_SkyTeacher.sUState2013 = iWeek.ToString();

            PaginationPage pageInfo = new PaginationPage();
            pageInfo.iPageIndex = Pager.CurrentPageIndex;
            pageInfo.iPageSize = Pager.PageSize;
            SkySortInit(ref pageInfo);
            int iRecordCount;

            iRecordCount = m_TB_ExtV2LectureService.GetListSum(m_SkyTeacher, ref pageInfo);
            // Results are bound only when GetListSum returns 0. Any other value leaves the grid,
            // the pager, the ViewState SQL and the session table unchanged.
            if (iRecordCount == 0)
            {
                Pager.RecordCount = pageInfo.iRecordCount;
                rptInfo.DataSource = pageInfo.dt;
                rptInfo.DataBind();
                ViewState["sSQL"] = pageInfo.sSQL;
                // The Excel export reads this session table, so it matches the last successful
                // bind, not the filters currently on screen.
                Session["tempTable"] = pageInfo.dt;
            }
		}

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When the base page asks to restart at the first page, only the pager index is reset,
            // and this method binds nothing itself.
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
            LinkButton lnkRowClick = (LinkButton)sender;
            string sCommandName = lnkRowClick.ID.ToLower();

            int iPageIndex = Pager.CurrentPageIndex;
            DataTable dt;
            switch (sCommandName)
            {
                case "lnkbadd":
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                    break;
                case "lnkbdel":
                    UsDeleteList();
                    break;
                case "lnkbexcel":
                    dt = new DataTable();
                    dt = (DataTable)Session["tempTable"];
                    // The export title is the page's title text, which includes the date range and
                    // the week number.
                    UsExcelDataTable(dt, pDefault.sExcelTitle, pDefault.sExcelValue, litTitle.Text.Trim());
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
            // Deletes under FuncID 系列讲座 against the SkyTeacher table named in Page_Load, then
            // rebinds.
            base.UsDeleteList(Us.FrameWork.FuncID.系列讲座, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }

        protected void drpSkyDID_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Reloads the teacher list for the chosen department.
            UsToolsInitTeacher(drpUserID, drpSkyDID.SelectedValue);
        }

        /// <summary>
        /// Counts weeks by dividing the day span by 7 with integer division and adding one: 0 to 6
        /// days gives 1, 7 gives 2, and 90 gives 13. Division truncates toward zero, so an end 3
        /// days before the start still gives 1, and 10 days before gives 0.
        /// </summary>
        public int UsGetWeek(DateTime dt1, DateTime dt2)
        {
            int x = 0;
            x = (dt2 - dt1).Days / 7 + 1;
            return x;
        }
	}
}
