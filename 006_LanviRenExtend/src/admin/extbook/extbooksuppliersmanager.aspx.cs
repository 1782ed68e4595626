/*
 * Adds or edits one book supplier. On first load, UsLoadDefault reads the id query value and loads
 * the matching entity through TB_ExtBookSuppliersService. It copies that entity into the form and
 * keeps the id in ViewState. On submit, the form is copied back into m_BookSuppliers and the kept
 * id chooses the path: without one, a new row is added with a generated sUserID, and with one,
 * that row is updated. The outcome is logged and shown in a pop-up message either way.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.BLL.Extend.extbook;
using Us.Entity;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extbook
{
    public class extbooksuppliersmanager : BasePageV5
    {
        TB_ExtBookSuppliersService dbHandler = new TB_ExtBookSuppliersService();
        TB_ExtBookSuppliers m_BookSuppliers = new TB_ExtBookSuppliers();

        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected TextBox txtUserID;
        protected TextBox txtCName;
        protected TextBox txtCUser;
        protected TextBox txtCTel;
        protected TextBox txtCAddr;
        protected TextBox txtCURL;
        protected TextBox txtCEmail;
        protected TextBox txtUPhotos;
        protected TextBox txtUAddr;
        protected HtmlAnchor selectInfo;
        protected HtmlAnchor selectInfo1;
        protected TextBox txtCinfo;
        protected Button btnSubmit;
        protected Button btnExit;

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "供应商管理";

            #region 非回发数据绑定
            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();  //前端默认

                //父类的自定义函数，是否授权查看本页
                this.SkyIsGoFunction(SkyRegisterModel.教材管理系统27);
                //基本的单条加载
                UsLoadDefault();
            }
            #endregion
        }

        /// <summary>
        /// 基本的单条数据的加载
        /// </summary>
        protected void UsLoadDefault()
        {
            string id = string.Empty;
            // A missing id becomes an empty string, which means add mode: nothing is loaded and no
            // id is kept.
            id = Request.QueryString["id"] ?? "";
            if (!string.IsNullOrEmpty(id))
            {
                // The id is passed through UsToolsMath_IsInt before it is used as the lookup key
                // and stored.
                id = this.UsToolsMath_IsInt(id);
                m_BookSuppliers.iID = id;
                // The service result replaces the field, so the form that follows shows that
                // supplier's stored values.
                m_BookSuppliers = dbHandler.GetEntityByEntity(m_BookSuppliers);
                this.EntityToForm(this.Page, m_BookSuppliers);
                this.ViewState["iID"] = id;  //加载iID到 hiddeniID面板上
            }
        }

        /// <summary>
        /// 提交按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            this.UsThreading();  //判断非法刷新和双击
            if (this.PageAuthentication(Page.Controls))  //判断隐藏面板是否丢失
            {
                string sLogInfo = string.Empty;
                string sMsgTip = "";
                int iresult = 0;
                //从表单获取实体，实体绑定中已经赋值的，不会再赋值了。
                m_BookSuppliers = (TB_ExtBookSuppliers)this.FormToEntity(this.Page, m_BookSuppliers);

                //当隐藏面板获取不到值的时，进行添加操作，否则进行编辑操作
                sLogInfo = Convert.ToString(this.ViewState["iID"]);
                // Convert.ToString of a missing ViewState entry returns an empty string, so a page
                // opened without an id adds a row rather than updating one.
                if (sLogInfo == "")
                {
                    sMsgTip = "添加";
                    m_BookSuppliers.iID = null; //进行添加操作时，必须注意排除自动增加ID的表  ---<添加时有效>

                    #region 填充默认值
                    m_BookSuppliers.sUserID = this.SkyAutoIDGetSet("SY1004");  //自动增编码生成
                    #endregion

                    iresult = dbHandler.AddByEntity(m_BookSuppliers);
                }
                else
                {
                    sMsgTip = "编辑";
                    // Edits use the id kept in ViewState at load time, not any value posted from
                    // the form.
                    m_BookSuppliers.iID = sLogInfo;
                    iresult = dbHandler.UpdateByEntity(m_BookSuppliers);
                }
                sMsgTip += pDefault.sTInfo;
                // 0 means success. For example, a successful add gives "添加供应商管理成功！".
                if (iresult != 0)
                {
                    sMsgTip += "发生错误！";
                }
                else
                {
                    sMsgTip += "成功！";
                }

                #region 记录日志
                // A log entry is written on both success and failure, carrying the composed
                // message and the entity.
                this.Log(FuncID.公用功能, sMsgTip, m_BookSuppliers);
                #endregion

                #region 提示信息
                if (iresult == 0)
                {
                    // Message type 1 follows a result of 0, and type 2 follows any other result.
                    iresult = 1; //提示红色
                }
                else
                {
                    iresult = 2; //提示蓝色
                }
                this.UsToolMessageArtAlert(sMsgTip, iresult); //执行成功弹出提示并返回列表页【替换了 js 提示】
                #endregion
            }
        }
    }
}
