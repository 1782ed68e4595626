/*
 * Drop-down condition control built on clsauto. A non-empty condition string is passed to InitDrp
 * and kept in ViewState, and the AutoPara overload also applies the label text, the label's CSS
 * class and the list's tooltip. On load it enables auto-postback when SelectChanged has
 * subscribers, and on the first request it writes a Literal containing the list's client ID. A
 * selection change raises SelectChanged, then the base OnLiEventHandler with a fixed code.
 */
using System;
using System.Web;
using System.Data;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL;
using Us.FrameWork;
using System.Configuration;//用于读取配置文件；
using LanviRen.Extend.admin.auto;
using Us.BLL.ver3.clsV3Basic;

namespace LanviRen.Extend.admin.auto.pub
{
    public partial class pubareaselectsecondauto : clsauto
    {

        public delegate void SelectChangedDelegate(object sender, EventArgs e);
        public event SelectChangedDelegate SelectChanged;

        private int _SelectType;

        public int SelectType
        {
            get { return _SelectType; }
            set { _SelectType = value; }

        }

        public bool Enabled
        {
            set
            {
                drpName.Enabled = value;
            }
        }

        
        protected void Page_Load(object sender, EventArgs e)
        {

            // Only handlers attached before Page_Load turn on auto-postback; a later subscription
            // has no effect on this request.
            if (SelectChanged != null) drpName.AutoPostBack = true; 

            if (!Page.IsPostBack)
            {

                // The list's client ID is placed between two looked-up fragments, and only on the
                // first request.
                LitForName.Text =   StringTable.StringLookup.GetString(221820) + drpName.ClientID.ToString() + StringTable.StringLookup.GetString(221846);

            }

        }









        #region 以下为功能函数；

        public string getSelectText()
        { 
              // Dashes are trimmed from both ends first, then '├'. For example, "--├Area" becomes
              // "├Area" and then "Area", so the order of the two trims matters.
              string stext=this.drpName.SelectedItem.Text.Trim(new char[]{'-'}).Trim(new char[]{'├'});

              // If the text equals the caption used for the blank item added by the base helpers,
              // it is replaced with another looked-up string.
              string sResult = (stext == StringTable.StringLookup.GetString(498) ? StringTable.StringLookup.GetString(221852) : stext);


              stext= sResult;
       
              return sResult;
        }



        #region 接口函数；

        public void SetEnabled(bool blfag)
        {

            this.drpName.Enabled = blfag;
        }
        
        #region    实现AutoPara基类功能；
        public override string getSQLConditionStr()
        {

            // Always empty, so reading ConditionString on this control yields "".
            return "";
        }

        public override void SetCondition(string Para)
        {

            // Null or empty input is ignored, so any earlier ViewState entry and list contents
            // stay as they were.
            if (!string.IsNullOrEmpty(Para))
            {
                InitDrp(Para, drpName);
                this.ViewState[StringTable.StringLookup.GetString(221860)] = Para;

            }

        }

        public override void SetCondition(AutoPara Para)
        {

            // The default goes through the string overload, so an empty default leaves the
            // drop-down untouched. The other properties are applied only when non-empty, so
            // existing label text and tooltip otherwise remain.
            SetCondition(Para.sTNDefault);

            if (!string.IsNullOrEmpty(Para.CssClass))
            {
                this.LabName.CssClass = Para.CssClass;
            }
            if (!string.IsNullOrEmpty(Para.sTNTile))
            {
                this.LabName.Text = Para.sTNTile;

            }

            if (!string.IsNullOrEmpty(Para.sTNCode))
            {
                this.drpName.ToolTip = Para.sTNCode;
            }


        }

        #endregion






        #endregion
        #region 底层具体实现函数


        #region 功能处理函数；

        public void InitDrp(string sPID, DropDownList drp)
        {

        }


        public void UsToolsInitDrp(DataTable dt,string sParentID, DropDownList drp, int iLength,string  sNameInfo)
        {

        }

        /// <summary>
        /// Builds an indent prefix: the first position adds one looked-up string and each further
        /// position adds another. For example, iLength 3 gives first + second + second, and 0 or
        /// less gives "".
        /// </summary>
        public string UsToolssLeftInfo(int iLength)
        {
            string sReturn = "";

            for (int k = 0; k < iLength; k++)
            {
                if (k == 0)
                {
                     sReturn=sReturn+StringTable.StringLookup.GetString(221888);
                }
                else
                {
                    sReturn = sReturn + StringTable.StringLookup.GetString(192518);
                }
            }
            return sReturn;
        }



        #endregion

        #region 事件处理程序；

       

        protected void drpName_SelectedIndexChanged(object sender, EventArgs e)
            {
                       
                    // Page subscribers are notified before the base event is raised.
                    if (SelectChanged != null) SelectChanged(sender, e);
                    LiEventHandlerShow(StringTable.StringLookup.GetString(130218));
            }


        #endregion
        #endregion
        #endregion







    }
}
