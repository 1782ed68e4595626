/*
 * Shows one job offer, chosen by the "id" query value, and lets the signed-in user submit a resume
 * against it. On the first request, Page_Load fills the company and resume dropdowns, copies the
 * offer into the form and keeps its ID in ViewState. btnSubmit_Click later reads that ViewState ID
 * back to build a TB_ExtWorkIntent row. When the insert returns 0, the page looks up the offer's
 * creator and sends that user a message. Every attempt ends with a log entry and an alert whose
 * type is 1 for success or 2 for failure.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extjob;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extjob
{
    /// <summary>
    /// 类名：extjobofferssearchmanager
    /// 说  明：招聘信息查看
    /// 功能：投递简历
    /// 创建：2020/8/6 22:33:43
    /// </summary>
    public class extjobofferssearchmanager : BasePageV5
    {
        private TB_ExtJobOffersService objService = new TB_ExtJobOffersService();

        /// <summary>
        /// Page fields are rebuilt on each request, so this entity holds loaded data only during
        /// the first load; on a submit postback it is a new, empty TB_ExtJobOffers when it is
        /// passed to base.Log.
        /// </summary>
        private TB_ExtJobOffers detailEntity = new TB_ExtJobOffers();

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected Literal litregscript;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected TextBox txtOName;
        protected DropDownList drpCID;
        protected DropDownList drpWSalary;
        protected DropDownList drpWSort;
        protected DropDownList drpWNature;
        protected TextBox txtRNumber;
        protected DropDownList drpWExperience;
        protected DropDownList drpMinQualifications;
        protected DropDownList drpIWelfare;
        protected TextBox txtWPlace;
        protected DropDownList drpWState;
        protected TextBox txtReleaseDate;
        protected TextBox txtEndDate;
        protected TextBox txtUInfo;
        protected DropDownList drpStudentProfile;
        protected Button btnSubmit;
        protected Button btnExit;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            pDefault.sTInfo = "招聘信息";
            if (!Page.IsPostBack)
            {
                // Filled before UsLoadDefault copies the offer into the form; btnSubmit_Click
                // later takes the company ID from this dropdown's selection.
                this.UsToolsInitExtJobCompany(this.drpCID, false);

                base.UsShowDefaultInfo();
                UsLoadDefault();

                // Lists only the resumes that belong to LoginUserInfo.sUserID, and the chosen
                // value becomes sProID on submit.
                this.UsToolsInitStudentProfile(drpStudentProfile, true, LoginUserInfo.sUserID);

                base.UsToolsSetTxtDrpEnable(Page.Controls);
                this.btnSubmit.Text = "投递简历";
                // Set after UsToolsSetTxtDrpEnable has processed the page controls, so whatever
                // state that call gives the inputs, the resume selector ends up enabled.
                this.drpStudentProfile.Enabled = true;
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        protected void UsLoadDefault()
        {
            string sID = string.Empty;
            sID = Request.QueryString["id"] ?? ""; //获取地址栏传的参数
            if (!string.IsNullOrEmpty(sID)) //从编辑页面进入，加载显示记录的详细信息
            {
                // The raw query value goes through UsToolsMath_IsInt before it becomes the entity
                // key and the ViewState ID.
                sID = this.UsToolsMath_IsInt(sID);
                detailEntity.iID = sID;
                detailEntity = objService.GetEntityByEntity(detailEntity);
                base.EntityToForm(Page, detailEntity);
                // ViewState carries the offer ID across the postback; it stays unset when the page
                // is opened without "id".
                ViewState["_Current_EID"] = sID;
            }
        }

        /// <summary>
        /// 投递按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSubmit_Click(object sender, System.EventArgs e)
        {
            this.UsThreading();
            if (base.PageAuthentication(Page.Controls))
            {

                string _Current_EID = string.Empty;//当前记录的ID

                string _LogInFo = "";
                int _Result = 0;

                TB_ExtWorkIntent extWorkIntent = new TB_ExtWorkIntent();

                // Convert.ToString turns a missing ViewState entry into an empty string, which
                // int.TryParse below turns into 0.
                _Current_EID = Convert.ToString(this.ViewState["_Current_EID"]);

                extWorkIntent.iCID = this.drpCID.SelectedItem.Value; //公司ID
                extWorkIntent.iJID = _Current_EID; //岗位ID
                extWorkIntent.sProID = this.drpStudentProfile.SelectedItem.Value; //简历编号
                extWorkIntent.sUserID = LoginUserInfo.sUserID; //用户ID
                extWorkIntent.sUserName = LoginUserInfo.sUserName; //用户姓名
                // Stored as eight digits in year, month, day order, the same shape as style 112 in
                // the query below.
                extWorkIntent.sWDate = DateTime.Now.ToString("yyyyMMdd"); //填写日期
                extWorkIntent.sJobStatus = "正在招聘"; //岗位状态
                extWorkIntent.sEmploymentStatus = "未就业"; //就业状态
                extWorkIntent.iID = null; //主键 自动增加的话把这一行注释掉
                _Result = objService.dbTools.AddByEntity(extWorkIntent);

                // Only a return of 0 from AddByEntity counts as success here; only then is the
                // notification sent.
                if (_Result == 0)
                {
                    //如果投递成功
                    _LogInFo = "投递简历成功";

                    string _ReceiveUserID = "";
                    string _ReceiveUserName = ""; 
                    string _SendUserID = "";
                    string _SendUserName = "";

                    // Fixed sender ID used for the notification.
                    _SendUserID = "613";//发送者ID

                    int iJobID = 0;
                    int.TryParse(_Current_EID, out iJobID);
                    // Reads the offer's creator only when the offer is not marked deleted and
                    // today's eight-digit date falls between its release and end dates inclusive;
                    // comparing these strings works because both sides are year-first and
                    // fixed-length.
                    sSQL = @"SELECT sCreateBy FROM dbo.TB_ExtJobOffers WHERE IsDelete='0' AND iID=" + iJobID + @"AND CONVERT(VARCHAR(8),GETDATE(),112) BETWEEN CONVERT(VARCHAR(8),sReleaseDate,112) AND CONVERT(VARCHAR(8),sEndDate,112)";
                    object obj = new object();
                    objService.res.ExecuteSQL(sSQL, ref obj);
                    // The offer's creator becomes the message recipient.
                    _ReceiveUserID = Convert.ToString(obj);//接收者ID(创建这条信息的用户)

                    // The message text travels in the sender-name argument, and the receiver name
                    // stays empty.
                    _SendUserName = "用户" + base.LoginUserInfo.sUserName + "新投递简历。简历名称：" + this.txtOName.Text.Trim() + "。";

                    //发送信息
                    SendMessage(_SendUserID, _ReceiveUserID, _SendUserName, _ReceiveUserName);
                }
                else
                {
                    //如果投递失败
                    _LogInFo = "投递简历失败";
                }

                base.Log(FuncID.招聘信息, _LogInFo, detailEntity);

                // Maps the service result to the alert type: 0 becomes 1 and any other value
                // becomes 2.
                if (_Result == 0)
                {
                    _Result = 1;
                }
                else
                {
                    _Result = 2;
                }

                base.UsToolMessageArtAlert(_LogInFo, _Result);
            }
        }
    }
}
