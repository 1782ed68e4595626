/*
 * Fills Word templates with values from entities and database rows, then saves each result as a
 * file through the AsposeWordApp wrapper; a separate method zips a directory with SharpZipLib.
 * Each export method runs the same sequence. It loads a template from a path mapped from the
 * current request and flattens the entity into a key/value dictionary with EntityToDictionary. It
 * adds values from a looked-up student or related row, replaces bookmarks in one call, passes
 * pictures and text through ReplaceFieldMerging, and in some methods fills DataTables or single
 * table cells before calling SaveAs. Several methods first rewrite date properties on the passed
 * entity, so the caller's object keeps the formatted text. Helper methods map status codes and
 * positions to table and row indices, trim text, reformat dates and double single quotes for the
 * SQL built by hand in the book purchase and student card exports.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Us.Entity.Extend;
using Aspose.Words;
using LanviRen.Extend;
using Aspose.Words.Tables;
using Us.BLL;

namespace LanviRen.Extend
{
    /// <summary>
    /// Page class whose export methods share one profile service instance; every other service is
    /// created inside the method that needs it, once per call.
    /// </summary>
    public class UsWordApp : BasePageV5
    {
        /// <summary>
        /// Shared service used for student lookups in the profile and certificate exports, and
        /// through its dbTools for the raw SQL in the book purchase export.
        /// </summary>
        private Us.BLL.Extend.extjob.TB_ExtStudentProfileService _TB_ExtStudentService;
        private TB_ExtStudentProfile tpEntStudent;

        /// <summary>
        /// Both fields are set here, so every instance starts with a ready service and an empty
        /// profile entity.
        /// </summary>
        public UsWordApp()
        {
            _TB_ExtStudentService = new Us.BLL.Extend.extjob.TB_ExtStudentProfileService();
            tpEntStudent = new TB_ExtStudentProfile();
        }

        //数据库读出来，赋值到word文档，并进行保存
        public void ExportWordStudentProfile(ref TB_ExtStudentProfile ent,bool bSaveIsDir,string fileType)
        {
            //1、读取word文档, 指定word文档模板
            string Tempfile = HttpContext.Current.Server.MapPath("upload/xields_StudentProfileV100.doc");

            // The wrapper is built from the mapped template path. MapPath with a relative path
            // resolves against the folder of the current request, so calling this from a page in
            // another folder points at another file.
            AsposeWordApp aspWDApp = new AsposeWordApp(Tempfile);

            WordAppSet aspWDSet = new WordAppSet();//设置类实例化
            WordAppTable aspWDTable = new WordAppTable();//设置类实例化

            string strPath = "";//数据库返回的文件路径

            //2、通过dictionary传值，普通字段
            Dictionary<string, string> dictTmp = new Dictionary<string, string>();
            // EntityToDictionary drops the first character of each property name, so a property
            // sUserName becomes key "UserName". The prefixed keys added below therefore sit beside
            // the reflected keys, not over them. Dictionary.Add throws ArgumentException on an
            // existing key, so each literal key added after this point must differ from every
            // reflected key and from the others.
            dictTmp = EntityToDictionary(ent);

            //2.1单个添加
            dictTmp.Add("sSPEmail", ent.sSPEmail);
            dictTmp.Add("sUserName", ent.sUserName);
            dictTmp.Add("sUserTel", ent.sUserTel);
            // getConfig() is called once per key, and both school keys receive the same school
            // name.
            dictTmp.Add("sSSchoolIdentification", getConfig().sSchoolName);
            dictTmp.Add("sSchoolName", getConfig().sSchoolName);

            //2.2 关联student表数据读取
            DataTable dt = _TB_ExtStudentService.GetStudentByID(ent.sUserID);
            // Only the first returned row is read. When the lookup returns no row, none of these
            // keys exists when the bookmarks are replaced.
            if (dt.Rows.Count > 0)
            {
                DataRow drUser = dt.Rows[0];
                dictTmp.Add("sStudentCard", drUser["sStudentCard"].ToString());
                dictTmp.Add("sFamilyAdd", drUser["sFamilyAdd"].ToString());
                dictTmp.Add("sFamilyProvince", drUser["sFamilyAdd"].ToString());
                dictTmp.Add("sCenterName", drUser["sCenterName"].ToString());
                dictTmp.Add("sClassName", drUser["sClassName"].ToString());
                dictTmp.Add("sMajorName", drUser["sMajorName"].ToString());
                dictTmp.Add("sSFacultyID", drUser["sSFacultyID"].ToString());
                dictTmp.Add("sStuATTID", drUser["sStuATTID"].ToString());
                dictTmp.Add("sBankName", drUser["sBankName"].ToString());
                dictTmp.Add("sPCBranch", drUser["sPCBranch"].ToString());
                dictTmp.Add("sPCAccounts", drUser["sPCAccounts"].ToString()); ;
                dictTmp.Add("sGraduationDate", drUser["sGraduationDate"].ToString());
            }

            // Bookmarks are replaced in a single call with the finished dictionary, so any
            // bookmark value has to be added before this line.
            aspWDApp.ReplaceBookmark(dictTmp);//替换里面的书签

            //2.3头像处理
            string sUserPic = Server.MapPath(ent.sUserPic);

            // If the mapped picture path is not an existing file, a fixed logo is used instead. An
            // empty picture path maps to a directory, for which File.Exists is false, so it falls
            // back as well. The rooted virtual path of the logo maps the same way from any page.
            if (!File.Exists(sUserPic)) {
                sUserPic = Server.MapPath("/Attachment/logo_cylelor.png");
            }

            //3、通过datatable传值，二维表格
            string[] fildStr = new string[] {"sSZJX","sSHJQK","sSZYJL", "sStuPicPath" };
            // Field names and values are matched by position, so both arrays must keep the same
            // length and order; the fourth field receives the resolved picture path.
            object[] valueStr = new object[] { ent.sSZJX, ent.sSHJQK, ent.sSZYJL,sUserPic};
            aspWDApp.ReplaceFieldMerging(fildStr, valueStr);

            //4、生成datatable数据填进去
            DataTable dtCJ = new DataTable();
            // Grade rows are pushed only when at least one exists. An empty result leaves the
            // template's grade area untouched by this method.
            dtCJ = _TB_ExtStudentService.GetStudentCJByUserID(ent.sUserID);
            if (dtCJ.Rows.Count > 0)
            {
                dtCJ.TableName = "1_sStudentGrade";
                aspWDApp.ReplaceDataTable(dtCJ);
            }

            //5、保存文件
            aspWDApp.bSaveIsDir = bSaveIsDir;

            if (bSaveIsDir) {
            }
            else {
                // Reached only when bSaveIsDir is false. The name joins the project name, the user
                // id and fileType: sProName "P", sUserID "42" and fileType "doc" give "P_42.doc".
                aspWDApp.SaveAs(ent.sProName + "_" + ent.sUserID + "."  + fileType);
            }
        }


        //数据库读出来，赋值到word文档，并进行保存
        public void ExportWordRegCertificate(ref TB_ExtRegCertificate ent, bool bSaveIsDir, string fileType)
        {
            //1、读取word文档, 指定word文档模板
            string Tempfile = HttpContext.Current.Server.MapPath("upload/xields_RegCertificate.doc");

            AsposeWordApp aspWDApp = new AsposeWordApp(Tempfile);

            WordAppSet aspWDSet = new WordAppSet();//设置类实例化
            WordAppTable aspWDTable = new WordAppTable();//设置类实例化

            string strPath = "";//数据库返回的文件路径

            //2、通过dictionary传值，普通字段

             ent.sStartDate = Convert.ToDateTime(ent.sStartDate).ToString("D");
             // The start date above and this end date are rewritten in the current culture's long
             // date pattern before flattening, so the dictionary and the title keys carry the
             // formatted text. Text that Convert.ToDateTime cannot parse throws FormatException
             // and ends the export. Because ent is passed by ref, the caller sees the rewritten
             // values.
             ent.sEndDate = Convert.ToDateTime(ent.sEndDate).ToString("D");

            Dictionary<string, string> dictTmp = new Dictionary<string, string>();
            // Flattening happens after the date rewrite, so the reflected date keys also hold the
            // long-date text.
            dictTmp = EntityToDictionary(ent);

            //2.1单个添加
            dictTmp.Add("sStartDateChina", ent.sStartDate);
            // The same formatted date goes under several keys, so the template can show one date
            // at several bookmarks.
            dictTmp.Add("sStartDateChinaTitle", ent.sStartDate);
            dictTmp.Add("sStartDateTitle", ent.sStartDate);
            dictTmp.Add("sEndDateTitle", ent.sEndDate);

            dictTmp.Add("sSchoolName", ent.sSchoolName);
            dictTmp.Add("sRCYear", ent.sRCYear); 
            dictTmp.Add("sCName", ent.sCName);
            dictTmp.Add("sCAddr", ent.sCAddr);
            dictTmp.Add("sRCInfo", ent.sRCInfo);
            dictTmp.Add("sRCNote", ent.sRCNote);
            dictTmp.Add("sRCHead", ent.sRCHead);
            dictTmp.Add("sRCNumber", ent.sRCNumber);
            dictTmp.Add("sRCXZ", ent.sRCXZ);

            dictTmp.Add("sUserName", ent.sUserName);
        
            //2.2 关联student表数据读取
            DataTable dt = _TB_ExtStudentService.GetStudentByID(ent.sUserID);
            // Only the first row is used; with no row these keys are left out before the bookmark
            // step.
            if (dt.Rows.Count > 0)
            {
                DataRow drUser = dt.Rows[0];
                dictTmp.Add("sStudentCard", drUser["sClassName"].ToString());
                dictTmp.Add("sFamilyAdd", drUser["sFamilyAdd"].ToString());
                dictTmp.Add("sFamilyProvince", drUser["sSFacultyID"].ToString());
                dictTmp.Add("sCenterName", drUser["sClassName"].ToString());
                dictTmp.Add("sMajorName", drUser["sFamilyAdd"].ToString());
                dictTmp.Add("sStuATTID", drUser["sSFacultyID"].ToString());

            }

            // This template receives only bookmark values; no field merge or table step follows.
            aspWDApp.ReplaceBookmark(dictTmp);//替换里面的书签
    

            //5、保存文件
            aspWDApp.bSaveIsDir = bSaveIsDir;

            if (bSaveIsDir)
            {
            }
            else
            {
                // Saved only when bSaveIsDir is false: sUserName "N", sUserID "7" and fileType
                // "doc" give "N_7_实训鉴定.doc".
                aspWDApp.SaveAs(ent.sUserName + "_" + ent.sUserID + "_实训鉴定." + fileType);
            }
        }


        //数据库读出来，赋值到word文档，并进行保存
        public void ExportWordTrainReg(ref TB_ExtTrainReg ent, bool bSaveIsDir, string fileType, string webURL)
        {
            // The training registration service is created per call and used only for the student
            // lookup by sSTNumber.
            Us.BLL.Extend.exttrain.TB_ExtTrainRegService _TB_ExtTrainRegService = new Us.BLL.Extend.exttrain.TB_ExtTrainRegService();


            //1、读取word文档, 指定word文档模板
            string Tempfile = HttpContext.Current.Server.MapPath("upload/xields_StudentTrain.doc");

            AsposeWordApp aspWDApp = new AsposeWordApp(Tempfile);

            WordAppSet aspWDSet = new WordAppSet();//设置类实例化
            WordAppTable aspWDTable = new WordAppTable();//设置类实例化

            string strPath = "";//数据库返回的文件路径

            //2、通过dictionary传值，普通字段
            ent.dCreateDate = Convert.ToDateTime(ent.dCreateDate).ToString("D");
            // The update date takes the create date after it has been formatted, so both keys
            // carry the same long-date text; the caller's entity keeps both changes.
            ent.dUpdateDate = ent.dCreateDate;

            Dictionary<string, string> dictTmp = new Dictionary<string, string>();
            // Flattening runs after the date rewrite so the dictionary holds the formatted values.
            dictTmp = EntityToDictionary(ent);

            //关联student表数据读取
            DataTable dt = _TB_ExtTrainRegService.GetStudentBySTnumber(ent.sSTNumber);
            // The first row of the lookup supplies the student keys, including the two school
            // keys, which are therefore missing when no row is found.
            if (dt.Rows.Count > 0)
            {
                DataRow drUser = dt.Rows[0];
                dictTmp.Add("sStudentCard", drUser["sStudentCard"].ToString());
                dictTmp.Add("sFamilyAdd", drUser["sFamilyAdd"].ToString());
                dictTmp.Add("sFamilyProvince", drUser["sFamilyProvince"].ToString());
                dictTmp.Add("sCreateDate", drUser["sCreateDate"].ToString());
                dictTmp.Add("sStuATTID", drUser["sStuATTID"].ToString());
                dictTmp.Add("sGraduationDate", drUser["sGraduationDate"].ToString());
                dictTmp.Add("sSSchoolIdentification", getConfig().sSchoolName);
                dictTmp.Add("sSchoolName", getConfig().sSchoolName);
            }

            // All bookmark values are in the dictionary at this point; the picture and code text
            // follow through field merging.
            aspWDApp.ReplaceBookmark(dictTmp);//替换里面的书签

            
            //2.3头像处理
            string sUserPic = Server.MapPath(ent.sUserPic);

            // A missing picture file, or an empty picture path that maps to a directory, falls
            // back to the fixed logo.
            if (!File.Exists(sUserPic))
            {
                sUserPic = Server.MapPath("/Attachment/logo_cylelor.png");
            }

            //二维码处理
            string webURL_result =   webURL ;

            // The code text is webURL followed by the score page path, with sSTNumber appended as
            // the query value exactly as stored.
            string codeText = webURL_result + "/ueditframe/score_det.aspx?sSTNumber=" + ent.sSTNumber; 

           
            //3、通过datatable传值，二维表格
            string[] fildStr = new string[] { "sTrainInfo", "sStuPicPath", "code" };
            object[] valueStr = new object[] { ent.sTrainInfo, sUserPic, codeText };
            // Three fields are matched by position with their values: training info, picture path
            // and code text.
            aspWDApp.ReplaceFieldMerging(fildStr, valueStr);

            //5、保存文件
            aspWDApp.bSaveIsDir = bSaveIsDir;

            if (bSaveIsDir)
            {
            }
            else
            {
                // Saved only when bSaveIsDir is false: sUserName "N", sUserID "7" and "doc" give
                // "N_7_实训教学.doc".
                aspWDApp.SaveAs(ent.sUserName + "_" + ent.sUserID + "_实训教学." + fileType);
            }
        }


        //数据库读出来，赋值到word文档，并进行保存
        public void ExportWordStudentDirection(ref TB_ExtStudentDirection ent, bool bSaveIsDir, string fileType , string webURL)
        {
            // The direction service is created per call and used to find the student row by
            // sDNumber.
            Us.BLL.Extend.extjob.TB_ExtStudentDirectionService _TB_ExtStudentDirectionService = new Us.BLL.Extend.extjob.TB_ExtStudentDirectionService();


            //1、读取word文档, 指定word文档模板
            string Tempfile = HttpContext.Current.Server.MapPath("upload/xields_StudentDirection.doc");

            AsposeWordApp aspWDApp = new AsposeWordApp(Tempfile);

            WordAppSet aspWDSet = new WordAppSet();//设置类实例化
            WordAppTable aspWDTable = new WordAppTable();//设置类实例化

            string strPath = "";//数据库返回的文件路径

            //2、通过dictionary传值，普通字段
            ent.dCreateDate = Convert.ToDateTime(ent.dCreateDate).ToString("D");
            // The update date copies the formatted create date, so both reach the dictionary as
            // the same long-date text.
            ent.dUpdateDate = ent.dCreateDate;

            Dictionary<string, string> dictTmp = new Dictionary<string, string>();
            dictTmp = EntityToDictionary(ent);

            //关联student表数据读取
            DataTable dt = _TB_ExtStudentDirectionService.GetStudentByDNumber(ent.sDNumber);
            // Only the first matching row is read; with no row, none of these eight keys is added.
            if (dt.Rows.Count > 0)
            {
                DataRow drUser = dt.Rows[0];

                dictTmp.Add("sSchoolName", getConfig().sSchoolName);
                dictTmp.Add("sStudentCard", drUser["sStudentCard"].ToString());
                dictTmp.Add("sUserName", drUser["sUserName"].ToString());
                dictTmp.Add("sFamilyAdd", drUser["sFamilyAdd"].ToString());
                dictTmp.Add("sCreateDate", drUser["sCreateDate"].ToString());
                dictTmp.Add("sStuATTID", drUser["sStuATTID"].ToString());
                dictTmp.Add("sBankName", drUser["sBankName"].ToString());
                dictTmp.Add("sPCAccounts", drUser["sPCAccounts"].ToString());
            }

            // Bookmarks are replaced once here, before the picture and code values are merged.
            aspWDApp.ReplaceBookmark(dictTmp);//替换里面的书签


            //2.3头像处理
            string sUserPic = Server.MapPath(ent.sUserPic);
       

            // A missing or empty picture path falls back to the logo file.
            if (!File.Exists(sUserPic))
            {
                sUserPic = Server.MapPath("/Attachment/logo_cylelor.png");
            }


            string webURL_result = webURL;

            // The code text uses sDNumber as the query value on the score page under webURL.
            string code = webURL_result + "/ueditframe/score_det.aspx?sDNumber=" + ent.sDNumber;

           //3、通过datatable传值，二维表格
           string[] fildStr = new string[] { "sUInfo", "sSHJXX", "sSCFXX", "sSTCXX", "sSSHSJ", "sSZHSJ", "sSXYPJ", "sSQYPJ",  "sUserPic1","code" };
            // Ten names and ten values are paired by position. The picture path goes to
            // "sUserPic1" and the code text to "code", so inserting a field means inserting its
            // value at the same index.
            object[] valueStr = new object[] { ent.sUInfo, ent.sSHJXX, ent.sSCFXX, ent.sSTCXX, ent.sSSHSJ, ent.sSZHSJ, ent.sSXYPJ, ent.sSQYPJ,  sUserPic,code};
            aspWDApp.ReplaceFieldMerging(fildStr, valueStr);

            //5、保存文件
            aspWDApp.bSaveIsDir = bSaveIsDir;

            if (bSaveIsDir)
            {
            }
            else
            {
                // Saved only when bSaveIsDir is false: "N", "7" and "doc" give "N_7_实训记录-双钻.doc".
                aspWDApp.SaveAs(ent.sUserName + "_" + ent.sUserID + "_实训记录-双钻." + fileType);
            }
        }


        //数据库读出来，赋值到word文档，并进行保存
        public void ExportWordStudentDirectionSX(ref TB_ExtStudentDirection ent, bool bSaveIsDir, string fileType, string webURL)
        {
            // Runs the same steps as ExportWordStudentDirection with another template, an extra
            // sBJName key and a different set of merged fields.
            Us.BLL.Extend.extjob.TB_ExtStudentDirectionService _TB_ExtStudentDirectionService = new Us.BLL.Extend.extjob.TB_ExtStudentDirectionService();


            //1、读取word文档, 指定word文档模板
            string Tempfile = HttpContext.Current.Server.MapPath("upload/xields_StudentDirection_SX.doc");

            AsposeWordApp aspWDApp = new AsposeWordApp(Tempfile);

            WordAppSet aspWDSet = new WordAppSet();//设置类实例化
            WordAppTable aspWDTable = new WordAppTable();//设置类实例化

            string strPath = "";//数据库返回的文件路径

            //2、通过dictionary传值，普通字段
            ent.dCreateDate = Convert.ToDateTime(ent.dCreateDate).ToString("D");
            // The create date is reformatted and copied into the update date before flattening, as
            // in the export above.
            ent.dUpdateDate = ent.dCreateDate;

            Dictionary<string, string> dictTmp = new Dictionary<string, string>();
            dictTmp = EntityToDictionary(ent);

            //关联student表数据读取
            DataTable dt = _TB_ExtStudentDirectionService.GetStudentByDNumber(ent.sDNumber);
            // The first row supplies nine keys, one more than the export above.
            if (dt.Rows.Count > 0)
            {
                DataRow drUser = dt.Rows[0];

                dictTmp.Add("sSchoolName", getConfig().sSchoolName);
                dictTmp.Add("sStudentCard", drUser["sStudentCard"].ToString());
                dictTmp.Add("sUserName", drUser["sUserName"].ToString());
                dictTmp.Add("sFamilyAdd", drUser["sFamilyAdd"].ToString());
                dictTmp.Add("sCreateDate", drUser["sCreateDate"].ToString());
                dictTmp.Add("sStuATTID", drUser["sStuATTID"].ToString());
                dictTmp.Add("sBankName", drUser["sBankName"].ToString());
                dictTmp.Add("sPCAccounts", drUser["sPCAccounts"].ToString());
                // sBJName is the key added only in this variant.
                dictTmp.Add("sBJName", drUser["sBJName"].ToString());

            }

            aspWDApp.ReplaceBookmark(dictTmp);//替换里面的书签


            //2.3头像处理
            string sUserPic = Server.MapPath(ent.sUserPic);


            if (!File.Exists(sUserPic))
            {
                sUserPic = Server.MapPath("/Attachment/logo_cylelor.png");
            }


            string webURL_result = webURL;

            string code = webURL_result + "/ueditframe/score_det.aspx?sDNumber=" + ent.sDNumber;

            //3、通过datatable传值，二维表格
            string[] fildStr = new string[] { "sUInfo", "sInternshipSummary", "sUnitComments", "sTeacherComments", "sUserPic1", "code" };
            object[] valueStr = new object[] { ent.sUInfo, ent.sInternshipSummary, ent.sUnitComments, ent.sTeacherComments,  sUserPic, code };
            // Six fields are paired by position; the picture path is the fifth value and the code
            // text the last.
            aspWDApp.ReplaceFieldMerging(fildStr, valueStr);

            //5、保存文件
            aspWDApp.bSaveIsDir = bSaveIsDir;

            if (bSaveIsDir)
            {
            }
            else
            {
                // Saved only when bSaveIsDir is false: "N", "7" and "doc" give "N_7_实训记录-单杰.doc".
                aspWDApp.SaveAs(ent.sUserName + "_" + ent.sUserID + "_实训记录-单杰." + fileType);
            }
        }


        //数据库读出来，赋值到word文档，并进行保存
        public void ExportWordStudentRegistration(ref TB_ExtStudentRegistration ent, bool bSaveIsDir, string fileType, string webURL)
        {
            // The registration service is created per call and looks up the registration row by
            // the entity's iID.
            Us.BLL.Extend.extreg.TB_ExtStudentRegistrationService _TB_TB_ExtStudentRegistrationService = new Us.BLL.Extend.extreg.TB_ExtStudentRegistrationService();


            //1、读取word文档, 指定word文档模板
            string Tempfile = HttpContext.Current.Server.MapPath("upload/xields_StudentRegistration.doc");

            AsposeWordApp aspWDApp = new AsposeWordApp(Tempfile);

            WordAppSet aspWDSet = new WordAppSet();//设置类实例化
            WordAppTable aspWDTable = new WordAppTable();//设置类实例化

            string strPath = "";//数据库返回的文件路径

            //2、通过dictionary传值，普通字段
            ent.dCreateDate = Convert.ToDateTime(ent.dCreateDate).ToString("D");
            // Both dates reach the dictionary as the same long-date text, and the caller's entity
            // keeps them.
            ent.dUpdateDate = ent.dCreateDate;

            Dictionary<string, string> dictTmp = new Dictionary<string, string>();
            dictTmp = EntityToDictionary(ent);

            //关联student表数据读取
            DataTable dt = _TB_TB_ExtStudentRegistrationService.GetStudentRegistrationByID(ent.iID);
            // Only the first registration row is used; when none is found the student keys are not
            // added.
            if (dt.Rows.Count > 0)
            {
                DataRow drUser = dt.Rows[0];

                dictTmp.Add("sSchoolName", getConfig().sSchoolName);
                dictTmp.Add("sStudentCard", drUser["sStudentCard"].ToString());
                dictTmp.Add("sUserName", drUser["sUserName"].ToString());
                dictTmp.Add("sFamilyAdd", drUser["sFamilyAdd"].ToString());
                dictTmp.Add("sCreateDate", drUser["sCreateDate"].ToString());
                dictTmp.Add("sStuATTID", drUser["sStuATTID"].ToString());
                dictTmp.Add("sBankName", drUser["sBankName"].ToString());
                dictTmp.Add("sPCAccounts", drUser["sPCAccounts"].ToString());
                dictTmp.Add("sPCBranch", drUser["sPCBranch"].ToString());
            }

            // Bookmarks are filled once here, before the picture and code values are merged.
            aspWDApp.ReplaceBookmark(dictTmp);//替换里面的书签


            //2.3头像处理
            string sUserPic = "";

            if (ent.sSPic.IndexOf("http://") >= 0)
            {
                sUserPic = webURL + ent.sSPic;
            }
            else {
                sUserPic = Server.MapPath(ent.sSPic);


                if (!File.Exists(sUserPic))
                {
                    sUserPic = Server.MapPath("/Attachment/logo_cylelor.png");
                }
            }
            
            //二维码处理
            string webURL_result = webURL;

            // The code text passes sUserID as the sSTNumber query value of the score page.
            string codeText = webURL_result + "/ueditframe/score_det.aspx?sSTNumber=" + ent.sUserID;

            //3、通过datatable传值，二维表格
            string[] fildStr = new string[] { "sSSchoolIdentification", "sUserPic1", "code1" };
            // Three fields are paired by position: school identification, picture path and code
            // text.
            object[] valueStr = new object[] { ent.sSSchoolIdentification, sUserPic, codeText };
            aspWDApp.ReplaceFieldMerging(fildStr, valueStr);

            //5、保存文件
            aspWDApp.bSaveIsDir = bSaveIsDir;

            if (bSaveIsDir)
            {
            }
            else
            {
                // Saved only when bSaveIsDir is false: "N", "7" and "doc" give "N_7_报名表.doc".
                aspWDApp.SaveAs(ent.sUserName + "_" + ent.sUserID + "_报名表." + fileType);
            }
        }


        //数据库读出来，赋值到word文档，并进行保存
        public void ExportWordBookPurchase(ref TB_ExtBookPurchase ent, bool bSaveIsDir, string fileType , string webURL)
        {
            //1、读取word文档, 指定word文档模板
            string Tempfile = HttpContext.Current.Server.MapPath("upload/xields_BookPurchase.doc");

            AsposeWordApp aspWDApp = new AsposeWordApp(Tempfile);

            WordAppSet aspWDSet = new WordAppSet();//设置类实例化
            WordAppTable aspWDTable = new WordAppTable();//设置类实例化

            string strPath = "";//数据库返回的文件路径

            //2、通过dictionary传值，普通字段
            ent.dCreateDate = UsToolsDateFormatyyMMdd(DateTime.Now.ToString());
            // The create date is replaced by the current time and the update date by its own
            // value, each passed through UsToolsDateFormatyyMMdd before flattening; the caller's
            // entity keeps both.
            ent.dUpdateDate = UsToolsDateFormatyyMMdd(ent.dUpdateDate);

            Dictionary<string, string> dictTmp = new Dictionary<string, string>();
            // For a purchase entity the user id column holds the supplier number, so the reflected
            // keys are taken before the supplier values are added.
            dictTmp = EntityToDictionary(ent);

            // The school name is added here without any condition, unlike the other exports, which
            // add it only when a student row exists.
            dictTmp.Add("sSchoolName", getConfig().sSchoolName);

            //用户信息（采购单的 sUserID 为供应商编号）
            DataTable dt = new DataTable();
            // sSQL is member state reused by the three queries in this method, and each assignment
            // replaces the previous text. The supplier columns are aliased to sUserName,
            // sStudentCard and mTimestamp, and the [sUserID] placeholder is filled on the next
            // line.
            sSQL = @"select sCName as sUserName,sUserID as sStudentCard,sCTel as mTimestamp  from TB_ExtBookSuppliers
                where sUserID='[sUserID]'  ";
            // UsSqlValue doubles single quotes before the value is put in the literal, so a'b
            // becomes a''b.
            sSQL = sSQL.Replace("[sUserID]", UsSqlValue(ent.sUserID));          
           
            // ExecuteSQL fills dt through the ref parameter.
            _TB_ExtStudentService.dbTools.ExecuteSQL(sSQL, ref dt);

            if (dt.Rows.Count > 0)
            {
                DataRow drUser = dt.Rows[0];

                // The aliased columns are stored under sStuATTID, sUserName and sUserTel, so the
                // supplier's sCTel value ends up under sUserTel through the mTimestamp alias.
                dictTmp.Add("sStuATTID", drUser["sStudentCard"].ToString());
                dictTmp.Add("sUserName", drUser["sUserName"].ToString());
                dictTmp.Add("sUserTel", drUser["mTimestamp"].ToString());
            }




            //订货信息
            DataTable dt1 = new DataTable();
            // The order detail is looked up by sSDID equal to the entity's sSDDetail value, with
            // quotes doubled the same way.
            sSQL = @"select sSDNumber,sSDTitle,sSDPublisher,sSDDetail,mPrice,mTotalPrice  from TB_ExtSupplyDetail 
                where sSDID='[sSDID]'  ";
            sSQL = sSQL.Replace("[sSDID]", UsSqlValue(ent.sSDDetail));         

            _TB_ExtStudentService.dbTools.ExecuteSQL(sSQL, ref dt1);

            // Only the first detail row is read; its six columns become keys with their own names.
            if (dt1.Rows.Count > 0)
            {
                DataRow drBook = dt1.Rows[0];

             
                dictTmp.Add("sSDNumber", drBook["sSDNumber"].ToString());
                dictTmp.Add("sSDTitle", drBook["sSDTitle"].ToString());
                dictTmp.Add("sSDPublisher", drBook["sSDPublisher"].ToString());
                dictTmp.Add("sSDDetail", drBook["sSDDetail"].ToString());
                dictTmp.Add("mPrice", drBook["mPrice"].ToString());
                dictTmp.Add("mTotalPrice", drBook["mTotalPrice"].ToString());
                  
            }

            // Bookmarks are replaced once, after the supplier and detail keys have been added.
            aspWDApp.ReplaceBookmark(dictTmp);//替换里面的书签

            //1.4 处理二维码
            string webURL_result = webURL;

            // The code text points at the purchase page and passes sBPID as the query value.
            string codeText = webURL_result + "/ueditframe/purchase_add.aspx?sBPID=" + ent.sBPID;


            //3、通过datatable传值，二维表格
            string[] fildStr = new string[] { "sBSInfo", "code" };
            object[] valueStr = new object[] { ent.sBSInfo, codeText };
            // Two fields are paired by position: sBSInfo and the code text.
            aspWDApp.ReplaceFieldMerging(fildStr, valueStr);


            //5、生成datatable数据填进去
            DataTable dtCJ = new DataTable();
            // The column aliases become dtCJ's column names. This query filters sSDID by the
            // entity's sBPID.
            sSQL = @"select sSDNumber as '订货单编号',sSDTitle as '名称',sSDPublisher as '出版社',mPrice as '单价（元）',iCount as '数量',mTotalPrice as '总价（元）'  from TB_ExtSupplyDetail 
                where sSDID='[sSDID]'  ";
            sSQL = sSQL.Replace("[sSDID]", UsSqlValue(ent.sBPID));

            _TB_ExtStudentService.dbTools.ExecuteSQL(sSQL, ref dtCJ);

            // The table is pushed only when the query returns rows; its name is set just before
            // the call.
            if (dtCJ.Rows.Count > 0)
            {
                dtCJ.TableName = "1_tablebook";
                aspWDApp.ReplaceDataTable(dtCJ);
            }


            //5、保存文件
            aspWDApp.bSaveIsDir = bSaveIsDir;

            if (bSaveIsDir)
            {
            }
            else
            {
                // Saved only when bSaveIsDir is false: sBPName "B", sUserID "S1" and "doc" give
                // "B_S1.doc".
                aspWDApp.SaveAs(ent.sBPName + "_" + ent.sUserID + "." + fileType);
            }
        }

        /// <summary>
        /// Student card export: bookmarks come from the entity and a detail row with two formatted
        /// dates, and only the code field is merged.
        /// </summary>
        public void ExportWordStudentXYK(ref SkyStudent ent, bool bSaveIsDir, string fileType, string webURL)
        {
            // The registration service is created per call to read the detail row by sUserID.
            Us.BLL.Extend.extreg.TB_ExtStudentRegistrationService _TB_ExtStudentRegistrationService = new Us.BLL.Extend.extreg.TB_ExtStudentRegistrationService();

            //1、读取word文档, 指定word文档模板
            string Tempfile = HttpContext.Current.Server.MapPath("upload/xields_StudentRegistration_GZ.doc");

            AsposeWordApp aspWDApp = new AsposeWordApp(Tempfile);

            WordAppSet aspWDSet = new WordAppSet();//设置类实例化
            WordAppTable aspWDTable = new WordAppTable();//设置类实例化

            string strPath = "";//数据库返回的文件路径

            //2、通过dictionary传值，普通字段
            Dictionary<string, string> dictTmp = new Dictionary<string, string>();
            dictTmp = EntityToDictionary(ent);
            // The school name is read once and reused for the bookmark and the saved file name.
            string sSchoolName = getConfig().sSchoolName;
            //2.2 关联student表数据读取
            DataTable dt = _TB_ExtStudentRegistrationService.GetStudentDetailByID(ent.sUserID);
            // Only the first detail row is used; without one, neither the student keys nor the two
            // date keys are added.
            if (dt.Rows.Count > 0)
            {
                DataRow drUser = dt.Rows[0];
                dictTmp.Add("sSchoolName", sSchoolName);
                dictTmp.Add("sStudentCard", drUser["sStudentCard"].ToString());
                dictTmp.Add("sUserName", drUser["sUserName"].ToString());
                dictTmp.Add("sFamilyAdd", drUser["sFamilyAdd"].ToString());
                dictTmp.Add("sCreateDate", drUser["sCreateDate"].ToString());
                dictTmp.Add("sStuATTID", drUser["sStuATTID"].ToString());
                dictTmp.Add("sBankName", drUser["sBankName"].ToString());
                dictTmp.Add("sPCAccounts", drUser["sPCAccounts"].ToString());
                dictTmp.Add("sPCBranch", drUser["sPCBranch"].ToString());


                string sStartDate = "";
                string sEndDate = "";

                try {
                    // Both dates are parsed inside one try. A failure on the start date leaves
                    // both empty. A failure on the end date keeps the formatted start date. The
                    // exception is discarded and the keys are still added. A DBNull column gives
                    // "" from ToString, which Convert.ToDateTime rejects, so an empty column also
                    // yields "".
                    sStartDate = Convert.ToDateTime(drUser["sStartDate"].ToString()).ToString("yyyy-MM-dd");
                    sEndDate = Convert.ToDateTime(drUser["sEndDate"].ToString()).ToString("yyyy-MM-dd");
                } catch (Exception ex) { }
                

                dictTmp.Add("sStartDate", sStartDate);
                dictTmp.Add("sEndDate", sEndDate);
            }

            // Bookmarks are replaced once, after the date keys have been added.
            aspWDApp.ReplaceBookmark(dictTmp);//替换里面的书签


            //2.3头像处理
            string sUserPic = "";

            if (ent.sSPic.IndexOf("http://") >= 0)
            {
                sUserPic = webURL + ent.sSPic;
            }
            else
            {
                sUserPic = Server.MapPath(ent.sSPic);


                if (!File.Exists(sUserPic))
                {
                    sUserPic = Server.MapPath("/Attachment/logo_cylelor.png");
                }
            }

            //二维码处理
            string webURL_result = webURL;

            // The code text passes sUserID as the sSTNumber query value.
            string codeText = webURL_result + "/ueditframe/score_det.aspx?sSTNumber=" + ent.sUserID;

            //3、通过datatable传值，二维表格
            string[] fildStr = new string[] { "code1" };
            object[] valueStr = new object[] { codeText };
            // Only the code field is merged for this template.
            aspWDApp.ReplaceFieldMerging(fildStr, valueStr);

            //5、保存文件
            aspWDApp.bSaveIsDir = bSaveIsDir;

            if (bSaveIsDir)
            {
            }
            else
            {
                // Saved only when bSaveIsDir is false: school "S", name "N", id "7" and "doc" give
                // "S_N_7_学员卡.doc".
                aspWDApp.SaveAs(sSchoolName+"_" + ent.sUserName + "_" + ent.sUserID + "_学员卡." + fileType);
            }
        }

        /// <summary>
        /// Workflow export: flattens the workflow entity, adds the student row and a summary built
        /// from the workflow state, and saves under a name that includes the workflow type.
        /// </summary>
        public void ExportWordWorkFlow(ref TB_WorkFlowGeneralOne ent, bool bSaveIsDir, string fileType, string webURL)
        {
            // A workflow service created per call supplies the student row, the workflow row and
            // the professional lookup used in the summary.
            Us.BLL.Extend.workflow.TB_WorkFlowGeneralOneService _TB_ExtStudentRegistrationService = new Us.BLL.Extend.workflow.TB_WorkFlowGeneralOneService();

            //1、读取word文档, 指定word文档模板
            string Tempfile = HttpContext.Current.Server.MapPath("upload/WordTempFiles/WorkFlow/workflow-get.doc");

            AsposeWordApp aspWDApp = new AsposeWordApp(Tempfile);

            WordAppSet aspWDSet = new WordAppSet();//设置类实例化
            WordAppTable aspWDTable = new WordAppTable();//设置类实例化

            string strPath = "";//数据库返回的文件路径

            //2、通过dictionary传值，普通字段
            ent.dCreateDate = Convert.ToDateTime(ent.dCreateDate).ToString("D");
            // The update date copies the formatted create date before flattening, and the caller's
            // entity keeps both values.
            ent.dUpdateDate = ent.dCreateDate;

            Dictionary<string, string> dictTmp = new Dictionary<string, string>();
            dictTmp = EntityToDictionary(ent);

            //2.2 关联student表数据读取
            string sPicUrl = "";
            // The first student row supplies twelve keys. sFamilyProvince reuses the sFamilyAdd
            // column, and the dates are stored as raw text.
            DataTable dt = _TB_ExtStudentRegistrationService.GetStudentByUserID(ent.sUserID);
            if (dt.Rows.Count > 0)
            {
                DataRow drUser = dt.Rows[0];

                dictTmp.Add("sSchoolName", getConfig().sSchoolName);
                dictTmp.Add("sStudentCard", drUser["sStudentCard"].ToString());
                dictTmp.Add("sUserName", drUser["sUserName"].ToString());
                dictTmp.Add("sFamilyAdd", drUser["sFamilyAdd"].ToString());
                dictTmp.Add("sCreateDate", drUser["sCreateDate"].ToString());
                dictTmp.Add("sStuATTID", drUser["sStuATTID"].ToString());
                dictTmp.Add("sBankName", drUser["sBankName"].ToString());
                dictTmp.Add("sPCAccounts", drUser["sPCAccounts"].ToString());
                dictTmp.Add("sPCBranch", drUser["sPCBranch"].ToString());
                dictTmp.Add("sFamilyProvince", drUser["sFamilyAdd"].ToString());
                dictTmp.Add("sStartDate", drUser["sStartDate"].ToString());
                dictTmp.Add("sEndDate", drUser["sEndDate"].ToString());
            }

           
            //流程步骤
            string sType = "";
            // The workflow row is read by iID. When it is missing, sType stays empty and shows as
            // an empty segment in the saved file name, and neither the type nor the summary keys
            // are added.
            DataTable dtLC = _TB_ExtStudentRegistrationService.GetWorkFlowInfoByID(ent.iID);
            if (dtLC.Rows.Count > 0)
            {
                DataRow drLC = dtLC.Rows[0];
                sType = drLC["sType"].ToString();

                dictTmp.Add("sBLCRESULT", sType);
                dictTmp.Add("sType", sType);

                //处理审批信息摘要内容
                int iNodeType = 4;
                // iNodeType starts at 4 and the state text picks the summary form: "2" gives 1;
                // "4", "6", "10", "11" or "12" give 2; "16" gives 3; anything else keeps 4. The
                // ifs are separate, but their value sets do not overlap, so at most one of them
                // applies.
                string tempATTSTATE = drLC["sATTSTATE"].ToString();
                if (tempATTSTATE == "2")
                    iNodeType = 1;

                if (tempATTSTATE == "4" || tempATTSTATE == "6" || tempATTSTATE == "11" || tempATTSTATE == "10" || tempATTSTATE=="12")
                    iNodeType = 2;

                if (tempATTSTATE == "16")
                    iNodeType = 3;


                string sBLCSCONTENT = "";
                // Form 1 joins the approval time with sBookName as a note, form 2 uses sBookName
                // after a fixed prefix, form 3 resolves sBookName through GetSkyProfessionalByID,
                // and the default uses sBookName as it is.
                switch (iNodeType) { 
                     case 1:
                        sBLCSCONTENT = "同意你提交的:" + drLC["dApprovalTime"].ToString() + " 申请！备注：" + drLC["sBookName"].ToString();
                        break;
                    case 2:
                        sBLCSCONTENT = "同意你提交的:" + drLC["sBookName"].ToString();
                        break;
                    case 3:
                        sBLCSCONTENT = "同意你提交的:" + _TB_ExtStudentRegistrationService.GetSkyProfessionalByID(drLC["sBookName"].ToString());
                        break;
                    default:
                        sBLCSCONTENT = drLC["sBookName"].ToString() ?? "";
                        break;                
                }
                
            
                // The summary key is added only inside the workflow-row branch, before the single
                // bookmark call.
                dictTmp.Add("sBLCSCONTENT", sBLCSCONTENT);
            }
            // Bookmarks are replaced once, after both the student and the workflow keys are in
            // place.
            aspWDApp.ReplaceBookmark(dictTmp);//替换里面的书签


            //1.3头像处理
            string sUserPic = "";

            if (sPicUrl.IndexOf("http://") > 0)
            {
                sUserPic = webURL + sPicUrl;
            }
            else
            {
                sUserPic = Server.MapPath(sPicUrl);


                if (!File.Exists(sUserPic))
                {
                    sUserPic = Server.MapPath("/Attachment/logo_cylelor.png");
                }
            }

            //1.4 处理二维码
            string webURL_result = webURL;

            // The query value joins sUserID and iID with an underscore: "7" and 3 give "7_3".
            string codeText = webURL_result + "/ueditframe/workflow-det.aspx?sSTNumber=" + ent.sUserID + "_" + ent.iID;


            //3、通过datatable传值，二维表格
            string[] fildStr = new string[] {  "sBLCINFO", "sUserPic1", "code"};
            // The entity's sUserInfo goes to the field named "sBLCINFO", matched by position with
            // the picture path and the code text.
            object[] valueStr = new object[] {ent.sUserInfo, sUserPic, codeText};
            aspWDApp.ReplaceFieldMerging(fildStr, valueStr);


            //5、保存文件
            aspWDApp.bSaveIsDir = bSaveIsDir;

            if (bSaveIsDir)
            {
            }
            else
            {
                // Saved only when bSaveIsDir is false: "N", "7", type "T" and "doc" give
                // "N_7_T_流程.doc".
                aspWDApp.SaveAs(ent.sUserName + "_" + ent.sUserID +"_"+sType + "_流程." + fileType);
            }
        }

        /// <summary>
        /// Zips the files directly inside dir into zipfilename at deflate level 9. A missing dir
        /// returns without creating a file. Any exception while zipping is caught and dropped, so
        /// the caller gets no sign of failure.
        /// </summary>
        public void compressFiles(string dir, string zipfilename)
        {
            if (!Directory.Exists(dir))
                return;
            try
            {
                // GetFiles without a search option lists only the top-level files, so
                // subdirectories are not added to the archive.
                string[] iFils = Directory.GetFiles(dir);
                // File.Create overwrites an existing archive of the same name, and the using block
                // disposes the stream even when an exception leaves the loop.
                using (ZipOutputStream s = new ZipOutputStream(File.Create(zipfilename)))
                {
                    s.SetLevel(9);
                    byte[] buffer = new byte[4096];
                    foreach (string file in iFils)
                    {
                        // Each entry is named with the bare file name, so the archive is flat, and
                        // it is stamped with the current time rather than the file's own time.
                        ZipEntry entry = new ZipEntry(Path.GetFileName(file));
                        entry.DateTime = DateTime.Now;
                        s.PutNextEntry(entry);
                        using (FileStream fs = File.OpenRead(file))
                        {
                            int sourceBytes;
                            // The file is copied in 4096-byte chunks until Read returns 0; the
                            // final pass writes zero bytes, which adds nothing to the entry.
                            do
                            {
                                sourceBytes = fs.Read(buffer, 0, buffer.Length);
                                s.Write(buffer, 0, sourceBytes);
                            } while (sourceBytes > 0);
                        }
                    }
                    // Finish writes the closing archive records before the stream is closed.
                    s.Finish();
                    s.Close();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Reflects the public properties of the runtime type and stores each value's ToString
        /// under the property name minus its first character, so sUserName becomes "UserName". Keys
        /// are set through the indexer, so two names that differ only in their first character end
        /// as one key, holding the value of the property read later.
        /// </summary>
        public Dictionary<string,string> EntityToDictionary(object Entity)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            Type type = Entity.GetType();
            for (int i = 0; i < type.GetProperties().Length; i++)
            {
                PropertyInfo proInfo = type.GetProperties()[i];
                // A one-letter property name yields an empty key.
                string sTmpKey = proInfo.Name.Substring(1);
                string sTmpValue = "";
               
                // A null property value throws NullReferenceException here and ends the export, so
                // every property must hold a value when this runs.
                sTmpValue = proInfo.GetValue(Entity, null).ToString();
                dict[sTmpKey] = sTmpValue;              
            }
            return dict;
        }

        //数据库读出来，赋值到word文档，并进行保存
        public void ExportWordStudentCardGYZX(ref SkyStudent ent, bool bSaveIsDir, string fileType, string webURL, string savePath)
        {
            // Student card export for the _108 template. Besides bookmarks, it fills cells of
            // several template tables by index from three queries. It is the only export that
            // saves into savePath when bSaveIsDir is true.
            Us.BLL.Extend.extreg.TB_ExtStudentRegistrationService _TB_ExtStudentRegistrationService = new Us.BLL.Extend.extreg.TB_ExtStudentRegistrationService();

            //1、读取word文档, 指定word文档模板
            string Tempfile = HttpContext.Current.Server.MapPath("upload/xields_StudentRegistration_GZ_108.doc");

            AsposeWordApp aspWDApp = new AsposeWordApp(Tempfile);

            WordAppSet aspWDSet = new WordAppSet();//设置类实例化
            WordAppTable aspWDTable = new WordAppTable();//设置类实例化

            string strPath = "";//数据库返回的文件路径

            // The create date is rewritten as year.month.day without zero padding, before
            // flattening, and the caller's entity keeps the new text.
            ent.dCreateDate = Convert.ToDateTime(ent.dCreateDate).ToString("yyyy.M.d");

            // Eight sSStudentAdd properties are rewritten as yyyy-MM-dd before flattening; values
            // that are empty or do not parse stay as they were.
            ent.sSStudentAdd1 = UsDateToStringyyyydotMM(ent.sSStudentAdd1);
            ent.sSStudentAdd2 = UsDateToStringyyyydotMM(ent.sSStudentAdd2);
            ent.sSStudentAdd4 = UsDateToStringyyyydotMM(ent.sSStudentAdd4);
            ent.sSStudentAdd5 = UsDateToStringyyyydotMM(ent.sSStudentAdd5);
            ent.sSStudentAdd7 = UsDateToStringyyyydotMM(ent.sSStudentAdd7);
            ent.sSStudentAdd8 = UsDateToStringyyyydotMM(ent.sSStudentAdd8);
            ent.sSStudentAdd10 = UsDateToStringyyyydotMM(ent.sSStudentAdd10);
            ent.sSStudentAdd11 = UsDateToStringyyyydotMM(ent.sSStudentAdd11);

            //2、通过dictionary传值，普通字段
            Dictionary<string, string> dictTmp = new Dictionary<string, string>();
            dictTmp = EntityToDictionary(ent);
            // The school name is read once and used both for bookmarks and for both forms of the
            // saved file name.
            string sSchoolName = getConfig().sSchoolName;

            // These three values stay empty unless a student row is found; sSRegEnd also becomes
            // part of the file name when saving into savePath.
            string sSRegDate = "";
            string sSRegStart = "";
            string sSRegEnd = "";

            //2.2 关联student表数据读取
            DataTable dt = _TB_ExtStudentRegistrationService.GetStudentDetailByIDGY(ent.sUserID);
            // Only the first detail row is used, and all of the keys below are added only inside
            // this branch.
            if (dt.Rows.Count > 0)
            {
                DataRow drUser = dt.Rows[0];
                dictTmp.Add("sSchoolName", sSchoolName);
                dictTmp.Add("sSSchoolIdentification", sSchoolName);
                dictTmp.Add("sStudentCard", drUser["sStudentCard"].ToString());
                sSRegDate = drUser["sSRegDate"].ToString();
                sSRegStart = drUser["sSRegStart"].ToString();
                sSRegEnd = drUser["sSRegEnd"].ToString();

                dictTmp.Add("sSRegDate", sSRegDate);
                dictTmp.Add("sSRegStart", sSRegStart);
                dictTmp.Add("sSRegEnd", sSRegEnd);
                dictTmp.Add("sSRegDate1", sSRegDate);
                dictTmp.Add("sFamilyProvince", sSRegStart);
                dictTmp.Add("sSRegEnd1", sSRegEnd);
                dictTmp.Add("sUserName", ent.sUserName);
                dictTmp.Add("sSBJ7", ent.sSBJ7);
                dictTmp.Add("sSStuHJ", ent.sUserID);
                dictTmp.Add("sFamilyAdd", drUser["sFamilyAdd"].ToString());
                dictTmp.Add("sStuATTID", drUser["sStuATTID"].ToString());
                dictTmp.Add("sBankName", drUser["sBankName"].ToString());
                dictTmp.Add("sPCAccounts", drUser["sPCAccounts"].ToString());
                dictTmp.Add("sPCBranch", drUser["sPCBranch"].ToString());
                dictTmp.Add("sSBRZYY", drUser["sSBRZYY"].ToString());

                string sStartDate = "";
                string sEndDate = "";

                try
                {
                    // Each date is formatted in the long date pattern only when non-empty. Both
                    // sit in one try, so a parse failure on the start date skips the end date, and
                    // both keys are still added.
                    if (!string.IsNullOrEmpty(drUser["sStartDate"].ToString()))
                    {
                        sStartDate = Convert.ToDateTime(drUser["sStartDate"].ToString()).ToString("D");
                    }
                    if (!string.IsNullOrEmpty(drUser["sEndDate"].ToString()))
                    {
                        sEndDate = Convert.ToDateTime(drUser["sEndDate"].ToString()).ToString("D");
                    }

                }
                catch (Exception ex) { }

                dictTmp.Add("sStartDate", sStartDate);
                dictTmp.Add("sEndDate", sEndDate);
            }

            //实习记录-列表
            //2.st 实习记录表-部分工厂实训数据单独做个表
            sSQL = @"select CONVERT(nvarchar(10),dCreateDate,20) dCreateDate1, sCUName from dbo.SkyApproval where type = '实习申请' and sUserID = '" + UsSqlValue(ent.sSDNote) + "' and (sATTSTATE IN ('2', '4', '6', '8', '11', '16')) and ifnull(iDelTage,0) = 0 order by dCreateDate ";
            // The query above lists '实习申请' approvals for the user id held in ent.sSDNote, in the
            // listed states and not flagged deleted, oldest first. dCreateDate1 keeps the first 10
            // characters of style 20 text, the date part, and sCUName is used further down to
            // match approval iIDs.
            DataTable dt_CreateDate1 = new DataTable();
            _TB_ExtStudentRegistrationService.res.ExecuteSQL(sSQL, ref dt_CreateDate1);
            for (int i = 0; i < dt_CreateDate1.Rows.Count; i++)
            {
                DataRow dr_datatable = dt_CreateDate1.Rows[i];
                // Keys are numbered from 1, so two rows give dCreateDate1_1 and dCreateDate1_2,
                // each in the long date pattern. They are added before the single bookmark call at
                // the end.
                dictTmp.Add("dCreateDate1_" + (i + 1).ToString(), Convert.ToDateTime(dr_datatable["dCreateDate1"].ToString()).ToString("D"));
            }
            //2.end 实习记录表-部分工厂实训数据单独做个表

            sSQL = @"
select C.iID,
       C.sCUID,
       C.sCUName,
       C.sCUClassify,
       C.sSzQy,
       C.sZwLb,
       C.sZwGw,
       CONVERT(nvarchar(20),C.dCreateDate,102) 'dCreateDate' ,
       C.sCUFactory,
       C.iQHDate,
       C.iZZDate,
       C.sUserID,
       C.sUserName,
       C.sType,
       C.sATTSTATE,
       ISNULL(A.dApprovalTime2,'') dApprovalTime2,
       D.sStudentCard,
       C.sSDNote
 from dbo.SkyApproval as C
left join
	(select iID,MIN(dCreateDate) dApprovalTime2 from dbo.SkyApproval where type = '实习申请' and sUserID = '"+ UsSqlValue(ent.sUserID) + @"' and sATTSTATE = '4' and ifnull(iDelTage,0) = 0 group by sUserID,iID) as A
	on C.iID = A.iID
left join 
	(select sUserID,sStudentCard from StudentProfile where sUserID = '" + UsSqlValue(ent.sUserID) + @"') as D 
	on C.sUserID = D.sUserID
where C.sUserID = '" + UsSqlValue(ent.sUserID) + @"' and (C.sATTSTATE IN ('2', '4', '6', '8', '11', '16')) and ifnull(C.iDelTage,0) = 0 
order by C.dCreateDate ";

            // The query above returns every approval of ent.sUserID in the listed states. It is
            // joined with the earliest state-'4' creation per iID as dApprovalTime2 and with the
            // student card, and dCreateDate is returned as style 102 text.
            DataTable dt_post = new DataTable();
            _TB_ExtStudentRegistrationService.res.ExecuteSQL(sSQL, ref dt_post);
            int iType_2 = 6;
            // The length that date cells are cut to depends on fileType: ".doc" or ".docx" contain
            // ".doc" and give 6; any other type, such as "pdf", gives 20.
            if (fileType.IndexOf(".doc") < 0)
            {
                iType_2 = 20;
            }
            // Each listed application fills one template table. Position i picks the table through
            // UsGetTableNumber, so the first six positions go to tables 5, 9, 6, 10, 7 and 11, and
            // any later position to table 0.
            for (int i = 0; i < dt_CreateDate1.Rows.Count; i++)
            {
                DataRow dr_datatable = dt_CreateDate1.Rows[i];
                int iType = UsGetTableNumber(i);
                string sItemName = dr_datatable["sCUName"].ToString();

                //填第一个表格的内容
                Aspose.Words.Tables.Table aspDataTable = aspWDApp.GetDataTable(iType);

                // The filter puts sCUName into the expression unquoted, so it must be text the
                // DataTable expression parser reads as a value; "12" gives "iID = 12 ".
                DataRow[] drApproval = dt_post.Select("iID = " + sItemName + " ");
                for (int j = 0; j < drApproval.Length; j++)
                {
                    // The loop stops once j passes 10, so at most 11 approvals are written per
                    // table, into rows 2 through 12; the template table needs those rows for the
                    // Rows indexer to succeed.
                    if (j > 10)
                    {
                        break;
                    }
                    int iRowIndex = j + 2;
                    DataRow dr_child = drApproval[j];
                    // Cell 0 gets the approval time cut to iType_2 characters, and cell 1 the
                    // handler.
                    aspWDApp.UsSetDataTableRow(aspDataTable.Rows[iRowIndex].Cells[0], UsGetLength(dr_child["dApprovalTime"].ToString(), iType_2));
                    aspWDApp.UsSetDataTableRow(aspDataTable.Rows[iRowIndex].Cells[1], dr_child["sHandler"].ToString());

                    string sATTSTATE = dr_child["sATTSTATE"].ToString();
                    string sReturn = dr_child["sReturn"].ToString();
                    // State "1" writes the meter text to cell 2 and, when sReturn is "1", the
                    // result description to cell 4. Every other state uses cells 3 and 5 in the
                    // same way.
                    if (sATTSTATE == "1")
                    {
                        aspWDApp.UsSetDataTableRow(aspDataTable.Rows[iRowIndex].Cells[2], dr_child["sWaterMeter"].ToString());
                        if (sReturn == "1")
                        {
                            aspWDApp.UsSetDataTableRow(aspDataTable.Rows[iRowIndex].Cells[4], dr_child["sHandleResultDesc"].ToString());
                        }
                    }
                    else
                    {
                        aspWDApp.UsSetDataTableRow(aspDataTable.Rows[iRowIndex].Cells[3], dr_child["sWaterMeter"].ToString());
                        if (sReturn == "1")
                        {
                            aspWDApp.UsSetDataTableRow(aspDataTable.Rows[iRowIndex].Cells[5], dr_child["sHandleResultDesc"].ToString());
                        }
                    }
                }
            }
            //求职记录
            for (int i = 1; i <= 3; i++)
            {
                Aspose.Words.Tables.Table aspDataTable = aspWDApp.GetDataTable(3);
                DataRow[] drApproval = dt_post.Select("iID = " + i.ToString() + " ");
                for (int j = 0; j < drApproval.Length; j++)
                {
                    if (j > 10)
                    {
                        break;
                    }
                    int iRowIndex = j + 8;
                    DataRow dr_child = drApproval[j];

                    string sHandleDate = UsGetLength(dr_child["dApprovalTime"].ToString(), iType_2);

                    string sReturn = dr_child["sReturn"].ToString();

                    string sResult = dr_child["sWaterMeter"].ToString();

                    // The result cell shows sWaterMeter unless sReturn is "1", in which case it
                    // shows sHandleResultDesc.
                    if (sReturn == "1")
                    {
                        sResult = dr_child["sHandleResultDesc"].ToString();
                    }
                    aspWDApp.UsSetDataTableRow(aspDataTable.Rows[iRowIndex].Cells[2 * (i - 1)], sHandleDate);
                    aspWDApp.UsSetDataTableRow(aspDataTable.Rows[iRowIndex].Cells[2 * (i - 1) + 1], sResult);                   
                }
            }

            // 对外改造签写记录
            sSQL = @"select *,
							case when sATTSTATE = '1' and sReturn = 0 then d1
							     when sATTSTATE = '1' and sReturn = 1 then d2
                                 when sATTSTATE <> '1' and sReturn = 0 then d3
                                 when sATTSTATE <> '1' and sReturn = 1 then d4
                            end as hou
                from
                    (select sUserID,iID as sName,dApprovalTime,sATTSTATE,sReturn,sHandler,sWaterMeter,dHandleDate,sHandleDesc,sHandleResultDesc,
                    substring(convert(varchar(20),dApprovalTime,120),1,16) as  d1,
                    substring(convert(varchar(20),dApprovalTime,120),1,16) as d2,
                    substring(convert(varchar(20),dApprovalTime,120),1,16) as d3,
                    substring(convert(varchar(20),dApprovalTime,120),1,16) as d4
                    from SkyApproval where (sType='实训记录'or sType='技能考核' ) and sUserID ='"+UsSqlValue(ent.sUserID)+@"' and (sATTSTATE IN (1, 4, 8, 11)) and ifnull(iDelTage, 0) = 0 ) AA
                    order by dApprovalTime";

            // The query above takes training and assessment approvals of the user in states 1, 4,
            // 8 and 11, with iID aliased to sName. hou picks one of d1 to d4 by state and sReturn.
            // All four hold the first 16 characters of style 120 text, date plus hours and
            // minutes, so hou has that text when sReturn is 0 or 1 and is NULL otherwise.
            DataTable dt1 = new DataTable();
            _TB_ExtStudentRegistrationService.res.ExecuteSQL(sSQL, ref dt1);

            // Table 2 gets one column per listed application, starting at column 4 for the first.
            Aspose.Words.Tables.Table aspDataTable1 = aspWDApp.GetDataTable(2);
            for (int i = 0; i < dt_CreateDate1.Rows.Count; i++)
            {
                DataRow dr_datatable = dt_CreateDate1.Rows[i];
                string sItemName = dr_datatable["sCUName"].ToString();
                //填第一个表格的内容

                int iRowIndex = i + 4;
                // sName holds the approval iID, so the quoted sCUName text is compared with that
                // id.
                DataRow[] drApproval = dt1.Select("sName = '" + sItemName + "'");
                for (int j = 0; j < drApproval.Length; j++)
                {
                    DataRow dr_child = drApproval[j];
                    // The state picks the row: UsGetRowQK plus 18. "8" gives 3, so row 21; state
                    // "11" gives -1 and is skipped.
                    int iType = UsGetRowQK(dr_child["sATTSTATE"].ToString());
                    if (iType == -1)
                        continue;

                    iType = iType + 18;
                    aspWDApp.UsSetDataTableRow(aspDataTable1.Rows[iType].Cells[iRowIndex], dr_child["hou"].ToString());
                }
            }

            // Bookmarks are replaced only after the table cells are filled, and the dictionary now
            // includes the numbered dCreateDate1 keys.
            aspWDApp.ReplaceBookmark(dictTmp);//替换里面的书签

            //2.4 处理二维码
            string webURL_result = webURL;

            // The code text passes sUserID to the index page under webURL.
            string codeText = webURL_result + "/ueditframe/index.aspx?sUserID=" + ent.sUserID;
            string sUserPic = "";


            if (ent.sSPic.IndexOf("http://") >= 0)
            {
                sUserPic = webURL + ent.sSPic;
            }
            else
            {
                sUserPic = Server.MapPath(ent.sSPic);

                if (!File.Exists(sUserPic))
                {
                    sUserPic = Server.MapPath("/Attachment/logo_cylelor.png");
                }
            }

            //3、通过datatable传值，二维表格
            string[] fildStr = new string[] { "sUserPic1", "code1" };
            object[] valueStr = new object[] { sUserPic, codeText };
            // Two fields are paired by position: the picture path and the code text.
            aspWDApp.ReplaceFieldMerging(fildStr, valueStr);

            //5、保存文件
            aspWDApp.bSaveIsDir = bSaveIsDir;

            // With bSaveIsDir true the file goes under savePath and the name includes sSRegEnd.
            // savePath "out", school "S", sSRegEnd "E", id "7", name "N" and fileType ".doc" give
            // "out/S_E_7_N.10.doc". The other branch would give "S_7_N.10.doc".
            if (bSaveIsDir)
            {
                aspWDApp.SaveAs(savePath + "/"+ sSchoolName + "_" + sSRegEnd + "_" + ent.sUserID + "_" + ent.sUserName + ".10" + fileType);
            }
            else
            {
                aspWDApp.SaveAs(sSchoolName + "_" + ent.sUserID + "_" + ent.sUserName + ".10" + fileType);
            }
        }


        /// <summary>
        /// Maps a state code to a row offset: "1" gives 0, "4" gives 1, "6" gives 2, "8" gives 3
        /// and "12" gives 4. Any other text, null included, gives -1, which the caller skips.
        /// </summary>
        public int UsGetRowQK(string ATTSTATE) { 
            int iResult=0;
            switch(ATTSTATE){
                case "1":
                iResult=0;
                break;
                case "4":
                iResult=1;
                break;
                case "6":
                iResult=2;
                break;
                case "8":
                iResult=3;
                break;
                case "12":
                iResult=4;
                break;
                default:
                iResult=-1;
                break;
                 
            }

            return iResult;
        }


        /// <summary>
        /// Rewrites a date that Convert.ToDateTime can parse as yyyy-MM-dd. Null, empty or
        /// unparsable text is returned unchanged, and the parse exception is discarded.
        /// </summary>
        public string UsDateToStringyyyydotMM(string sDate)
        {
            if (!string.IsNullOrEmpty(sDate))
            {
                try
                {
                    sDate = Convert.ToDateTime(sDate).ToString("yyyy-MM-dd");
                }
                catch (Exception ex) { }
            }

            return sDate;
        }

        /// <summary>
        /// Keeps the first iCount characters of a longer string and returns a shorter or equal one
        /// unchanged; a 19-character string with iCount 6 keeps 6. str must not be null, and iCount
        /// must not be negative, or Substring throws.
        /// </summary>
        public string UsGetLength(string str, int iCount)
        {
            if (str.Length > iCount) {
                str = str.Substring(0, iCount);            
            }
            return str;
        }

        /// <summary>
        /// Maps a position to a table number: 0 gives 5, 1 gives 9, 2 gives 6, 3 gives 10, 4 gives
        /// 7 and 5 gives 11. Any other position, negative ones included, gives 0.
        /// </summary>
        public int UsGetTableNumber(int i) { 
            int jTable=0;
            switch(i)
            {
                case 0:
                    jTable=5;
                    break;
                case 1:
                    jTable=9;
                    break;
                case 2:
                    jTable=6;
                    break;
                case 3:
                    jTable=10;
                    break;
                case 4:
                    jTable=7;
                    break;
                case 5:
                    jTable=11;
                    break;
                default:
                    break;
            }
            return jTable;
        
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal: a'b becomes
        /// a''b. Null and empty input come back as they were.
        /// </summary>
        private string UsSqlValue(string sValue)
        {
            if (string.IsNullOrEmpty(sValue))
            {
                return sValue;
            }
            return sValue.Replace("'", "''");
        }
    }
}
