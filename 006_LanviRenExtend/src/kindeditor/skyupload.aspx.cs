/*
 * Handles a file upload from a logged-in user and answers with a script that hands the outcome to
 * the parent window. Page_Load picks a target folder under /Extend, reads the bytes from either a
 * raw request body or the multipart field, then checks size and extension against appSettings
 * before writing the file. PathIsCreat makes the folder first, and getFileNameIsExist picks a free
 * name unless the request path marks a socialservice upload. GisMethodChgUrl and
 * GisMethodGetFileExt prepare the strings used in paths and in the reply.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

//---------------------
//附件上传类
//---------------------
namespace LanviRen.Extend.kindeditor
{
    public partial class skyupload : BasePageV3
    {
        /// <summary>
        /// 主方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreInit(EventArgs e)
        {
            // The flag is set before base.OnPreInit runs, so the base page already sees it during
            // its own pre-init.
            this.isCheckCookiesGoURL = false;//不需要检查COOKIES
            base.OnPreInit(e);
        }
        /// <summary>
        /// 主方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Charset = "gb2312";
            //1、取外部路径
            string url = Request.Params["skyuploadpath"]?? "";
            // blageUrl is judged on the raw, undecoded parameter; when true, the name-clash step
            // is skipped, so a file with the same name is replaced, because FileMode.Create
            // truncates an existing file.
            bool blageUrl = false;
            //说明是外部路径传参数进来的
            if (url.IndexOf("socialservice/")>=0 )
            {
                blageUrl = true;
            }
            string FileFormName = "skyupfile";
            string sPath = "/Extend/skyuploadtemp"; //附件存放路径

            string AllowExtStr = "gif|jpg|png|bmp|doc|docx|xls|xlsx|wps|ppt|txt|rar|zip";

            int iMaxSize = 1024 * 1024 * 2; // 2M  (KindEditor 默认值为2M)
            //  5M=5*1024*1024=5242880
            int format = 2;
            string image_CK = Request.QueryString["image_CK"];
            string fileName = "";
            string ordPath = "";   //完整目标路径
            string tarUrl = "";     //相对存放地址
            string imgUrl = "";      // 显示图片的地址
            int image_Size = 0;      //image大小
            string hdAuditState = "0";
            bool IFWriteXMLInfo = true;
            // upExtend is a comma- or bar-separated list; both separators become dots, so
            // "gif,jpg" turns into "gif.jpg", which the check below wraps in dots before searching
            // it. A missing key throws here.
            AllowExtStr = System.Configuration.ConfigurationManager.AppSettings["upExtend"].ToString().ToLower();
            AllowExtStr = AllowExtStr.Replace(",", "|");
            AllowExtStr = AllowExtStr.Replace("|", ".");
            // upImageSize is read as kilobytes: 2048 gives 2,097,152 bytes, replacing the 2M
            // default set above.
            iMaxSize = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["upImageSize"].ToString().ToLower()) * 1024;//默认为2M
            string UserID = "";
            string RoleID = "";
            UserID = this.LoginUserInfo.sUserID;
            RoleID = this.LoginUserInfo.sRoleID;


            //用户必须登录后才能使用
            if (UserID == "")//验证没有成功
            {
                // Reply strings are "*"-separated fields with a leading code: -1 here for no
                // login, and 0 for the other messages.
                imgUrl = "-1*没有登录不能使用工具";
                hdAuditState = "0";
                Response.Write("<script>parent.firetBlog(" + GisMethodChgUrl(imgUrl) + ",'" + hdAuditState + "');</script>");
                return;
            }
            //唯一要修改的地方
            url = Server.UrlDecode(url);
            // A decoded path is used as is only if it starts with /Extend/ and holds no "..";
            // anything else falls back to a per-role, per-user folder such as /Extend/3/u01.
            if (url.StartsWith("/Extend/") && url.IndexOf("..") < 0) //如果是外部路径（只能在附件目录 /Extend 下）
            {
                sPath = url;
            }
            else
            {
                sPath = "/Extend/" + RoleID + "/" + UserID;//文件存放路径
            }



            byte[] file;
            // A Content-Disposition server variable marks a raw-body upload, where the whole body
            // is the file and the name is the URL-decoded value of the first name="..." in that
            // header.
            if (Request.ServerVariables["HTTP_CONTENT_DISPOSITION"] != null)//Ajax提交
            {
                file = Request.BinaryRead(Request.TotalBytes);
                fileName = Server.UrlDecode(System.Text.RegularExpressions.Regex.Match(Request.ServerVariables["HTTP_CONTENT_DISPOSITION"], @"name=""([\s\S]+?)""").Groups[1].Value);
                //HTTP_CONTENT_DISPOSITION
                //Content-Disposition: form-data; name="skypicpathfile"; filename="IMG_2507.JPG"-----------------------------7dd1c2f4209b4
            }
            else//Form提交
            {
                HttpFileCollection uploadFiles = Request.Files;
                // Form uploads are read only from the skyupfile field.
                HttpPostedFile posted_file = uploadFiles.Get(FileFormName);
                fileName = posted_file.FileName;
                file = new byte[posted_file.ContentLength];
                System.IO.Stream stream = posted_file.InputStream;
                stream.Read(file, 0, posted_file.ContentLength);
                stream.Close();
                uploadFiles = null;
            }

            //只取文件名部分，去掉客户端带来的目录
            fileName = (fileName ?? "").Substring((fileName ?? "").LastIndexOfAny(new char[] { '/', '\\' }) + 1);

            //判断文件大小
            if (file.Length == 0)
            {
                imgUrl = "0*请选择你要上传的附件";
            }
            else
            {
                image_Size = file.Length;
                if (file.Length > iMaxSize)
                {
                    imgUrl = "0*文件大小：超过了设置的值 " + iMaxSize.ToString() + "B";
                }
                else
                {
                    // GisMethodGetFileExt lower-cases the text after the last dot: "a.TXT" gives
                    // "txt", and a name with no dot gives the whole name.
                    string fileext = GisMethodGetFileExt(fileName); //文件扩展名（不带点）
                    //检查扩展名是否在允许的范围内
                    if (("." + AllowExtStr + ".").IndexOf("." + fileext + ".") < 0)
                    {
                        imgUrl = "0*切记！上传的图片文件只能是此类型：" + AllowExtStr;
                    }
                    else
                    {
                        tarUrl = sPath + "/";    //目标路径
                        string newFileName = fileName;
                        ordPath = tarUrl + newFileName;
                        try
                        {
                            PathIsCreat(Server.MapPath(tarUrl)); //创建目录，存在则不创建
                            //重名冲突处理,不存在就不用做任何处理

                            if ( blageUrl == false)
                            {
                                ordPath = getFileNameIsExist(ordPath,fileName, fileext);
                            }
                            // Writes to the mapped physical path. Any failure in creating the
                            // folder, choosing the name or writing lands in the catch, and its
                            // message is sent back as imgUrl.
                            FileStream fs = new FileStream(Server.MapPath(ordPath), FileMode.Create, FileAccess.Write);
                            fs.Write(file, 0, file.Length);
                            fs.Flush();
                            fs.Close();
                        }
                        catch (Exception EError)
                        {
                            imgUrl = EError.Message.ToString();
                        }
                        if (image_CK == "normal")
                        {
                            ordPath = "/Extend/" + ordPath;
                        }
                        ordPath = GisMethodChgUrl(ordPath);

                        //双引号需要加上，用于JAVASCRIPT的工具报错
                        if (format == 1) { hdAuditState = "\"" + ordPath + "\""; }
                        else { hdAuditState = "0*" + ordPath + "*" + GisMethodChgUrl(fileName) + "*" + image_Size.ToString() + "*很不错！上传成功<br/><script>window.setTimeout(function () { espanel.parent.jieguo.fuzhi(\"" + ordPath + "\");}, 10);</script>"; }


                    }
                }
            }
            file = null;
            if (!IFWriteXMLInfo)
            {
                imgUrl = "-1*没有登录不能使用工具";
                hdAuditState = "0";
            }

            // The reply is a script calling firetBlog on the parent window with imgUrl and the
            // single-quoted hdAuditState; after a successful save, imgUrl stays empty.
            Response.Write("<script>parent.firetBlog(" + GisMethodChgUrl(imgUrl) + ",'" + hdAuditState + "');</script>");

        }

        /// <summary>
        /// 上传文件重名就自动改名
        /// </summary>
        public string getFileNameIsExist(string target,string slocalname,string sext)
        {
            // Spaces are dropped from the whole path, so "a b.txt" is saved as "ab.txt".
            target = target.Replace(" ", "");
            string targetname = target;
            if (targetname.IndexOf("...") > 0)//ms对应的时候,文件名长度超过了 500 相对路径 就用...替换了,这种文件的断点续传不做了
            {
                return targetname;
            }

            if (File.Exists(Server.MapPath(targetname)) == false)//不存在,就通过
            {
                return targetname;
            }

            string targetnamedd = target;//去掉后缀名 _1.txt
            // The extension is cut off without regard to case, so the counter can be placed before
            // it.
            if (target.EndsWith("." + sext, StringComparison.OrdinalIgnoreCase))
            {
                targetnamedd = target.Substring(0, target.Length - ("." + sext).Length);
            }

            // The counter is appended straight to the base: "ab.txt" tries "ab1.txt", then
            // "ab2.txt" and so on; if all 9999 exist, "ab9999.txt" is returned and the caller
            // overwrites it.
            for (int i = 1; i < 10000;i++ )
            {
                targetname = targetnamedd + i.ToString() + "." + sext;//aaa.txt -->  aaa_1.txt --> aaa_2.txt  --> aaa_3.txt
                if (File.Exists(Server.MapPath(targetname)) == false)//还不存在,正好!
                {
                    break;
                }
            }

            return targetname;
        }

        /// <summary>
        /// 替换字符串中的路径分隔符和引号
        /// </summary>
        /// <param name="Url"></param>
        /// <returns></returns>
        private string GisMethodChgUrl(string Url)
        {
            Url = Url.Replace(@"~\", "/");
            Url = Url.Replace("/", "/");
            // Double quotes are removed because the path is placed inside double-quoted strings in
            // the reply script.
            Url = Url.Replace("\"", "");
            return Url;
        }

        /// <summary>
        /// 获取文件后缀
        /// </summary>
        private string GisMethodGetFileExt(string sFileName)
        {
            // .
            if (sFileName != "")
                return sFileName.Substring(sFileName.LastIndexOf('.') + 1).ToLower();
            else
                return "";
        }

        /// <summary>
        /// 检查目录是否存在，若不存在，进行快速创建
        /// </summary>
        private void PathIsCreat(string sPath)
        {
            // Directory.CreateDirectory also makes missing parent folders, so a new role and user
            // folder appear in one call.
            if (!Directory.Exists(sPath)) Directory.CreateDirectory(sPath);
        }
    }
}
