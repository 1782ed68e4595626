/*
 * Imports spreadsheet rows into database tables, or pushes database rows to a remote sync
 * endpoint, and streams a progress log to the page as it goes. Page_Load calls ShowInfoBegin on
 * the first request only. ShowInfoBegin reads an ExtImportClass from session under the
 * export-operation key and dispatches on its iImpType. Each import routine follows the same path:
 * read Sheet1, rename the Chinese headers to entity field names with UsToolsExcelEToCName and
 * UsToolsExcelTitleCToEName, turn dictionary labels into codes with getDictionaryByType, then add
 * or update each row, using the key found by GetRowCount. Every message goes through ShowInfo,
 * which flushes a script fragment and then sleeps for iSleepTime. The session entry is cleared at
 * the end by SetParentState, or on error by ShowInfoErrorStop.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.FrameWork;
using System.Data;
using Us.BLL.Extend;
using Us.BLL.Extend.extexam;
using Us.BLL.Extend.extreg;
using Us.BLL.Extend.extjob;
using Us.BLL.Extend.extcourse;
using Us.BLL.Extend.extbook;
using Us.BLL.Extend.extcalendar;
using Us.BLL.Extend.extpay;
using Us.Entity.Extend;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LanviRen.Extend.admin.extexport
{
    public partial class exportmainserver : BasePageV5
    {
        /// <summary>
        /// Pause in milliseconds after each ShowInfo message. ShowInfoBegin replaces this default
        /// with sModel.iSleepTime before the first message, so the pace of the whole log comes from
        /// the session model.
        /// </summary>
        int iSleepTime = 1000;
        /// <summary>
        /// Running message counter. ShowInfo increments it before use, so the first message carries
        /// 10001, the next 10002, and so on. It is passed as the first argument of the client
        /// ShowInfo call.
        /// </summary>
        int iTemp = 10000;
        protected void Page_Load(object sender, EventArgs e)
        {
            // A postback writes nothing. The import runs only when the page is first requested and
            // a model is waiting in session.
            if (!Page.IsPostBack)
            {
                ShowInfoBegin();
            }
        }

        #region 错误结束
        /// <summary>
        /// 信息异常结束
        /// </summary>
        public void ShowInfoErrorStop()
        {
            // Clearing the session entry stops ShowInfoBegin from starting the same job again on
            // the next request. Response.End then ends the response, so the caller's remaining
            // steps and the closing HTML are never written.
            Session[xsstrEnumUsLog.导出操作.ToString()] = null;
            SetButtonState("start");
            Response.End();
        }
        #endregion

        #region 显示运行信息
        /// <summary>
        /// 显示运行信息
        /// </summary>
        /// <param name="sInfo"></param>
        /// <param name="ColorStyle"></param>
        public void ShowInfo(string sInfo, ColorInfo ColorStyle)
        {
            string strEnd = "<script language=\"javascript\">{0}</script>" + Environment.NewLine;
            string strFormat = "<script language=\"javascript\">ShowInfo('{0}','{1}','{2}','{3}')</script>" + Environment.NewLine;
            iTemp++;
            // The message is HTML-encoded first and then JavaScript-string-encoded, so it fits
            // inside a single-quoted script argument and shows as text. For example, "a<b" becomes
            // "a&lt;b". The color enum is sent as its number, so ColorRed becomes '2'. The
            // timestamp is the server's local time.
            strFormat = string.Format(strFormat, iTemp.ToString(), System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(sInfo)), ((int)ColorStyle).ToString());
            strFormat += strEnd;
            Response.Write(strFormat);
            // Flushing after every fragment sends each script tag to the client at once, so the
            // log grows while the import is still running and does not arrive as one block at the
            // end.
            Response.Flush();
            // Every message costs iSleepTime. With the default of 1000 ms, an import that logs one
            // line per row for 100 rows takes at least 100 seconds, plus the fixed start and
            // summary messages.
            System.Threading.Thread.Sleep(Convert.ToInt32(iSleepTime));
        }
        #endregion

        #region 设置父窗体状态
        /// <summary>
        /// 设置父窗体状态
        /// </summary>
        /// <param name="sState">当前状态，停止或导出中</param>
        /// <param name="sDate">最后执行日期</param>
        /// <param name="sInfo">信息</param>
        public void SetParentState(string sState, string sDate, string sInfo)
        {
            // Assigning the entry to itself leaves it unchanged, so the net effect is that the
            // session entry is cleared. This ends the job state; a reload then finds nothing to
            // run.
            Session[xsstrEnumUsLog.导出操作.ToString()] = Session[xsstrEnumUsLog.导出操作.ToString()];
            Session[xsstrEnumUsLog.导出操作.ToString()] = null;
        }
        #endregion

        #region 设置窗口按钮状态
        /// <summary>
        /// 设置窗口按钮状态
        /// </summary>
        public void SetButtonState(string bState)
        {
            // Writes a script call that passes the state string to the client SetButtonState
            // function. The value is not encoded, and the callers in this class pass only the
            // fixed words "start" and "stop".
            string strFormat = @"<script language=""javascript"">SetButtonState('{0}')</script>";
            strFormat = string.Format(strFormat, bState.ToString());
            Response.Write(strFormat);
            Response.Flush();
        }
        #endregion

        #region 简单的分割线
        /// <summary>
        /// 简单的分割线
        /// </summary>
        public void SkyLine()
        {
            // The separator goes through ShowInfo in grey, so it is numbered and paced like any
            // other message.
            ShowInfo("-----------------------------------------------------------------------------------------", ColorInfo.ColorHui);
        }
        #endregion

        #region 显示标题头
        /// <summary>
        /// 显示标题头
        /// </summary>
        public void ShowHTML()
        {
            // Writes the container elements and loads the client script before any ShowInfo or
            // SetButtonState fragments. The fragments call functions by name, so this must be
            // flushed first.
            string str = ""
                + Environment.NewLine + @"<div id=""skyid""></div>"
                + Environment.NewLine + @"<script language=""javascript"" src=""../../js/exportmain.js?v=2013080500""></script>"
                + Environment.NewLine + @"<div id=""shellcode""></div>"
                + Environment.NewLine;
            // Appends 1024 spaces, so the first flushed chunk is more than one kilobyte long
            // before any log lines follow.
            str = str + (new string(' ', 1024)) + Environment.NewLine;
            Response.Write(str);
            Response.Flush();
        }
        #endregion

        #region 显示结束
        /// <summary>
        /// Written last, after the final SetButtonState("start") fragment. It is not reached when
        /// ShowInfoErrorStop has already ended the response.
        /// </summary>
        public void ShowEndHTML()
        {
            string str = ""
                + Environment.NewLine + "</body></html>"
                + Environment.NewLine + "";
            Response.Write(str);
            Response.Flush();
        }
        #endregion

        #region 获取EXCEL数据
        /// <summary>
        /// 获取EXCEL数据
        /// </summary>
        /// <param name="sSQL"></param>
        /// <param name="sPath"></param>
        /// <returns></returns>
        public DataTable UsToolsExcel2DataTable(string sSQL, string sPath)
        {
            // The virtual path is mapped to a physical path, and only the sheet named "Sheet1" is
            // read. Data on other sheets is never imported, whatever the sheet order in the
            // workbook.
            sPath = UsMapPath.UsPath(sPath);
            DataTable dt = new DataTable();
            dt = UsExcelNPOITools.UsReadExcelFile(sPath, "Sheet1");
            return dt;
        }
        #endregion

        #region 数据转换
        /// <summary>
        /// 数据转换
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="sUseof"></param>
        /// <param name="CodeName"></param>
        /// <returns></returns>
        public string getDictionaryByType(DataTable dt, string sUseof, string CodeName)
        {
            // The input label is the default result. An unmatched label passes through unchanged:
            // if "男" has no State=1 row under Useof "性别", the method returns "男". Callers depend
            // on this when they compare the result with the input.
            string sReturn = CodeName;
            //在DataTable进行查询操作语句
            DataRow[] rows = dt.Select("State=1 and Useof = '" + (sUseof ?? "").Replace("'", "''") + "' and CodeName='" + (CodeName ?? "").Replace("'", "''") + "'");
            // If several dictionary rows match, the CodeID of the first row in table order wins.
            // With no match, the label from the spreadsheet is kept.
            if (rows.Length > 0)
            {
                //返回在数据库中的编码
                sReturn = UsToolsIsDBNull(rows[0]["CodeID"]);
            }
            return sReturn;
        }
        #endregion

        #region 标题转换
        /// <summary>
        /// 标题转换
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DataTable UsToolsExcelTitleCToEName(DataTable dt, ExtImportEnum sType)
        {
            // Gets the label-to-field pairs for this import type. Their order matters, because the
            // loop below takes the first pair whose label matches.
            List<sbDictionary>
                ss = UsToolsExcelEToCName(sType);
            string sTemp;
            //中文的列
            foreach (DataColumn dc in dt.Columns)
            {
                //列的名称
                sTemp = dc.ColumnName.Trim().ToLower();
                foreach (sbDictionary s in ss)
                {
                    if (s.sChina.Trim().ToLower() == sTemp)
                    {
                        // The field name is assigned exactly as written in the map (for example
                        // "sISBN"), not lowercased. Later code reads columns such as
                        // dRow["sCourseName"] by this exact name.
                        sTemp = s.sEnglist;
                        dc.ColumnName = sTemp;
                        // Stops at the first matching label. A header with no match keeps its
                        // original Chinese name, which is why the teaching-plan import can still
                        // read dRow["课程代码"] by its Chinese header.
                        break;
                    }
                }
            }
            return dt;
        }
        #endregion

        #region HTML主循环
        /// <summary>
        /// 信息开始显示
        /// </summary>
        private void ShowInfoBegin()
        {
            // With no model in session the response is left empty. This happens on a plain reload
            // after a finished run, because the session entry was cleared.
            if (Session[xsstrEnumUsLog.导出操作.ToString()] != null)
            {
                //显示html头
                ShowHTML();

                //主循环模式
                SetButtonState("stop");
                //数据导入类型
                ExtImportClass sModel = (ExtImportClass)Session[xsstrEnumUsLog.导出操作.ToString()];
                // The model's pacing applies from here on. The ShowHTML and SetButtonState writes
                // above are not paced, because they do not go through ShowInfo.
                iSleepTime = sModel.iSleepTime;

                #region 导入考试数据
                // These are separate if statements, not else-if, but iImpType holds one enum
                // value, so at most one routine runs. A value not tested here writes only the page
                // frame and the button states.
                if (sModel.iImpType == ExtImportEnum.考试科目)
                {
                    ShowImpExamData(sModel);
                }
                #endregion

                #region 导入教学体系
                if (sModel.iImpType == ExtImportEnum.导入教学体系)
                {
                    ShowImpTeachingSystem(sModel);
                }
                #endregion

                #region 学生信息导入
                if (sModel.iImpType == ExtImportEnum.学生信息导入)
                {
                    ShowImpStudentInformation(sModel);
                }
                #endregion

                #region 学生就业方向导入
                if (sModel.iImpType == ExtImportEnum.学生就业方向)
                {
                    ShowImpStudentDirection(sModel);
                }
                #endregion

                #region 教学计划导入
                if (sModel.iImpType == ExtImportEnum.教学计划导入)
                {
                    ShowImpTeachingPlan(sModel);
                }
                #endregion

                #region 图书信息导入
                if (sModel.iImpType == ExtImportEnum.图书信息导入)
                {
                    ShowImpBookInformation(sModel);
                }
                #endregion

                #region 数据同步
                // The exam-fee type is not a spreadsheet import. ShowSyncData chooses its query
                // and payload from sModel.iOprType instead of reading a file.
                if (sModel.iImpType == ExtImportEnum.考试费用)
                {
                    ShowSyncData(sModel);
                }
                #endregion

                #region 导入校历
                if (sModel.iImpType == ExtImportEnum.导入校历)
                {
                    ShowImpCalendar(sModel);
                }
                #endregion

                //主循环模式
                SetButtonState("start");
                //显示HTML尾
                ShowEndHTML();
            }
        }
        #endregion

        #region 字段对照
        /// <summary>
        /// 获得EXCEL列名与数据库字段的对照
        /// </summary>
        /// <param name="sType"></param>
        /// <returns></returns>
        public List<sbDictionary> UsToolsExcelEToCName(ExtImportEnum sType)
        {
            string sColumns = "";
            // Only the types listed here have a column map. ShowSyncData, the one other path,
            // never calls this method.
            switch (sType)
            {
                case ExtImportEnum.考试科目:
                    sColumns = "sDID=编号,sDTitle=标题,sEnableState=启用状态,sDGrade=难度等级,sTID=题型,sSID=体系";
                    break;
                case ExtImportEnum.导入教学体系:
                    sColumns = "sSID=编号,sSName=名称,sSExamType=考试体系,sParentID=上级体系";
                    break;
                case ExtImportEnum.学生信息导入:
                    sColumns = "sUserID=学号,sUserName=姓名,sSkyDID=系别,sSkyPID=专业,sSkyCID=班级,sSSex=性别,sSNational=民族,sSState=学生类别,sSEntryWay=批次,sSForms=学习形式,sSSystem=学制,sSLevel=学习层次,sSJType=交流类型,sSIsOutMoney=是否超时,sExtRegState=报名状态,sSEntryDate=入学日期,sSAge=出生日期,sSRegistrationDate=注册日期,sSOutDate=离校日期";
                    break;
                case ExtImportEnum.学生就业方向:
                    sColumns = "sUserID=学号,sUserName=姓名,sSkyDID=系别,sSkyPID=专业,sSkyCID=班级,sCName=单位名称,sJName=岗位名称,sWNature=工作性质,sWSalary=薪资,sDirectionStatus=方向状态,sPracticeLevel=实习等级,sInternshipSummary=实习总结,sUnitComments=单位评语,sTeacherComments=教师评语";
                    break;
                case ExtImportEnum.教学计划导入:
                    sColumns = "sSkyPID=专业,sSkyTID=教学计划,sCourseID=课程编号,sCourseName=课程名称";
                    break;
                case ExtImportEnum.图书信息导入:
                    sColumns = "sISBN=ISBN,sBName=书名,sBookPress=出版社,sBookHouse=书库,sBookType=图书类型,sBookUnit=图书单位,sBookLevel=图书等级,sTypeID=图书编号";
                    break;
                case ExtImportEnum.导入校历:
                    sColumns = "sCTitle=标题,sStartDate=开始日期,sEndDate=结束日期,sCalType=日历类型";
                    break;
            }
            // The map is a comma-separated list of "field=label" pairs. For example,
            // "sSID=编号,sSName=名称" gives field "sSID" for label "编号". Labels must therefore contain
            // no comma and no equals sign.
            string[] sItems = sColumns.Split(",".ToCharArray());
            string[] sChina = new string[sItems.Length];
            string[] sEnglist = new string[sItems.Length];
            List<sbDictionary> ss;
            sbDictionary s;
            for (int i = 0; i < sItems.Length; i++)
            {
                // Each item must contain an equals sign. Index 0 is the entity field and index 1
                // is the spreadsheet header text.
                string[] sPair = sItems[i].Split(new char[] { '=' });
                sEnglist[i] = sPair[0];
                sChina[i] = sPair[1];
            }
            ss = new List<sbDictionary>();
            // Builds the result in the same order as the map string, so the first-match rule in
            // UsToolsExcelTitleCToEName follows the order written in the switch.
            for (int i = 0; i < sChina.Length; i++)
            {
                s = new sbDictionary();
                s.sChina = sChina[i];
                s.sEnglist = sEnglist[i];
                ss.Add(s);
            }
            return ss;
        }
        #endregion

        #region 字典信息
        /// <summary>
        /// 读取本类型的字典信息
        /// </summary>
        /// <param name="sType"></param>
        /// <returns></returns>
        public DataTable getDictionaryByType(ExtImportEnum sType)
        {
            string sSQL = "'";
            // Each type reads its whole dictionary view once per import.
            // getDictionaryByType(DataTable, ...) then filters it in memory on the State, Useof,
            // CodeName and CodeID columns, so each view must expose those columns.
            switch (sType)
            {
                case ExtImportEnum.考试科目:
                    sSQL = "select * from V_ExtDictionaryExamData";
                    break;
                case ExtImportEnum.导入教学体系:
                    sSQL = "select * from V_ExtDictionaryExamSort";
                    break;
                case ExtImportEnum.学生信息导入:
                    sSQL = "select * from V_ExtDictionaryStudent";
                    break;
                case ExtImportEnum.教学计划导入:
                    sSQL = "select * from V_ExtDictionaryCoursePlan";
                    break;
                case ExtImportEnum.学生就业方向:
                    sSQL = "select * from V_ExtDictionaryDirection";
                    break;
                case ExtImportEnum.图书信息导入:
                    sSQL = "select * from V_ExtDictionaryBook";
                    break;
                case ExtImportEnum.导入校历:
                    sSQL = "select * from V_ExtDictionaryCalendar";
                    break;
            }
            DataTable dt = new DataTable();
            // The result comes back through the ref argument. The import loops then query this
            // table in memory for every row instead of querying the database again.
            EntityMapper.ExecuteSQL(sSQL, ref dt);
            return dt;
        }
        #endregion

        #region 主键查询
        /// <summary>
        /// 取出此条记录的主键值
        /// </summary>
        /// <param name="sType"></param>
        /// <param name="sObjID"></param>
        /// <returns></returns>
        public string GetRowCount(ExtImportEnum sType, string sObjID)
        {
            // Placeholder object that the ref argument of ExecuteSQL replaces with the scalar
            // result.
            object oReturn = new object();
            // Quotes are doubled because the key is placed inside a SQL string literal. A null key
            // becomes an empty string and matches only a record whose key is empty.
            string sKey = (sObjID ?? "").Replace("'", "''");
            string sSQL = "";
            switch (sType)
            {
                case ExtImportEnum.考试科目:
                    // Exam records and exam sorts whose sIsDel is not '0' are ignored. If the only
                    // match is logically deleted, the caller takes the insert path and creates a
                    // new record with the same number.
                    sSQL = "select top 1 iID from TB_ExtExamData with (nolock) where sDID = '" + sKey + "' and isnull(sIsDel,'0') = '0' ";
                    break;
                case ExtImportEnum.导入教学体系:
                    sSQL = "select top 1 iID from TB_ExtExamSort with (nolock) where sSID = '" + sKey + "' and isnull(sIsDel,'0') = '0' ";
                    break;
                case ExtImportEnum.学生信息导入:
                    sSQL = "select top 1 iID from TB_ExtStudentRegistration with (nolock) where sUserID = '" + sKey + "'";
                    break;
                case ExtImportEnum.学生就业方向:
                    sSQL = "select top 1 iID from TB_ExtStudentDirection with (nolock) where sDNumber = '" + sKey + "'";
                    break;
                case ExtImportEnum.教学计划导入:
                    // The teaching-plan key is the concatenation of major and course number. The
                    // caller passes the same concatenation: "P01" and "C100" are matched as
                    // "P01C100".
                    sSQL = "select top 1 iID from TB_ExtCoursePlan with (nolock) where sSkyPID + sCourseID = '" + sKey + "'";
                    break;
                case ExtImportEnum.图书信息导入:
                    sSQL = "select top 1 iID from TB_ExtBookInfo with (nolock) where sISBN = '" + sKey + "'";
                    break;
                case ExtImportEnum.导入校历:
                    // No table is read for calendars. The query returns a database null whatever
                    // sObjID is.
                    sSQL = "select null as iID";
                    break;
            }
            EntityMapper.ExecuteSQL(sSQL, ref oReturn);
            // Callers treat an empty result as "no existing record" and a non-empty one as the iID
            // to update.
            return EntityMapper.UsToolsIsDBNull(oReturn);
        }
        #endregion

        #region 关键代码
        /// <summary>
        /// 导入考试数据
        /// </summary>
        /// <param name="sModel"></param>
        private void ShowImpExamData(ExtImportClass sModel)
        {
            // This is a virtual path. It is mapped with Server.MapPath for the existence check,
            // and again inside UsToolsExcel2DataTable.
            string sFilePath = sModel.sFilePath.ToString();
            string sName = "考试数据";
            ShowInfo("开始导入[" + sName + "]", ColorInfo.ColorRed);
            ShowInfo("打开导入文件...", ColorInfo.ColorBlue);
            // Each check that fails writes a red message and calls ShowInfoErrorStop, which clears
            // the session and ends the response. No import work happens after it.
            if (!File.Exists(Server.MapPath(sFilePath)))
            {
                ShowInfo("文件不存在！", ColorInfo.ColorRed);
                ShowInfoErrorStop();
                return;
            }
            // The test looks for ".xls" anywhere in the lowercased path, so both "data.xls" and
            // "data.xlsx" pass.
            if (sFilePath.ToLower().IndexOf(".xls") < 0)
            {
                ShowInfo("文件类型不正确！", ColorInfo.ColorRed);
                ShowInfoErrorStop();
                return;
            }
            ShowInfo("读取导入文件EXCEL数据中", ColorInfo.ColorBlue);
            string sSQL = @"select * from [Sheet1$] A  ";

            DataTable dt = UsToolsExcel2DataTable(sSQL, sFilePath);
            // Only a null table stops the import. An empty sheet continues, and the summary
            // reports 共计0行.
            if (dt == null)
            {
                ShowInfo("文件读取后没有返回信息！", ColorInfo.ColorRed);
                ShowInfoErrorStop();
                return;
            }
            ShowInfo("读取导入文件EXCEL数据成功", ColorInfo.ColorBlue);
            //线条
            SkyLine();

            //基础信息
            ExtImportEnum useof = sModel.iImpType;
            //改变EXCEL表结构
            dt = UsToolsExcelTitleCToEName(dt, useof);
            // The dictionary is loaded once before the row loop, so each label lookup below runs
            // in memory against the same table.
            ShowInfo("视图数据正在导入/导出中请稍等...", ColorInfo.ColorBlue);
            //读取字典信息，通用字典表
            DataTable dtDictionary = new DataTable();
            //EXCEL中的字典内容转换为数据相应的值
            dtDictionary = getDictionaryByType(useof);
            //对每一行数据进行循环
            DataRow dRow;
            TB_ExtExamDataService sc = new TB_ExtExamDataService();
            // One entity instance is created here and passed back into DataRowToEntity for every
            // row, so each row is written onto the object used for the previous row.
            TB_ExtExamData sInfo = new TB_ExtExamData();
            //记录本次导入的数量
            int iAdd = 0, iUpdate = 0, iUp = 0;
            string sLog = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dRow = dt.Rows[i];

                sInfo = (TB_ExtExamData)DataRowToEntity(dRow, sInfo);

                // Each label is replaced by the CodeID found under its Useof group. A label with
                // no match is stored as typed in the spreadsheet.
                sInfo.sEnableState = getDictionaryByType(dtDictionary, "启用状态", sInfo.sEnableState);
                sInfo.sDGrade = getDictionaryByType(dtDictionary, "难度等级", sInfo.sDGrade);
                sInfo.sTID = getDictionaryByType(dtDictionary, "题型", sInfo.sTID);
                sInfo.sSID = getDictionaryByType(dtDictionary, "班主任", sInfo.sSID);

                int iReturn = 0;
                string sid = "";
                // Rows without a number or a title go to the else branch. They are counted as
                // skipped and logged in grey without touching the database.
                if (!string.IsNullOrEmpty(sInfo.sDID) && !string.IsNullOrEmpty(sInfo.sDTitle))
                {
                    //正在转换数据
                    sLog = "正在转换[" + sName + "]" + sName + "编号：" + sInfo.sDID + "," + sName + "名称：" + sInfo.sDTitle + "，";
                    //取出来此条记录的主键值
                    sid = GetRowCount(useof, sInfo.sDID);
                    // No existing key means an insert. iID is cleared so the previous row's key,
                    // still on the reused entity, is not sent with the new record.
                    if (string.IsNullOrEmpty(sid))
                    {
                        sInfo.iID = null;
                        iReturn = sc.AddByEntity(sInfo);
                        iAdd++;
                        sLog += "新增数据" + ExportState(iReturn);
                    }
                    else
                    {
                        sInfo.iID = sid;
                        // iOprType 0 overwrites existing records. Any other value leaves them
                        // unchanged and counts them as skipped.
                        if (sModel.iOprType == 0)
                        {
                            iReturn = sc.UpdateByEntity(sInfo);
                            iUpdate++;
                            sLog += "更新数据" + ExportState(iReturn);
                        }
                        else
                        {
                            iUp++;
                            sLog += "跳过数据";
                        }
                    }
                    ShowInfo(sLog, ColorInfo.ColorBlue);
                }
                else
                {
                    // Invalid rows use the same skip counter as existing rows left unchanged, so
                    // the summary does not separate the two cases.
                    iUp++;
                    ShowInfo("班级信息首行都不能为空", ColorInfo.ColorHui);
                }
            }
            // Each row raises exactly one counter, so 新增 + 修改 + 跳过 always equals 共计. For example,
            // 10 rows with 2 missing titles, 3 existing rows under a non-zero iOprType and 5 new
            // rows report 10/5/0/5. Adds and updates are counted even when ExportState reports 失败.
            sLog = "导入" + sName + "-共计{0}行-新增{1}行-修改{2}行-跳过{3}行";
            sLog = string.Format(sLog, new object[] { dt.Rows.Count.ToString(), iAdd.ToString(), iUpdate.ToString(), iUp.ToString() });
            ShowInfo(sLog, ColorInfo.ColorBlue);
            //线条
            SkyLine();
            ShowInfo("[" + sName + "]导入完成", ColorInfo.ColorRed);

            // Writes one audit entry with the row count in the title and the summary line as
            // detail.
            Log(FuncID.Tools, OprType.Save, "导入" + sName + "共导入/导出-" + dt.Rows.Count.ToString() + "-条", sLog);

            // Clears the session entry, so reloading the page afterwards writes nothing instead of
            // importing the file again.
            SetParentState("", "", "");
        }
        /// <summary>
        /// 导入体系
        /// </summary>
        /// <param name="sModel"></param>
        private void ShowImpTeachingSystem(ExtImportClass sModel)
        {
            // Same flow as the exam-data import; only the entity, the service, the dictionary
            // groups and the key field sSID differ.
            string sFilePath = sModel.sFilePath.ToString();
            string sName = "教学体系";
            ShowInfo("开始导入[" + sName + "]", ColorInfo.ColorRed);
            ShowInfo("打开导入文件...", ColorInfo.ColorBlue);
            if (!File.Exists(Server.MapPath(sFilePath)))
            {
                ShowInfo("文件不存在！", ColorInfo.ColorRed);
                ShowInfoErrorStop();
                return;
            }
            // The extension test is the same substring test, so ".xlsx" files pass too.
            if (sFilePath.ToLower().IndexOf(".xls") < 0)
            {
                ShowInfo("文件类型不正确！", ColorInfo.ColorRed);
                ShowInfoErrorStop();
                return;
            }
            ShowInfo("读取导入文件EXCEL数据中", ColorInfo.ColorBlue);
            string sSQL = @"select * from [Sheet1$] A  ";

            DataTable dt = UsToolsExcel2DataTable(sSQL, sFilePath);
            // An empty sheet still continues and reports zero rows.
            if (dt == null)
            {
                ShowInfo("文件读取后没有返回信息！", ColorInfo.ColorRed);
                ShowInfoErrorStop();
                return;
            }
            ShowInfo("读取导入文件EXCEL数据成功", ColorInfo.ColorBlue);
            //线条
            SkyLine();

            //基础信息
            ExtImportEnum useof = sModel.iImpType;
            //改变EXCEL表结构
            dt = UsToolsExcelTitleCToEName(dt, useof);
            ShowInfo("视图数据正在导入/导出中请稍等...", ColorInfo.ColorBlue);
            //读取字典信息，通用字典表
            DataTable dtDictionary = new DataTable();
            //EXCEL中的字典内容转换为数据相应的值
            dtDictionary = getDictionaryByType(useof);
            //对每一行数据进行循环
            DataRow dRow;
            TB_ExtExamSortService sc = new TB_ExtExamSortService();
            // As in the exam import, one entity instance is reused for every row.
            TB_ExtExamSort sInfo = new TB_ExtExamSort();
            //记录本次导入的数量
            int iAdd = 0, iUpdate = 0, iUp = 0;
            string sLog = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dRow = dt.Rows[i];

                sInfo = (TB_ExtExamSort)DataRowToEntity(dRow, sInfo);

                sInfo.sSExamType = getDictionaryByType(dtDictionary, "考试体系", sInfo.sSExamType);
                // The parent label goes through the dictionary before the default below, so a
                // label with no match is stored as typed, not as "0".
                sInfo.sParentID = getDictionaryByType(dtDictionary, "班主任", sInfo.sParentID);
                //重新赋值，无父节点
                if (string.IsNullOrEmpty(sInfo.sParentID))
                {
                    // A blank parent becomes "0", which marks the row as a top-level entry.
                    sInfo.sParentID = "0";
                }

                int iReturn = 0;
                string sid = "";
                // Number and name are both required. Rows missing either are counted as skipped.
                if (!string.IsNullOrEmpty(sInfo.sSID) && !string.IsNullOrEmpty(sInfo.sSName))
                {
                    //正在转换数据
                    sLog = "正在转换[" + sName + "]" + sName + "编号：" + sInfo.sSID + "," + sName + "名称：" + sInfo.sSName + "，";
                    //取出来此条记录的主键值
                    sid = GetRowCount(useof, sInfo.sSID);
                    if (string.IsNullOrEmpty(sid))
                    {
                        sInfo.iID = null;
                        iReturn = sc.AddByEntity(sInfo);
                        iAdd++;
                        sLog += "新增数据" + ExportState(iReturn);
                    }
                    else
                    {
                        sInfo.iID = sid;
                        // The overwrite-or-skip choice depends only on sModel.iOprType, the same
                        // for every row of the run.
                        if (sModel.iOprType == 0)
                        {
                            iReturn = sc.UpdateByEntity(sInfo);
                            iUpdate++;
                            sLog += "更新数据" + ExportState(iReturn);
                        }
                        else
                        {
                            iUp++;
                            sLog += "跳过数据";
                        }
                    }
                    ShowInfo(sLog, ColorInfo.ColorBlue);
                }
                else
                {
                    iUp++;
                    ShowInfo("班级信息首行都不能为空", ColorInfo.ColorHui);
                }
            }
            sLog = "导入" + sName + "-共计{0}行-新增{1}行-修改{2}行-跳过{3}行";
            sLog = string.Format(sLog, new object[] { dt.Rows.Count.ToString(), iAdd.ToString(), iUpdate.ToString(), iUp.ToString() });
            ShowInfo(sLog, ColorInfo.ColorBlue);
            //线条
            SkyLine();
            ShowInfo("[" + sName + "]导入完成", ColorInfo.ColorRed);

            Log(FuncID.Tools, OprType.Save, "导入" + sName + "共导入/导出-" + dt.Rows.Count.ToString() + "-条", sLog);

            SetParentState("", "", "");
        }
        /// <summary>
        /// 导入学生信息
        /// </summary>
        /// <param name="sModel"></param>
        private void ShowImpStudentInformation(ExtImportClass sModel)
        {
            // Same flow as the other imports, with extra steps for dates, the client IP and the
            // values set on insert.
            string sFilePath = sModel.sFilePath.ToString();
            string sName = "学生信息";
            ShowInfo("开始导入[" + sName + "]", ColorInfo.ColorRed);
            ShowInfo("打开导入文件...", ColorInfo.ColorBlue);
            if (!File.Exists(Server.MapPath(sFilePath)))
            {
                ShowInfo("文件不存在！", ColorInfo.ColorRed);
                ShowInfoErrorStop();
                return;
            }
            if (sFilePath.ToLower().IndexOf(".xls") < 0)
            {
                ShowInfo("文件类型不正确！", ColorInfo.ColorRed);
                ShowInfoErrorStop();
                return;
            }
            ShowInfo("读取导入文件EXCEL数据中", ColorInfo.ColorBlue);
            string sSQL = @"select * from [Sheet1$] A  ";

            DataTable dt = UsToolsExcel2DataTable(sSQL, sFilePath);
            if (dt == null)
            {
                ShowInfo("文件读取后没有返回信息！", ColorInfo.ColorRed);
                ShowInfoErrorStop();
                return;
            }
            ShowInfo("读取导入文件EXCEL数据成功", ColorInfo.ColorBlue);
            //线条
            SkyLine();

            //基础信息
            ExtImportEnum useof = sModel.iImpType;
            //改变EXCEL表结构，修改为学生信息表结构
            dt = UsToolsExcelTitleCToEName(dt, useof);
            ShowInfo("视图数据正在导入/导出中请稍等...", ColorInfo.ColorBlue);
            //读取字典信息，通用字典表
            DataTable dtDictionary = new DataTable();
            //EXCEL中的字典内容转换为数据相应的值
            dtDictionary = getDictionaryByType(useof);
            //对每一行数据进行循环
            DataRow dRow;
            // The student service and one reused entity instance handle every row.
            TB_ExtStudentRegistrationService sc = new TB_ExtStudentRegistrationService();
            TB_ExtStudentRegistration sInfo = new TB_ExtStudentRegistration();
            //记录本次导入的数量
            int iAdd = 0, iUpdate = 0, iUp = 0;
            string sLog = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dRow = dt.Rows[i];

                sInfo = (TB_ExtStudentRegistration)DataRowToEntity(dRow, sInfo);

                //字典数据转换
                sInfo.sSkyDID = getDictionaryByType(dtDictionary, "系别", sInfo.sSkyDID);
                // Department, major and class labels become codes first, so the required-field
                // check below sees the converted value. An unmatched label is kept as typed and
                // still passes that check.
                sInfo.sSkyPID = getDictionaryByType(dtDictionary, "专业", sInfo.sSkyPID);
                sInfo.sSkyCID = getDictionaryByType(dtDictionary, "班级", sInfo.sSkyCID);
                // This mapped value is kept only on update; the insert branch below sets
                // sUState2013 to "0".
                sInfo.sUState2013 = getDictionaryByType(dtDictionary, "数据状态", sInfo.sUState2013);
                sInfo.sSSex = getDictionaryByType(dtDictionary, "性别", sInfo.sSSex);
                sInfo.sSState = getDictionaryByType(dtDictionary, "学生类别", sInfo.sSState);
                sInfo.sSNational = getDictionaryByType(dtDictionary, "民族", sInfo.sSNational);
                sInfo.sSEntryWay = getDictionaryByType(dtDictionary, "批次", sInfo.sSEntryWay);
                sInfo.sSForms = getDictionaryByType(dtDictionary, "学习形式", sInfo.sSForms);
                sInfo.sSSystem = getDictionaryByType(dtDictionary, "学制", sInfo.sSSystem);
                sInfo.sSLevel = getDictionaryByType(dtDictionary, "学习层次", sInfo.sSLevel);
                sInfo.sSJType = getDictionaryByType(dtDictionary, "交流类型", sInfo.sSJType);
                sInfo.sSIsOutMoney = getDictionaryByType(dtDictionary, "是否超时", sInfo.sSIsOutMoney);
                sInfo.sExtRegState = getDictionaryByType(dtDictionary, "报名状态", sInfo.sExtRegState);
                //日期格式化
                sInfo.sSEntryDate = UsToolsGetDateFormat(sInfo.sSEntryDate);
                // Each date field goes through UsToolsGetDateFormat before saving.
                sInfo.sSAge = UsToolsGetDateFormat(sInfo.sSAge);
                sInfo.sSRegistrationDate = UsToolsGetDateFormat(sInfo.sSRegistrationDate);
                sInfo.sSOutDate = UsToolsGetDateFormat(sInfo.sSOutDate);
                // Records the address of the client that made this request on every imported row,
                // inserted or updated.
                sInfo.sIP = Request.UserHostAddress.ToString();

                int iReturn = 0;
                string sid = "";
                // Department, student number and name are all required; rows missing any of them
                // are counted as skipped.
                if (!string.IsNullOrEmpty(sInfo.sSkyDID)
                    && !string.IsNullOrEmpty(sInfo.sUserID)
                    && !string.IsNullOrEmpty(sInfo.sUserName))
                {
                    //正在转换数据
                    sLog = "正在转换[" + sName + "]" + sName + "编号：" + sInfo.sUserID + "," + sName + "名称：" + sInfo.sUserName + "，";
                    //取出来此条记录的主键值
                    sid = GetRowCount(useof, sInfo.sUserID);
                    if (string.IsNullOrEmpty(sid))
                    {
                        sInfo.iID = null;
                        // The creation timestamp is set only on insert, so updates leave the
                        // stored creation date alone.
                        sInfo.dCreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        // The initial password field is set from MD5Encrypt2013 of the student
                        // number, only for new students.
                        sInfo.sUserPwd = UsBasePage.MD5Encrypt2013(sInfo.sUserID, "");
                        // New students start with workflow state "0" and data state "0", whatever
                        // the spreadsheet holds for those fields.
                        sInfo.sWFState = "0";
                        sInfo.sUState2013 = "0";
                        iReturn = sc.AddByEntity(sInfo);
                        iAdd++;
                        sLog += "新增数据" + ExportState(iReturn);
                    }
                    else
                    {
                        sInfo.iID = sid;
                        if (sModel.iOprType == 0)
                        {
                            // An update sends the whole entity, including every converted field
                            // and the current client IP.
                            iReturn = sc.UpdateByEntity(sInfo);
                            iUpdate++;
                            sLog += "更新数据" + ExportState(iReturn);
                        }
                        else
                        {
                            iUp++;
                            sLog += "跳过数据";
                        }
                    }
                    ShowInfo(sLog, ColorInfo.ColorBlue);
                }
                else
                {
                    iUp++;
                    ShowInfo("班级信息首行都不能为空", ColorInfo.ColorHui);
                }
            }
            sLog = "导入" + sName + "-共计{0}行-新增{1}行-修改{2}行-跳过{3}行";
            sLog = string.Format(sLog, new object[] { dt.Rows.Count.ToString(), iAdd.ToString(), iUpdate.ToString(), iUp.ToString() });
            ShowInfo(sLog, ColorInfo.ColorBlue);
            //线条
            SkyLine();
            ShowInfo("[" + sName + "]导入完成", ColorInfo.ColorRed);

            Log(FuncID.Tools, OprType.Save, "导入" + sName + "共导入/导出-" + dt.Rows.Count.ToString() + "-条", sLog);

            SetParentState("", "", "");
        }
        /// <summary>
        /// 导入学生就业方向
        /// </summary>
        /// <param name="sModel"></param>
        private void ShowImpStudentDirection(ExtImportClass sModel)
        {
            // Same flow as the other imports, plus company and job code lookups and the
            // comment-state flags.
            string sFilePath = sModel.sFilePath.ToString();
            string sName = "学生方向";
            ShowInfo("开始导入[" + sName + "]", ColorInfo.ColorRed);
            ShowInfo("打开导入文件...", ColorInfo.ColorBlue);
            if (!File.Exists(Server.MapPath(sFilePath)))
            {
                ShowInfo("文件不存在！", ColorInfo.ColorRed);
                ShowInfoErrorStop();
                return;
            }
            if (sFilePath.ToLower().IndexOf(".xls") < 0)
            {
                ShowInfo("文件类型不正确！", ColorInfo.ColorRed);
                ShowInfoErrorStop();
                return;
            }
            ShowInfo("读取导入文件EXCEL数据中", ColorInfo.ColorBlue);
            string sSQL = @"select * from [Sheet1$] A  ";

            DataTable dt = UsToolsExcel2DataTable(sSQL, sFilePath);
            if (dt == null)
            {
                ShowInfo("文件读取后没有返回信息！", ColorInfo.ColorRed);
                ShowInfoErrorStop();
                return;
            }
            ShowInfo("读取导入文件EXCEL数据成功", ColorInfo.ColorBlue);
            //线条
            SkyLine();

            //基础信息
            ExtImportEnum useof = sModel.iImpType;
            //改变EXCEL表结构
            dt = UsToolsExcelTitleCToEName(dt, useof);
            ShowInfo("视图数据正在导入/导出中请稍等...", ColorInfo.ColorBlue);
            //读取字典信息，通用字典表
            DataTable dtDictionary = new DataTable();
            //EXCEL中的字典内容转换为数据相应的值
            dtDictionary = getDictionaryByType(useof);
            //对每一行数据进行循环
            DataRow dRow;
            // Unlike the other imports, a fresh entity is built for each row below.
            TB_ExtStudentDirectionService sc = new TB_ExtStudentDirectionService();
            TB_ExtStudentDirection sInfo = new TB_ExtStudentDirection();
            //记录本次导入的数量
            int iAdd = 0, iUpdate = 0, iUp = 0;
            string sLog = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dRow = dt.Rows[i];

                // A new entity for each row means nothing from the previous row carries over,
                // including the state flags set further down.
                sInfo = (TB_ExtStudentDirection)DataRowToEntity(dRow, new TB_ExtStudentDirection());

                //字典数据转换
                sInfo.sSkyDID = getDictionaryByType(dtDictionary, "系别", sInfo.sSkyDID);
                sInfo.sSkyPID = getDictionaryByType(dtDictionary, "专业", sInfo.sSkyPID);
                sInfo.sSkyCID = getDictionaryByType(dtDictionary, "班级", sInfo.sSkyCID);
                // The company code comes from the company name. If the lookup returns the name
                // unchanged, no dictionary entry matched and the code falls back to "000". For
                // example, an unknown company "X" gives "X" == "X", so iCID becomes "000".
                sInfo.iCID = getDictionaryByType(dtDictionary, "单位名称", sInfo.sCName);
                if (sInfo.sCName == sInfo.iCID)
                {
                    sInfo.iCID = "000";
                }
                // Same fallback for the job: an unmatched job name gives job code "00".
                sInfo.iJID = getDictionaryByType(dtDictionary, "岗位名称", sInfo.sJName);
                if (sInfo.sJName == sInfo.iJID)
                {
                    sInfo.iJID = "00";
                }
                sInfo.sWNature = getDictionaryByType(dtDictionary, "工作性质", sInfo.sWNature);
                sInfo.sWSalary = getDictionaryByType(dtDictionary, "薪资", sInfo.sWSalary);
                sInfo.sDirectionStatus = getDictionaryByType(dtDictionary, "方向状态", sInfo.sDirectionStatus);
                sInfo.sPracticeLevel = getDictionaryByType(dtDictionary, "实习等级", sInfo.sPracticeLevel);
                //已填写的评语设置为已完成
                if (!string.IsNullOrEmpty(sInfo.sInternshipSummary))
                {
                    sInfo.sStateSelf = "1";
                }
                if (!string.IsNullOrEmpty(sInfo.sUnitComments))
                {
                    sInfo.sStateCompany = "1";
                }
                if (!string.IsNullOrEmpty(sInfo.sTeacherComments))
                {
                    sInfo.sStateTeacher = "1";
                }

                int iReturn = 0;
                string sid = "";
                // Department, student number and name are required; rows missing any of them are
                // counted as skipped.
                if (!string.IsNullOrEmpty(sInfo.sSkyDID)
                    && !string.IsNullOrEmpty(sInfo.sUserID)
                    && !string.IsNullOrEmpty(sInfo.sUserName))
                {
                    //正在转换数据
                    sLog = "正在转换[" + sName + "]" + sName + "编号：" + sInfo.sUserID + "," + sName + "名称：" + sInfo.sUserName + "，";
                    //取出来此条记录的主键值
                    sid = GetRowCount(useof, sInfo.sDNumber);
                    if (string.IsNullOrEmpty(sid))
                    {
                        sInfo.iID = null;
                        sInfo.dCreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        // A new record's number is its company code followed by the next value
                        // from SkyAutoIDGetSet for "ExtStudentDirection". An unmatched company
                        // therefore gets a number starting with "000".
                        sInfo.sDNumber = sInfo.iCID.ToString() + SkyAutoIDGetSet("ExtStudentDirection");
                        iReturn = sc.AddByEntity(sInfo);
                        iAdd++;
                        sLog += "新增数据" + ExportState(iReturn);
                    }
                    else
                    {
                        sInfo.iID = sid;
                        if (sModel.iOprType == 0)
                        {
                            // Updates keep the sDNumber read from the row; only inserts generate a
                            // new one.
                            iReturn = sc.UpdateByEntity(sInfo);
                            iUpdate++;
                            sLog += "更新数据" + ExportState(iReturn);
                        }
                        else
                        {
                            iUp++;
                            sLog += "跳过数据";
                        }
                    }
                    ShowInfo(sLog, ColorInfo.ColorBlue);
                }
                else
                {
                    iUp++;
                    ShowInfo("班级信息首行都不能为空", ColorInfo.ColorHui);
                }
            }
            sLog = "导入" + sName + "-共计{0}行-新增{1}行-修改{2}行-跳过{3}行";
            sLog = string.Format(sLog, new object[] { dt.Rows.Count.ToString(), iAdd.ToString(), iUpdate.ToString(), iUp.ToString() });
            ShowInfo(sLog, ColorInfo.ColorBlue);
            //线条
            SkyLine();
            ShowInfo("[" + sName + "]导入完成", ColorInfo.ColorRed);

            Log(FuncID.Tools, OprType.Save, "导入" + sName + "共导入/导出-" + dt.Rows.Count.ToString() + "-条", sLog);

            SetParentState("", "", "");
        }
        /// <summary>
        /// 导入教学计划
        /// </summary>
        /// <param name="sModel"></param>
        private void ShowImpTeachingPlan(ExtImportClass sModel)
        {
            // Same flow as the other imports, with a course-ID fallback lookup and an optional
            // major override.
            string sFilePath = sModel.sFilePath.ToString();
            string sName = "教学计划";
            ShowInfo("开始导入[" + sName + "]", ColorInfo.ColorRed);
            ShowInfo("打开导入文件...", ColorInfo.ColorBlue);
            if (!File.Exists(Server.MapPath(sFilePath)))
            {
                ShowInfo("文件不存在！", ColorInfo.ColorRed);
                ShowInfoErrorStop();
                return;
            }
            if (sFilePath.ToLower().IndexOf(".xls") < 0)
            {
                ShowInfo("文件类型不正确！", ColorInfo.ColorRed);
                ShowInfoErrorStop();
                return;
            }
            ShowInfo("读取导入文件EXCEL数据中", ColorInfo.ColorBlue);
            string sSQL = @"select * from [Sheet1$] A  ";

            DataTable dt = UsToolsExcel2DataTable(sSQL, sFilePath);
            if (dt == null)
            {
                ShowInfo("文件读取后没有返回信息！", ColorInfo.ColorRed);
                ShowInfoErrorStop();
                return;
            }
            ShowInfo("读取导入文件EXCEL数据成功", ColorInfo.ColorBlue);
            //线条
            SkyLine();

            //基础信息
            ExtImportEnum useof = sModel.iImpType;
            //改变EXCEL表结构，修改为教学计划表结构
            dt = UsToolsExcelTitleCToEName(dt, useof);
            ShowInfo("视图数据正在导入/导出中请稍等...", ColorInfo.ColorBlue);
            //读取字典信息，通用字典表
            DataTable dtDictionary = new DataTable();
            //EXCEL中的字典内容转换为数据相应的值
            dtDictionary = getDictionaryByType(useof);
            //对每一行数据进行循环
            DataRow dRow;
            // One service and one reused entity instance serve every row.
            TB_ExtCoursePlanService sc = new TB_ExtCoursePlanService();
            TB_ExtCoursePlan sInfo = new TB_ExtCoursePlan();
            //记录本次导入的数量
            int iAdd = 0, iUpdate = 0, iUp = 0;
            string sLog = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dRow = dt.Rows[i];

                sInfo = (TB_ExtCoursePlan)DataRowToEntity(dRow, sInfo);
                // Every imported plan row is stored as not deleted, so an update also restores a
                // logically deleted plan.
                sInfo.sIsDel = "0";

                //课程名称
                string sCName = dRow["sCourseName"].ToString().Trim();
                //课程代码
                string sCCode = dRow["课程代码"].ToString().Trim();

                //字典数据转换
                sInfo.sSkyPID = getDictionaryByType(dtDictionary, "专业", sInfo.sSkyPID);
                sInfo.sSkyTID = getDictionaryByType(dtDictionary, "教学计划", sInfo.sSkyTID);
                // The column "课程代码" has no entry in the column map, so it keeps its Chinese header
                // and is read by that name above. Its value is converted through the dictionary
                // group of the same name.
                sCCode = getDictionaryByType(dtDictionary, "课程代码", sCCode);

                // The display order is the zero-based row index in the sheet; the third data row
                // gets "2".
                sInfo.iShowID = i.ToString();
                // A non-empty sAdd1 in the model replaces the major for every row, overriding both
                // the spreadsheet cell and its dictionary conversion.
                if (!string.IsNullOrEmpty(sModel.sAdd1))
                {
                    sInfo.sSkyPID = sModel.sAdd1;
                }
                //重新存储课程ID
                if (string.IsNullOrEmpty(sInfo.sCourseID))
                {
                    // When the row has no course ID, it is looked up by course name and converted
                    // course code. Both are quote-escaped for the SQL literal. This reuses the
                    // sSQL variable that held the sheet query.
                    sSQL = "select sContent from tb_ExtCourseComment with (nolock) where  sContent1 = '" + sCName.Replace("'", "''") + "'  and sContent2 = '" + (sCCode ?? "").Replace("'", "''") + "'";
                    // Whatever ExecuteSQLScalar returns becomes the course ID; when nothing is
                    // found, the row fails the check below and is counted as skipped.
                    sInfo.sCourseID = sc.dbTools.ExecuteSQLScalar(sSQL);
                }

                int iReturn = 0;
                string sid = "";
                // Course and major are both required. The lookup key is the two joined together,
                // matching the concatenated WHERE clause in GetRowCount.
                if (!string.IsNullOrEmpty(sInfo.sCourseID) && !string.IsNullOrEmpty(sInfo.sSkyPID))
                {
                    //正在转换数据
                    sLog = "正在转换[" + sName + "]" + sName + "编号：" + sInfo.sCourseID + "," + sName + "名称：" + sInfo.sCourseID + "，";
                    //取出来此条记录的主键值
                    sid = GetRowCount(useof, sInfo.sSkyPID + sInfo.sCourseID);
                    if (string.IsNullOrEmpty(sid))
                    {
                        sInfo.iID = null;
                        iReturn = sc.AddByEntity(sInfo);
                        iAdd++;
                        sLog += "新增数据" + ExportState(iReturn);
                    }
                    else
                    {
                        sInfo.iID = sid;
                        if (sModel.iOprType == 0)
                        {
                            iReturn = sc.UpdateByEntity(sInfo);
                            iUpdate++;
                            sLog += "更新数据" + ExportState(iReturn);
                        }
                        else
                        {
                            iUp++;
                            sLog += "跳过数据";
                        }
                    }
                    // The log line shows the course ID in both the number and the name positions.
                    ShowInfo(sLog, ColorInfo.ColorBlue);
                }
                else
                {
                    iUp++;
                    ShowInfo("班级信息首行都不能为空", ColorInfo.ColorHui);
                }
            }
            sLog = "导入" + sName + "-共计{0}行-新增{1}行-修改{2}行-跳过{3}行";
            sLog = string.Format(sLog, new object[] { dt.Rows.Count.ToString(), iAdd.ToString(), iUpdate.ToString(), iUp.ToString() });
            ShowInfo(sLog, ColorInfo.ColorBlue);
            //线条
            SkyLine();
            ShowInfo("[" + sName + "]导入完成", ColorInfo.ColorRed);

            Log(FuncID.Tools, OprType.Save, "导入" + sName + "共导入/导出-" + dt.Rows.Count.ToString() + "-条", sLog);

            SetParentState("", "", "");
        }
        /// <summary>
        /// 导入图书信息
        /// </summary>
        /// <param name="sModel"></param>
        private void ShowImpBookInformation(ExtImportClass sModel)
        {
            // Same flow as the other imports; ISBN cleanup comes before the required-field check.
            string sFilePath = sModel.sFilePath.ToString();
            string sName = "图书信息";
            ShowInfo("开始导入[" + sName + "]", ColorInfo.ColorRed);
            ShowInfo("打开导入文件...", ColorInfo.ColorBlue);
            if (!File.Exists(Server.MapPath(sFilePath)))
            {
                ShowInfo("文件不存在！", ColorInfo.ColorRed);
                ShowInfoErrorStop();
                return;
            }
            if (sFilePath.ToLower().IndexOf(".xls") < 0)
            {
                ShowInfo("文件类型不正确！", ColorInfo.ColorRed);
                ShowInfoErrorStop();
                return;
            }
            ShowInfo("读取导入文件EXCEL数据中", ColorInfo.ColorBlue);
            string sSQL = @"select * from [Sheet1$] A  ";

            DataTable dt = UsToolsExcel2DataTable(sSQL, sFilePath);
            if (dt == null)
            {
                ShowInfo("文件读取后没有返回信息！", ColorInfo.ColorRed);
                ShowInfoErrorStop();
                return;
            }
            ShowInfo("读取导入文件EXCEL数据成功", ColorInfo.ColorBlue);
            //线条
            SkyLine();

            //基础信息
            ExtImportEnum useof = sModel.iImpType;
            //改变EXCEL表结构，修改为图书信息表结构
            dt = UsToolsExcelTitleCToEName(dt, useof);
            ShowInfo("视图数据正在导入/导出中请稍等...", ColorInfo.ColorBlue);
            //读取字典信息，通用字典表
            DataTable dtDictionary = new DataTable();
            //EXCEL中的字典内容转换为数据相应的值
            dtDictionary = getDictionaryByType(useof);
            //对每一行数据进行循环
            DataRow dRow;
            // One service and one reused entity instance serve every row.
            TB_ExtBookInfoService sc = new TB_ExtBookInfoService();
            TB_ExtBookInfo sInfo = new TB_ExtBookInfo();
            //记录本次导入的数量
            int iAdd = 0, iUpdate = 0, iUp = 0;
            string sLog = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dRow = dt.Rows[i];

                sInfo = (TB_ExtBookInfo)DataRowToEntity(dRow, sInfo);

                sInfo.sBookPress = getDictionaryByType(dtDictionary, "图书单位", sInfo.sBookPress);
                sInfo.sBookHouse = getDictionaryByType(dtDictionary, "图书单位库", sInfo.sBookHouse);
                // Book type, level and category labels map to codes under their own dictionary
                // groups; unmatched labels are stored as typed.
                sInfo.sBookType = getDictionaryByType(dtDictionary, "图书类型", sInfo.sBookType);
                sInfo.sBookUnit = getDictionaryByType(dtDictionary, "图书单位", sInfo.sBookUnit);
                sInfo.sBookLevel = getDictionaryByType(dtDictionary, "图书等级", sInfo.sBookLevel);
                sInfo.sTypeID = getDictionaryByType(dtDictionary, "图书编号", sInfo.sTypeID);
                //去除ISBN中的特殊字符
                sInfo.sISBN = sInfo.sISBN.Replace("-", "").Replace("'", "").Replace("%", "").Replace(" ", "").Trim();

                int iReturn = 0;
                string sid = "";
                // The ISBN has already lost hyphens, quotes, percent signs and spaces, so
                // "978-7-111 12345" is checked and matched as "978711112345". A value made only of
                // those characters becomes empty and the row is skipped.
                if (!string.IsNullOrEmpty(sInfo.sISBN) && !string.IsNullOrEmpty(sInfo.sBName))
                {
                    //正在转换数据
                    sLog = "正在转换[" + sName + "]" + sName + "编号：" + sInfo.sISBN + "," + sName + "名称：" + sInfo.sBName + "，";
                    //取出来此条记录的主键值
                    sid = GetRowCount(useof, sInfo.sISBN);
                    if (string.IsNullOrEmpty(sid))
                    {
                        sInfo.iID = null;
                        iReturn = sc.AddByEntity(sInfo);
                        iAdd++;
                        sLog += "新增数据" + ExportState(iReturn);
                    }
                    else
                    {
                        sInfo.iID = sid;
                        if (sModel.iOprType == 0)
                        {
                            iReturn = sc.UpdateByEntity(sInfo);
                            iUpdate++;
                            sLog += "更新数据" + ExportState(iReturn);
                        }
                        else
                        {
                            iUp++;
                            sLog += "跳过数据";
                        }
                    }
                    ShowInfo(sLog, ColorInfo.ColorBlue);
                }
                else
                {
                    iUp++;
                    ShowInfo("班级信息首行都不能为空", ColorInfo.ColorHui);
                }
            }
            sLog = "导入" + sName + "-共计{0}行-新增{1}行-修改{2}行-跳过{3}行";
            sLog = string.Format(sLog, new object[] { dt.Rows.Count.ToString(), iAdd.ToString(), iUpdate.ToString(), iUp.ToString() });
            ShowInfo(sLog, ColorInfo.ColorBlue);
            //线条
            SkyLine();
            ShowInfo("[" + sName + "]导入完成", ColorInfo.ColorRed);

            Log(FuncID.Tools, OprType.Save, "导入" + sName + "共导入/导出-" + dt.Rows.Count.ToString() + "-条", sLog);

            SetParentState("", "", "");
        }

        /// <summary>
        /// 导入校历
        /// </summary>
        /// <param name="sModel"></param>
        private void ShowImpCalendar(ExtImportClass sModel)
        {
            // Same flow as the other imports, with default values and date normalisation for
            // calendar entries.
            string sFilePath = sModel.sFilePath.ToString();
            string sName = "校历信息";
            ShowInfo("开始导入[" + sName + "]", ColorInfo.ColorRed);
            ShowInfo("打开导入文件...", ColorInfo.ColorBlue);
            if (!File.Exists(Server.MapPath(sFilePath)))
            {
                ShowInfo("文件不存在！", ColorInfo.ColorRed);
                ShowInfoErrorStop();
                return;
            }
            if (sFilePath.ToLower().IndexOf(".xls") < 0)
            {
                ShowInfo("文件类型不正确！", ColorInfo.ColorRed);
                ShowInfoErrorStop();
                return;
            }
            ShowInfo("读取导入文件EXCEL数据中", ColorInfo.ColorBlue);
            string sSQL = @"select * from [Sheet1$] A  ";

            DataTable dt = UsToolsExcel2DataTable(sSQL, sFilePath);
            if (dt == null)
            {
                ShowInfo("文件读取后没有返回信息！", ColorInfo.ColorRed);
                ShowInfoErrorStop();
                return;
            }
            ShowInfo("读取导入文件EXCEL数据成功", ColorInfo.ColorBlue);
            //线条
            SkyLine();

            //基础信息
            ExtImportEnum useof = sModel.iImpType;
            //改变EXCEL表结构，修改为校历表结构
            dt = UsToolsExcelTitleCToEName(dt, useof);
            ShowInfo("视图数据正在导入/导出中请稍等...", ColorInfo.ColorBlue);
            //读取字典信息，通用字典表
            DataTable dtDictionary = new DataTable();
            //EXCEL中的字典内容转换为数据相应的值
            dtDictionary = getDictionaryByType(useof);
            //对每一行数据进行循环
            DataRow dRow;
            // One service and one reused entity instance serve every row.
            TB_ExtCalendarService sc = new TB_ExtCalendarService();
            TB_ExtCalendar sInfo = new TB_ExtCalendar();
            //记录本次导入的数量
            int iAdd = 0, iUpdate = 0, iUp = 0;
            string sLog = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dRow = dt.Rows[i];

                sInfo = (TB_ExtCalendar)DataRowToEntity(dRow, sInfo);

                //字典数据转换
                sInfo.sCalType = getDictionaryByType(dtDictionary, "考勤日历类型", sInfo.sCalType);
                // A blank calendar type after conversion defaults to "1".
                if (string.IsNullOrEmpty(sInfo.sCalType))
                {
                    sInfo.sCalType = "1";
                }
                //日期格式化
                sInfo.sStartDate = Convert.ToDateTime(sInfo.sStartDate).ToString("yyyy-MM-dd");
                // A blank end date takes the start date, making a one-day entry. The start date
                // was parsed just above, before this check; an empty or unparseable start date
                // makes Convert.ToDateTime throw there.
                if (string.IsNullOrEmpty(sInfo.sEndDate))
                {
                    sInfo.sEndDate = sInfo.sStartDate;
                }
                // Both dates are stored as yyyy-MM-dd, so "2013/9/1" becomes "2013-09-01" and any
                // time part is dropped.
                sInfo.sEndDate = Convert.ToDateTime(sInfo.sEndDate).ToString("yyyy-MM-dd");

                int iReturn = 0;
                string sid = "";
                // Title and start date are required; a row missing either is counted as skipped.
                if (!string.IsNullOrEmpty(sInfo.sCTitle)
                    && !string.IsNullOrEmpty(sInfo.sStartDate))
                {
                    //正在转换数据
                    sLog = "正在转换[" + sName + "]" + sName + "日期：" + sInfo.sStartDate + "," + sName + "名称：" + sInfo.sCTitle + "，";

                    //取出来此条记录的主键值
                    sid = GetRowCount(useof, sInfo.sCTitle);
                    // The calendar lookup in GetRowCount reads no table, so the branch taken here
                    // does not depend on what calendars already exist.
                    if (string.IsNullOrEmpty(sid))
                    {
                        sInfo.iID = null;
                        iReturn = sc.AddByEntity(sInfo);
                        iAdd++;
                        sLog += "新增数据" + ExportState(iReturn);
                    }
                    else
                    {
                        sInfo.iID = sid;
                        if (sModel.iOprType == 0)
                        {
                            iReturn = sc.UpdateByEntity(sInfo);
                            iUpdate++;
                            sLog += "更新数据" + ExportState(iReturn);
                        }
                        else
                        {
                            iUp++;
                            sLog += "跳过数据";
                        }
                    }
                    ShowInfo(sLog, ColorInfo.ColorBlue);
                }
                else
                {
                    iUp++;
                    ShowInfo("班级信息首行都不能为空", ColorInfo.ColorHui);
                }
            }
            sLog = "导入" + sName + "-共计{0}行-新增{1}行-修改{2}行-跳过{3}行";
            sLog = string.Format(sLog, new object[] { dt.Rows.Count.ToString(), iAdd.ToString(), iUpdate.ToString(), iUp.ToString() });
            ShowInfo(sLog, ColorInfo.ColorBlue);
            //线条
            SkyLine();
            ShowInfo("[" + sName + "]导入完成", ColorInfo.ColorRed);

            Log(FuncID.Tools, OprType.Save, "导入" + sName + "共导入/导出-" + dt.Rows.Count.ToString() + "-条", sLog);

            SetParentState("", "", "");
        }

        /// <summary>
        /// 单个学生数据同步到服务端
        /// </summary>
        /// <param name="imp"></param>
        /// <param name="sUserID"></param>
        public void UsSyncDataYQ(int imp, string sUserID)
        {
            // Sync is switched off unless the ExtUSReg app setting is exactly "1"; otherwise the
            // method returns without querying anything.
            string bCheck = UsConfig.UsAppSettingsGet("ExtUSReg");
            if (bCheck != "1")
                return;

            // Codes 9991 to 9993 differ only in how the query below is filtered. All three build
            // the same payload as 9999, and that code is also what the sync log records. Any other
            // code passes through unchanged.
            int iOpr = imp;
            switch (imp)
            {
                case 9991:
                case 9992:
                case 9993:
                    iOpr = 9999;
                    break;
            }
            // Base URL of the endpoint. GetSyncData chooses a suffix through sMd5, and the post
            // goes to the two joined together.
            string sDataSync1 = UsConfig.UsAppSettingsGet("ExtUSRegUrl");

            string sReturn = "", sClientData = "", sClientErrNO = "", sClientReturn = "", sReturnLog = "", sMd5 = "";
            int iMsg = 0;
            // Selects active (sEState '1'), unpaid and undeleted exam records joined to the
            // student whose sDNumber equals sEStudentID. It also computes the first cost row and
            // the summed subject costs for each exam number.
            string sBase = @" 
select 
a.sExamNumber
,b.sUserID as ClientUserID ,b.sUserName as ClientUserName 
,null as ClientUserPwd
,b.sSkyCID as ClientClsID
,(select sCourseID from TB_ExtCoursePlan where sSkyCID = a.sSkyCID and sIsDel = '0') as ExamCertificateID 
,(case when a.sNType='1' then '7150' when a.sNType='2' then '7151' else '7152' end) as PayType
,'' as sBankSerialID
,null as PayDate
,(select top 1 sCostMoney from tb_ExtRegExamCost with (nolock) where sExamNumber = a.sExamNumber) iRcFee
,(select isnull(sum(tb_ExtRegExamCourseSubject.iStuCost),0) a from tb_ExtRegExamCourseSubject  
	where tb_ExtRegExamCourseSubject.sExamNumber = a.sExamNumber)
as iExamFee

from tb_ExtCourseExamming as a left join TB_ExtStudentRegistration as b
on a.sEStudentID = b.sDNumber
where 1=1
and a.sEState = '1'
and isnull(a.sIsPay,'0') = '0'
and isnull(a.sIsDel,'0') = '0'
";
            // The caller's ID is quote-escaped once and reused in every filter below. A null
            // becomes an empty string.
            string sUserKey = (sUserID ?? "").Replace("'", "''");
            string sSQL = @"select * from [Sheet1$] A  ";
            // 9991 filters on the student, 9992 on exam numbers that have a cost record for that
            // student, and 9993 on the student where subject rows exist. 1001 and 1000 read the
            // pay and registration views by exam number and by sDNumber.
            switch (imp)
            {
                case 9991:
                    sSQL = sBase + " and sEStudentID = '" + sUserKey + "' ";
                    break;
                case 9992:
                    sSQL = sBase + " and a.sExamNumber in ( select sExamNumber  from tb_ExtRegExamCost with (nolock)  where sERPStudentID ='" + sUserKey + "' and isnull(sIsDel,'0') = '0' )";
                    break;
                case 9993:
                    sSQL = sBase + " and a.sExamNumber in ( select sExamNumber from tb_ExtRegExamCourseSubject with (nolock) where isnull(sIsDel,'0') = '0' ) and a.sEStudentID = '" + sUserKey + "'";
                    break;
                case 1001:
                    sSQL = "select * from V_ExtSyncPay where sExamNumber = '" + sUserKey + "'";
                    break;
                case 1000:
                    sSQL = "select * from V_ExtSyncReg where sDNumber = '" + sUserKey + "'";
                    break;
            }
            DataTable dtUser = new DataTable();
            EntityMapper.ExecuteSQL(sSQL, ref dtUser);

            // Only the first returned row is sent; any further rows are ignored. With no rows,
            // nothing is posted or logged.
            if (dtUser.Rows.Count > 0)
            {
                //正常只获得1条
                DataRow dRow = dtUser.Rows[0];
                ExtImportClass sModel = new ExtImportClass();
                sModel.iOprType = iOpr;
                // GetSyncData overwrites sUserID through ref with an identifier taken from the
                // row, which is then stored as sCreateBy.
                sReturn = GetSyncData(sModel, dRow, ref sReturnLog, ref sMd5, ref sUserID);
                //发送数据到服务端
                iMsg = PostSyncData(sReturn, ref sClientErrNO, ref sClientReturn, ref sClientData, sDataSync1 + sMd5);
                //业务日志
                TB_ExtCheckSyncLog sSyncLog = new TB_ExtCheckSyncLog();
                // Stores the operation code, the payload sent, the lowercased response and the
                // error number reported by the server.
                sSyncLog.sSyncType = iOpr.ToString();
                sSyncLog.sSData = sReturn;
                sSyncLog.sRData = sClientData;
                sSyncLog.sSReturn = sClientErrNO;
                sSyncLog.sCreateBy = sUserID;
                // This log row is written whatever PostSyncData returned, including -1 for an
                // empty or unreadable response.
                EntityMapper.AddByEntity(sSyncLog);
            }

        }
        /// <summary>
        /// 获得交互信息
        /// </summary>
        /// <param name="sModel"></param>
        /// <param name="dRow"></param>
        /// <param name="sReturn"></param>
        /// <param name="sMd5"></param>
        /// <param name="sUserID"></param>
        private string GetSyncData(ExtImportClass sModel, DataRow dRow, ref string sReturn, ref string sMd5, ref string sUserID)
        {
            string sData = "";
            // Default URL suffix. Only the 9999 branch replaces it, so codes 1000 and 1001 post to
            // the base URL with this suffix.
            sMd5 = "dranerex";
            string sSign = "";
            // Signing key from configuration. Each branch signs by running MD5Encrypt2013 on a row
            // identifier joined to this key.
            string sKey = UsConfig.UsAppSettingsGet("KeyUS");
            string sFormatReg = "";
            string sFormatPay = "";
            string sLog = "";
            string sPayType;
            //读取数据
            switch (sModel.iOprType)
            {
                // The 9999 branch builds its payload from the exam-query row. Its placeholders
                // take sExamNumber, ClientUserName, ClientClsID, iRcFee, ClientUserID and
                // iExamFee, plus a timestamp and the signature.
                case 9999:
                    //报名
                    sLog = "报名-姓名：" + dRow["ClientUserName"].ToString() + "，ID:" + dRow["sExamNumber"].ToString() + "，费用:" + dRow["iRcFee"].ToString() + "，EClsID：" + dRow["ClientClsID"].ToString() + "/" + dRow["iExamFee"].ToString() + "，学号：" + dRow["ClientUserID"].ToString();
                    sData = sFormatReg;
                    sData = sData.Replace("{StudentID}", dRow["sExamNumber"].ToString());
                    sData = sData.Replace("{StudentName}", dRow["ClientUserName"].ToString());
                    sData = sData.Replace("{EClsID}", dRow["ClientClsID"].ToString());
                    sData = sData.Replace("{PayType}", dRow["iRcFee"].ToString());
                    sData = sData.Replace("{ERPCourseID}", dRow["ClientUserID"].ToString());
                    sData = sData.Replace("{RCFee}", dRow["iExamFee"].ToString());
                    sData = sData.Replace("{ExamFee}", "");
                    sData = sData.Replace("{BankSerialID}", "");
                    sData = sData.Replace("{DataSync}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    // The registration signature covers the exam number joined to the key.
                    sSign = dRow["sExamNumber"].ToString() + sKey;
                    sSign = UsBasePage.MD5Encrypt2013(sSign, "");
                    sData = sData.Replace("{SignMD5}", sSign);
                    // The caller's identifier falls back in order: ClientUserID, then ClientClsID,
                    // then sExamNumber. A row from a student with no registration match still gets
                    // a non-empty value.
                    sUserID = dRow["ClientUserID"].ToString();
                    if (string.IsNullOrEmpty(sUserID))
                    {
                        sUserID = dRow["ClientClsID"].ToString();
                    }
                    if (string.IsNullOrEmpty(sUserID))
                    {
                        sUserID = dRow["sExamNumber"].ToString();
                    }
                    sMd5 = "examreg";
                    break;
                // The 1001 branch reads the pay-view columns sUserName, sUserID, sExamNumber,
                // sIsPay and dPayDate, so that view must supply them.
                case 1001:
                    //支付
                    sLog = "支付-姓名：" + dRow["sUserName"].ToString() + "，学号：" + dRow["sUserID"].ToString();
                    sData = sFormatPay;
                    sData = sData.Replace("{StudentID}", dRow["sUserName"].ToString());
                    sData = sData.Replace("{StudentName}", dRow["sUserID"].ToString());
                    sData = sData.Replace("{EClsID}", dRow["sExamNumber"].ToString());
                    // sIsPay "1" becomes "0" and anything else, empty included, becomes "1".
                    sData = sData.Replace("{PayType}", dRow["sIsPay"].ToString() == "1" ? "0" : "1");
                    sData = sData.Replace("{ERPCourseID}", "7152");
                    sData = sData.Replace("{RCFee}", sModel.iOprType.ToString());
                    sData = sData.Replace("{ExamFee}", "");
                    sData = sData.Replace("{BankSerialID}", dRow["dPayDate"].ToString());
                    // The payment signature covers the student number joined to the key, not the
                    // exam number.
                    sSign = dRow["sUserID"].ToString() + sKey;
                    sSign = UsBasePage.MD5Encrypt2013(sSign, "");
                    sData = sData.Replace("{DataSync}", sSign);
                    sUserID = dRow["sUserID"].ToString();
                    break;
                // The 1000 branch reads the registration view and fills {EClsID} with exam number,
                // class and student ID joined together.
                case 1000:
                    //报名
                    sLog = "报名-姓名：" + dRow["sUserName"].ToString() + "，学号：" + dRow["sUserID"].ToString();
                    sData = sFormatPay;
                    sData = sData.Replace("{StudentID}", dRow["sUserName"].ToString());
                    sData = sData.Replace("{StudentName}", dRow["sUserID"].ToString());
                    sData = sData.Replace("{EClsID}", dRow["sExamNumber"].ToString() + dRow["ClientClsID"].ToString() + dRow["ClientUserID"].ToString());
                    sData = sData.Replace("{PayType}", dRow["sIsPay"].ToString() == "1" ? "0" : "1");
                    // A blank sNType is treated as "1", and "1" becomes "7150". Any other value
                    // goes into {ERPCourseID} as it stands; for example "2" stays "2".
                    sPayType = dRow["sNType"].ToString();
                    if (string.IsNullOrEmpty(sPayType))
                    {
                        sPayType = "1";
                    }
                    if (sPayType == "1")
                    {
                        sPayType = "7150";
                    }
                    sData = sData.Replace("{ERPCourseID}", sPayType);
                    sData = sData.Replace("{RCFee}", sModel.iOprType.ToString());
                    sData = sData.Replace("{ExamFee}", dRow["sBankSerialID"].ToString());
                    sData = sData.Replace("{BankSerialID}", dRow["dPayDate"].ToString());
                    sSign = dRow["sUserID"].ToString() + sKey;
                    sSign = UsBasePage.MD5Encrypt2013(sSign, "");
                    sData = sData.Replace("{DataSync}", sSign);
                    sUserID = dRow["sUserID"].ToString();
                    break;
            }
            // The readable log line goes back through the ref parameter and the payload is the
            // return value. A code matching no case leaves both empty.
            sReturn = sLog;
            return sData;
        }

        /// <summary>
        /// 发送报文到服务器并解析返回的JSON
        /// </summary>
        /// <param name="sJson"></param>
        /// <param name="ClientErrNO"></param>
        /// <param name="ClientReturn"></param>
        /// <param name="ClientData"></param>
        /// <param name="sUrl"></param>
        private int PostSyncData(string sJson, ref string ClientErrNO, ref string ClientReturn, ref string ClientData, string sUrl)
        {
            int iReturn = 0;
            // Starts at "0", so a request that fails before any JSON is parsed leaves the error
            // number at "0".
            ClientErrNO = "0";
            //传递数据过去
            ClientData = HttpRequestUtil.PostUrl(sUrl, "data=" + sJson);
            // An empty response returns -1 and puts the URL in ClientReturn for the caller's log
            // line.
            if (string.IsNullOrEmpty(ClientData))
            {
                ClientReturn = ("接受数据没有返回信息" + sUrl);
                return -1;
            }
            // The whole response is lowercased before parsing, so keys are looked up in lowercase:
            // "ClientErrNO" in the response is found as "clienterrno". Every value the caller logs
            // or stores is lowercased as well.
            ClientData = ClientData.ToLower();
            //解析json数据
            JObject jobj = new JObject();
            try
            {
                // The cast requires a JSON object at the top level. An array or other token fails
                // the cast and goes to the catch block below, as malformed JSON does.
                jobj = (JObject)JsonConvert.DeserializeObject(ClientData);
                ClientErrNO = UsJsonGetValue(jobj, "clienterrno").ToString();
                ClientReturn = UsJsonGetValue(jobj, "clientreturn").ToString();
                // A missing or empty clientreturn counts as a failure and forces the error number
                // to "-1".
                if (string.IsNullOrEmpty(ClientReturn))
                {
                    ClientReturn = ("接受数据没有返回信息" + ClientData);
                    ClientErrNO = "-1";
                    return -1;
                }
            }
            catch (Exception ex)
            {
                // The exception text is written into the progress log. From UsSyncDataYQ this also
                // writes a script fragment into whatever response is current.
                ShowInfo(ex.ToString(), ColorInfo.ColorBlue);
                ClientReturn = ("解析返回数据出错" + ClientData);
                return -1;
            }
            // Returns 0 whenever parsing succeeds, even if clienterrno reports a failure;
            // ShowSyncData decides success from the error number alone.
            return iReturn;
        }

        /// <summary>
        /// 读取JSON中的值
        /// </summary>
        /// <param name="jobj"></param>
        /// <param name="JKey"></param>
        /// <returns></returns>
        public string UsJsonGetValue(JObject jobj, string JKey)
        {
            string sValue = "";
            // Property lookup is an exact-name match, which is why PostSyncData lowercases the
            // response first. A missing key gives an empty string, not an exception.
            if (jobj.Property(JKey) != null)
            {
                sValue = jobj[JKey].ToString();
            }
            return sValue;
        }

        #endregion


        /// <summary>
        /// 数据状态
        /// </summary>
        /// <param name="iReturn"></param>
        /// <returns></returns>
        public string ExportState(int iReturn)
        {
            string sState = "成功";
            // Only 0 means success; any other return value, negative included, is shown as 失败.
            if (iReturn != 0)
            {
                sState = "失败";
            }
            return sState;
        }
        /// <summary>
        /// 字符串格式化
        /// </summary>
        /// <param name="sDate"></param>
        /// <returns></returns>
        public string UsDateFormat8(string sDate)
        {
            //去除首尾空格
            sDate = sDate.Trim();
            // Only values of exactly eight characters after trimming are reshaped; "20130905"
            // becomes "2013-09-05" and "2013-9-5" is returned as it is.
            string s = sDate;
            //日期格式暂时处理为长度为8的格式
            if ((sDate.Length == 8))
            {
                s = sDate.Substring(0, 4) + "-" + sDate.Substring(4, 2) + "-" + sDate.Substring(6, 2);
            }
            return s;
        }
        /// <summary>
        /// 列名对照
        /// </summary>
        public class sbDictionary
        {
            /// <summary>
            /// Header text as it appears in the spreadsheet.
            /// </summary>
            public string sChina;
            /// <summary>
            /// Entity field name that the header is renamed to.
            /// </summary>
            public string sEnglist;
        }
        /// <summary>
        /// 颜色转换
        /// </summary>
        public enum ColorInfo : int
        {
            /// <summary>
            /// These numbers are what ShowInfo sends to the client as the color argument.
            /// </summary>
            ColorHui = 1,
            ColorRed = 2,
            ColorBlue = 3,
            ColorGreen = 4
        }
        /// <summary>
        /// 数据同步
        /// </summary>
        /// <param name="sModel"></param>
        private void ShowSyncData(ExtImportClass sModel)
        {
            string sName = "图书信息";
            // The operation code picks both the label used in every message and the query below.
            switch (sModel.iOprType)
            {
                case 9999:
                    sName = "报名考试费用";
                    break;
                case 1001:
                    sName = "报名考试费用[支付]";
                    break;
                case 1000:
                    sName = "学生信息";
                    break;
            }
            ShowInfo("开始同步[" + sName + "]", ColorInfo.ColorRed);
            ShowInfo("操作导出文件...", ColorInfo.ColorBlue);
            string sSQL = @"select * from [Sheet1$] A  ";
            switch (sModel.iOprType)
            {
                case 9999:
                    // This is the single-student query without the unpaid filter and with a.sIsPay
                    // added, so paid exam records are sent in bulk too.
                    sSQL = @" 
select 
a.sExamNumber
,b.sUserID as ClientUserID ,b.sUserName as ClientUserName 
,null as ClientUserPwd
,b.sSkyCID as ClientClsID
,(select sCourseID from TB_ExtCoursePlan where sSkyCID = a.sSkyCID and sIsDel = '0') as ExamCertificateID 
,(case when a.sNType='1' then '7150' when a.sNType='2' then '7151' else '7152' end) as PayType
,'' as sBankSerialID
,null as PayDate
,(select top 1 sCostMoney from tb_ExtRegExamCost with (nolock) where sExamNumber = a.sExamNumber) iRcFee
,(select isnull(sum(tb_ExtRegExamCourseSubject.iStuCost),0) a from tb_ExtRegExamCourseSubject  
	where tb_ExtRegExamCourseSubject.sExamNumber = a.sExamNumber)
as iExamFee
,a.sIsPay

from tb_ExtCourseExamming as a left join TB_ExtStudentRegistration as b
on a.sEStudentID = b.sDNumber
where 1=1
and a.sEState = '1'
and isnull(a.sIsDel,'0') = '0'
";
                    break;
                case 1001:
                    sSQL = "select * from V_ExtSyncPay";
                    break;
                case 1000:
                    sSQL = "select * from V_ExtSyncReg";
                    break;
            }
            DataTable dt = new DataTable();
            // The whole result is loaded at once, and every row is then posted one at a time.
            EntityMapper.ExecuteSQL(sSQL, ref dt);
            // This message follows the query whether it returned rows or not.
            ShowInfo("导出EXCEL数据成功", ColorInfo.ColorBlue);
            //线条
            SkyLine();

            //对每一行数据进行循环
            DataRow dRow;
            //业务日志调用
            TB_ExtCheckSyncLogService sc = new TB_ExtCheckSyncLogService();
            // One log entity instance is reused and saved again for every row.
            TB_ExtCheckSyncLog sInfo = new TB_ExtCheckSyncLog();
            //记录本次同步的数量
            int iOK = 0, iErr = 0;
            string sLog = "", sData = "", sClientData = "", sErrNO = "", sClientReturn = "", sReturnLog = "", sMd5 = "";
            int iReturn = 0;
            // For sync jobs the model's file path field carries the delay between rows in
            // milliseconds; "500" gives half a second on top of ShowInfo's own pause. A
            // non-numeric value makes Convert.ToInt32 throw before any row is sent.
            int iSleep = Convert.ToInt32(sModel.sFilePath.ToString());
            // Unlike UsSyncDataYQ, this run does not check the ExtUSReg switch before posting.
            string sUrl = UsConfig.UsAppSettingsGet("ExtUSRegUrl");
            string sUserID = "";

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dRow = dt.Rows[i];
                // Each row gets its own payload, log line, URL suffix and creator ID from
                // GetSyncData before it is posted.
                sData = GetSyncData(sModel, dRow, ref sReturnLog, ref sMd5, ref sUserID);
                iReturn = PostSyncData(sData, ref sErrNO, ref sClientReturn, ref sClientData, sUrl + sMd5);
                ShowInfo(sReturnLog + "，结果：" + sClientReturn, ColorInfo.ColorBlue);
                // Only an error number of "1" counts as success. An empty response leaves "0" and
                // a parse failure can leave "0" or "-1"; both count as errors.
                if (sErrNO == "1")
                {
                    iOK++;
                }
                else
                {
                    iErr++;
                }
                //存储数据到本地
                sInfo.sSyncType = sModel.iOprType.ToString();
                sInfo.sSData = sData;
                sInfo.sRData = sClientData;
                sInfo.sSReturn = sErrNO;
                sInfo.sCreateBy = sUserID;
                // Every attempt is logged locally, whether the server accepted it or not.
                sc.AddByEntity(sInfo);

                System.Threading.Thread.Sleep(iSleep);
            }
            // Each row raises exactly one of the two counters, so 成功 + 失败 equals 共计.
            sLog = "同步" + sName + "-共计{0}行-成功{1}行-失败{2}行";
            sLog = string.Format(sLog, dt.Rows.Count.ToString(), iOK.ToString(), iErr.ToString());
            ShowInfo(sLog, ColorInfo.ColorBlue);
            //线条
            SkyLine();
            ShowInfo("同步[" + sName + "]导入完成", ColorInfo.ColorRed);

            Log(FuncID.Tools, OprType.Save, "同步" + sName + "共导入/导出-" + dt.Rows.Count.ToString() + "-条", sLog);

            // Clears the session entry so reloading the page does not post every row again.
            SetParentState("", "", "");
        }

    }
}
