/*
 * Creates or edits one sign-up type record. On the first request UsLoadDefault checks the
 * venuserid query value. With it, the record is loaded into the form and its ID is stored in
 * ViewState["SkyDo"]; without it, the date boxes get default values. On submit, btnSubmit_Click
 * reads that view-state key to choose insert or update, then logs the outcome and shows an alert
 * built from the result.
 */
using Us.BLL.Extend.extsignup;
using Us.Entity.Extend;
using Us.FrameWork;

using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace LanviRen.Extend.admin.signup
{
    public class extsignuptypemanager : BasePageV5
    {
       TB_ExtSignUpTypeService ser = new TB_ExtSignUpTypeService();
    
     TB_ExtSignUpType  entity = new TB_ExtSignUpType();

        #region  Web 窗体设计器生成的代码

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Literal litregscript;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox txtSUTName;
        protected System.Web.UI.WebControls.DropDownList drpIsEnable;
        protected System.Web.UI.WebControls.TextBox txtStartDate;
        protected System.Web.UI.WebControls.TextBox txtEndDate;
        protected System.Web.UI.WebControls.TextBox txtUserName;
        protected System.Web.UI.WebControls.TextBox txtUserTel;
        protected System.Web.UI.WebControls.TextBox txtSUTInfo;
        protected System.Web.UI.WebControls.Button btnSubmit;
        protected System.Web.UI.WebControls.Button btnExit;


        #endregion

        #region  快速设置项目1：页面加载
     
        /// <summary>
        /// 页面装载处理过程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {

            //参数配置

            pDefault.sTInfo = "PLACEHOLDER_TINFO";
            // sTInfo is set before the postback check because the submit handler builds its
            // message from it on postback.
            if (!IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();


            }
        }

        #endregion

        #region  快速设置项目3：UsLoadDefault加载默认值
       
        /// <summary>
		/// 默认的用户方法
		/// </summary>
		protected void UsLoadDefault()
		{	
			//转换返回的实体中ID值为Stirng型号，并且过滤非法字符
			string sID="";
			// Any value selects edit mode, even an empty string; only an absent parameter means a
			// new record.
			sID=Request["venuserid"];
			//出现两种情况新建和修改
			if ( sID !=null) //修改数据
				 {
				//设置实体中的主键
				sID=UsToolsMath_IsInt(sID);
				// The ID passes through UsToolsMath_IsInt before it becomes the key used to fetch
				// the entity.
				entity.iID =sID ;
				//获取实体类
				entity=ser.GetEntityByEntity(entity );
					//把实体转换为Web窗体值并赋值
				 EntityToForm(this.Page,entity);
					//设置ViewState为传递值
				this.ViewState["SkyDo"]=  sID;
					 
			 }
			else  //新建
			{
				txtStartDate.Text=System.DateTime.Now.ToString("yyyy-MM-dd"); 
				// AddMonths clamps to the end of the month, so a start date of 2024-01-31 gives an
				// end date of 2024-02-29.
				txtEndDate.Text=System.DateTime.Now.AddMonths(1).ToString("yyyy-MM-dd");
			}
		}

		#endregion

		#region  快速设置项目4：新建、编辑
		
		/// <summary>
		/// UsThreading runs before validation. If PageAuthentication on the page's controls is not
		/// true, nothing is saved, logged or shown.
		/// </summary>
		protected void btnSubmit_Click(object sender, System.EventArgs e)
		{
			//线程扫描
			UsThreading ();
			//表单验证
			if (PageAuthentication(this.Page .Controls )==true)
			 {
				//设置一系列的变量
				string sdo="";
				string sAuthorityDoType="";
				int iResult=0;
				//转换表单数据到实体类中
				entity=(TB_ExtSignUpType)FormToEntity(this.Page,entity);
				//获取提交的Update或者insert
				sdo=Convert.ToString(ViewState["SkyDo"]);
				// Convert.ToString turns a missing view-state entry into "", so a page opened
				// without venuserid takes the insert path.
				if(sdo=="")
				{
					//日志中表示语句的中间语句
					sAuthorityDoType="添加";
					// A new record gets a null iID, and its sSUTID is fetched through
					// SkyAutoIDGetSet using the numeric value of FuncID.IDsignuptypePublicTable as
					// a string key.
					entity.iID =null ;
					entity.sSUTID =SkyAutoIDGetSet(""+(int)FuncID.IDsignuptypePublicTable +"");
					iResult=ser.AddByEntity(entity);
				}
				else
				{
					//日志中表示语句的中间语句
					sAuthorityDoType="修改";
					// On update, the key stored in view state at load time replaces whatever iID
					// FormToEntity produced.
					entity.iID=sdo ;
					iResult=ser.UpdateByEntity(entity);
				}
					
				// The message joins the action word, sTInfo and an outcome suffix; after a good
				// update it reads "修改" + sTInfo + "成功！".
				string sSaveResult=sAuthorityDoType+ pDefault.sTInfo ;
				// Zero from the service counts as success; any other value counts as failure.
				if(iResult==0) 
					{ 
				   sSaveResult=sSaveResult+"成功！";
					}
				else { 
				  sSaveResult=sSaveResult+"未成功！";
				}
			  //执行记录日志
			  Log (FuncID.IDNone,sSaveResult,entity);   //执行记录操作员的动作
				// The result is reused as the alert type: 1 after a successful save, 2 after a
				// failed one.
				if (iResult== 0)
				{
					 iResult=1;
				}
				else { 
				   iResult=2;
				}
				UsToolMessageArtAlert (sSaveResult,iResult);
			}
		}
		#endregion
	}
}
