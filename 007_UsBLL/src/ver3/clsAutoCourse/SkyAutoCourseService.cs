/*
 * Reads timetable rows from view_SkyAutoCourse for one term, narrowed either by department or by
 * room type. Both public methods feed the shared GetAutoCourse, which builds the condition through
 * SearchAdd on the inherited sSQL and sSearch fields, then sorts by period and class.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace Us.BLL.ver3.clsAutoCourse
{
    /// <summary>
    /// 排课结果服务：课表数据取自视图 view_SkyAutoCourse
    /// （sValue 节次，sSkyCID 班级，sCouID/sCouName/sShortName 课程，sTeacher 教师，sRoom/sSkyRmsn 教室）
    /// </summary>
    public class SkyAutoCourseService : BaseService
    {
        /// <summary>
        /// 学期的全部课表；bIsUser 为 true 时只取已启用的排课；sSkyDID 不为空时只取该院系
        /// </summary>
        public DataTable GetAllAutoCourse(string sSkyTID, bool bIsUser, string sSkyDID)
        {
            return GetAutoCourse(sSkyTID, bIsUser, "sSkyDID", sSkyDID);
        }

        /// <summary>
        /// 学期的全部教室课表；sRoomType 不为空时只取该类教室
        /// </summary>
        public DataTable GetAllAutoCourseRoom(string sSkyTID, bool bIsUser, string sRoomType)
        {
            return GetAutoCourse(sSkyTID, bIsUser, "sRoomType", sRoomType);
        }

        private DataTable GetAutoCourse(string sSkyTID, bool bIsUser, string sColumn, string sValue)
        {
            List<DbParameter> para = new List<DbParameter>();
            sSQL = "select * from view_SkyAutoCourse where 1=1 ";
            // sSearch is an instance field, so it is reset first; otherwise a condition left from
            // an earlier call would be appended again.
            sSearch = "";
            SearchAdd(para, "sSkyTID", "=", sSkyTID);
            SearchAdd(para, sColumn, "=", sValue);
            if (bIsUser)
            {
                // A NULL sIsUser counts as enabled, so only rows set to some other value are
                // dropped.
                sSearch += " and isnull(sIsUser,'1')='1'";
            }
            sSQL += sSearch + " order by sValue,sSkyCID";
            DataTable dt = new DataTable();
            ExecuteSQL(sSQL, para.ToArray(), ref dt);
            return dt;
        }
    }
}
