/*
 * Provides a base for extension pages on top of UserBasePage: dropdown fillers backed by
 * business-layer lists with a "--请选择--" first item, string, date and IP helpers, helpers that
 * disable form controls, alert and raw-output helpers, and Excel export. Export depends on a list
 * SQL kept in ViewState under strCurrViewName. UsPageDefaultExcel locates that SQL when it is
 * missing. UsExcelALL2013 or UsExcelDataTable2016 then run it into a DataTable and hand it to
 * UsExcel. Several members only forward to base members or res.
 */
using System;
using System.Data;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.FrameWork;
using Us.Entity;

namespace LanviRen.Extend
{
    /// <summary>
    /// 网站 页面 基类（第三版）：下拉框初始化、字符串与日期工具、学校配置、Excel 导出等公用方法
    /// （页面默认信息、列表、表单与实体、提示、日志在 UserBasePage / WebBasePage）。
    /// </summary>
    public class BasePageV3 : UserBasePage
    {
        #region 变量定义
        /// <summary>
        /// 数据库操作（同 res）
        /// </summary>
        public DbTools EntityMapper
        {
            // Returns the inherited res object itself, not a new instance.
            get { return res; }
        }
        /// <summary>
        /// 下拉框默认（请选择）项的文字
        /// </summary>
        public string sHTMLSelect = "--请选择--";

        /// <summary>
        /// ViewState 键：列表查询语句
        /// </summary>
        public string VSkyOrder = "VSkyOrder";

        /// <summary>
        /// ViewState 键：当前记录编号
        /// </summary>
        public string VSkyKey = "VSkyKey";
        #endregion

        #region 列表
        /// <summary>
        /// 批量删除列表中选中的记录并提示删除结果（bShowMessage：提示结果，基类删除后都会提示）
        /// </summary>
        public void UsDeleteList(FuncID funcID, string sTName, string sLogInfo, Repeater rptList, bool bShowMessage)
        {
            // bShowMessage is not passed on, so messaging is whatever the four-argument base
            // overload does.
            UsDeleteList(funcID, sTName, sLogInfo, rptList);
        }
        #endregion

        #region 配置
        /// <summary>
        /// 读取系统配置（AppConfig）
        /// </summary>
        public void InitAppConfigData()
        {
            TB_SysConfig m_Config = AppConfig;
        }

        /// <summary>
        /// 学校配置
        /// </summary>
        public S_DorteVexConfig SkyGetSoftConfig()
        {
            // Loads school config record "1" on every call, with no caching, unlike SkyConfig in
            // NewBasicWeb.
            Us.BLL.clsPublic.WebSoftConfig m_BLL = new Us.BLL.clsPublic.WebSoftConfig();
            return m_BLL.BasicGetSoftConfigByID("1");
        }

        /// <summary>
        /// 资源文件中的字符串（资源文件没有随程序提供）
        /// </summary>
        public string GetResourceStr(string sKey)
        {
            // Every call throws NotSupportedException with the requested key in its message.
            throw new NotSupportedException("资源字符串不可用（资源文件未随程序提供）：" + sKey);
        }
        #endregion

        #region 字符串工具
        /// <summary>
        /// DBNull/null 转为去空格的字符串
        /// </summary>
        public string UsToolsIsDBNull(object o)
        {
            return res.UsToolsIsDBNull(o);
        }

        /// <summary>
        /// 截取指定长度
        /// </summary>
        public string UsToolsStringLengthTitle(string sName, int iLength)
        {
            // Plain truncation: "abcdef" with 4 gives "abcd", while null and shorter strings come
            // back unchanged. A negative iLength makes Substring throw.
            if (sName != null && sName.Length > iLength)
            {
                sName = sName.Substring(0, iLength);
            }
            return sName;
        }

        /// <summary>
        /// 截取指定长度（不带标题提示）
        /// </summary>
        public string UsToolsCutLengthNoTitle(object oName, int iLength)
        {
            // Null and DBNull are first turned into a string through res, so raw database values
            // can be passed in.
            return UsToolsStringLengthTitle(UsToolsIsDBNull(oName), iLength);
        }

        /// <summary>
        /// 当前时间字符串 yyyyMMddHHmmss
        /// </summary>
        public string UsToolsGetNowString()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmss");
        }

        /// <summary>
        /// 日期格式化为 yyyy-MM-dd，不是日期时原样返回
        /// </summary>
        public string UsToolsGetDateFormat(string sDate)
        {
            DateTime d;
            // Parses with the current culture and keeps only the date part. Unparseable input,
            // including empty and null, is returned unchanged.
            if (DateTime.TryParse(sDate, out d))
            {
                return d.ToString("yyyy-MM-dd");
            }
            return sDate;
        }

        /// <summary>
        /// 日期格式化为 yyyy-MM-dd
        /// </summary>
        public string UsToolsDateFormatyyMMdd(string sDate)
        {
            return UsToolsGetDateFormat(sDate);
        }

        /// <summary>
        /// 客户端 IP
        /// </summary>
        public string UserToolsIP()
        {
            // A forwarded-for header wins, and only its first entry is used, so "a, b" gives "a".
            // Without it the direct peer address is returned, which may be null.
            string sIP = Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (!string.IsNullOrEmpty(sIP))
            {
                return sIP.Split(',')[0].Trim();
            }
            return Request.UserHostAddress;
        }
        #endregion

        #region 下拉框
        /// <summary>
        /// 院系的专业
        /// </summary>
        public void UsToolsInitProfessional(DropDownList drp, string sDID)
        {
            Us.BLL.clsPublic.WebProfessional m_BLL = new Us.BLL.clsPublic.WebProfessional();
            // These fillers pass sHTMLSelect so the base binder adds the select item. Its value is
            // decided by UsToolsDropDownListInit.
            UsToolsDropDownListInit(drp, m_BLL.BasicGetProfessionalByDID(sDID), sHTMLSelect);
        }

        /// <summary>
        /// 专业的班级
        /// </summary>
        public void UsToolsInitClass(DropDownList drp, string sPID)
        {
            Us.BLL.clsPublic.WebClass m_BLL = new Us.BLL.clsPublic.WebClass();
            UsToolsDropDownListInit(drp, m_BLL.BasicGetClassByPID(sPID), sHTMLSelect);
        }

        /// <summary>
        /// 院系的班级
        /// </summary>
        public void UsToolsInitClassByDept(DropDownList drp, string sDID)
        {
            Us.BLL.clsPublic.WebClass m_BLL = new Us.BLL.clsPublic.WebClass();
            UsToolsDropDownListInit(drp, m_BLL.BasicGetClassByDID(sDID), sHTMLSelect);
        }

        /// <summary>
        /// 院系的老师
        /// </summary>
        public void UsToolsInitTeacher(DropDownList drp, string sDID)
        {
            Us.BLL.clsStudent.WebTeacher m_BLL = new Us.BLL.clsStudent.WebTeacher();
            UsToolsDropDownListInit(drp, m_BLL.BasicGetTeacherByDepartmentID(sDID), sHTMLSelect);
        }

        /// <summary>
        /// 学期，第一项为请选择
        /// </summary>
        public void UsToolsInitTermInfoSelect(DropDownList drp)
        {
            UsToolsInitTermInfo(drp);
            // Here the select item is inserted by hand with an empty value after the base term
            // list is filled.
            drp.Items.Insert(0, new ListItem(sHTMLSelect, ""));
        }
        #endregion

        #region 表单与实体
        /// <summary>
        /// 实体属性值显示到表单控件，对应的输入框、下拉框、选择框设为不可编辑
        /// </summary>
        public void EntityToFormFalse(Control container, object entity)
        {
            // Fills controls first, then disables each control whose ID is txt, drp, rad or chk
            // plus the property name without its first letter. For example, property sName
            // disables txtName.
            EntityToForm(container, entity);
            foreach (PropertyInfo p in entity.GetType().GetProperties())
            {
                foreach (string sPrefix in new string[] { "txt", "drp", "rad", "chk" })
                {
                    // FindControl searches only the container's naming scope, and a match that is
                    // not a WebControl is ignored.
                    WebControl c = container.FindControl(sPrefix + p.Name.Substring(1)) as WebControl;
                    if (c != null)
                    {
                        c.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// 数据行转实体：同名字段赋给同名属性
        /// </summary>
        public object DataRowToEntity(DataRow dr, object entity)
        {
            return res.DataRowToEntity(dr, entity);
        }

        /// <summary>
        /// 输入框、下拉框设为不可用（只看）
        /// </summary>
        public void UsToolsSetTxtDrpEnable(ControlCollection controls)
        {
            // Recurses into every child collection, so TextBox and DropDownList controls at any
            // depth are disabled.
            foreach (Control c in controls)
            {
                if (c is TextBox) { ((TextBox)c).Enabled = false; }
                if (c is DropDownList) { ((DropDownList)c).Enabled = false; }
                UsToolsSetTxtDrpEnable(c.Controls);
            }
        }
        #endregion

        #region 提示信息、输出
        /// <summary>
        /// 弹出提示后执行脚本 sScript（iType 为结果代码）
        /// </summary>
        public void UsToolMessageArtAlert(string sMessage, int iType, string sScript)
        {
            // The message is escaped, but sScript is appended raw and runs as given. The fixed key
            // registers only one such alert per request.
            ClientScript.RegisterStartupScript(GetType(), "UsToolMessageArtAlert", "alert('" + HttpUtility.JavaScriptStringEncode(UsToolMessageText(sMessage)) + "');" + sScript, true);
        }

        /// <summary>
        /// 弹出提示，urlType 为提示后的去向（Hold：停留在当前页）
        /// </summary>
        public void UsToolMessageArtAlert(string sMessage, UsURLType urlType)
        {
            UsToolMessage(sMessage);
        }

        /// <summary>
        /// 输出文字并结束（Ajax 应答）
        /// </summary>
        public void WriteInfo(string sInfo)
        {
            // Clearing first makes the response carry only sInfo, and ending it stops the page
            // from rendering.
            Response.Clear();
            Response.Write(sInfo);
            Response.End();
        }
        #endregion

        #region 操作日志
        /// <summary>
        /// 写操作日志
        /// </summary>
        public void Log(FuncID funcID, string sInfo)
        {
            Log(funcID, sInfo, null);
        }
        #endregion

        #region Excel 导出
        /// <summary>
        /// 导出准备：列表 SQL 还没放在 ViewState["strCurrViewName"] 时，取 ViewState 中保存的列表 SQL；
        /// 没有标题时用字段名作标题
        /// </summary>
        public void UsPageDefaultExcel(ref PageDefault p)
        {
            // When no SQL is stored under strCurrViewName, takes the first ViewState string that
            // starts with select (ignoring case and leading spaces) and stores it there.
            if (ViewState["strCurrViewName"] == null)
            {
                foreach (string sKey in ViewState.Keys)
                {
                    string sValue = ViewState[sKey] as string;
                    if (sValue != null && sValue.TrimStart().StartsWith("select", StringComparison.OrdinalIgnoreCase))
                    {
                        ViewState["strCurrViewName"] = sValue;
                        break;
                    }
                }
            }
            // An empty title list falls back to the field list, so headers become field names.
            // Because p is passed by ref, the change reaches the caller.
            if (string.IsNullOrEmpty(p.sExcelTitle))
            {
                p.sExcelTitle = p.sExcelValue;
            }
        }

        /// <summary>
        /// 按 ViewState["strCurrViewName"] 的 SQL 导出全部记录
        /// </summary>
        public int UsExcelALL2013(string sExcelTitleKey, string sExcelValueKey)
        {
            UsExcelSet m_excel = new UsExcelSet();
            m_excel.sExcelTitleKey = sExcelTitleKey;
            m_excel.sExcelValueKey = sExcelValueKey;
            // Display name is the page's table description plus a yyyyMMddHHmmss timestamp.
            m_excel.sShowName = pDefault.sTInfo + UsToolsGetNowString();
            return UsExcelDataTable2016(m_excel);
        }

        /// <summary>
        /// 按 ViewState["strCurrViewName"] 的 SQL 导出 Excel（标题、副标题、打印设置取自 uSet）
        /// </summary>
        public int UsExcelDataTable2016(UsExcelSet uSet)
        {
            // Returns -1 without querying when no list SQL is stored. Otherwise the result is
            // UsExcel's return value.
            if (ViewState["strCurrViewName"] == null)
            {
                return -1;
            }
            DataTable dt = new DataTable();
            // Runs the stored SQL into dt, which is attached to uSet so UsExcelDataTable receives
            // data and settings together.
            UsExcelSQLTable(ViewState["strCurrViewName"].ToString(), ref dt);
            uSet.dt = dt;
            UsExcel m_SkyExcel = new UsExcel();
            return m_SkyExcel.UsExcelDataTable(ref uSet);
        }
        #endregion
    }
}
