/*
 * Admin page that exports documents for the students of a chosen department, optionally narrowed
 * by major and class, and delivers them as one zip. On first load it fills the department list,
 * then the major and class lists, which cascade from the selected department and major through the
 * selection-changed handlers. On submit it builds a SQL filter from the current selections and
 * creates one document per matching student with UsWordApp. The documents go into a new
 * timestamp-named folder under /upload/Exporphotos, which is zipped beside itself and then
 * removed. A department is required; major and class only narrow the query.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.Entity.Extend;
using Us.BLL.ver3.clsV3Basic;
using System.IO;
using Us.BLL.clsPublic;

namespace LanviRen.Extend.admin.extexport
{
    public partial class exporuserstudentwordgzgy : LanviRen.admin.NewBasicWeb
    {
        public String sPKey = "StudentManageCtl_exporuserstudentword";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Lists are filled only on the first request; on postbacks view state keeps them, so
            // refilling here would reset the user's choices before the click handler reads them.
            if (!Page.IsPostBack)
            {
                DorteVexIsRunGo();
                SkyTerm();
                // Order matters: the department list must exist before SkyAdminDID selects a value
                // in it, majors are read from the selected department, and classes from the
                // selected major.
                SkyDepartment();
                SkyAdminDID();
                SkyProfessional();
                SkyClass();
            }
        }

        /// <summary>
        /// 初始化院系班级班主任
        /// </summary>
        private void SkyAdminDID()
        {
            string DID = base.SkyAdminDID();
            // When a department other than empty or the placeholder comes back, the list is set to
            // it and locked, and the dependent lists are rebuilt by calling the change handler
            // directly; the handler ignores its null arguments.
            if (DID != "" && DID != P_Sky_Select)
            {
                base.SkyInitDropDownList(DepartmentList, DID);
                drpSkyDID_SelectedIndexChanged(null, null);
                DepartmentList.Enabled = false;
            }
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            SkyThreading();
            ExportWord();
        }

        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Majors must be rebuilt before classes, because SkyClass reads the selection of the
            // freshly filled major list.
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

        /// <summary>
        /// 初始化学期
        /// </summary>
        protected void SkyTerm()
        {
        }

        /// <summary>
        /// 初始化院系
        /// </summary>
        protected void SkyDepartment()
        {
            base.SkyInitDepartmentInfo(DepartmentList);
        }

        /// <summary>
        /// 专业定义
        /// </summary>
        protected void SkyProfessional()
        {
            WebProfessional Professional = new WebProfessional();
            DataTable sdtProfessional = Professional.BasicGetProfessionalByDID(DepartmentList.SelectedValue);
            base.SkyInitDropDownList(drpSkyPID, sdtProfessional, P_Sky_Select);
        }

        /// <summary>
        /// 初始化班级
        /// </summary>
        protected void SkyClass()
        {
            WebClass objClass = new WebClass();
            DataTable sdtClass = objClass.BasicGetClassByPID(drpSkyPID.SelectedValue);

            base.SkyInitDropDownList(ClassList, sdtClass, P_Sky_Select);
        }

        #region 导出word（兄弟院校定制导出）
        /// <summary>
        /// 导出word（兄弟院校定制导出）
        /// </summary>
        private void ExportWord()
        {
            // ScriptTimeout is in seconds, so 12000 allows over three hours for generating one
            // document per student.
            this.Server.ScriptTimeout = 12000;
            SkyStudentService res = new SkyStudentService();
            SkyStudent entity = new SkyStudent();
            string sSql = "";
            // The {0} slot receives extra AND conditions on the Stu and Cla aliases; a deleted
            // flag of 0 or NULL counts as not deleted for both student and class.
            sSql = @"select sID, sUserID from qx_Base_Student where (sDelFlag=0 or sDelFlag is null) and sID in (
                               select sID from qx_Base_Student Stu
                               left join dbo.qx_Base_Class Cla
                               on Stu.sClassID=Cla.sClassID
                               where (Stu.sDelFlag=0 or Stu.sDelFlag is null)
                               and (Cla.sDelFlag=0 or Cla.sDelFlag is null) {0})";

            string strWhere = string.Empty;

            string strValue = DepartmentList.SelectedValue.ToString();

            if (strValue != "" && strValue != P_Sky_Select)
            {
                // Doubling quotes keeps the value inside the single-quoted literal, e.g. O'Neil
                // becomes O''Neil.
                strWhere = strWhere + " and Cla.sDepartmentID='" + strValue.Replace("'", "''") + "'";
            }
            else
            {
                // Without a department the method stops with an alert, so no query over every
                // department is run.
                this.UsToolMessageArtAlert("请选择院系！", 2);
                return;
            }

            strValue = drpSkyPID.SelectedValue.ToString();
            if (strValue != "" && strValue != P_Sky_Select)
            {
                strWhere = strWhere + " and Cla.sProfessionalID='" + strValue.Replace("'", "''") + "'";
            }


            strValue = ClassList.SelectedValue.ToString();
            if (strValue != "" && strValue != P_Sky_Select)
            {
                strWhere = strWhere + " and Stu.sClassID='" + strValue.Replace("'", "''") + "'";
            }

            sSql = string.Format(sSql, strWhere);
            string filetype = drpFileType.SelectedItem.Value;

            DataTable datStudent = new DataTable();
            res.res.ExecuteSQL(sSql, ref datStudent);
            // An empty result returns silently, before any folder or zip is created.
            if (datStudent.Rows.Count <= 0)
            {
                return;
            }
            UsWordApp App = new UsWordApp();
            string userID = "";
            //为学生的学生卡片生成Word文档               
            //生成文件的存放路径，注意：一定要创建该目录
            string fileDirectory = DateTime.Now.ToString("yyyyMMddHHmmss");
            // The 14-digit yyyyMMddHHmmss stamp names both this folder and the zip file.
            string docFilePath = "/upload/Exporphotos/" + fileDirectory + "/";
            string docDirectoryPath = Server.MapPath(docFilePath);
            if (!Directory.Exists(docDirectoryPath))
            {
                Directory.CreateDirectory(docDirectoryPath);
            }


            for (int i = 0; i < datStudent.Rows.Count; i++)
            {
                userID = datStudent.Rows[i]["sUserID"].ToString();

                entity.sUserID = userID;
                entity.iID = datStudent.Rows[i]["sID"].ToString();

                // The loaded record replaces entity, and the next iteration sets sUserID and iID
                // on that returned object before the next lookup.
                entity = (SkyStudent)res.res.GetEntityByEntity(entity);
                //发布上传文件夹
                string urlpath = Us.FrameWork.UsConfig.UsAppSettingsGet("sFormUploadAddress");
                App.ExportWordStudentCardGYZX(ref entity, true, filetype, urlpath, docDirectoryPath);

            }
            //打包下载
            string comFileName = "";
            string strSelect = "";
            // The zip name prefix joins the text of each non-placeholder selection in the order
            // department, major, class.
            if (DepartmentList.SelectedItem.Value != P_Sky_Select)
            {
                strSelect = DepartmentList.SelectedItem.Text.ToString();
            }
            if (drpSkyPID.SelectedItem.Value != P_Sky_Select)
            {
                strSelect = strSelect + drpSkyPID.SelectedItem.Text.ToString();
            }
            if (ClassList.SelectedItem.Value != P_Sky_Select)
            {
                strSelect = strSelect + ClassList.SelectedItem.Text.ToString();
            }
            comFileName = strSelect + "高职新学生基本信息表" + fileDirectory + "照片.zip";
            string component = "/upload/Exporphotos/" + comFileName;
            string docComFilePath=Server.MapPath(component);//压缩文件
            // The zip is written to the parent folder, outside the folder being compressed, so it
            // survives the deletion that follows.
            App.compressFiles(docDirectoryPath, docComFilePath);

            //删除刚生成的文件
            try
            {
                // A failed delete is ignored and the download still goes ahead.
                Directory.Delete(docDirectoryPath, true);
            }
            catch (Exception)
            {
            }

            UsExportExcelOut(docComFilePath, comFileName);
        }
        #endregion
    }
}
