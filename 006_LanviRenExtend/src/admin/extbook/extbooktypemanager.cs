/*
 * Edits one book-library category, which is loaded by primary key (id) or by type code (typeid),
 * or started blank under a parent (pid). The key of the loaded row is kept in ViewState under
 * hidden_primarykey across postbacks. The submit handler adds a new row when that key is empty and
 * updates the row otherwise, and the delete handler removes the row it names. The parent's name is
 * shown beside the form, and a parent ID of "0" is shown as the root node.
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
    /// 书库类别管理.
    /// </summary>
    public class extbooktypemanager : BasePageV5
    {
        /// <summary>
        /// The service object does every read and write, and entinfo is reused as both the query
        /// filter and the loaded result.
        /// </summary>
        private TB_ExtBookTypeService booktype = new TB_ExtBookTypeService();
        private TB_ExtBookType entinfo = new TB_ExtBookType();

        #region "## Web 窗体设计器生成的代码 ##"
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Literal litregscript;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox txtTypeID;
        protected System.Web.UI.WebControls.TextBox txtTypeName;
        protected System.Web.UI.WebControls.TextBox txtParentID;
        protected System.Web.UI.WebControls.TextBox txtParentName;
        protected System.Web.UI.WebControls.TextBox txtShowID;
        protected System.Web.UI.WebControls.DropDownList drpIsExpand;
        protected System.Web.UI.WebControls.Button btnSubmit;

        protected System.Web.UI.WebControls.Button btnDelete;
        #endregion

        /// <summary>
        /// 当 Page Load 执行时发生.
        /// </summary>
        protected void Page_Load(Object sender, EventArgs e)
        {
            // Set on every request, because the submit handler appends this title to its result
            // message.
            pDefault.sTInfo = "书库类别管理";
            // -如果不是发送过来请求:先加载页面，再调用UsLoadDefault函数-
            if (!Page.IsPostBack)
            {
                UsShowDefaultInfo();
                // UsLoadDefault runs only on the first load, so a postback does not overwrite what
                // the user typed.
                UsLoadDefault();
            }
        }

        /// <summary>
        /// 加载用户设置的默认值.
        /// </summary>
        protected void UsLoadDefault()
        {
            //### 根据页面参数的习惯,手动写代码 ###
            //书库类别ID号码
            string sID = string.Empty;
            // A non-empty id takes precedence; typeid and pid are read only when id is absent.
            sID = Request.QueryString["id"] ?? "";
            if (!string.IsNullOrEmpty(sID))
            {
                sID = UsToolsMath_IsInt(sID);

                //通过主键ID来实例化一个实体对象.
                entinfo.iID = sID;
                // The returned entity replaces entinfo, so the form is filled from the database
                // row and not from the filter.
                entinfo = booktype.GetEntityByEntity(entinfo);
                //实体属性赋值到表单里面.
                EntityToForm(Page, entinfo);

                //隐藏区域赋值.
                ViewState["hidden_primarykey"] = sID;
                //文本框只读输入.
                txtTypeID.ReadOnly = true;

                //获取父节点信息显示出来.
                if (entinfo.sParentID != "0")
                {
                    //父节点按类别编号(sTypeID)查找.
                    TB_ExtBookType parentinfo = new TB_ExtBookType();
                    booktype.GetEntityByEntity(parentinfo, "select sTypeName from TB_ExtBookType where sTypeID=@sTypeID", new System.Data.Common.DbParameter[] { new System.Data.SqlClient.SqlParameter("@sTypeID", entinfo.sParentID ?? "") });
                    txtParentName.Text = parentinfo.sTypeName;
                }
                else
                {
                    txtParentName.Text = "根节点";
                }
            }
            else
            {
                string sTypeID = string.Empty;
                //注意要过滤SQL敏感关键字.
                sTypeID = UsToolsBadCharSQL(Request["typeid"] ?? "");
                if (!string.IsNullOrEmpty(sTypeID))
                {
                    //现在条件设置为当前类别的ID.
                    entinfo.sTypeID = sTypeID;
                    //通过书库类别ID来实例化一个实体对象.
                    entinfo = booktype.GetEntityByEntitySQL(entinfo);
                    //实体属性赋值到表单里面.
                    EntityToForm(Page, entinfo);
                    //隐藏区域赋值.
                    ViewState["hidden_primarykey"] = entinfo.iID;
                    //文本框只读输入.
                    txtTypeID.ReadOnly = true;

                    //根据当前类别ID，获取父类别，赋值到父类别区域.
                    entinfo.sTypeID = entinfo.sParentID;
                    // From here on entinfo holds the parent's data, not the edited category's; the
                    // form was already filled above, so only the parent name is taken from it.
                    if (entinfo.sParentID != "0")
                    {
                        entinfo.sTypeName = "";
                        entinfo = booktype.GetEntityByEntitySQL(entinfo);
                        txtParentName.Text = entinfo.sTypeName;
                    }
                    else
                    {
                        txtParentName.Text = "根节点";
                    }
                }

                //根据父类别ID，得到类别名称.
                sTypeID = UsToolsBadCharSQL(Request["pid"] ?? "");
                // pid is handled after typeid, so when both are given the parent boxes show the
                // pid category. For example, typeid=A&pid=B fills the form from A, then sets the
                // parent ID to B and the parent name to B's name.
                if (!string.IsNullOrEmpty(sTypeID))
                {
                    //现在条件设置为当前类别的ID.
                    entinfo.sTypeID = sTypeID;
                    //通过书库类别ID来实例化一个实体对象.
                    entinfo = booktype.GetEntityByEntitySQL(entinfo);
                    //获取父节点有关信息，显示出来.
                    txtParentID.Text = sTypeID;
                    txtParentName.Text = entinfo.sTypeName;
                }
            }
        }

        /// <summary>
        /// 确定 Click 事件.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            //用户权限校验
            if (PageAuthentication(Page.Controls))
            {
                //写代码的习惯根据情况而定,有些手动处理,有些智能处理.
                //处理结果说明.
                string sResText = string.Empty;
                //自增长ID号码.
                string sSerialID = "";

                //受影响到的行.
                int iRes = 0;

                //将表单信息加载到实体中.
                entinfo = (TB_ExtBookType)FormToEntity(Page, entinfo);
                //获取当前记录的编号信息.
                sSerialID = Convert.ToString(ViewState["hidden_primarykey"]);

                // An empty key means the page was opened without id or typeid, or with a typeid
                // that found no row, so a new record is created.
                if (sSerialID == "")
                {
                    sResText = "增加，";
                    // The primary key is cleared, and a fresh type code from SkyAutoIDGetSet
                    // replaces whatever txtTypeID held.
                    entinfo.iID = null;
                    entinfo.sTypeID = SkyAutoIDGetSet("CodeCategory");
                    iRes = booktype.AddByEntity(entinfo);
                }
                else
                {
                    sResText = "修改，";
                    // The key from ViewState, not any form field, decides which row gets updated.
                    entinfo.iID = sSerialID;
                    iRes = booktype.UpdateByEntity(entinfo);
                }
                #region "## 编写结果消息，自动检测函数错误信息｜输出统一错误消息 ##"
                // The action word and the title set in Page_Load make up the message, which is
                // logged with the submitted entity and then shown to the user.
                sResText = sResText + pDefault.sTInfo;
                //确定错误信息
                if (iRes != 0)
                {
                    sResText = sResText + "失败！";
                }
                else
                {
                    sResText = sResText + "成功！";
                }
                #endregion

                #region "## 写操作日志,大部分操作处理正确情况，是在逻辑成功之前就要写日志 ##"
                //写操作日志
                Log(FuncID.APP_Ext_BookType, sResText, entinfo);
                #endregion

                #region "## 给出消息 ##"
                UsToolMessageArtAlert(sResText, Us.FrameWork.UsURLType.Hold);
                #endregion
            }
        }

        /// <summary>
        /// 删除Click 事件.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            //标识.
            string sKeys = "";
            //结果信息.
            string sRes = "";

            // Deletes the row whose key was stored when the page loaded, and reports a zero result
            // as failure.
            sKeys = Convert.ToString(ViewState["hidden_primarykey"]);

            int iResult = booktype.DeleteById(sKeys);

            if (iResult == 0)
            {
                sRes = "删除失败.";
            }
            else
            {
                sRes = "删除成功.";
            }
            UsToolMessageArtAlert(sRes, Us.FrameWork.UsURLType.Hold);
        }
    }
}
