/*
 * Serves as a base for older admin pages, layering Sky-named helpers over UserBasePage. The
 * helpers cover dropdown binding with a please-select item valued SkyGetAdmin, and copying values
 * between a model's public fields and form controls found by prefix plus field name. They also
 * cover GridView row highlighting, cell merging, deleting checked rows with an operation log, and
 * exporting a grid as HTML to an Excel download. Many methods forward straight to Us-prefixed base
 * members or res. The configuration loads once per page instance on first access, and Excel export
 * sets a flag that turns event validation off while the grid renders outside the form.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Us.Entity;
using Us.FrameWork;

namespace LanviRen.admin
{
    /// <summary>
    /// 学生、课程等旧版后台页面基类：下拉框、表单与结构体、列表删除与导出、登录用户等 Sky 公用方法
    /// （登录用户、系统配置、提示、日志等在 UserBasePage / BasePageV3）
    /// </summary>
    public class NewBasicWeb : BasePageV3
    {
        #region 页面参数
        /// <summary>
        /// 添加、编辑页地址
        /// </summary>
        public string P_Sky_Redirect = "";

        /// <summary>
        /// 操作的表名
        /// </summary>
        public string P_Sky_STName = "";

        /// <summary>
        /// 日志说明
        /// </summary>
        public string P_Sky_STInfo = "";

        /// <summary>
        /// 下拉框“请选择”项的文字（其值为 SkyGetAdmin）
        /// </summary>
        public string P_Sky_Select = "请选择...";

        /// <summary>
        /// 下拉框“请选择/全部”项的值，院系管理员为全部院系时 SkyAdminDID 也返回此值
        /// </summary>
        public string SkyGetAdmin = "0";

        /// <summary>
        /// 编辑页记录ID的参数名
        /// </summary>
        public string p_Sky_iID = "ID";

        /// <summary>
        /// 空字符串
        /// </summary>
        public string p_Sky_Empty = "";

        /// <summary>
        /// 下拉框未选择的值
        /// </summary>
        public string p_Sky_Null = "0";

        /// <summary>
        /// 配置开关“是”的值
        /// </summary>
        public string p_Sky_indexone = "1";

        /// <summary>
        /// 院系管理员不能添加学生的提示
        /// </summary>
        public string p_Sky_yx = "没有添加学生的权限！";

        /// <summary>
        /// 未选择院系、专业、班级的提示
        /// </summary>
        public string p_Sky_SelectDIDYES = "请选择院系、专业和班级！";

        /// <summary>
        /// 密码太短的提示
        /// </summary>
        public string p_Sky_PwdOverLength = "密码不能少于3位！";

        /// <summary>
        /// 密码为空的提示
        /// </summary>
        public string p_Sky_PwdNullErr = "密码不能为空！";
        #endregion

        #region 登录用户与配置
        /// <summary>
        /// Cache for SkyConfig. The _bSkyConfig flag, not a null check, marks it loaded, so even a
        /// null result from the loader is kept and not fetched again.
        /// </summary>
        S_SkyConfigXML _SkyConfig;
        bool _bSkyConfig;

        /// <summary>
        /// 当前登录用户ID
        /// </summary>
        public string Userid
        {
            // Gives an empty string both when nobody is logged in and when the user ID is null, so
            // callers can compare with "" without null checks.
            get { return LoginUserInfo == null ? "" : (LoginUserInfo.sUserID ?? ""); }
        }

        /// <summary>
        /// 初始化配置（SkyConfigXML）
        /// </summary>
        public S_SkyConfigXML SkyConfig
        {
            get
            {
                // The first access on this page instance loads config record "1". Later accesses
                // return the cached object.
                if (!_bSkyConfig)
                {
                    _SkyConfig = new Us.BLL.clsPublic.WebConfigXML().BasicGetConfigXMLByID("1");
                    _bSkyConfig = true;
                }
                return _SkyConfig;
            }
        }

        /// <summary>
        /// 院系管理员所管院系：未登录为空，管理员为全部（SkyGetAdmin），其他用户为所在部门
        /// </summary>
        public string SkyAdminDID()
        {
            // Three cases: no user gives "", an administrator gets SkyGetAdmin ("0", the same
            // value as the all item of department dropdowns), and anyone else gets their own
            // department ID or "" when it is null.
            if (LoginUserInfo == null)
            {
                return "";
            }
            if (UserIsAdministrator())
            {
                return SkyGetAdmin;
            }
            return LoginUserInfo.sDeptID ?? "";
        }

        /// <summary>
        /// 分管的班级（本系统不设分管班级，返回空字符串即不限制）
        /// </summary>
        public string getFZadminClass()
        {
            return "";
        }

        /// <summary>
        /// 必须登录，未登录转到登录页
        /// </summary>
        public void skyUserisLogin()
        {
            if (LoginUserInfo.sUserID == "")
            {
                // Passing true ends the response, so nothing after this call runs when the user ID
                // is empty.
                Response.Redirect(LOGIN_URL, true);
            }
        }

        /// <summary>
        /// 软件运行检查：必须登录，且软件须有运行授权。
        /// 本程序没有运行授权信息（没有注册码），所以检查不通过：提示并结束页面。
        /// </summary>
        public void DorteVexIsRunGo()
        {
            // The login check runs first, so an anonymous user is redirected. A logged-in user
            // always reaches UsToolMessageEnd, which ends the response.
            skyUserisLogin();
            UsToolMessageEnd("软件未授权");
        }

        /// <summary>
        /// 必须是管理员，否则提示并结束页面
        /// </summary>
        public void SkyMustAdministrator()
        {
            // UsToolMessageEnd ends the response, so code after this call runs only for
            // administrators.
            if (!UserIsAdministrator())
            {
                UsToolMessageEnd("只有管理员才能操作！");
            }
        }

        /// <summary>
        /// 读 Web.config 的 appSettings
        /// </summary>
        public string WebConfigGetAppSettings(string sKey)
        {
            return UsConfig.UsAppSettingsGet(sKey);
        }

        /// <summary>
        /// 客户端IP
        /// </summary>
        public string UserToolsIP()
        {
            // UserHostAddress can be null and is turned into an empty string. Unlike the Extend
            // base class, no forwarded-for header is consulted.
            return Request.UserHostAddress ?? "";
        }
        #endregion

        #region 页面
        /// <summary>
        /// 显示页面默认信息
        /// </summary>
        public void SkyShowDefaultInfo()
        {
            UsShowDefaultInfo();
        }

        /// <summary>
        /// 线程区域设置
        /// </summary>
        public void SkyThreading()
        {
            UsThreading();
        }

        /// <summary>
        /// 弹出提示
        /// </summary>
        public void SkyToolMessage(string sInfo)
        {
            UsToolMessage(sInfo);
        }

        /// <summary>
        /// 在浏览器状态栏显示进度信息
        /// </summary>
        public void SkyToolMessageJS(string sInfo)
        {
            // The text is JavaScript-escaped for the quoted literal. Because the script key is
            // fixed, only the first call in a request is registered.
            ClientScript.RegisterStartupScript(GetType(), "SkyToolMessageJS", "window.status='" + HttpUtility.JavaScriptStringEncode(sInfo ?? "") + "';", true);
        }

        /// <summary>
        /// 局部刷新后重新注册的页面脚本（本系统页面没有局部刷新，不需注册）
        /// </summary>
        public void SkyAjaxScript()
        {
        }

        /// <summary>
        /// 打开编辑页的客户端脚本
        /// </summary>
        public string SkyGetEdit(string sUrl, string sID)
        {
            // Appends the ID parameter with & when the URL already has a query string, otherwise
            // with ?. For example, "edit.aspx?t=1" with ID "5" gives "edit.aspx?t=1&ID=5". The ID
            // is URL-encoded and null becomes empty.
            string sHref = sUrl + (sUrl.IndexOf('?') >= 0 ? "&" : "?") + p_Sky_iID + "=" + HttpUtility.UrlEncode(sID ?? "");
            // The whole href is escaped for the single-quoted literal, and return false stops the
            // clicked element's default action.
            return "window.location.href='" + HttpUtility.JavaScriptStringEncode(sHref) + "';return false;";
        }
        #endregion

        #region 下拉框
        /// <summary>
        /// 选中值为 sValue 的项
        /// </summary>
        public void SkyInitDropDownList(ListControl drp, string sValue)
        {
            UsToolsDrpSetDefaultValue(drp, sValue);
        }

        /// <summary>
        /// 下拉框绑定：第一列为值，第二列为文字；sSelect 不为空时第一项为请选择（值为 SkyGetAdmin）
        /// </summary>
        public void SkyInitDropDownList(ListControl drp, DataTable dt, string sSelect)
        {
            // Passes an empty select text to the base binder. The please-select item, when wanted,
            // is inserted here instead, so its value is SkyGetAdmin.
            UsToolsDropDownListInit(drp, dt, "");
            if (!string.IsNullOrEmpty(sSelect))
            {
                drp.Items.Insert(0, new ListItem(sSelect, SkyGetAdmin));
            }
        }

        /// <summary>
        /// 院系，第一项为请选择（值为 SkyGetAdmin）
        /// </summary>
        public void SkyInitDepartmentInfo(ListControl drp)
        {
            UsToolsInitDepartmentInfo(drp);
            // When the base list starts with an empty-valued item, that item is rewritten to
            // SkyGetAdmin so these pages see "0" for no selection. Only the first item is checked.
            if (drp.Items.Count > 0 && drp.Items[0].Value == "")
            {
                drp.Items[0].Value = SkyGetAdmin;
            }
        }

        /// <summary>
        /// 学期
        /// </summary>
        public void SkyInitTermInfo(ListControl drp)
        {
            UsToolsInitTermInfo(drp);
        }

        /// <summary>
        /// 院系的教师
        /// </summary>
        public void SkyInitTeacherInfo(ListControl drp, string sDID)
        {
            DataTable dt = new Us.BLL.clsStudent.WebTeacher().BasicGetTeacherByDepartmentID(sDID);
            // P_Sky_Select makes the teacher list always start with the please-select item valued
            // SkyGetAdmin.
            SkyInitDropDownList(drp, dt, P_Sky_Select);
        }
        #endregion

        #region 工具
        /// <summary>
        /// SQL 危险字符过滤
        /// </summary>
        public string SkyTool_String_ReplaceBadChar(string s)
        {
            return UsToolsBadCharSQL(s);
        }

        /// <summary>
        /// 是整数时原样返回，否则返回 0
        /// </summary>
        public string SkyTool_Math_IsInt(string s)
        {
            return UsToolsMath_IsInt(s);
        }

        /// <summary>
        /// 数据库空值转为空字符串
        /// </summary>
        public string SkyTool_DBNull(object o)
        {
            return res.UsToolsIsDBNull(o);
        }

        /// <summary>
        /// 数字保留两位小数，不是数字时原样返回
        /// </summary>
        public string SkyTool_Math_SigleN2(object o)
        {
            // Null becomes an empty string, which fails the numeric parse and comes back
            // unchanged.
            return SkyTool_Math_SigleNN(o == null ? "" : o.ToString(), 2);
        }

        /// <summary>
        /// 数字保留 iDigits 位小数，不是数字时原样返回
        /// </summary>
        public string SkyTool_Math_SigleNN(string s, int iDigits)
        {
            double d;
            // Parsing uses the current thread culture, so the accepted decimal separator depends
            // on it.
            if (!double.TryParse(s, out d))
            {
                return s;
            }
            // Rounds halves away from zero and pads to the digit count. For example, "1.125" with
            // 2 gives "1.13" and "3" gives "3.00".
            return Math.Round(d, iDigits, MidpointRounding.AwayFromZero).ToString("F" + iDigits.ToString());
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        public int UsExportExcelOut(string sFilePath, string sShowName)
        {
            return new UsExcel().UsExportExcelOut(sFilePath, sShowName);
        }
        #endregion

        #region 表单与结构体
        /// <summary>
        /// 结构体字段值到表单：字段名去掉类型字母（s、i、d）后加控件前缀（txt、drp、cbl、chk、ima、sel、hid）即控件ID
        /// </summary>
        public void SkySSetForm(Control page, object model)
        {
            // Only public instance fields are read, not properties. One field may fill several
            // controls that share its name with different prefixes.
            foreach (FieldInfo f in model.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                object oValue = f.GetValue(model);
                string sValue = oValue == null ? "" : oValue.ToString();
                foreach (Control c in SkyFormControls(page, f.Name))
                {
                    if (c is TextBox)
                    {
                        ((TextBox)c).Text = sValue;
                    }
                    else if (c is CheckBoxList)
                    {
                        // Commas at both ends make each item match a whole entry. With "1,12",
                        // item "2" stays unselected while "1" and "12" are selected.
                        string sList = "," + sValue + ",";
                        foreach (ListItem item in ((CheckBoxList)c).Items)
                        {
                            item.Selected = sList.IndexOf("," + item.Value + ",") >= 0;
                        }
                    }
                    else if (c is ListControl)
                    {
                        // CheckBoxList is tested first because it is also a ListControl. Every
                        // other list control is selected by value through the base helper.
                        UsToolsDrpSetDefaultValue((ListControl)c, sValue);
                    }
                    else if (c is CheckBox)
                    {
                        ((CheckBox)c).Checked = sValue == "1" || sValue.ToLower() == "true";
                    }
                    else if (c is Image)
                    {
                        ((Image)c).ImageUrl = sValue;
                    }
                    else if (c is HtmlSelect)
                    {
                        ((HtmlSelect)c).Value = sValue;
                    }
                    else if (c is HiddenField)
                    {
                        ((HiddenField)c).Value = sValue;
                    }
                }
            }
        }

        /// <summary>
        /// 表单取值到结构体（规则同 SkySSetForm），返回取值后的结构体
        /// </summary>
        public object SkySGetForm(Control page, object model)
        {
            // The model is changed in place and also returned. If a struct was passed, only its
            // boxed copy changes, so callers must use the returned value.
            object oModel = model;
            foreach (FieldInfo f in oModel.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // Only string fields are written, since every value read below is a string and
                // SetValue would throw for other field types.
                if (f.FieldType != typeof(string))
                {
                    continue;
                }
                // Candidates come in prefix order txt, drp, cbl, chk, ima, sel, hid. The first
                // control of a handled type sets the field, so a txt control wins over a drp one.
                foreach (Control c in SkyFormControls(page, f.Name))
                {
                    if (c is TextBox)
                    {
                        f.SetValue(oModel, ((TextBox)c).Text.Trim());
                    }
                    else if (c is CheckBoxList)
                    {
                        f.SetValue(oModel, UsGetCheckBoxListChecked((CheckBoxList)c, ","));
                    }
                    else if (c is ListControl)
                    {
                        f.SetValue(oModel, ((ListControl)c).SelectedValue);
                    }
                    else if (c is CheckBox)
                    {
                        f.SetValue(oModel, ((CheckBox)c).Checked ? "1" : "0");
                    }
                    else if (c is HtmlSelect)
                    {
                        f.SetValue(oModel, ((HtmlSelect)c).Value);
                    }
                    else if (c is HiddenField)
                    {
                        f.SetValue(oModel, ((HiddenField)c).Value);
                    }
                    else
                    {
                        // An Image or other unhandled control yields no value, so the search moves
                        // on to the next candidate.
                        continue;
                    }
                    // Stops after the first successful read, keeping one value per field.
                    break;
                }
            }
            return oModel;
        }

        /// <summary>
        /// 字段对应的表单控件
        /// </summary>
        System.Collections.Generic.List<Control> SkyFormControls(Control page, string sFieldName)
        {
            System.Collections.Generic.List<Control> lControls = new System.Collections.Generic.List<Control>();
            // A name under two characters leaves nothing after the type letter, so nothing is
            // matched.
            if (sFieldName.Length < 2)
            {
                return lControls;
            }
            // Drops the first character, whatever it is. For example, field sName maps to txtName,
            // drpName and so on.
            string sName = sFieldName.Substring(1);
            foreach (string sPrefix in new string[] { "txt", "drp", "cbl", "chk", "ima", "sel", "hid" })
            {
                Control c = SkyFindControl(page, sPrefix + sName);
                if (c != null)
                {
                    lControls.Add(c);
                }
            }
            return lControls;
        }

        /// <summary>
        /// 按ID查找控件（不区分大小写，不进入列表控件的项）
        /// </summary>
        static Control SkyFindControl(Control parent, string sID)
        {
            // Depth-first search returning the first match in tree order. ID matching ignores
            // case.
            foreach (Control c in parent.Controls)
            {
                if (string.Equals(c.ID, sID, StringComparison.OrdinalIgnoreCase))
                {
                    return c;
                }
                // Repeater, GridView and DataList can match by their own ID but are not searched
                // inside, so controls in their rows or items are never reached by the form
                // mapping.
                if (c is Repeater || c is GridView || c is DataList)
                {
                    continue;
                }
                Control found = SkyFindControl(c, sID);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
        #endregion

        #region 列表
        /// <summary>
        /// 数据行鼠标经过时高亮
        /// </summary>
        public void SkyGridViewRow(GridViewRowEventArgs e)
        {
            // The header and footer rows get these handlers too unless the caller filters by row
            // type.
            e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='#EEF5FF';");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='';");
        }

        /// <summary>
        /// 第 iCol 列相邻且内容相同的单元格合并
        /// </summary>
        public void SkyGroupRows(GridView gv, int iCol)
        {
            // Walks upward from the last row so a run of equal cells piles its span onto the
            // topmost one. For rows A, A, A, row 2 hides and row 1 gets span 2, then row 1 hides
            // and row 0 gets span 3.
            for (int i = gv.Rows.Count - 1; i > 0; i--)
            {
                // Skips a pair when either row has no cell at iCol, which avoids an index error.
                if (iCol >= gv.Rows[i].Cells.Count || iCol >= gv.Rows[i - 1].Cells.Count)
                {
                    continue;
                }
                TableCell tcThis = gv.Rows[i].Cells[iCol];
                TableCell tcPrev = gv.Rows[i - 1].Cells[iCol];
                // Compares only the cells' Text, not controls inside the cells.
                if (tcThis.Text == tcPrev.Text)
                {
                    tcPrev.RowSpan = (tcThis.RowSpan < 2 ? 1 : tcThis.RowSpan) + 1;
                    tcThis.Visible = false;
                }
            }
        }

        /// <summary>
        /// 删除列表中选中（复选框 chkSkyChoose，ToolTip 为记录ID）的记录并记日志；
        /// 记录ID的字段为列表第一列的绑定字段（没有时为 iID）
        /// </summary>
        public void SkyDelteList(SkyWriteLog_FuncID funcID, string sTName, string sLogInfo, GridView gv)
        {
            // The key column defaults to iID, or is the DataField of the first column when that
            // column is a BoundField. Either way it must be the value the checkbox ToolTip
            // carries.
            string sKey = "iID";
            if (gv.Columns.Count > 0 && gv.Columns[0] is BoundField)
            {
                sKey = ((BoundField)gv.Columns[0]).DataField;
            }
            int iCount = 0;
            foreach (GridViewRow row in gv.Rows)
            {
                CheckBox chk = row.FindControl("chkSkyChoose") as CheckBox;
                if (chk == null || !chk.Checked)
                {
                    continue;
                }
                // Table and column names cannot be parameters, so they go into square brackets
                // with any ] removed. The record ID is sent as @sID.
                string sSQLDelete = "delete from [" + sTName.Replace("]", "") + "] where [" + sKey.Replace("]", "") + "]=@sID";
                // The count and the log entry depend on res.ExecuteSQL returning 0 for this
                // statement.
                if (res.ExecuteSQL(sSQLDelete, new DbParameter[] { new SqlParameter("@sID", chk.ToolTip) }) == 0)
                {
                    iCount++;
                    // Each counted row gets its own log entry. User fields are blank when nobody
                    // is logged in.
                    TB_OprLog log = new TB_OprLog();
                    log.sLName = funcID.ToString();
                    log.sLType = SkyWriteLog_OprType.Delete.ToString();
                    log.sLModel = sTName;
                    log.sIP = UserToolsIP();
                    log.sLInfo = sLogInfo + " 删除 " + chk.ToolTip;
                    log.sLSQL = "";
                    log.sRoleID = LoginUserInfo == null ? "" : LoginUserInfo.sRoleID;
                    log.sUserName = LoginUserInfo == null ? "" : LoginUserInfo.sUserName;
                    log.sCreateBy = Userid;
                    log.dCreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    log.sIsDel = "0";
                    res.AddByEntity(log);
                }
            }
            // Alerts with the count and type 1 when rows were deleted, otherwise with type 2 and a
            // nothing-deleted message.
            UsToolMessageArtAlert(iCount > 0 ? "删除" + iCount.ToString() + "条记录！" : "没有删除任何记录！", iCount > 0 ? 1 : 2);
        }

        /// <summary>
        /// 列表导出为 Excel（表格的 HTML）
        /// </summary>
        public void SkyExcelGridView(GridView gv)
        {
            // Name is P_Sky_STInfo, or export when empty, followed by a yyyyMMddHHmmss timestamp
            // and .xls.
            string sName = (string.IsNullOrEmpty(P_Sky_STInfo) ? "export" : P_Sky_STInfo) + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
            StringWriter sw = new StringWriter();
            HtmlTextWriter hw = new HtmlTextWriter(sw);
            bExcelRender = true; // 表格在 Render 之外输出：其中的复选框、链接不登记事件验证
            // Rendering outside a server form is allowed by the empty VerifyRenderingInServerForm
            // override below.
            gv.RenderControl(hw);
            Response.Clear();
            Response.ContentType = "application/vnd.ms-excel";
            Response.ContentEncoding = System.Text.Encoding.UTF8;
            // The name is URL-encoded in UTF-8 so non-ASCII characters survive in the header.
            Response.AddHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(sName, System.Text.Encoding.UTF8));
            // The meta tag makes Excel read the HTML as UTF-8. Response.End keeps the rest of the
            // page from being written.
            Response.Write("<meta http-equiv=\"content-type\" content=\"application/vnd.ms-excel; charset=UTF-8\"/>");
            Response.Write(sw.ToString());
            Response.End();
        }

        /// <summary>
        /// Set to true only in SkyExcelGridView. The response ends right after, so the flag stays
        /// set for the rest of that request.
        /// </summary>
        bool bExcelRender;

        /// <summary>
        /// 导出 Excel 输出列表时不做事件验证
        /// </summary>
        public override bool EnableEventValidation
        {
            // Returns false while exporting, because controls registering for event validation
            // outside Render would throw. Otherwise the base setting applies.
            get { return !bExcelRender && base.EnableEventValidation; }
            set { base.EnableEventValidation = value; }
        }

        /// <summary>
        /// 允许在表单外输出列表（导出 Excel 时）
        /// </summary>
        public override void VerifyRenderingInServerForm(Control control)
        {
        }
        #endregion
    }
}
