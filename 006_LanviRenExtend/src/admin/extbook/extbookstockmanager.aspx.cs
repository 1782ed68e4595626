/*
 * Adds or edits one book stock record. On the first request UsLoadDefault reads the ID query
 * value; when one is given it loads that record into the form and keeps the ID in view state under
 * iID. btnSubmit_Click copies the form into the entity and uses that stored ID to choose between
 * AddByEntity and UpdateByEntity, then logs the outcome and shows a message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.Entity;
using Us.Entity.Extend;
using Us.BLL.Extend.extbook;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extbook
{
    public partial class extbookstockmanager : BasePageV5
    {
        TB_ExtBookStockService bll = new TB_ExtBookStockService();
        TB_ExtBookStock entity = new TB_ExtBookStock();

        /// <summary>
        /// 加载页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = UserAuthority.sFuncNeadWrite;

            if (!Page.IsPostBack)
            {
                //提示是否有权限删除, 修改, 增加
                UsShowDefaultInfo();
                //加载默认值函数
                UsLoadDefault();
                
            }
        }
        /// <summary>
        /// 加载默认值函数
        /// </summary>
        protected void UsLoadDefault()
        {
            //传递参数---只做加载数据跳转后的ID
            string s_id = string.Empty;
            // A missing ID parameter becomes an empty string, so the form stays blank for a new
            // record.
            s_id = Request.QueryString["ID"] ?? "";
            if (!string.IsNullOrEmpty(s_id))
            {
                s_id = UsToolsMath_IsInt(s_id);
                this.entity.iID = s_id;
                entity = bll.GetEntityByEntity(entity);
                base.EntityToForm(Page, entity);
                // Only this line sets iID; after an add it stays empty, so each later submit on
                // that page goes through the add branch again.
                this.ViewState["iID"] = s_id;//用做修改
            }
        }
        /// <summary>
        /// 点击提交按钮时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();                      //验证线程

           
                if (PageAuthentication(Page.Controls))     //验证通过
                {
                    string s_id = string.Empty;     //获取ID
                    string sMSG = "";               //日志信息
                    int iRes = 0;                   //执行结果
                    this.entity = (TB_ExtBookStock)FormToEntity(Page, entity);
                    //提交控件赋值到实体类

                    s_id = Convert.ToString(this.ViewState["iID"]);
                    // Convert.ToString gives an empty string for a missing view state entry, so a
                    // page opened without an ID always adds.
                    if (s_id == "")
                    {
                        sMSG = "新增";
                        this.entity.iID = null;

                        iRes = bll.AddByEntity(entity);
                        
                    }
                    else
                    {
                        sMSG = "修改";
                        this.entity.iID = s_id;
                        iRes = bll.UpdateByEntity(entity);
                    }
                    sMSG += pDefault.sTInfo;
                    // A service result of 0 means success; the message is the action text, then
                    // sTInfo, then the success or failure text.
                    if (iRes == 0)
                    {
                        sMSG += GeneralDictAll.UsGetCommLogCommSuccessful();
                    }
                    else
                    {
                        sMSG += GeneralDictAll.UsGetCommLogCommFail();
                    }

                                    //记录日志
                    Log(FuncID.extbook_pid, sMSG, this.entity);
                    // The result is remapped for the alert: 0 becomes 1 and any other value
                    // becomes 2.
                    if (iRes == 0)
                    {
                        iRes = 1;
                    }
                    else
                    {
                        iRes = 2;
                    }
                    UsToolMessageArtAlert(sMSG, iRes);           //提交操作完成, 并保留控件内容
                }
            
        }
    }
}
