/*
 * Builds filtered, paged SQL queries over the student table for a web list page, batch-writes
 * per-row state from a Repeater, and maps Excel headers and dictionary names for an import-driven
 * list. GetList, GetListSum and GetListState share one pattern. Each one turns every non-empty
 * search field of the entity into a condition, calls SkySortInit, and appends an ORDER BY taken
 * from pPage. It then stores the final text in pPage.sSQL and passes it to DbTools.PaginationPage.
 * The sSQL and sSearch fields are instance state that each of these calls overwrites. GetListState
 * can also restrict rows to keys read from an Excel file, then overwrite columns of the returned
 * page with that file's values.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using Us.FrameWork;
using Us.Entity.Extend.GX;
using System.Web.UI.WebControls;

namespace Us.BLL.Extend.extgx
{
    /// <summary>
    /// ExtStudent业务逻辑层，实现表的增删改差等功能
    /// </summary>
    public class ExtStudentService : BaseService, IService<SkyStudent>
    {
        /// <summary>
        /// Database helper created in the constructor; every query, entity call and batch update in
        /// this class goes through it.
        /// </summary>
        public DbTools res;
        /// <summary>
        /// Statement under construction. The list methods reassign it at their start, and
        /// UsUpdateList clears it and accumulates statements in it.
        /// </summary>
        public string sSQL;
        /// <summary>
        /// Tail of the statement: the optional conditions, plus the ORDER BY in GetList and
        /// GetListState.
        /// </summary>
        public string sSearch;
        /// <summary>
        /// 获取列表页
        /// </summary>
        /// <param name="entity">搜索内容</param>
        /// <param name="pPage">实体类 页码</param>
        /// <returns></returns>
        public int GetList(SkyStudent entity, ref PaginationPage pPage)
        {
            int iResult = 0;
            // The table name is the runtime type name of entity, so a subclass instance would
            // query a table named after the subclass. "1=1" lets every later condition begin with
            // " and".
            sSQL = @"SELECT * FROM " + entity.GetType().Name + @"  WHERE  1=1 ";
            // Soft-delete filter: rows whose IsDelete is NULL count as not deleted.
            sSQL += @"  And IsNull(IsDelete,0) =0 ";
            // Reset because the field keeps its text from the previous call.
            sSearch = "";
            // A condition is added only for a non-null, non-empty value, so an empty field means
            // no filter on that column.
            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                // SqlSafe doubles single quotes before the value is placed inside quotes, e.g.
                // it's becomes it''s.
                sSearch += " and sUserID='" + SqlSafe(entity.sUserID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sUserName))
            {
                // The pattern has only a leading %, so it matches values ending with the input:
                // "abc" matches "xabc" but not "abcx".
                sSearch += " and sUserName like '%" + SqlSafe(entity.sUserName) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyDID))
            {
                sSearch += " and sSkyDID='" + SqlSafe(entity.sSkyDID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyPID))
            {
                sSearch += " and sSkyPID='" + SqlSafe(entity.sSkyPID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyCID))
            {
                sSearch += " and sSkyCID='" + SqlSafe(entity.sSkyCID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSState))
            {
                sSearch += " and sSState='" + SqlSafe(entity.sSState) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSSex))
            {
                sSearch += " and sSSex='" + SqlSafe(entity.sSSex) + "' ";
            }
            // This is a presence test, not an equality test. The exact literal compared here keeps
            // rows whose sSPic is non-empty, and any other non-empty value keeps rows where sSPic
            // is NULL or empty.
            if (!string.IsNullOrEmpty(entity.sSPic))
            {
                if (entity.sSPic == "有户")
                {
                    sSearch += " and IsNull(sSPic,'')<>'' ";
                }
                else
                {
                    sSearch += " and IsNull(sSPic,'')='' ";
                }
            }
            if (!string.IsNullOrEmpty(entity.sSInd))
            {
                sSearch += " and sSInd='" + SqlSafe(entity.sSInd) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSShengyuandi))
            {
                sSearch += " and sSShengyuandi='" + SqlSafe(entity.sSShengyuandi) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSDNote))
            {
                sSearch += " and sSDNote='" + SqlSafe(entity.sSDNote) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sUState2013))
            {
                sSearch += " and sUState2013='" + SqlSafe(entity.sUState2013) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSZhengzhi))
            {
                // Same suffix-only match as sUserName. There is no trailing space, but each
                // following clause starts with one.
                sSearch += " and sSZhengzhi like '%" + SqlSafe(entity.sSZhengzhi) + "'";
            }
            if (!string.IsNullOrEmpty(entity.sSNational))
            {
                sSearch += " and sSNational like '%" + SqlSafe(entity.sSNational) + "'";
            }

            // Called before pPage.sKeyID and pPage.sOrder are read, so whatever it sets on pPage
            // is in place for the ORDER BY.
            SkySortInit(ref pPage);
            // The sort column and direction are inserted as given, without SqlSafe.
            sSearch += " ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL = sSQL + sSearch;
            // Exposes the exact statement that was run to the caller through the page object.
            pPage.sSQL = sSQL;

            // The DbTools result is returned unchanged. GetListState treats 0 from the same call
            // as the signal to post-process pPage.dt.
            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }

        /// <summary>
        /// 获取实体类
        /// </summary>
        /// <param name="entity">搜索内容</param>
        /// <returns></returns>
        public SkyStudent GetEntityByEntity(SkyStudent entity)
        {
            // Casts the DbTools result. A null result casts to null, and an object of another type
            // throws InvalidCastException.
            return (SkyStudent)res.GetEntityByEntity(entity);
        }
        /// <summary>
        /// 获取实体类
        /// </summary>
        /// <param name="entity">搜索内容</param>
        /// <returns></returns>
        public SkyStudent GetEntityByEntitySQL(SkyStudent entity)
        {
            // Delegates to res.GetEntityByEntity in the same way as GetEntityByEntity.
            return (SkyStudent)res.GetEntityByEntity(entity);
        }

        /// <summary>
        /// 新增数据
        /// </summary>
        /// <param name="entity">搜索内容</param>
        /// <returns></returns>
        public int AddByEntity(SkyStudent entity)
        {
            // Returns the DbTools result unchanged.
            return res.AddByEntity(entity);
        }
        /// <summary>
        ///  修改数据
        /// </summary>
        /// <param name="entity">搜索内容</param>
        /// <returns></returns>
        public int UpdateByEntity(SkyStudent entity)
        {
            // Returns the DbTools result unchanged.
            return res.UpdateByEntity(entity);
        }
        
        /// <summary>
        /// 获取列表页
        /// </summary>
        /// <param name="entity">实体类 搜索内容</param>
        /// <param name="pPage">实体类 页码</param>
        /// <returns></returns>
        public int GetListSum(SkyStudent entity, ref PaginationPage pPage)
        {
            int iResult = 0;
            // Adds two constant text columns to every row. The alias and the exact spacing of "
            // FROM SkyStudent a " are needed by the Replace further down.
            sSQL = @"SELECT *,'导出' as dcexcel,'打印' as Print FROM SkyStudent a WHERE IsNull(IsDelete,0) =0 ";
            sSearch = "";
            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                sSearch += " and sUserID='" + SqlSafe(entity.sUserID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sUserName))
            {
                sSearch += " and sUserName like '%" + SqlSafe(entity.sUserName) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyDID))
            {
                sSearch += " and sSkyDID='" + SqlSafe(entity.sSkyDID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyPID))
            {
                sSearch += " and sSkyPID='" + SqlSafe(entity.sSkyPID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyCID))
            {
                sSearch += " and sSkyCID='" + SqlSafe(entity.sSkyCID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSState))
            {
                sSearch += " and sSState='" + SqlSafe(entity.sSState) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSSex))
            {
                sSearch += " and sSSex='" + SqlSafe(entity.sSSex) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSPic))
            {
                if (entity.sSPic == "有户")
                {
                    sSearch += " and IsNull(sSPic,'')<>'' ";
                }
                else
                {
                    sSearch += " and IsNull(sSPic,'')='' ";
                }
            }
            if (!string.IsNullOrEmpty(entity.sSInd))
            {
                sSearch += " and sSInd='" + SqlSafe(entity.sSInd) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSShengyuandi))
            {
                sSearch += " and sSShengyuandi='" + SqlSafe(entity.sSShengyuandi) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSDNote))
            {
                sSearch += " and sSDNote='" + SqlSafe(entity.sSDNote) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sUState2013))
            {
                sSearch += " and sUState2013='" + SqlSafe(entity.sUState2013) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSZhengzhi))
            {
                sSearch += " and sSZhengzhi like '%" + SqlSafe(entity.sSZhengzhi) + "'";
            }
            if (!string.IsNullOrEmpty(entity.sSNational))
            {
                sSearch += " and sSNational like '%" + SqlSafe(entity.sSNational) + "'";
            }
            // Here the filters are merged into sSQL before ORDER BY is built, unlike GetList,
            // which appends ORDER BY to sSearch.
            sSQL += sSearch;

            string sPrintSQL = "";
            int iPrint = 0;
            // entity.iID doubles as the print-layout selector. Values other than 1–8 and 21–26
            // leave sPrintSQL empty and the sMVC fields of pPage untouched.
            iPrint = Convert.ToInt32(entity.iID);


            // Each layout adds a constant title column sMVCType and width column iMVCWidth of 2.
            // It also sets sMVCOID to a template of %s placeholders separated by the HTML newline
            // reference &#10, and sets sMVCOther and sMVCUserID to a single %s.
            if (iPrint == 1)
            {
                sPrintSQL = @", '2017度毕业学生名单表' as sMVCType,2 as iMVCWidth";
                pPage.sMVCOID = @"一、新生基本信息
学校工作证号：%s&#10姓名：%s&#10性别：%s&#10出生日期：%s&#10婚姻状况：%s&#10政治面貌：%s&#10民族：%s&#10身高：%s厘米&#10血型：%s&#10学习形式：%s&#10三位代码：%s%s&#10所在校区：%s";
                pPage.sMVCOther = "%s";
                pPage.sMVCUserID = "%s";
            }
            // Layouts 2 through 8 share an identical sMVCOID template and differ only in the
            // sMVCType title.
            if (iPrint == 2)
            {
                sPrintSQL = @", '学生基本信息' as sMVCType,2 as iMVCWidth";
                pPage.sMVCOID = @"专业类别：%s&#10专业名称：%s&#10考生号：%s&#10姓名：%s&#10性别：%s&#10出生日期：%s&#10婚姻状况：%s&#10血型：%s&#10政治面貌：%s&#10民族：%s&#10身高：%s厘米&#10第二学历：%s为第二学历&#10三位代码：%s%s&#10所在校区：%s";
                pPage.sMVCOther = "%s";
                pPage.sMVCUserID = "%s";
            }
            if (iPrint == 3)
            {
                sPrintSQL = @", '学生基本资料表' as sMVCType,2 as iMVCWidth";
                pPage.sMVCOID = @"专业类别：%s&#10专业名称：%s&#10考生号：%s&#10姓名：%s&#10性别：%s&#10出生日期：%s&#10婚姻状况：%s&#10血型：%s&#10政治面貌：%s&#10民族：%s&#10身高：%s厘米&#10第二学历：%s为第二学历&#10三位代码：%s%s&#10所在校区：%s";
                pPage.sMVCOther = "%s";
                pPage.sMVCUserID = "%s";
            }
            if (iPrint == 4)
            {
                sPrintSQL = @", '学生学习资料单' as sMVCType,2 as iMVCWidth";
                pPage.sMVCOID = @"专业类别：%s&#10专业名称：%s&#10考生号：%s&#10姓名：%s&#10性别：%s&#10出生日期：%s&#10婚姻状况：%s&#10血型：%s&#10政治面貌：%s&#10民族：%s&#10身高：%s厘米&#10第二学历：%s为第二学历&#10三位代码：%s%s&#10所在校区：%s";
                pPage.sMVCOther = "%s";
                pPage.sMVCUserID = "%s";
            }
            if (iPrint == 5)
            {
                sPrintSQL = @", '毕业生基本资料' as sMVCType,2 as iMVCWidth";
                pPage.sMVCOID = @"专业类别：%s&#10专业名称：%s&#10考生号：%s&#10姓名：%s&#10性别：%s&#10出生日期：%s&#10婚姻状况：%s&#10血型：%s&#10政治面貌：%s&#10民族：%s&#10身高：%s厘米&#10第二学历：%s为第二学历&#10三位代码：%s%s&#10所在校区：%s";
                pPage.sMVCOther = "%s";
                pPage.sMVCUserID = "%s";
            }
            if (iPrint == 6)
            {
                sPrintSQL = @", '学生学习基本信息表' as sMVCType,2 as iMVCWidth";
                pPage.sMVCOID = @"专业类别：%s&#10专业名称：%s&#10考生号：%s&#10姓名：%s&#10性别：%s&#10出生日期：%s&#10婚姻状况：%s&#10血型：%s&#10政治面貌：%s&#10民族：%s&#10身高：%s厘米&#10第二学历：%s为第二学历&#10三位代码：%s%s&#10所在校区：%s";
                pPage.sMVCOther = "%s";
                pPage.sMVCUserID = "%s";
            }
            if (iPrint == 7)
            {
                sPrintSQL = @", '新生基本信息表' as sMVCType,2 as iMVCWidth";
                pPage.sMVCOID = @"专业类别：%s&#10专业名称：%s&#10考生号：%s&#10姓名：%s&#10性别：%s&#10出生日期：%s&#10婚姻状况：%s&#10血型：%s&#10政治面貌：%s&#10民族：%s&#10身高：%s厘米&#10第二学历：%s为第二学历&#10三位代码：%s%s&#10所在校区：%s";
                pPage.sMVCOther = "%s";
                pPage.sMVCUserID = "%s";
            }
            if (iPrint == 8)
            {
                sPrintSQL = @", '研究生基本信息' as sMVCType,2 as iMVCWidth";
                pPage.sMVCOID = @"专业类别：%s&#10专业名称：%s&#10考生号：%s&#10姓名：%s&#10性别：%s&#10出生日期：%s&#10婚姻状况：%s&#10血型：%s&#10政治面貌：%s&#10民族：%s&#10身高：%s厘米&#10第二学历：%s为第二学历&#10三位代码：%s%s&#10所在校区：%s";
                pPage.sMVCOther = "%s";
                pPage.sMVCUserID = "%s";
            }

            // Layouts 21–26 share a template whose last lines are separated by real line breaks
            // inside the verbatim string, not by &#10.
            if (iPrint == 21)
            {//成都市级统计表3
                sPrintSQL = @", '成都市级教育教学质量监测登记表（学生用表1-3-3）' as sMVCType,2 as iMVCWidth";
                pPage.sMVCOID = @"【考生号】%s&#10【2017年考生姓名】%s&#10【当前身份证号码】%s&#10越级升学的学校代码和名称&#10华侨生身份认定情况
【特长生资格认定情况】
【产生的文件依据】";
                pPage.sMVCOther = "%s";
                pPage.sMVCUserID = "%s";
            }
            if (iPrint == 22)
            {
                sPrintSQL = @", '甘孜州八县基础教育质量监测登记表（学生用表1-3-3）' as sMVCType,2 as iMVCWidth";
                pPage.sMVCOID = @"【考生号】%s&#10【2017年考生姓名】%s&#10【当前身份证号码】%s&#10越级升学的学校代码和名称&#10华侨生身份认定情况
【特长生资格认定情况】
【产生的文件依据】";
                pPage.sMVCOther = "%s";
                pPage.sMVCUserID = "%s";
            }
            if (iPrint == 23)
            {
                sPrintSQL = @", '甘孜州非八县基础教育质量监测登记表（学生用表1-3-3）' as sMVCType,2 as iMVCWidth";
                pPage.sMVCOID = @"【考生号】%s&#10【2017年考生姓名】%s&#10【当前身份证号码】%s&#10越级升学的学校代码和名称&#10华侨生身份认定情况
【特长生资格认定情况】
【产生的文件依据】";
                pPage.sMVCOther = "%s";
                pPage.sMVCUserID = "%s";
            }
            if (iPrint == 24)
            {
                sPrintSQL = @", '阿坝州基础教育质量监测登记表（学生用表1-3-3）' as sMVCType,2 as iMVCWidth";
                pPage.sMVCOID = @"【考生号】%s&#10【2017年考生姓名】%s&#10【当前身份证号码】%s&#10越级升学的学校代码和名称&#10华侨生身份认定情况
【特长生资格认定情况】
【产生的文件依据】";
                pPage.sMVCOther = "%s";
                pPage.sMVCUserID = "%s";
            }
            if (iPrint == 25)
            {
                sPrintSQL = @", '凉山州基础教育质量监测登记表（学生用表1-3-3）' as sMVCType,2 as iMVCWidth";
                pPage.sMVCOID = @"【考生号】%s&#10【2017年考生姓名】%s&#10【当前身份证号码】%s&#10越级升学的学校代码和名称&#10华侨生身份认定情况
【特长生资格认定情况】
【产生的文件依据】";
                pPage.sMVCOther = "%s";
                pPage.sMVCUserID = "%s";
            }
            if (iPrint == 26)
            {
                sPrintSQL = @", '中职基础教育质量监测登记表（学生用表1-3-3）' as sMVCType,2 as iMVCWidth";
                pPage.sMVCOID = @"【考生号】%s&#10【2017年考生姓名】%s&#10【当前身份证号码】%s&#10越级升学的学校代码和名称&#10华侨生身份认定情况
【特长生资格认定情况】
【产生的文件依据】";
                pPage.sMVCOther = "%s";
                pPage.sMVCUserID = "%s";
            }            
            SkySortInit(ref pPage);
            // Assigned rather than appended, because the filters were already merged into sSQL
            // above.
            sSearch = " ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;
            // Splices the print columns between the select list and FROM, giving e.g. "SELECT
            // *,... as Print, '<title>' as sMVCType,2 as iMVCWidth FROM SkyStudent a WHERE ...".
            // When sPrintSQL is empty, only the text is unchanged apart from the ORDER BY.
            sSQL = sSQL.Replace(" FROM SkyStudent a ", sPrintSQL + " FROM SkyStudent a ") + sSearch;
            pPage.sSQL = sSQL;
            // Set explicitly before paging. GetList does not call it, so there the flag keeps
            // whatever value res already had.
            res.UsIsProcSet(false);
            iResult = res.PaginationPage(sSQL, ref pPage);
            return iResult;
        }
        /// <summary>
        /// 获取列表页
        /// </summary>
        /// <param name="entity">搜索内容</param>
        /// <param name="pPage">实体类 页码</param>
        /// <returns></returns>
        public int GetListState(SkyStudent entity, ref PaginationPage pPage)
        {

            int iResult = 0;
            sSQL = @"SELECT * FROM " + entity.GetType().Name + @"  WHERE  1=1 ";
            // Also exposes sSPic as s3 and a constant '3' as s7 on every row.
            sSQL = @"SELECT *,sSPic as s3,'3' as s7 FROM SkyStudent a WHERE IsNull(IsDelete,0) =0 ";
            sSearch = "";
            if (!string.IsNullOrEmpty(entity.sUserID))
            {
                sSearch += " and sUserID='" + SqlSafe(entity.sUserID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sUserName))
            {
                sSearch += " and sUserName like '%" + SqlSafe(entity.sUserName) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyDID))
            {
                sSearch += " and sSkyDID='" + SqlSafe(entity.sSkyDID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyPID))
            {
                sSearch += " and sSkyPID='" + SqlSafe(entity.sSkyPID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSkyCID))
            {
                sSearch += " and sSkyCID='" + SqlSafe(entity.sSkyCID) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSState))
            {
                sSearch += " and sSState='" + SqlSafe(entity.sSState) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSSex))
            {
                sSearch += " and sSSex='" + SqlSafe(entity.sSSex) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSPic))
            {
                if (entity.sSPic == "有户")
                {
                    sSearch += " and IsNull(sSPic,'')<>'' ";
                }
                else
                {
                    sSearch += " and IsNull(sSPic,'')='' ";
                }
            }
            if (!string.IsNullOrEmpty(entity.sSInd))
            {
                sSearch += " and sSInd='" + SqlSafe(entity.sSInd) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSShengyuandi))
            {
                sSearch += " and sSShengyuandi='" + SqlSafe(entity.sSShengyuandi) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSDNote))
            {
                sSearch += " and sSDNote='" + SqlSafe(entity.sSDNote) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sUState2013))
            {
                sSearch += " and sUState2013='" + SqlSafe(entity.sUState2013) + "' ";
            }
            if (!string.IsNullOrEmpty(entity.sSZhengzhi))
            {
                sSearch += " and sSZhengzhi like '%" + SqlSafe(entity.sSZhengzhi) + "'";
            }
            if (!string.IsNullOrEmpty(entity.sSNational))
            {
                sSearch += " and sSNational like '%" + SqlSafe(entity.sSNational) + "'";
            }

            //-------------信息从excel导入--------------
            //获取excel中数据集
            DataTable dtExcel = new DataTable();
            // Reused as the target object that DataRowToEntity fills for each Excel row.
            Us.Entity.Extend.GX.TB_ExtExcel2017 tbs = new TB_ExtExcel2017();
            // The Excel path runs only when sSAdd1 is set. Otherwise dtExcel stays empty and the
            // column replacement after paging is skipped.
            if (!string.IsNullOrEmpty(entity.sSAdd1))
            {
                tbs = new TB_ExtExcel2017();
                string stablename = "TB_ExtExcel";//excel数据体1
                // Passes the fixed name and sSAdd1 to UsToolsExcel2DataTable to get the sheet's
                // rows.
                dtExcel = UsToolsExcel2DataTable(stablename, entity.sSAdd1);
                // Headers must be renamed first so that DataRowToEntity and the later Select on
                // sS3 find their columns.
                dtExcel = UsToolsExcelTitleCToEName(dtExcel);
                //处理sUseof字段
                string sIn = "";
                string sCid = "";
                DataTable dt = new DataTable();
                // The dictionary is loaded once and reused for every row's lookups.
                dt = getDictionaryByType();
                //查询数据集
                for (int i = 0; i < dtExcel.Rows.Count; i++)
                {
                    tbs = ((Us.Entity.Extend.GX.TB_ExtExcel2017)res.DataRowToEntity(dtExcel.Rows[i], tbs));
                    // sS3 is the key that links Excel rows to database rows. Rows without it are
                    // skipped and keep their raw sS4 and sS7 text.
                    sCid = tbs.sS3;
                    if (string.IsNullOrEmpty(sCid))
                    {
                        continue;
                    }
                    // Converts names to dictionary codes. A name with no matching entry stays as
                    // it was.
                    tbs.sS4 = getDictionaryByType(dt, "测试类别", tbs.sS4);
                    tbs.sS7 = getDictionaryByType(dt, "测试部位", tbs.sS7);
                    // Writes the converted codes back into dtExcel, because the later overwrite
                    // copies from dtExcel rather than from tbs.
                    dtExcel.Rows[i]["sS4"] = tbs.sS4;
                    dtExcel.Rows[i]["sS7"] = tbs.sS7;
                    if (!string.IsNullOrEmpty(sCid))
                    {
                        if (!string.IsNullOrEmpty(sIn))
                        {
                            // Builds a quoted, comma-separated list, e.g. keys A and B give
                            // "'A','B'".
                            sIn += ",'" + SqlSafe(sCid) + "'";
                        }
                        else
                        {
                            sIn = "'" + SqlSafe(sCid) + "'";
                        }
                    }
                }
                if (!string.IsNullOrEmpty(sIn))
                {
                    // Excel keys are matched against the sSPic column of the student table.
                    sSearch += " and a.sSPic IN(" + sIn + " ) ";
                }
                else
                {
                    // When the file yields no keys, "1=2" returns no rows instead of silently
                    // dropping the file filter.
                    sSearch += " and 1=2 ";
                }
            }
            //-------------------end-------------------
            SkySortInit(ref pPage);
            sSearch += " ORDER BY " + pPage.sKeyID + " " + pPage.sOrder;
            sSQL = sSQL + sSearch;
            pPage.sSQL = sSQL;
            res.UsIsProcSet(false);
            iResult = res.PaginationPage(sSQL, ref pPage);
            // Results are only enriched when PaginationPage returned 0.
            if (iResult == 0)
            {
                //-------------替换内容--------------
                //查询数据集
                if (dtExcel.Rows.Count > 0)
                {
                    for (int i = 0; i < pPage.dt.Rows.Count; i++)
                    {
                        // Pairs each page row with Excel rows whose sS3 equals that row's ZJHM.
                        // Only the first match is used.
                        DataRow[] dr = dtExcel.Select("sS3='" + pPage.dt.Rows[i]["ZJHM"].ToString() + "'");
                        if (dr.Length > 0)
                        {
                            // pPage.dt must contain columns S2, S4, S5, S6, S7 and S9, otherwise
                            // the DataRow indexer throws ArgumentException. S4 and S7 receive the
                            // converted codes.
                            pPage.dt.Rows[i]["S2"] = res.UsToolsIsDBNull(dr[0]["S2"]);
                            pPage.dt.Rows[i]["S4"] = res.UsToolsIsDBNull(dr[0]["sS4"]);
                            pPage.dt.Rows[i]["S5"] = res.UsToolsIsDBNull(dr[0]["S5"]);
                            pPage.dt.Rows[i]["S6"] = res.UsToolsIsDBNull(dr[0]["S6"]);
                            pPage.dt.Rows[i]["S7"] = res.UsToolsIsDBNull(dr[0]["sS7"]);
                            pPage.dt.Rows[i]["S9"] = res.UsToolsIsDBNull(dr[0]["S9"]);
                        }
                    }
                }
                //-------------end-------------------
            }

            return iResult;
        }
        /// <summary>
        /// 批量更新列表数据
        /// </summary>
        /// <param name="rptInfo">列表控件</param>
        /// <returns></returns>
        public string UsUpdateList(Repeater rptInfo)
        {
            // Clears the shared field, which serves here as the batch buffer.
            sSQL = "";

            string sResult = "";

            // Placeholder instances. Each repeater item replaces them with the controls it finds.
            CheckBox cbRxInfo = new System.Web.UI.WebControls.CheckBox();
            DropDownList ddlRxType = new System.Web.UI.WebControls.DropDownList();
            string sRxType = "";//复学类型
            string sIsFXType = "";//是否复学
            int i = 0;
            // This template is only returned to the caller, never executed here. It switches to
            // the TB_SkySituation form once any item has a start-time box.
            string sWhere = " UPDATE TB_SkyStudent SET {0}=TB_SkyStudent.{0} where sUserID='{1}'  ";
            foreach (RepeaterItem item in rptInfo.Items)
            {
                // The FindControl results are cast and used directly, so an item lacking cbRxs,
                // ddlRxType or ddlIsFX throws NullReferenceException. Only txtStartTime is
                // null-checked.
                cbRxInfo = (CheckBox)item.FindControl("cbRxs");
                ddlRxType = (DropDownList)item.FindControl("ddlRxType");
                sRxType = SqlSafe(ddlRxType.SelectedItem.Value);
                //复学时间
                TextBox txtStartTime = (TextBox)item.FindControl("txtStartTime");
                //备注
                TextBox txtRxContent = (TextBox)item.FindControl("txtRxContent");
                //线下复学跟踪信息     
                TextBox txtClassType = (TextBox)item.FindControl("txtClassType");
                //是否复学                    
                DropDownList ddlIsFX = (DropDownList)item.FindControl("ddlIsFX");
                sIsFXType = SqlSafe(ddlIsFX.SelectedItem.Value);


                string sCode = SqlSafe(cbRxInfo.ToolTip);
                // The checkbox's ToolTip supplies the user ID, and its Checked state is not read,
                // so every item produces a statement. This default form sets only sUState2013.
                sResult = " UPDATE TB_SkySituation SET sUState2013='" + sRxType + "' where sUserID='" + sCode + "'; ";
                if (txtStartTime != null)
                {
                    // When the start-time box exists, the fuller statement is used: {0} is the
                    // start time, {1} the remark appended after a fixed prefix, and {2} the value
                    // from ddlIsFX.
                    sResult = " UPDATE TB_SkySituation SET sUState2013='" + sRxType + "', sUContent2013='复学{1}', sUStartTime2013='{0}',sUIsFX='{2}' where sUserID='" + sCode + "'; ";
                    // sIsFXType was already escaped when read, so it is only trimmed here.
                    sResult = string.Format(sResult, SqlSafe(txtStartTime.Text.Trim()), SqlSafe(txtRxContent.Text.Trim()), sIsFXType.Trim(), SqlSafe(txtClassType.Text.Trim()));
                    sWhere = " UPDATE TB_SkySituation SET {0}=TB_SkySituation.{0} where sUserID='{1}' ";
                }
                i++;
                sSQL += sResult;
                //每执行100次提交
                if (i > 100)
                {
                    // Flushes once the counter exceeds 100, i.e. every 101 statements. For
                    // example, 250 items run as 101, 101, then the remaining 48 after the loop.
                    res.ExecuteSQL(sSQL);
                    //执行后清空数据
                    i = 0;
                    sSQL = "";
                }
            }
            if (!string.IsNullOrEmpty(sSQL))
            {
                // Runs the leftover partial batch. An empty repeater executes nothing.
                res.ExecuteSQL(sSQL);
            }
            // Returns the update template, not a count of rows or statements.
            return sWhere;
        }
        /// <summary>
        /// 获取字典数据
        /// </summary>
        /// <returns></returns>
        public DataTable getDictionaryByType()
        {
            // The local sSQL shadows the field, so calling this while GetListState is building its
            // query leaves the field's text intact.
            string sSQL = " ";
            sSQL = @" ORDER BY sUseof ";
            DataTable dt1 = new DataTable();
            // Fills dt1 through ref. The overload below expects columns sUseof, CodeName and
            // CodeNum.
            res.ExecuteSQL(sSQL, ref dt1);
            return dt1;
        }
        /// <summary>
        /// 按类别和名称获取字典编码
        /// </summary>
        /// <param name="dt">字典数据</param>
        /// <param name="sUseof">类别</param>
        /// <param name="CodeName">名称</param>
        /// <returns></returns>
        public string getDictionaryByType(DataTable dt, string sUseof, string CodeName)
        {
            // The input name is the fallback, so an unknown name comes back unchanged.
            string sResult = CodeName;
            DataTable dt1 = dt;
            // Only the first row matching both category and name is used.
            DataRow[] dr = dt1.Select("sUseof='" + sUseof + "' and CodeName='" + CodeName + "'");
            if (dr.Length > 0)
            {
                // The CodeNum value is passed through res.UsToolsIsDBNull before it is returned.
                sResult = res.UsToolsIsDBNull(dr[0]["CodeNum"]);
            }
            return sResult;
        }
        /// <summary>
        /// 替换excel数据集的字段名称
        /// </summary>
        /// <param name="dt">excel数据集</param>
        /// <returns></returns>
        public DataTable UsToolsExcelTitleCToEName(DataTable dt)
        {
            //获取数据字段对应关系字典
            List<sbDictionary> lDict = UsToolsExcelEToCName();
            string sTitle = "";
            foreach (DataColumn dc in dt.Columns)
            {
                // Matching is case-insensitive and trims both sides. Headers with no match keep
                // their original name.
                sTitle = dc.ColumnName.Trim().ToLower();
                //通过字段对应关系字典 修改datatable中的字段名称
                foreach (sbDictionary sdc in lDict)
                {
                    if (sdc.sChina.Trim().ToLower() == sTitle)
                    {
                        sTitle = sdc.sEnglist;
                        // Renaming does not change the Columns collection, so the foreach
                        // continues. If two headers map to the same name, DataColumn throws
                        // DuplicateNameException.
                        dc.ColumnName = sTitle;
                        break;
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// 获取字段对应关系字典
        /// </summary>
        /// <returns></returns>
        public List<sbDictionary> UsToolsExcelEToCName()
        {
            string sDai = "";
            // Pairs are separated by '|' and split on '='. Every entry must contain '=', or aR[1]
            // throws IndexOutOfRangeException.
            sDai = @"序号=XH|考生号=考生号|姓名=姓名|学习方式=LearningMethod|证件号码=ZJHM|2018省级普通高校对口招生成都市统一文化考试成绩统计表=2018省级普通高校正常招生成都市统一文化考试成绩统计表|备注=BZ|备注=备注|填报专业=TBZY|线下考点=XXKD"
            +@"|专业类别=ZYLB|专业名称=ZYMC|班型=BanXin_N|班號=BanHao_N|原学校=SchName_Ini|工作证号=GongHao|科目名称=KeMu|成绩=ZongScore_bduZhuanKeYi"
+@"|考生姓名=KSXM|队名=TEAM_NAME|身份证号=SF|班别=Class_NUMBER|考试身份=KSSF|中职生高职分类=ZhongZhiZhuanYe|证件号码=SF";
            string[] aDai = sDai.Split('|');
            string[] sC = new string[aDai.Length];
            string[] sE = new string[aDai.Length];
            string[] aR;
            for (int i = 0; i < aDai.Length; i++)
            {
                aR = aDai[i].Split('=');
                // The text before '=' goes into sE and then into sEnglist; the text after '=' goes
                // into sC and then into sChina. The rename therefore matches columns on the
                // after-'=' text and gives them the before-'=' text: a column headed XH becomes
                // 序号.
                sE[i] = aR[0];
                sC[i] = aR[1];
            }

            List<sbDictionary> lMenu = new List<sbDictionary>();
            sbDictionary DDD;
            for (int i = 0; i < sC.Length; i++)
            {
                DDD = new sbDictionary();
                DDD.sChina = sC[i];
                DDD.sEnglist = sE[i];
                lMenu.Add(DDD);
            }
            // Entries keep the string's order, so a repeated after-'=' key such as SF resolves to
            // its earliest entry.
            return lMenu;
        }

        /// <summary>
        /// SQL文本转义
        /// </summary>
        /// <param name="sValue">文本</param>
        /// <returns></returns>
        private static string SqlSafe(string sValue)
        {
            // Returns null unchanged. Otherwise it doubles every single quote, e.g. a'b becomes
            // a''b.
            return sValue == null ? sValue : sValue.Replace("'", "''");
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ExtStudentService()
        {
            // Creates the database helper before any method can use res, and starts both builder
            // fields empty.
            res = new DbTools();
            sSQL = "";
            sSearch = "";
        }
        /// <summary>
        /// 字段名称对应关系
        /// </summary>
        public class sbDictionary
        {
            /// <summary>
            /// Holds the text after '=' in the mapping string, which is compared with Excel column
            /// names.
            /// </summary>
            public string sChina;
            /// <summary>
            /// Holds the text before '=' in the mapping string, which becomes the new column name.
            /// </summary>
            public string sEnglist;
        }
    }
}
