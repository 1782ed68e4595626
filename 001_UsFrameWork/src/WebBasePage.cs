using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Us.FrameWork
{
    /// <summary>
    /// 页面基类：数据库操作、下拉列表、表单与实体（不检查登录）；
    /// 用户控件通过 new WebBasePage() 使用这些方法
    /// </summary>
    public class WebBasePage : System.Web.UI.Page
    {
        #region 数据库
        DbTools _res;

        /// <summary>
        /// 数据库操作
        /// </summary>
        public DbTools res
        {
            get
            {
                if (_res == null)
                {
                    // Created on first use, so each page, and each WebBasePage a user control
                    // creates, holds its own DbTools.
                    _res = new DbTools();
                }
                return _res;
            }
        }

        /// <summary>
        /// 带参数（@p0,@p1...）的查询
        /// </summary>
        protected DataTable UsQuery(string sQuerySQL, params object[] values)
        {
            DataTable dt = new DataTable();
            using (SqlConnection conn = new SqlConnection(DbTools.ConnectString))
            using (SqlCommand cmd = new SqlCommand(sQuerySQL, conn))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    // Parameters bind by position, so values[0] is @p0. A null argument is sent as
                    // an empty string, not SQL NULL, so "col=@p0" with null matches only empty
                    // text.
                    cmd.Parameters.AddWithValue("@p" + i.ToString(), values[i] ?? "");
                }
                // Fill opens and closes the connection itself. The using blocks dispose the
                // command and connection even when the query throws.
                new SqlDataAdapter(cmd).Fill(dt);
            }
            return dt;
        }
        #endregion

        #region 下拉列表
        /// <summary>
        /// 下拉列表绑定：第一列为值，第二列为文字；sSelect 不为空时加在第一项
        /// </summary>
        public void UsToolsDropDownListInit(ListControl drp, DataTable dt, string sSelect)
        {
            // Existing items are removed first, so binding twice does not duplicate options.
            drp.Items.Clear();
            // The prompt item has value "", so a list left on it posts an empty SelectedValue.
            if (!string.IsNullOrEmpty(sSelect))
            {
                drp.Items.Add(new ListItem(sSelect, ""));
            }
            foreach (DataRow dr in dt.Rows)
            {
                string sValue = res.UsToolsIsDBNull(dr[0]);
                // With a single column, the value also serves as the text.
                string sText = dt.Columns.Count > 1 ? res.UsToolsIsDBNull(dr[1]) : sValue;
                drp.Items.Add(new ListItem(sText, sValue));
            }
        }

        /// <summary>
        /// 下拉列表绑定：SQL 的第一列为值，第二列为文字
        /// </summary>
        public void UsToolsDropDownListInit(ListControl drp, string sQuerySQL, string sSelect)
        {
            DataTable dt = new DataTable();
            res.ExecuteSQL(sQuerySQL, ref dt);
            UsToolsDropDownListInit(drp, dt, sSelect);
        }

        /// <summary>
        /// 下拉列表设默认值（页面中已有的选项）
        /// </summary>
        public void UsToolsDropDownListInit(ListControl drp, string sValue)
        {
            UsToolsDrpSetDefaultValue(drp, sValue);
        }

        /// <summary>
        /// 选中值为 sValue 的项（没有时不变）
        /// </summary>
        public void UsToolsDrpSetDefaultValue(ListControl drp, string sValue)
        {
            ListItem item = drp.Items.FindByValue(sValue ?? "");
            if (item != null)
            {
                // Clearing first keeps a single selection, since a DropDownList with two selected
                // items throws when it renders. When no item has the value, the old selection
                // stays.
                drp.ClearSelection();
                item.Selected = true;
            }
        }
        #endregion

        #region 表单与实体
        /// <summary>
        /// 表单取值到实体：控件ID为前缀（txt、drp、chk、rad、hid、lab、lbl）加实体属性名去掉类型字母（sBName ↔ txtBName）
        /// </summary>
        public object FormToEntity(Control page, object entity)
        {
            return FormToEntity(page.Controls, entity);
        }

        /// <summary>
        /// 表单取值到实体（控件集合）
        /// </summary>
        public object FormToEntity(ControlCollection controls, object entity)
        {
            foreach (PropertyInfo p in entity.GetType().GetProperties())
            {
                if (!p.CanWrite || p.PropertyType != typeof(string))
                {
                    continue;
                }
                // Only the first control found is read, in prefix order txt, drp, chk, rad, hid,
                // lab, lbl, so a text box wins over a radio list for the same property. A Label
                // has no branch below, so a property whose only control is a label keeps its
                // current value, as does a property with no control at all.
                Control c = UsFindFormControl(controls, p.Name);
                if (c is TextBox)
                {
                    // Text is trimmed. A ListControl with nothing selected gives "".
                    p.SetValue(entity, ((TextBox)c).Text.Trim(), null);
                }
                else if (c is ListControl)
                {
                    p.SetValue(entity, ((ListControl)c).SelectedValue, null);
                }
                else if (c is CheckBox)
                {
                    // Writes "1" or "0", the same values EntityToForm reads back. RadioButton
                    // derives from CheckBox, so radio buttons land here too.
                    p.SetValue(entity, ((CheckBox)c).Checked ? "1" : "0", null);
                }
                else if (c is HiddenField)
                {
                    p.SetValue(entity, ((HiddenField)c).Value, null);
                }
                else if (c is HtmlInputControl)
                {
                    p.SetValue(entity, ((HtmlInputControl)c).Value, null);
                }
            }
            return entity;
        }

        /// <summary>
        /// 实体值到表单：控件ID为前缀加实体属性名去掉类型字母
        /// </summary>
        public void EntityToForm(Control page, object entity)
        {
            EntityToForm(page.Controls, entity);
        }

        /// <summary>
        /// 实体值到表单（控件集合）
        /// </summary>
        public void EntityToForm(ControlCollection controls, object entity)
        {
            if (entity == null)
            {
                return;
            }
            foreach (PropertyInfo p in entity.GetType().GetProperties())
            {
                if (!p.CanRead || p.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                foreach (Control c in UsFindFormControls(controls, p.Name))
                {
                // Indexers were skipped above because GetValue with no index would throw.
                // Non-string properties are written with ToString, and null becomes "", which
                // leaves a list's selection unchanged unless the list has an item with value "".
                object oValue = p.GetValue(entity, null);
                string sValue = oValue == null ? "" : oValue.ToString();
                // Every matching control is written, not just the first. A checkbox is checked
                // only for "1" or for "true" in any letter case.
                if (c is TextBox)
                {
                    ((TextBox)c).Text = sValue;
                }
                else if (c is ListControl)
                {
                    UsToolsDrpSetDefaultValue((ListControl)c, sValue);
                }
                else if (c is CheckBox)
                {
                    ((CheckBox)c).Checked = sValue == "1" || sValue.ToLower() == "true";
                }
                else if (c is HiddenField)
                {
                    ((HiddenField)c).Value = sValue;
                }
                else if (c is HtmlInputControl)
                {
                    ((HtmlInputControl)c).Value = sValue;
                }
                else if (c is Label)
                {
                    ((Label)c).Text = sValue;
                }
                }
            }
        }

        /// <summary>
        /// 按属性名找表单控件
        /// </summary>
        static Control UsFindFormControl(ControlCollection controls, string sName)
        {
            System.Collections.Generic.List<Control> lControls = UsFindFormControls(controls, sName);
            return lControls.Count > 0 ? lControls[0] : null;
        }

        /// <summary>
        /// 按属性名找表单控件：各前缀的控件都返回（同一属性可有输入框与单选列表）
        /// </summary>
        static System.Collections.Generic.List<Control> UsFindFormControls(ControlCollection controls, string sName)
        {
            System.Collections.Generic.List<Control> lControls = new System.Collections.Generic.List<Control>();
            foreach (string sPrefix in new string[] { "txt", "drp", "chk", "rad", "hid", "lab", "lbl" })
            {
                // Drops the first letter of the property name before adding the prefix. So sBName
                // looks for txtBName, drpBName and so on, and iID looks for txtID. Two properties
                // that differ only in that first letter find the same controls.
                Control c = UsFindControl(controls, sPrefix + sName.Substring(1));
                if (c != null)
                {
                    lControls.Add(c);
                }
            }
            return lControls;
        }

        /// <summary>
        /// 在控件树中按ID查找（不进入 Repeater 等数据绑定控件的项）
        /// </summary>
        static Control UsFindControl(ControlCollection controls, string sID)
        {
            foreach (Control c in controls)
            {
                if (string.Equals(c.ID, sID, StringComparison.OrdinalIgnoreCase))
                {
                    return c;
                }
                // Item templates repeat the same IDs in every row, so the search does not go into
                // these controls. A control inside a template is never matched, but the Repeater,
                // GridView or DataList itself still can be.
                if (c is Repeater || c is GridView || c is DataList)
                {
                    continue;
                }
                Control found = UsFindControl(c.Controls, sID);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
        #endregion


        #region 下拉列表选项、只读
        /// <summary>
        /// 没有选项的下拉列表，按ID（去掉 drp 前缀）从词典 TB_Dictionary（sUseOf）取选项
        /// </summary>
        public void GetOptionList(ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                ListControl drp = c as ListControl;
                if (drp != null && drp.Items.Count == 0 && drp.ID != null && drp.ID.StartsWith("drp"))
                {
                    // The ID without "drp" is the sUseOf key: drpSInd loads rows where sUseOf is
                    // "SInd". Lists that already have items are left alone, no prompt item is
                    // added, and one query runs per list.
                    UsToolsDropDownListInit(drp, UsQuery("select sCodeID,sCodeName from TB_Dictionary where sUseOf=@p0 order by sCodeID", drp.ID.Substring(3)), "");
                }
                if (c.HasControls())
                {
                    GetOptionList(c.Controls);
                }
            }
        }

        /// <summary>
        /// 输入框设为只读（属性 ReadOnly，页面可用 Attributes.Remove("ReadOnly") 放开），下拉框设为不可用
        /// </summary>
        public void UsToolsSetTxtDrpReadOnly(ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                if (c is TextBox)
                {
                    // 属性 ReadOnly，页面以 Attributes.Remove("ReadOnly") 恢复可输入
                    ((TextBox)c).Attributes["ReadOnly"] = "readonly";
                }
                // Browsers do not post disabled fields, so the list's value is not sent back.
                if (c is ListControl)
                {
                    ((ListControl)c).Enabled = false;
                }
                if (c.HasControls())
                {
                    UsToolsSetTxtDrpReadOnly(c.Controls);
                }
            }
        }
        #endregion

        #region 地址
        /// <summary>
        /// 地址转为可放在 HTML 属性中的文字
        /// </summary>
        public string cHTMLUrl(string sUrl)
        {
            // Null becomes "". This only escapes characters for an HTML attribute; it does not
            // URL-encode the address.
            return System.Web.HttpUtility.HtmlAttributeEncode(sUrl ?? "");
        }
        #endregion
    }
}
