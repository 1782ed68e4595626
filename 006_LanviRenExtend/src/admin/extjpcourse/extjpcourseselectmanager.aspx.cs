/*
 * On first load, takes a course ID and a '$'-separated group of IDs from the query string. It
 * fetches the matching ID and name rows from us_ExtJpBasic in one query, then fills five ID and
 * name text box pairs from that in-memory table.
 */
using System;
using System.Data;

namespace LanviRen.Extend.admin.extjpcourse
{
    public partial class extjpcourseselectmanager : BasePageV5
    {
        // 传递courseid和group进入
        //保存
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
          
              
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Fills the boxes only on the first request, so a postback keeps what the user has
            // edited.
            if (!IsPostBack)
            {
                txtCourseID.Text = Request.QueryString["courseid"] ?? ""; // 课程
                string lan = Request.QueryString["group"] ?? ""; // 组合
                // 需全部加'...'
                string[] split = lan.Split('$'); //  组合
                string sGroup = "";
                // Quotes are doubled before '$' is replaced, so a quote inside an ID stays inside
                // its literal; for example "3$7" becomes '3','7'.
                sGroup = lan.Replace("'", "''");
                sGroup = sGroup.Replace("$", "','");
                sGroup = "'" + sGroup + "'";
                sSQL = "select ID,Name as LanName from us_ExtJpBasic where ID in (" + sGroup + ")";
                DataTable dt3 = new DataTable();
                res.ExecuteSQL(sSQL, ref dt3);


                // Fills the boxes only when exactly five IDs arrive; any other count leaves all
                // ten boxes empty.
                if (split.Length == 5)
                {
                    txtLan1.Text = split[0];
                    // Searches the loaded table in memory; with no match, the name box stays empty
                    // while the ID box still shows the ID.
                    DataRow[] drL1 = dt3.Select("id=" + split[0]);
                    if (drL1.Length > 0)
                    {
                        txtLanName1.Text = drL1[0]["LanName"].ToString();
                    }
                    txtLan2.Text = split[1];
                    drL1 = dt3.Select("id=" + split[1]);
                    if (drL1.Length > 0)
                    {
                        txtLanName2.Text = drL1[0]["LanName"].ToString();
                    }
                    txtLan3.Text = split[2];
                    drL1 = dt3.Select("id=" + split[2]);
                    if (drL1.Length > 0)
                    {
                        txtLanName3.Text = drL1[0]["LanName"].ToString();
                    }
                    txtLan4.Text = split[3];
                    drL1 = dt3.Select("id=" + split[3]);
                    if (drL1.Length > 0)
                    {
                        txtLanName4.Text = drL1[0]["LanName"].ToString();
                    }
                    txtLan5.Text = split[4];
                    drL1 = dt3.Select("id=" + split[4]);
                    if (drL1.Length > 0)
                    {
                        txtLanName5.Text = drL1[0]["LanName"].ToString();
                    }

                }
            }

        }

      
    }

}
