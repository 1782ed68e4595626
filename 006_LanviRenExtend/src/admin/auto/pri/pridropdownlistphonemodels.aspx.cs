/*
 * Runs a two-level cascading pair of drop-down lists and turns their selections into an SQL
 * filter. drpName is filled from StrConstant.strYesOrNo, and each change to it queries a view on
 * its value to refill drpName1. SetCondition(AutoPara) sets the labels, an optional format
 * template kept in drpName's ToolTip, and an optional preset. getSQLConditionStr then formats both
 * selected values into that template.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LanviRen;

namespace LanviRen.Extend.admin.auto.pri
{
    public class pridropdownlistphonemodels : clsauto
    {
        protected System.Web.UI.WebControls.Literal LitForName;
        protected System.Web.UI.WebControls.Label LabName;
        protected System.Web.UI.WebControls.DropDownList drpName;

        #region 在界面工具栏中的下拉列表框定义
protected System.Web.UI.WebControls.Literal LitForName1;
        protected System.Web.UI.WebControls.Label LabName1;
        protected System.Web.UI.WebControls.DropDownList drpName1;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // The label markup is written only on first load.
            if (!Page.IsPostBack)
            {
                //设置Label标签的for属性。
                LitForName.Text = "<label for=\"" + drpName.ClientID.ToString() + "\">";
            }
        }
            #region 页外特点代码

/// <summary>
        /// 判断数据引用表是否已经绑定
        /// </summary>
        private void ChickAndBind()
        {
            /*判断是否有项在界面上定制好，如果定制好则不需要再绑定，定制好的判断条件是
             * 项的个数大于2 */
            if (drpName.Items.Count > 2) return;

            //指定对象的值。
            SetDrpValues(drpName, StrConstant.strYesOrNo);
            drpNameChange(); 
        }




/// <summary>
        /// 取得SQL条件语句
        /// </summary>
        /// <returns>SQL条件语句</returns>
        public override string getSQLConditionStr()
        {
            string strValue = drpName.SelectedItem.Value.Trim();
            string strValue1 = drpName1.SelectedItem.Value.Trim();

            string strConditionSQL = "";
            // ToolTip holds the template set in SetCondition(AutoPara), with {0} for drpName's
            // value and {1} for drpName1's; if it is empty, values A and B give A='B'.
            string strFromSQL = drpName.ToolTip.ToString();
            if (strFromSQL == "") {
                //等于
                strFromSQL  ="{0}=\'{1}\'"; 
            }
            // The condition stays empty only when both values are empty.
            if (strValue != "" || strValue1 != "")
            {
                // Single quotes are doubled so the values stay inside SQL string literals, e.g.
                // O'Neil becomes O''Neil.
                strConditionSQL = string.Format(strFromSQL, strValue.Replace("'", "''"), strValue1.Replace("'", "''"));
            }
            return strConditionSQL;
        }

        /// <summary>
        /// 设置查询条件
        /// </summary>
        /// <param name="Para">参数列表</param>
        public override void SetCondition(string Para)
        {
            // Para supplies the rest of a select statement, and its first returned value picks
            // drpName's item.
            string strSQL = "select top 1 " + Para + "";
            object value = new object();
            EntityMapper.ExecuteSQL(strSQL, ref value);

            //3.将表名的值，设置为指定值。
            LcToolsDrpSetDefaultValue(drpName, value.ToString());
            //手动激发事件
            drpNameChange();

            //1.将所有的值，绑定到配置项下拉列表中
            LcToolsDrpSetDefaultValue(drpName1, Para);

            //4.禁用前面的下拉列表中的项
            drpName.Enabled = false;
            // Both lists are locked so the preset condition cannot be changed on the page.
            drpName1.Enabled = false;
        }

        /// <summary>
        /// 设置查询条件
        /// </summary>
        /// <param name="Para">参数列表</param>
        public override void SetCondition(AutoPara Para)
        {
            // Binds the lists first so a preset from sTNDefault has items to select.
            ChickAndBind();
            //这里为了支持多个Label标签。
            if (!string.IsNullOrEmpty(Para.sTNTile))
            {
                // sTNTile is split on semicolons, e.g. "Brand;Model" labels drpName with Brand and
                // drpName1 with Model.
                string[] sArray = Para.sTNTile.Split(@";".ToCharArray());
                LabName.Text = sArray[0];
                if (sArray.Length > 1)
                    LabName1.Text = sArray[1];
            }
            if (!string.IsNullOrEmpty(Para.CssClass))
            {
                // CssClass is reused here to carry the SQL format template.
                drpName.ToolTip = Para.CssClass;
            }
            if (!string.IsNullOrEmpty(Para.sTNDefault))
            {
                //设置条件，比如身份证号。首先写一个查询身份证号的语句。
                SetCondition(Para.sTNDefault);
            }
        }
            #endregion





protected void drpName_SelectedIndexChanged(object sender, EventArgs e)
        {
            LiEventHandlerShow("HandlerShow");

            // Refills drpName1 to match the newly chosen key.
            drpNameChange();

        }


//通过select语句设置下拉列表值。
        protected void drpNameChange()
        {
            string cmd = "";
            string id = drpName.SelectedItem.Value.ToString();

            // An empty key queries one row of empty strings instead of the view.
            if (id == "")
            {
                cmd = "select '' as 值1,'' as 分类1";
            }
            else
            {
                // Up to 99999 rows are read, filtered by the quote-escaped key.
                cmd = "select top 99999 视图字段1 as 值1,视图字段2 as 分类1 from 视图名1 where 视图字段3 ='" + id.Replace("'", "''") + "'";
            }
                SetDrpValuesTable(drpName1, cmd);
        }





/// <summary>
	    ///  配置项下拉列表框中的SelectedIndexChanged事件处理
	    /// </summary>
	    protected void drpName1_SelectedIndexChanged(object sender, EventArgs e)
	    {
	           // No list depends on drpName1, so only the handler is shown.
	           LiEventHandlerShow("HandlerShow");
	    }
    }
}
