/*
 * Exports student records as documents packed into one archive and sent to the browser. On first
 * load the page fills three cascading lists, drpSkyDID, then drpSkyPID filtered by it, then
 * drpSkyCID filtered by that, and may lock drpSkyDID to the value from SkyAdminDID. On submit,
 * ExportWord builds a query from the selected values and writes one document per returned STUID
 * into a timestamped folder. It then compresses that folder, deletes it and streams the archive
 * out.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Data.OleDb;
using System.Security.Cryptography;
using LanviRen;
using Us.Entity;
using Us.BLL.ver3.clsV3Basic;
using Us.Entity.Add;
using Us.BLL;

namespace LanviRen.admin.export
{
    public partial class exporuserstudentwordgzgy : NewBasicWeb
    {
        #region Attribute
        public string sPKey = "";
        #endregion
        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request, so postbacks keep the user's selections.
            if (!this.Page.IsPostBack)
            {
                this.DorteVexIsRunGo();
                SkyTerm();
                SkyDepartment();

                // Must follow SkyDepartment so the forced value can be selected in an already
                // filled list.
                this.ADMIN_DID();
                SkyProfessional();
                SkyClass();
            }    
        }

        private void ADMIN_DID()
        {
            string sDID = this.SkyAdminDID();
            // Only a non-empty value that differs from the string table's excluded value forces
            // the list. The list is then disabled so every export uses that value.
            if ((sDID != "") && (sDID != StringTable.Strings.yvBfK5YGl4(2276)))
            {
                this.SkyInitDropDownList(this.drpSkyDID, sDID);
                // The handler ignores its arguments, so passing nulls works; it rebuilds the lower
                // lists for the forced value.
                this.drpSkyDID_SelectedIndexChanged(null, null);
                this.drpSkyDID.Enabled = false;
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            this.SkyThreading();
            ExportWord();
        }

        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Order matters: SkyClass reads drpSkyPID, so drpSkyPID must be refilled first.
            SkyProfessional();
            SkyClass();
        }
        protected void drpSkyPID_SelectedIndexChanged(object sender, EventArgs e)
        {
            SkyClass();
        }
        protected void drpSkyTID_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected void SkyTerm()
        {
        }

        protected void SkyDepartment()
        {
            this.SkyInitDepartmentInfo( drpSkyDID);
        }
        protected void SkyProfessional()
        {
            Us.BLL.clsPublic.WebProfessional sPublicPID = new Us.BLL.clsPublic.WebProfessional();
            DataTable dtbl = sPublicPID.BasicGetProfessionalByDID(this.drpSkyDID.SelectedValue);
            this.SkyInitDropDownList(this.drpSkyPID, dtbl, P_Sky_Select);
        }
        protected void SkyClass()
        {
            Us.BLL.clsPublic.WebClass sPublicCID = new Us.BLL.clsPublic.WebClass();
            DataTable dtbl = sPublicCID.BasicGetClassByPID(this.drpSkyPID.SelectedValue);
            this.SkyInitDropDownList(this.drpSkyCID, dtbl, P_Sky_Select);
        }

        private void ExportWord()
        {
            //加长脚本允许执行时间，单位为“秒”，默认为110秒
            this.Server.ScriptTimeout = 12000;

            Us.BLL.ver3.clsV3Basic.SkyStudentService sStudentService = new Us.BLL.ver3.clsV3Basic.SkyStudentService();
            Us.Entity.Add.SkyStudent sStudent = new Us.Entity.Add.SkyStudent();

            string sSQL = "";


            // Used as a format string, so its placeholder receives sWhere at the string.Format
            // call; an empty sWhere yields the unfiltered query.
            sSQL = StringTable.Strings.yvBfK5YGl4(360412);

            string sWhere = string.Empty;
            string sValue = drpSkyDID.SelectedValue.ToString();
            // Each filter fragment is added only for a non-empty, non-excluded selection. Single
            // quotes are doubled before the value is quoted, so O'Neil becomes O''Neil.
            if ((sValue != "") && (sValue != StringTable.Strings.yvBfK5YGl4(2276)))
            {
                sWhere = sWhere + StringTable.Strings.yvBfK5YGl4(186624) + sValue.Replace("'", "''") + "'";
            }
            sValue = drpSkyPID.SelectedValue.ToString();
            if ((sValue != "") && (sValue != StringTable.Strings.yvBfK5YGl4(2276)))
            {
                sWhere = sWhere + StringTable.Strings.yvBfK5YGl4(186656) + sValue.Replace("'", "''") + "'";
            }
            sValue = drpSkyCID.SelectedValue.ToString();
            if ((sValue != "") && (sValue != StringTable.Strings.yvBfK5YGl4(2276)))
            {
                sWhere = sWhere + StringTable.Strings.yvBfK5YGl4(187768) + sValue.Replace("'", "''") + "'";
            }
            sSQL = string.Format(sSQL, sWhere);
            DataTable dt = new DataTable();
            sStudentService.res.ExecuteSQL(sSQL, ref dt);
            // With no matching rows, no folder is created and nothing is sent.
            if (dt.Rows.Count <= 0) return;


            // 创键一个WORD文件
            //导出Word的文件
            UsWordApp uwa = new UsWordApp();

            //文件标记,导出word文件按STUID为文件名区分
            string sFileName = "";


            //-------定义导出文件的文件夹-----------
            string SortedFileName = "";
            // A timestamp to the second names both the working folder and the archive.
            SortedFileName = DateTime.Now.ToString("yyyyMMddHHmmss");//处理后的文件名       
            string SdirName = StringTable.Strings.yvBfK5YGl4(33924) + SortedFileName + "/";//创建的是服务器绝对路径
            string ifsdirName = Server.MapPath(SdirName);

            if (!Directory.Exists(ifsdirName))
            {
                Directory.CreateDirectory(ifsdirName);
            }
            //-------定义导出文件的文件夹-----------

            for (int j = 0; j < dt.Rows.Count; j++)
            {
                // Each STUID is loaded into a full entity, which the writer then receives by
                // reference. The writer puts one file per student into ifsdirName.
                sFileName = dt.Rows[j]["STUID"].ToString();
                sStudent.sUserID = sFileName;
                sStudent = sStudentService.GetEntityByEntitySQL(sStudent);
                uwa.ExportWordStudent(ref sStudent, true, StringTable.Strings.yvBfK5YGl4(241710), "", ifsdirName);//导出所有字段
            }

            string sSQLName = "";

            string sSQLValue = "";

            // Builds the archive name from the texts of the lists whose value isn't the excluded
            // one. For example, with texts A and B and drpSkyCID excluded, the name is AB followed
            // by the fixed label, the timestamp and .rar.
            if (drpSkyDID.SelectedItem.Value != StringTable.Strings.yvBfK5YGl4(2276))
            {
                sSQLValue = drpSkyDID.SelectedItem.Text.ToString();
            }
            if (drpSkyPID.SelectedItem.Value != StringTable.Strings.yvBfK5YGl4(2276))
            {
                sSQLValue = sSQLValue + drpSkyPID.SelectedItem.Text.ToString();
            }

            if (drpSkyCID.SelectedItem.Value != StringTable.Strings.yvBfK5YGl4(2276))
            {
                sSQLValue = sSQLValue + drpSkyCID.SelectedItem.Text.ToString();
            }

            sSQLName = sSQLValue + "_导出学生资料生成时间_" + SortedFileName + ".rar";


            string ImportFile = StringTable.Strings.yvBfK5YGl4(33924) + sSQLName;//文件的源路径

            //此处获取的是绝对路径
            string ifimportFile = Server.MapPath(ImportFile);

            // Compression must run before the folder is deleted, since it reads the per-student
            // files.
            uwa.compressFiles(ifsdirName, ifimportFile);

            //摧毁文件夹运行过后
            try
            {
                // A failed delete is swallowed so the finished archive is still sent.
                System.IO.Directory.Delete(ifsdirName, true);
            }
            catch (System.Exception)
            {

            }

            // Sends the archive at ifimportFile, with sSQLName used as the download name.
            this.UsExportExcelOut(ifimportFile, sSQLName);

        }



        #endregion

    }
}
