/*
 * Fills a per-exam result table with a class's students, adding only those not already present,
 * through its own DbTools connection.
 */
using System.Data.Common;
using System.Data.SqlClient;
using Us.FrameWork;

namespace Us.BLL.clsResults
{
    /// <summary>
    /// 学生成绩（另有 tools.SkyTools 的 Excel 读取功能）
    /// </summary>
    public class WebStudentResults : Us.BLL.tools.SkyTools
    {
        /// <summary>
        /// 数据连接
        /// </summary>
        public DbTools res = new DbTools();

        /// <summary>
        /// 把班级学生同步进该次考试的成绩表 Us_Student_Result_{考试ID}（表中没有的学生补入）
        /// </summary>
        public int BasicSyncStudentResults(string sResultID, string sClassID)
        {
            int iResultID;
            // The ID is parsed as an int before it goes into the table name, so text like "abc"
            // returns -1 without touching the database, while 12 targets Us_Student_Result_12.
            if (!int.TryParse(sResultID, out iResultID)) return -1;
            string sTable = "Us_Student_Result_" + iResultID;
            string sSQL = "insert into " + sTable + " (Sky_StudentID,Sky_Name,Sky_ClassName)"
                + " select s.Sky_StudentID,s.Sky_Name,s.Sky_ClassName from Us_Student s"
                + " where s.Sky_ClassID=@ClassID and not exists (select 1 from " + sTable + " r where r.Sky_StudentID=s.Sky_StudentID)";
            return res.ExecuteSQL(sSQL, new DbParameter[] { new SqlParameter("@ClassID", sClassID ?? "") });
        }
    }
}
