/*
 * Serves a page (derived from BasePageV5) whose public methods each return a block of text for the
 * page to embed. Each method runs SQL through a fresh TB_ExtJPCourseNavigationService's
 * res.ExecuteSQL into a DataTable. It narrows the rows with DataTable.Select, then appends one
 * String.Format result per row, using templates, column names and SQL fragments fetched by number
 * from StringTable.StringLookup. The grouped lists run a parent query and a child query, then
 * match children to each parent in memory, so they cost two round trips however many parents there
 * are. All methods write the inherited sSQL field in turn, and string arguments pass through
 * SqlQuote before being spliced into SQL.
 */
using LanviRen;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.Entity;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Text;

using System.Data.OleDb;

using Aspose.Words;
using Aspose.Words.Reporting;

using ICSharpCode.SharpZipLib.Zip;

namespace LanviRen.Extend.vip.jpc
{
    using System;
    using System.Data;

    /// <summary>
    /// Summary description for Userpage
    /// </summary>
    /// 
    public class jpcuserpage : BasePageV5
    {
        /// <summary>
        /// Runs on every request before the base class's own pre-init step.
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {
            // Assigned before base.OnPreInit is called, so any use of isCheckCookiesGoURL inside
            // that base call already sees false; placing it after the call would change what the
            // base step reads.
            isCheckCookiesGoURL = false;
            base.OnPreInit(e);
        }

        //专业栏目
        public string JPCGetProfessionalURL(int iCount, int iLength)
        {
            string sRCC = "";
            string sRowTemplate = StringTable.StringLookup.GetString(30210);
            sRowTemplate = StringTable.StringLookup.GetString(43806);

            String sRow = "";
            DataTable RccsDataTable = new DataTable();
            Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService rccsService = new Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService();

            // The row limit is spliced into the SQL text as digits between two looked-up
            // fragments; for example iCount = 10 yields fragment + "10" + fragment. The result
            // overwrites the inherited sSQL field.
            sSQL = StringTable.StringLookup.GetString(33376) + iCount.ToString() + StringTable.StringLookup.GetString(43922);
            // ExecuteSQL fills the table passed by ref. The Select filter on the next line then
            // keeps only matching rows, and only those rows are rendered.
            rccsService.res.ExecuteSQL(sSQL, ref RccsDataTable);
            DataRow[] rccsDataRows = RccsDataTable.Select(StringTable.StringLookup.GetString(36812));

            string sOrder = "";
            string sTitle = "";

            for (int i = 0; i < rccsDataRows.Length; i++)
            {
                DataRow row3 = rccsDataRows[i];
                // Position is 1-based: the first selected row gets "1", the second "2", and so on,
                // following the order of the Select result.
                sOrder = (i + 1).ToString();
                sTitle = row3[StringTable.StringLookup.GetString(13176)].ToString();
                // The title is passed with iLength to UsToolsStringLengthTitle before formatting,
                // so the limit applies to the raw title text only, not to the template around it.
                sTitle = UsToolsStringLengthTitle(sTitle, iLength);

                // Slots filled: {0} a looked-up prefix joined to the row's id column, {1} a
                // looked-up target value, {2} the shortened title, {3} the position.
                sRow = String.Format(sRowTemplate
                    , StringTable.StringLookup.GetString(44248) + row3[StringTable.StringLookup.GetString(4408)].ToString()
                    , StringTable.StringLookup.GetString(44302)
                    , sTitle
                    , sOrder
                    );
                sRCC += sRow;
            }

            // The row text is wrapped in a looked-up prefix and suffix. With zero matching rows
            // the method still returns those two strings joined with nothing between.
            return StringTable.StringLookup.GetString(42780) + sRCC + StringTable.StringLookup.GetString(42792);
        }


        /// <summary>
        /// Same query-select-format shape as JPCGetProfessionalURL, but with its own SQL fragments,
        /// title column and link prefix. The row count is again spliced in as digits.
        /// </summary>
        public string JPCGetNewCourseWare(int iCount, int iLength)
        {
            string sRCC = "";
            string sRowTemplate = StringTable.StringLookup.GetString(30210);
            sRowTemplate = StringTable.StringLookup.GetString(43806);

            String sRow = "";
            DataTable RccsDataTable = new DataTable();
            Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService rccsService = new Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService();

            sSQL = StringTable.StringLookup.GetString(44976) + iCount.ToString() + StringTable.StringLookup.GetString(45002);
            rccsService.res.ExecuteSQL(sSQL, ref RccsDataTable);
            DataRow[] rccsDataRows = RccsDataTable.Select(StringTable.StringLookup.GetString(36812));

            string sOrder = "";
            string sTitle = "";

            for (int i = 0; i < rccsDataRows.Length; i++)
            {
                DataRow row3 = rccsDataRows[i];
                sOrder = (i + 1).ToString();
                sTitle = row3[StringTable.StringLookup.GetString(45140)].ToString();
                sTitle = UsToolsStringLengthTitle(sTitle, iLength);

                sRow = String.Format(sRowTemplate
                    , StringTable.StringLookup.GetString(45158) + row3[StringTable.StringLookup.GetString(45212)].ToString()
                    , StringTable.StringLookup.GetString(44302)
                    , sTitle
                    , sOrder
                    );
                sRCC += sRow;
            }

            return StringTable.StringLookup.GetString(42780) + sRCC + StringTable.StringLookup.GetString(42792);
        }

        //课件总数
        public string JPCGetCourseWareSum(int iLength)
        {
            string sRCC = "";
            string sRowTemplate = StringTable.StringLookup.GetString(30210);
            // Takes no row limit: the SQL is a single looked-up string, so every row it returns
            // that passes the Select filter is rendered.
            sRowTemplate = StringTable.StringLookup.GetString(45226);

            String sRow = "";
            DataTable RccsDataTable = new DataTable();
            Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService rccsService = new Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService();

            sSQL = StringTable.StringLookup.GetString(45292);
            rccsService.res.ExecuteSQL(sSQL, ref RccsDataTable);
            DataRow[] rccsDataRows = RccsDataTable.Select(StringTable.StringLookup.GetString(36812));

            string sOrder = "";
            string sTitle = "";
            string sContent = "";

            for (int i = 0; i < rccsDataRows.Length; i++)
            {
                DataRow row3 = rccsDataRows[i];
                sOrder = (i + 1).ToString();
                sTitle = row3[StringTable.StringLookup.GetString(43698)].ToString();
                sContent = row3[StringTable.StringLookup.GetString(45702)].ToString();
                sTitle = UsToolsStringLengthTitle(sTitle, iLength);

                // Three slots here: {0} shortened title, {1} the content column as read, {2} the
                // 1-based position. Only the title is length-limited.
                sRow = string.Format(sRowTemplate
                        , sTitle
                        , sContent
                        , sOrder
                        );
                sRCC += sRow;
            }

            return StringTable.StringLookup.GetString(42780) + sRCC + StringTable.StringLookup.GetString(42792);
        }


        /// <summary>
        /// Same shape as JPCGetCourseWareSum, using a different fixed query, template and pair of
        /// columns.
        /// </summary>
        public string JPCGetCourseWareUser(int iLength)
        {
            string sRCC = "";
            string sRowTemplate = StringTable.StringLookup.GetString(30210);
            sRowTemplate = StringTable.StringLookup.GetString(44318);

            String sRow = "";
            DataTable RccsDataTable = new DataTable();
            Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService rccsService = new Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService();

            sSQL = StringTable.StringLookup.GetString(44406);
            rccsService.res.ExecuteSQL(sSQL, ref RccsDataTable);
            DataRow[] rccsDataRows = RccsDataTable.Select(StringTable.StringLookup.GetString(36812));

            string sOrder = "";
            string sTitle = "";
            string sContent = "";

            for (int i = 0; i < rccsDataRows.Length; i++)
            {
                DataRow row3 = rccsDataRows[i];
                sOrder = (i + 1).ToString();
                sTitle = row3[StringTable.StringLookup.GetString(44960)].ToString();
                sContent = row3[StringTable.StringLookup.GetString(44968)].ToString();
                sTitle = UsToolsStringLengthTitle(sTitle, iLength);

                sRow = string.Format(sRowTemplate
                        , sTitle
                        , sContent
                        , sOrder
                        );
                sRCC += sRow;
            }

            return StringTable.StringLookup.GetString(42780) + sRCC + StringTable.StringLookup.GetString(42792);
        }

        /// <summary>
        /// Builds a dated list for one sNID. sNID passes through SqlQuote and iCount is spliced in
        /// as digits, both between looked-up SQL fragments.
        /// </summary>
        public string JPCGetNewArticle(string sNID, int iCount, int iLength)
        {
            string sRCC = "";
            string sRowTemplate = StringTable.StringLookup.GetString(30210);
            sRowTemplate = StringTable.StringLookup.GetString(35266);

            String sRow = "";
            DataTable RccsDataTable = new DataTable();
            Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService rccsService = new Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService();

            // A value such as ab'c becomes ab''c before it lands inside the SQL text.
            sSQL = StringTable.StringLookup.GetString(33376) + iCount.ToString() + StringTable.StringLookup.GetString(36586) + SqlQuote(sNID) + StringTable.StringLookup.GetString(36672);
            rccsService.res.ExecuteSQL(sSQL, ref RccsDataTable);
            DataRow[] rccsDataRows = RccsDataTable.Select(StringTable.StringLookup.GetString(36812));

            string sDateTime;
            string sTitle = "";
            string sColor;

            for (int i = 0; i < rccsDataRows.Length; i++)
            {
                DataRow row3 = rccsDataRows[i];
                sDateTime = row3[StringTable.StringLookup.GetString(23872)].ToString();
                // The raw column text is passed to UsToolsDateFormatMD, and its result is what
                // fills the date slot.
                sDateTime = UsToolsDateFormatMD(sDateTime);

                sTitle = row3[StringTable.StringLookup.GetString(23772)].ToString();
                sTitle = UsToolsStringLengthTitle(sTitle, iLength);

                sColor = row3[StringTable.StringLookup.GetString(23786)].ToString();
                // The row's color column is placed between looked-up fragments around the title.
                // This happens after shortening, so the length limit counts only the title text
                // and never cuts the surrounding fragments.
                sTitle = StringTable.StringLookup.GetString(23802) + sColor + StringTable.StringLookup.GetString(23846) + sTitle + StringTable.StringLookup.GetString(23854);

                // Slots: {0} a looked-up prefix plus the row's id column, {1} another column as
                // read, {2} the wrapped title, {3} the formatted date.
                sRow = string.Format(sRowTemplate
                    , StringTable.StringLookup.GetString(45714) + row3[StringTable.StringLookup.GetString(23762)].ToString()
                    , row3[StringTable.StringLookup.GetString(33796)].ToString()
                    , sTitle
                    , sDateTime
                    );
                sRCC += sRow;
            }

            return StringTable.StringLookup.GetString(42780) + sRCC + StringTable.StringLookup.GetString(42792);
        }


        /// <summary>
        /// Renders a two-level list: up to iPCount parent rows, each with at most iCount child
        /// rows. iLength shortens both parent and child titles.
        /// </summary>
        public string JPCGetIndexJPC(int iPCount, int iCount, int iLength)
        {
            string sTabRet = "";
            string sTabRctRowTemplate = StringTable.StringLookup.GetString(45758);

            string sRctRowTemplate = "";
            sRctRowTemplate = StringTable.StringLookup.GetString(42806);
          
            String sRow = "";
            DataTable RccsDataTable = new DataTable();
            DataTable RccsDataTablect = new DataTable();
            Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService JPCourseClassService = new Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService();

            // The parent query carries iPCount as digits.
            sSQL = StringTable.StringLookup.GetString(33376) + iPCount.ToString() + StringTable.StringLookup.GetString(46160);
            JPCourseClassService.res.ExecuteSQL(sSQL, ref RccsDataTable);

         
            // All child rows are loaded in one query up front. Grouping per parent happens below
            // with DataTable.Select, so the database is hit twice however many parents there are.
            sSQL = StringTable.StringLookup.GetString(46544);
            JPCourseClassService.res.ExecuteSQL(sSQL, ref RccsDataTablect);
   

            DataRow[] rccsDataRows = RccsDataTable.Select(StringTable.StringLookup.GetString(36812));
            string sTitle, sRct, sLink;
            DataRow rowsct;
            DataRow[] sctRows;
            string row = "";
            int temp1;
            for (int i = 0; i < rccsDataRows.Length; i++)
            {
                DataRow row3 = rccsDataRows[i];
                sTitle = row3[StringTable.StringLookup.GetString(13176)].ToString();
                sTitle = UsToolsStringLengthTitle(sTitle, iLength);
               
                sLink = row3[StringTable.StringLookup.GetString(4408)].ToString();
                // sTabRet is replaced, not appended, on each parent. It holds only the current
                // parent's link when that parent's block is formatted.
                sTabRet = StringTable.StringLookup.GetString(44248) + sLink;
           
                sRct = "";
                // The child filter is built by placing the parent's link value, as read from the
                // row, between two looked-up expression fragments.
                sctRows = RccsDataTablect.Select(StringTable.StringLookup.GetString(46666) + sLink + StringTable.StringLookup.GetString(1424));
                // Caps the number of child rows at the smaller of iCount and the matches. For
                // example, iCount = 5 with 3 matches shows 3, and with 7 matches shows the first
                // 5.
                temp1 = iCount;//获取显示个数
                if (sctRows.Length < temp1)
                    temp1 = sctRows.Length;

                string sTitleSub;
                string sTabRetSub;
                string sTargetSub;

                for (int j = 0; j < temp1; j++)
                {
                    rowsct = sctRows[j];
                    sTitleSub = rowsct[StringTable.StringLookup.GetString(9708)].ToString();
                    sTitleSub = UsToolsStringLengthTitle(sTitleSub, iLength);
                    sTabRetSub = StringTable.StringLookup.GetString(46686) + rowsct[StringTable.StringLookup.GetString(46738)].ToString();
                    sTargetSub = StringTable.StringLookup.GetString(44302);

                    // Child slots: {0} looked-up prefix plus the child id column, {1} looked-up
                    // target, {2} shortened child title.
                    sRow = string.Format(sRctRowTemplate, sTabRetSub, sTargetSub, sTitleSub);
                    sRct += sRow;
                }

                // Parent slots: {0} shortened parent title, {1} the concatenated child rows (empty
                // if none matched), {2} the parent link.
                sRow = string.Format(sTabRctRowTemplate, sTitle, sRct,sTabRet);
                row += sRow;

            }

            // row starts as "" and is only appended to, so no parent rows yields an empty string.
            return row == null ? "" : row;
        }

        /// <summary>
        /// Two-level list over fixed queries, with no count limits. Children are matched to a
        /// parent by the parent's value in the column looked up as 4424, and all matches are shown.
        /// </summary>
        public string JPCGetListJPC(int iLength)
        {
            string sTabRet;
            string sTabRctRowTemplate = "";
            sTabRctRowTemplate = StringTable.StringLookup.GetString(46758);

            string sRctRowTemplate = "";
            sRctRowTemplate = StringTable.StringLookup.GetString(42806);
           

            String sRow = "";
            DataTable RccsDataTable = new DataTable();
            DataTable RccsDataTablect = new DataTable();
            Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService JPCourseClassService = new Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService();

            sSQL = StringTable.StringLookup.GetString(47312);          
            JPCourseClassService.res.ExecuteSQL(sSQL, ref RccsDataTable);

            sSQL = StringTable.StringLookup.GetString(47810);         
            JPCourseClassService.res.ExecuteSQL(sSQL, ref RccsDataTablect);

            DataRow[] rccsDataRows = RccsDataTable.Select(StringTable.StringLookup.GetString(36812));
            string sTitle, sRct, sLink, SCourseKind, SPhoto;
            DataRow rowsct;
            DataRow[] sctRows;
            string row = "";
            int temp1;

            for (int i = 0; i < rccsDataRows.Length; i++)
            {
                DataRow row3 = rccsDataRows[i];
                sTitle = row3[StringTable.StringLookup.GetString(13156)].ToString();
                sTitle = UsToolsStringLengthTitle(sTitle, iLength);
                SPhoto = row3[StringTable.StringLookup.GetString(4424)].ToString();
                sTabRet = row3[StringTable.StringLookup.GetString(48026)].ToString();
                SCourseKind = row3[StringTable.StringLookup.GetString(48042)].ToString();

                sRct = "";
                // The parent's 4424-column value is inserted as read between the filter fragments.
                // A parent with no matching children gets an empty child block.
                sctRows = RccsDataTablect.Select(StringTable.StringLookup.GetString(48058) + SPhoto + StringTable.StringLookup.GetString(1424));
                temp1 = sctRows.Length;

                string sTitleSub;
                string sTabRetSub;
                string sTargetSub;

                for (int j = 0; j < temp1; j++)
                {
                    rowsct = sctRows[j];
                    sTitleSub = rowsct[StringTable.StringLookup.GetString(13176)].ToString();           
                    sTitleSub = UsToolsStringLengthTitle(sTitleSub, iLength);                  
                    sLink = rowsct[StringTable.StringLookup.GetString(48042)].ToString();
                    sTabRetSub = StringTable.StringLookup.GetString(44248) + rowsct[StringTable.StringLookup.GetString(48078)].ToString();
                    sTargetSub = StringTable.StringLookup.GetString(44302);
                    
                    // The child title is followed by its 48042-column value wrapped in two
                    // looked-up fragments. The shortening step before this leaves that suffix
                    // uncut.
                    sRow = string.Format(sRctRowTemplate, sTabRetSub, sTargetSub, sTitleSub + StringTable.StringLookup.GetString(19092) + sLink + StringTable.StringLookup.GetString(20874));               
                    sRct += sRow;
                }             

                // Parent slots in this template: {0} title, {1} the 48026 column, {2} the 48042
                // column, {3} child rows. The order differs from JPCGetIndexJPC.
                sRow = string.Format(sTabRctRowTemplate, sTitle, sTabRet, SCourseKind, sRct);
                row += sRow;
            }

            return row == null ? "" : row;
        }


        /// <summary>
        /// Like JPCGetListJPC, but child rows use a five-slot template. The child block is always
        /// wrapped, even when it is empty.
        /// </summary>
        public string JPCGetListJPCCourse(int iLength)
        {
            string sTabRet;
            string sTabRctRowTemplate = "";
            sTabRctRowTemplate = "";
            sTabRctRowTemplate = StringTable.StringLookup.GetString(48094);

            string sRctRowTemplate = "";
            sRctRowTemplate = StringTable.StringLookup.GetString(42806);
            // The template that takes effect for child rows is this second assignment.
            sRctRowTemplate = StringTable.StringLookup.GetString(48636);

            String sRow = "";
            DataTable RccsDataTable = new DataTable();
            DataTable RccsDataTablect = new DataTable();
            Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService JPCourseClassService = new Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService();

            sSQL = StringTable.StringLookup.GetString(49114);
            JPCourseClassService.res.ExecuteSQL(sSQL, ref RccsDataTable);

            sSQL = StringTable.StringLookup.GetString(49670);
            JPCourseClassService.res.ExecuteSQL(sSQL, ref RccsDataTablect);

            DataRow[] rccsDataRows = RccsDataTable.Select(StringTable.StringLookup.GetString(36812));
            string sTitle, sRct, sLink, SPhoto;
            DataRow rowsct;
            DataRow[] sctRows;
            string row = "";
            int temp1;

            for (int i = 0; i < rccsDataRows.Length; i++)
            {
                DataRow row3 = rccsDataRows[i];
               sTitle = row3[StringTable.StringLookup.GetString(13156)].ToString();
                sTitle = UsToolsStringLengthTitle(sTitle, iLength);
                 sLink = row3[StringTable.StringLookup.GetString(48042)].ToString();
                SPhoto = row3[StringTable.StringLookup.GetString(4424)].ToString();
                sTabRet = row3[StringTable.StringLookup.GetString(48026)].ToString();              

                sRct = "";
                sctRows = RccsDataTablect.Select(StringTable.StringLookup.GetString(48058) + SPhoto + StringTable.StringLookup.GetString(1424));
                temp1 = sctRows.Length;

                string sTitleSub;
                string sTabRetSub;
                string sTargetSub;

               
                for (int j = 0; j < temp1; j++)
                {
                    rowsct = sctRows[j];
                    sTitleSub = rowsct[StringTable.StringLookup.GetString(9708)].ToString();                    
                    sTitleSub = UsToolsStringLengthTitle(sTitleSub, iLength);
                    sTabRetSub = StringTable.StringLookup.GetString(46686) + rowsct[StringTable.StringLookup.GetString(39134)].ToString();
                    sTargetSub = StringTable.StringLookup.GetString(44302);

                    // Child slots: {0} shortened title, {1} and {2} two columns as read, {3}
                    // looked-up prefix plus the 39134 column, {4} looked-up target.
                    sRow = String.Format(sRctRowTemplate
                        , sTitleSub
                        , rowsct[StringTable.StringLookup.GetString(13938)].ToString()
                        , rowsct[StringTable.StringLookup.GetString(51234)].ToString()
                        , sTabRetSub
                        , sTargetSub

                    );
                    sRct += sRow;
                }

                // The wrapper is added even when no children matched, so every parent gets the
                // prefix and suffix pair.
                sRct = StringTable.StringLookup.GetString(51258) + sRct + StringTable.StringLookup.GetString(24056);

                // Parent slots: {0} title, {1} the 48026 column, {2} the 48042 column, {3} the
                // wrapped child block.
                sRow = String.Format(sTabRctRowTemplate, sTitle, sTabRet, sLink, sRct);

                row += sRow;
            }

            return row == null ? "" : row;
        }

        /// <summary>
        /// Uses the same two queries and 4424-column grouping as JPCGetListJPC. Each child's id is
        /// compared with sSkyPID so that only the matching entry gets a marker value.
        /// </summary>
        public string JPCGetListJPCSelect(int iLength, string sSkyPID)
        {
            string sTabRctRowTemplate = "";
            sTabRctRowTemplate = StringTable.StringLookup.GetString(51854);

            string sRctRowTemplate = "";

            sRctRowTemplate = StringTable.StringLookup.GetString(43120);

            String sRow = "";
            DataTable RccsDataTable = new DataTable();
            DataTable RccsDataTablect = new DataTable();
            Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService JPCourseClassService = new Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService();

            sSQL = StringTable.StringLookup.GetString(47312);
            JPCourseClassService.res.ExecuteSQL(sSQL, ref RccsDataTable);

            sSQL = StringTable.StringLookup.GetString(47810);          
            JPCourseClassService.res.ExecuteSQL(sSQL, ref RccsDataTablect);     

            DataRow[] rccsDataRows = RccsDataTable.Select(StringTable.StringLookup.GetString(36812));
            string sTitle, sRct, SPhoto;
            DataRow[] sctRows;
            string row = "";
            // This starting value never reaches output: each child row sets FontColor again before
            // it is formatted.
            string FontColor = StringTable.StringLookup.GetString(51944);

            for (int i = 0; i < rccsDataRows.Length; i++)
            {
                DataRow row3 = rccsDataRows[i];
                sTitle = row3[StringTable.StringLookup.GetString(13156)].ToString();
                sTitle = UsToolsStringLengthTitle(sTitle, iLength);
                SPhoto = row3[StringTable.StringLookup.GetString(4424)].ToString();

                sRct = "";
                sctRows = RccsDataTablect.Select(StringTable.StringLookup.GetString(48058) + SPhoto + StringTable.StringLookup.GetString(1424));

                string sTitleSub;

                string sTempSkyPID = "";
                
                foreach (DataRow rowsub in sctRows)
                {
                    sTitleSub = rowsub[StringTable.StringLookup.GetString(13176)].ToString();
                    sTitleSub = UsToolsStringLengthTitle(sTitleSub, iLength);
                    sTempSkyPID=rowsub[StringTable.StringLookup.GetString(4408)].ToString();

                    // Exact, case-sensitive string comparison. If sSkyPID is "12", only a child
                    // whose 4408 column reads exactly "12" gets the looked-up marker, and all
                    // others get "". If sSkyPID is null, no row matches.
                    if (sTempSkyPID == sSkyPID)
                    {
                        FontColor = StringTable.StringLookup.GetString(51944);
                    }
                    else
                    {
                        FontColor = "";
                    }

                    // Child slots: {0} child id, {1} shortened title, {2} marker or empty string.
                    sRow = string.Format(sRctRowTemplate, sTempSkyPID, sTitleSub, FontColor);
                    sRct += sRow;
                }

                // Parent slots: {0} shortened title, {1} concatenated children.
                sRow = string.Format(sTabRctRowTemplate, sTitle, sRct);
                row += sRow;

            }

            return row == null ? "" : row;
        }


        /// <summary>
        /// Flat version of the selection list. One query is filtered by JPEECType after SqlQuote,
        /// and the row whose 43790 column equals sSelectID gets the marker value.
        /// </summary>
        public string JPCGetJPTypeCSelect(int iLength, string sSelectID, string JPEECType)
        {
            string sRctRowTemplate = "";

            sRctRowTemplate = StringTable.StringLookup.GetString(43120);

            String sRow = "";
            DataTable RccsDataTable = new DataTable();
            Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService JPCourseClassService = new Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService();

                sSQL =  StringTable.StringLookup.GetString(51964) +  SqlQuote(JPEECType) + StringTable.StringLookup.GetString(52050);

            JPCourseClassService.res.ExecuteSQL(sSQL, ref RccsDataTable);

            DataRow[] rccsDataRows = RccsDataTable.Select(StringTable.StringLookup.GetString(36812));
            string sTitle,  sLink;
            string row = "";

            string FontColor = StringTable.StringLookup.GetString(51944);
          
            for (int i = 0; i < rccsDataRows.Length; i++)
            {
                DataRow row3 = rccsDataRows[i];
                sTitle = row3[StringTable.StringLookup.GetString(43698)].ToString();
                sTitle = UsToolsStringLengthTitle(sTitle, iLength);
                sLink = row3[StringTable.StringLookup.GetString(43790)].ToString();

                // Plain string equality. A null sSelectID never matches, because ToString on a
                // cell does not yield null.
                if (sSelectID == sLink)
                {
                    FontColor = StringTable.StringLookup.GetString(51944);
                   
                }
                else
                {
                    FontColor = "";                   
                }

                // Uses the same three-slot order as the child rows of JPCGetListJPCSelect: id,
                // title, marker.
                sRow = string.Format(sRctRowTemplate, sLink, sTitle, FontColor);
                row += sRow;
            }

            return row == null ? "" : row;
        }


        /// <summary>
        /// Two-level list whose parents and children can both be narrowed by sType. An empty sType
        /// keeps both queries unfiltered.
        /// </summary>
        public string JPCGetListJPCCourseType(int iLength, string sType)
        {
            string sTabRet;
            string sTabRctRowTemplate = "";
            sTabRctRowTemplate = "";

            sTabRctRowTemplate = StringTable.StringLookup.GetString(52126);

            string sRctRowTemplate = "";
            sRctRowTemplate = StringTable.StringLookup.GetString(42806);

            String sRow = "";
            DataTable RccsDataTable = new DataTable();
            DataTable RccsDataTablect = new DataTable();
            Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService JPCourseClassService = new Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService();

            sSQL =  StringTable.StringLookup.GetString(52568);
            // Only the exact empty string picks the unfiltered query. A null sType counts as
            // non-empty: SqlQuote(null) returns null and concatenation treats it as "", so the
            // filtered query runs with an empty value.
            if (sType != "")
            {
                sSQL = StringTable.StringLookup.GetString(52920) + SqlQuote(sType) + StringTable.StringLookup.GetString(53100);
            }
           
            JPCourseClassService.res.ExecuteSQL(sSQL, ref RccsDataTable);

            sSQL = StringTable.StringLookup.GetString(49670);
            if (sType != "")
            {
                // The child query is the same base SQL as the unfiltered case, with a type
                // condition appended. The parent and child sets therefore narrow together when
                // sType is given.
                sSQL = sSQL + StringTable.StringLookup.GetString(53296) +  SqlQuote(sType) +  StringTable.StringLookup.GetString(1424);
            }
            JPCourseClassService.res.ExecuteSQL(sSQL, ref RccsDataTablect);

            DataRow[] rccsDataRows = RccsDataTable.Select(StringTable.StringLookup.GetString(36812));
            string sTitle, sRct, SCourseKind;
            DataRow rowsct;
            DataRow[] sctRows;
            string row = "";
            int temp1;

            for (int i = 0; i < rccsDataRows.Length; i++)
            {
                DataRow row3 = rccsDataRows[i];
                sTitle = row3[StringTable.StringLookup.GetString(43698)].ToString();
                sTitle = UsToolsStringLengthTitle(sTitle, iLength);
                SCourseKind = row3[StringTable.StringLookup.GetString(43790)].ToString();
                sTabRet = row3[StringTable.StringLookup.GetString(48026)].ToString();

                sRct = "";
                // Children are matched on the parent's 43790 column, inserted as read between the
                // filter fragments.
                sctRows = RccsDataTablect.Select(StringTable.StringLookup.GetString(53326) + SCourseKind + StringTable.StringLookup.GetString(1424));
                temp1 = sctRows.Length;

                string sTitleSub;
                string sTabRetSub;
                string sTargetSub;

                for (int j = 0; j < temp1; j++)
                {
                    rowsct = sctRows[j];
                    sTitleSub = rowsct[StringTable.StringLookup.GetString(9708)].ToString();
                    sTitleSub = UsToolsStringLengthTitle(sTitleSub, iLength);
                    // The child title is shortened first, then followed by its 53354 column
                    // between two looked-up fragments, so the suffix is never cut.
                    sTitleSub = sTitleSub + StringTable.StringLookup.GetString(19092) + rowsct[StringTable.StringLookup.GetString(53354)].ToString() + StringTable.StringLookup.GetString(20874);

                    sTabRetSub = StringTable.StringLookup.GetString(46686) + rowsct[StringTable.StringLookup.GetString(39134)].ToString();
                    sTargetSub = StringTable.StringLookup.GetString(44302);

                    sRow = string.Format(sRctRowTemplate, sTabRetSub, sTargetSub, sTitleSub);
                    sRct += sRow;
                }

                // Parent slots: {0} title, {1} the 48026 column, {2} child rows.
                sRow = string.Format(sTabRctRowTemplate, sTitle, sTabRet, sRct);
                row += sRow;
            }

            return row == null ? "" : row;
        }

        /// <summary>
        /// Flat list limited to iCount rows, for one sSkyPID passed through SqlQuote. The effective
        /// template takes three slots: link, target and shortened title.
        /// </summary>
        public string JPCGetProCourseWare(int iCount, int iLength, string sSkyPID)
        {
            string sRCC = "";
            string sRowTemplate = StringTable.StringLookup.GetString(30210);
            sRowTemplate = StringTable.StringLookup.GetString(43806);
            // Only this last assignment decides the row template.
            sRowTemplate = StringTable.StringLookup.GetString(53388);

            String sRow = "";
            DataTable RccsDataTable = new DataTable();
            Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService rccsService = new Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService();

            sSQL = StringTable.StringLookup.GetString(33376) + iCount.ToString() + StringTable.StringLookup.GetString(53530) + SqlQuote(sSkyPID) + StringTable.StringLookup.GetString(53644);
            rccsService.res.ExecuteSQL(sSQL, ref RccsDataTable);
            DataRow[] rccsDataRows = RccsDataTable.Select(StringTable.StringLookup.GetString(36812));

            string sOrder = "";
            string sTitle = "";

            for (int i = 0; i < rccsDataRows.Length; i++)
            {
                DataRow row3 = rccsDataRows[i];
                sOrder = (i + 1).ToString();
                sTitle = row3[StringTable.StringLookup.GetString(45140)].ToString();
                sTitle = UsToolsStringLengthTitle(sTitle, iLength);

                // The 1-based position is computed but not passed to the formatter, so the
                // template receives only these three values.
                sRow = String.Format(sRowTemplate
                , StringTable.StringLookup.GetString(45158) + row3[StringTable.StringLookup.GetString(45212)].ToString()
                , StringTable.StringLookup.GetString(44302)
                , sTitle
                );
                sRCC += sRow;
            }

            return StringTable.StringLookup.GetString(42780) + sRCC + StringTable.StringLookup.GetString(42792);
        }

        /// <summary>
        /// Same flat shape for a different query and columns. Each title carries a column value
        /// after it.
        /// </summary>
        public string JPCGetProCourse(int iCount, int iLength, string sSkyPID)
        {
            string sRCC = "";
            string sRowTemplate = StringTable.StringLookup.GetString(30210);
            sRowTemplate = StringTable.StringLookup.GetString(43806);
            sRowTemplate = StringTable.StringLookup.GetString(53700);

            String sRow = "";
            DataTable RccsDataTable = new DataTable();
            Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService rccsService = new Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService();

            sSQL = StringTable.StringLookup.GetString(44976) + iCount.ToString() + StringTable.StringLookup.GetString(53834) + SqlQuote(sSkyPID) + StringTable.StringLookup.GetString(54170);
            rccsService.res.ExecuteSQL(sSQL, ref RccsDataTable);
            DataRow[] rccsDataRows = RccsDataTable.Select(StringTable.StringLookup.GetString(36812));

            string sOrder = "";
            string sTitle = "";

            for (int i = 0; i < rccsDataRows.Length; i++)
            {
                DataRow row3 = rccsDataRows[i];
                sOrder = (i + 1).ToString();
                sTitle = row3[StringTable.StringLookup.GetString(9708)].ToString();
                sTitle = UsToolsStringLengthTitle(sTitle, iLength);

                // The third slot is the shortened title followed by the 54256 column between
                // looked-up fragments, so the limit does not trim that suffix.
                sRow = String.Format(sRowTemplate
                , StringTable.StringLookup.GetString(46686) + row3[StringTable.StringLookup.GetString(46738)].ToString()
                , StringTable.StringLookup.GetString(44302)
                , sTitle + StringTable.StringLookup.GetString(19092) + row3[StringTable.StringLookup.GetString(54256)].ToString() + StringTable.StringLookup.GetString(20874)
                );
                sRCC += sRow;
            }

            return StringTable.StringLookup.GetString(42780) + sRCC + StringTable.StringLookup.GetString(42792);
        }

        /// <summary>
        /// Uses placeholder substitution rather than concatenation: a looked-up SQL text has a
        /// looked-up marker replaced by the quoted sSkyPID. Each row then fills a two-slot template
        /// without shortening.
        /// </summary>
        public string JPCGetPro(string sSkyPID)
        {
            string sRCC = "";
            string sRowTemplate = StringTable.StringLookup.GetString(30210);
            sRowTemplate = StringTable.StringLookup.GetString(43806);
            sRowTemplate = StringTable.StringLookup.GetString(54288);

            String sRow = "";
            DataTable RccsDataTable = new DataTable();
            Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService rccsService = new Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService();

            sSQL = StringTable.StringLookup.GetString(54324);
            // String.Replace substitutes every occurrence of the marker. A null sSkyPID makes
            // SqlQuote return null, and Replace then removes the marker.
            sSQL = sSQL.Replace(StringTable.StringLookup.GetString(21662), SqlQuote(sSkyPID));
            rccsService.res.ExecuteSQL(sSQL, ref RccsDataTable);
            DataRow[] rccsDataRows = RccsDataTable.Select(StringTable.StringLookup.GetString(36812));

            for (int i = 0; i < rccsDataRows.Length; i++)
            {
                DataRow row3 = rccsDataRows[i];
                // Both columns go in as read; no length limit applies here.
                sRow = String.Format(sRowTemplate
                    , row3[StringTable.StringLookup.GetString(44960)].ToString()
                    , row3[StringTable.StringLookup.GetString(44968)].ToString()
                );
                sRCC += sRow;
            }
            return StringTable.StringLookup.GetString(42780) + sRCC + StringTable.StringLookup.GetString(42792);
        }


        /// <summary>
        /// Builds a navigation list for sNID and highlights the entry whose 29410 column equals
        /// sCID. When sCID is "", it defaults to the first returned row, so something is
        /// highlighted whenever data exists.
        /// </summary>
        public string JPCGetCourseLeftNav(int iLength, string sNID, string sCID, string sCourseID)
        {
            string sTabRet = "";
            string sTabRctRowTemplate = "";
            sTabRctRowTemplate = "";
            sTabRctRowTemplate = StringTable.StringLookup.GetString(55548);

            String sRow = "";
            DataTable RccsDataTable = new DataTable();
            Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService JPCourseClassService = new Us.BLL.Extend.extjpcourse.TB_ExtJPCourseNavigationService();
            sSQL = StringTable.StringLookup.GetString(55690) + SqlQuote(sNID) + StringTable.StringLookup.GetString(55804);
            JPCourseClassService.res.ExecuteSQL(sSQL, ref RccsDataTable);
            DataRow[] rccsDataRows = RccsDataTable.Select(StringTable.StringLookup.GetString(36812));

            string sOrder, sTitle, sRCID;
            // The default comes from Rows[0] of the full table, not from the Select-filtered
            // array. A null sCID skips this step and no entry is highlighted.
            if (sCID == "" && RccsDataTable.Rows.Count > 0)
            {
                sCID = RccsDataTable.Rows[0][StringTable.StringLookup.GetString(25168)].ToString();
            }

            for (int i = 0; i < rccsDataRows.Length; i++)
            {
                DataRow row3 = rccsDataRows[i];
                sOrder = (i + 1).ToString();
                sTitle = row3[StringTable.StringLookup.GetString(30984)].ToString();
                sTitle = UsToolsStringLengthTitle(sTitle, iLength);
                sRCID = row3[StringTable.StringLookup.GetString(29410)].ToString();
                // The highlight is applied after shortening, so the wrapper fragments are never
                // truncated by iLength.
                if (sRCID == sCID)
                {
                    sTitle = StringTable.StringLookup.GetString(55894) + sTitle + StringTable.StringLookup.GetString(55904);
                }

                // The link is a looked-up prefix, the URL-encoded sNID, the row id as read, and
                // the URL-encoded sCourseID, joined by looked-up separators. UrlEncode of null
                // yields null, which concatenates as "".
                sRow = string.Format(sTabRctRowTemplate
                    , StringTable.StringLookup.GetString(42896) + HttpUtility.UrlEncode(sNID) + StringTable.StringLookup.GetString(22532) + sRCID + StringTable.StringLookup.GetString(22546) + HttpUtility.UrlEncode(sCourseID)
                    , sTitle
                );

                sTabRet += sRow;
            }

            // The rows are wrapped in a looked-up prefix and suffix; with no rows the result is
            // just the two wrappers.
            return StringTable.StringLookup.GetString(55916) + sTabRet + StringTable.StringLookup.GetString(24056); ;
        }

        /// <summary>
        /// Doubles every apostrophe so the value can sit inside a quoted SQL string literal. For
        /// example, O'Neil becomes O''Neil. Null is returned unchanged and an empty string stays
        /// empty.
        /// </summary>
        private static string SqlQuote(string sValue)
        {
            return sValue == null ? sValue : sValue.Replace("'", "''");
        }

    }
}
