/*
 * Builds course navigation for a logged-in user: either tree markup listing the courses, or a
 * direct link when exactly one course qualifies. GetCourseTree first picks a query by role and
 * runs it through res into a DataTable. It then maps iURLType to a target page. Each course row
 * becomes an Item element whose src points at that page, with the course ID and name in the query
 * string.
 */
using System.Data;
using Us.Entity.Extend;
using System.Data.SqlClient;
using Us.FrameWork;
using Us.DAL;

namespace Us.BLL.Extend.extjpcourse
{
    public partial class TB_ExtJPCourseService
    {
        public string GetCourseTree(TB_LoginUserInfo U,int iURLType)
        {
            string sRes = "";
            // Roles "10001" and "10003" get every course with sSkyCID '1'. Any other role gets
            // only the courses listed for its user in TB_ExtJPManageCourse whose course ware has a
            // JPCourseRight row for role '10002'.
            if (U.sRoleID == "10001" || U.sRoleID == "10003")
            {
                sSQL = "SELECT sCourseID,sCourseName FROM TB_ExtJPCourse WHERE sSkyCID='1' ORDER BY sIndex";
            }
            else  //学校管理员VIP=10002
            {
                sSQL = @"
SELECT sCourseID,sCourseName FROM TB_ExtJPCourse WHERE sSkyCID='1' and sCourseID in(";

                sSQL += @"
SELECT a.sCourseID FROM TB_ExtJPManageCourse a
left join TB_ExtJPCourseWare b on a.sCourseID=b.sCourseID
left join JPCourseRight c on b.sEECID=c.sPageID
where c.sRoleID ='10002'  and a.sUserID='{0}'
) ORDER BY sIndex";
                // SqlText doubles the user ID's single quotes before the ID replaces {0}.
                sSQL = string.Format(sSQL, SqlText(U.sUserID));
            }
            DataTable dtSQL = new DataTable();
            this.res.ExecuteSQL(sSQL, ref dtSQL);

            string sURL = "";
            string sURLType = "";
            // Any iURLType other than 1 to 4 leaves sURL and sURLType empty. Links then point at
            // "/Extend/CourseC/" and the title carries no type.
            if (iURLType == 1) //列表页面
            {
                sURL = "ex_JPCourseList.aspx";
                sURLType = "CourseList";
            }
            else if (iURLType == 2) //变成的课程
            {
                sURL = "ExCourseViewMake.aspx";
                sURLType = "ExCourseViewM";
            }
            else if (iURLType == 3) //查看评教的课程
            {
                sURL = "ExTeacherSchedule.aspx";
                sURLType = "ExTeacherSchedule";
            }
            else if (iURLType == 4) //备课室
            {
                sURL = "ExCoursePrepareMake.aspx";
                sURLType = "ExCoursePrepareM";
            }
            sURL = "/Extend/CourseC/" + sURL;
            string sLine = "\r\n";
            sRes = @"<Tree expanded=true > " + sLine;
            string sTitle = @"        <Item title=""2009年" + sURLType + @"学期"" >";
            sRes += sTitle;

            string sItemFormat = @"<Item id=""{0}"" {1}=""{2}"" {3}=""{4}"" src=""{5}""{6}";
            string itemchind = "";
            string sQuery = "";
            DataRow dr;
            // With exactly one course the result is a plain URL, not tree markup, so callers must
            // handle both shapes. For type 1 that is
            // "/Extend/CourseC/ex_JPCourseList.aspx?sCourseID=C01&sCourseName=Math". With zero
            // rows the loop is skipped and only the opening and closing wrapper tags are returned.
            if (dtSQL.Rows.Count == 1)
            {
                dr = dtSQL.Rows[0];
                sQuery = @"?sCourseID=" + res.UsToolsIsDBNull(dr["sCourseID"]) + @"&sCourseName=" + res.UsToolsIsDBNull(dr["sCourseName"]);
                return sURL + sQuery;
            }
            else
            {
                for (int ii = 0; ii < dtSQL.Rows.Count; ii++)
                {
                    dr = dtSQL.Rows[ii];
                    string sSrc = "";
                    string sData = "";
                    string scourseName = "";
                    scourseName = res.UsToolsIsDBNull(dr["sCourseName"]);
                    // Only the displayed title is cut to its first 10 characters; the query string
                    // built below still carries the full name.
                    if (scourseName.Length > 10)
                    {
                        scourseName = scourseName.Substring(0, 10);
                    }

                    sQuery = @"?sCourseID=" + res.UsToolsIsDBNull(dr["sCourseID"]) + @"&sCourseName=" + res.UsToolsIsDBNull(dr["sCourseName"]);
                    sData = @"</data>";
                    sSrc = sURL + sQuery;

                    string sEnd = @"/>";
                    // For row C01 named Math this yields <Item id="C01" title="Math"
                    // data="</data>" src="/Extend/CourseC/...?sCourseID=C01&sCourseName=Math"/>.
                    itemchind = string.Format(sItemFormat, res.UsToolsIsDBNull(dr["sCourseID"]), "title", scourseName, "data", sData, sSrc, sEnd);
                    itemchind = @"        " + itemchind + @"";
                    // A separating comma follows every item except the last.
                    if (dtSQL.Rows.Count - 1 != ii)
                    {
                        itemchind += " ,";
                    }
                    sRes = sRes + itemchind + sLine;

                }
                // Closes the title Item that was opened before the loop, then the Tree.
                sRes += @"
        </Item>
    </Tree>   ";
                return sRes;
            }
        }
    }
}
