/*
 * Answers AJAX calls from the category tree. After a referrer check and a one-second pause, the
 * techflg parameter selects either reordering the children of a category or hiding category rows.
 * Each branch writes its result through WriteInfo. A failed referrer check writes an empty answer,
 * and an unknown techflg writes nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LanviRen;
using Us.BLL.Extend.extbook;
using Us.FrameWork;
using Us.Entity.Extend;

namespace LanviRen.Extend.admin.extbook
{
    /// <summary>
    /// 书库类型树.
    /// </summary>
    public class extbooktypetreeajax : BasePageV5
    {
        /// <summary>
        /// TreeHTML.
        /// </summary>
        public string TreeHTML = "";

        private TB_ExtBookTypeService booktype = new TB_ExtBookTypeService();
        private TB_ExtBookType entinfo = new TB_ExtBookType();

        /// <summary>
        /// 当 Page Load 执行时发生.
        /// </summary>
        protected void Page_Load(Object sender, EventArgs e)
        {
            // -如果不是发送过来请求:先加载页面，再调用GetAjax函数-
            if (!Page.IsPostBack)
            {
                GetAjax();
            }
        }

        /// <summary>
        /// AJAX.
        /// </summary>
        protected void GetAjax()
        {
            //取操作类型
            string sFlag = "";

            //判断请求是否合法
            if (JsHTTP_REFERERSrc())
            {
                //为了实现ajax删除类型安全，请求操作的时候，多执行1秒的操作
                System.Threading.Thread.Sleep(1000);
                //询问操作类型
                sFlag = Request.Params["techflg"] ?? "";

                // The one-second Sleep runs before dispatch, so every accepted request, unknown
                // flags included, takes at least a second and blocks its request thread meanwhile.
                switch (sFlag)
                {
                    case "sort"://对子类别的操作排序
                        this.TB_ExtBookTypeSort();
                        break;
                    case "delete"://删除节点及其所有子节点
                        this.DeleteNode();
                        break;
                    default:
                        //如果以后还要其他扩展，切换case中选择.
                        break;
                }
            }
            else
            {
                //如果请求不合法则返回信息.
                WriteInfo("");
            }
        }

        /// <summary>
        /// 更新子类的排序.
        /// </summary>
        public void TB_ExtBookTypeSort()
        {
            //排序结果.
            string sRes = "";
            //## 表自身要求的参数 ##
            string sSortList = "";
            sSortList = Request.Params["treesortlist"] ?? "";
            //## 界面参数 ##
            string sCurrTypeID = "";
            sCurrTypeID = Request.Params["currid"] ?? "";


            //命名参数的三步：
            //1、拿参数
            //2、值检测
            //3、值赋予变量名并使用
            //依次写清楚三步的代码：
            //该代码位置：下方


            sCurrTypeID = sCurrTypeID.Trim(",".ToCharArray());
            // Only commas at either end are trimmed: ",12,5,7," becomes "12,5,7", but an inner
            // empty entry as in "12,,5" is kept.
            sSortList = sSortList.Trim(",".ToCharArray());


            //通过参数判断选择分支.
            if (!string.IsNullOrEmpty(sCurrTypeID))
            {
                //更新子类的排序.
                sRes = booktype.AjaExtBookType(sCurrTypeID, sSortList);

                // The log records the trimmed sort list; when currid is empty nothing is saved,
                // logged or written.
                this.Log(FuncID.APP_Ext_BookType, OprType.edit, "对子节点排序", "对子节点排序。调整后的顺序为：" + sSortList);
                //返回
                this.WriteInfo(sRes);
            }
        }

        /// <summary>
        /// 删除节点及其所有子节点.
        /// </summary>
        private void DeleteNode()
        {
            //## 获取页面参数 ##
            String sID = Request.Params["id"] ?? "";
            String sTypeID = Request.Params["typeid"] ?? "";

            if (string.IsNullOrEmpty(sID) && string.IsNullOrEmpty(sTypeID))
            {
                WriteInfo("");
            }

            //## 参数过滤 ##
            int iID = 0;
            // A missing or non-numeric id leaves iID at 0.
            int.TryParse(sID, out iID);
            // Single quotes are doubled for the SQL literal, so O'K becomes O''K.
            sTypeID = sTypeID.Replace("'", "''");

            if (string.IsNullOrEmpty(sID))
            {
                // With only typeid, every row with that type code gets iDisplay=0, which hides the
                // rows instead of removing them.
                sSQL = "UPDATE TB_ExtBookType SET iDisplay=0 WHERE sTypeID='" + sTypeID + "'";
            }
            else
            {
                // With an id, the row with that key is left alone: id=7 and typeid=A give WHERE
                // iID<>7 AND sTypeID='A'.
                sSQL = "UPDATE TB_ExtBookType SET iDisplay=0 WHERE iID<>" + iID + " AND sTypeID='" + sTypeID + "'";
            }

            // The scalar result of the update is logged with the statement and then written back
            // to the caller.
            string sRes = booktype.dbTools.ExecuteSQLScalar(sSQL);
            //日志.
            UsLog.UsLogInfo(sSQL);

            this.WriteInfo(sRes.ToString());
        }
    }
}
