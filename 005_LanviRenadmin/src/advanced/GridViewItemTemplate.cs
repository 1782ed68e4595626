/*
 * Builds GridView template cells in code, in one of two modes chosen by the constructor used. The
 * one-argument form gives a header showing the column text. The three-argument form gives a
 * TextBox with the given ID and read-only flag, which fills itself during data binding from the
 * named field of its row's data item.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LanviRen.admin.advanced
{
    /// <summary>
    /// GridView 模板列的模板：表头显示列名；数据行显示绑定字段的文本框（可设只读）
    /// </summary>
    public class GridViewItemTemplate : ITemplate
    {
        string _sColumnText;
        string _sTxtID;
        string _sField;
        bool _bReadOnly;
        bool _bHeader;

        /// <summary>
        /// 表头模板
        /// </summary>
        /// <param name="strColumnText">列名</param>
        public GridViewItemTemplate(string strColumnText)
        {
            _sColumnText = strColumnText;
            _bHeader = true;
        }

        /// <summary>
        /// 数据行模板
        /// </summary>
        /// <param name="strTxtID">文本框ID</param>
        /// <param name="strField">绑定字段</param>
        /// <param name="bReadOnly">是否只读</param>
        public GridViewItemTemplate(string strTxtID, string strField, bool bReadOnly)
        {
            _sTxtID = strTxtID;
            _sField = strField;
            _bReadOnly = bReadOnly;
            _bHeader = false;
        }

        /// <summary>
        /// 在单元格中生成模板内容
        /// </summary>
        public void InstantiateIn(Control container)
        {
            if (_bHeader)
            {
                container.Controls.Add(new LiteralControl(_sColumnText));
                return;
            }
            TextBox txt = new TextBox();
            txt.ID = _sTxtID;
            txt.ReadOnly = _bReadOnly;
            txt.DataBinding += new EventHandler(TextBox_DataBinding);
            container.Controls.Add(txt);
        }

        /// <summary>
        /// 绑定时取当前行的字段值
        /// </summary>
        void TextBox_DataBinding(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            // The TextBox's naming container is the row, whose data item is read. When there is
            // none, the field lookup is skipped.
            object oItem = DataBinder.GetDataItem(txt.NamingContainer);
            object oValue = oItem == null ? null : DataBinder.Eval(oItem, _sField);
            // Null and DBNull both become an empty string, so NULL columns show a blank box.
            txt.Text = oValue == null || oValue == DBNull.Value ? "" : oValue.ToString();
        }
    }
}
