/*
 * Adds or edits one job offer. The "id" query value picks the mode. When it is present, the record
 * is loaded into the form and its ID is stored in ViewState; otherwise the form gets default
 * values. On save, an empty ViewState ID means an insert with a null key, and any other value
 * means an update of that ID. The outcome is logged and shown as an alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL.Extend.extjob;
using Us.Entity;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extjob
{
    /// <summary>
    /// 类名：extjoboffersmanager
    /// 说  明：招聘信息管理
    /// 功能：增加修改
    /// 创建：2020/8/6 22:33:43
    /// </summary>
    public class extjoboffersmanager : BasePageV5
    {
        private TB_ExtJobOffersService objService = new TB_ExtJobOffersService();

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
        protected Button btnSubmit;
        protected Button btnExit;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            pDefault.sTInfo = "招聘信息";
            if (!Page.IsPostBack)
            {
                this.UsToolsInitExtJobCompany(this.drpCID, false);

                // Pre-selects the user's department as the company.
                this.UsToolsDrpSetDefaultValue(drpCID, LoginUserInfo.sPUserDepartmentID); //默负值

                // Teachers cannot change the company, so their offers stay under the preselected
                // one.
                if (LoginUserInfo.sRoleID == Sys.cRole_Teacher) //教师
                {
                    this.drpCID.Enabled = false;
                }

                // Called before the form is filled, with the module value from SkyRegisterModel.
                base.SkyIsGoFunction(SkyRegisterModel.就业信息系统22);
                base.UsShowDefaultInfo();
                UsLoadDefault();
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
                sID = this.UsToolsMath_IsInt(sID);
                detailEntity.iID = sID;
                detailEntity = objService.GetEntityByEntity(detailEntity);
                base.EntityToForm(Page, detailEntity);
                ViewState["_Current_EID"] = sID;
            }
            else
            {
                // New offers start in the "正在招聘" state, which the search list filters on.
                this.UsToolsDrpSetDefaultValue(drpWState, "正在招聘"); //职务状态
                this.txtReleaseDate.Text = DateTime.Now.ToString("yyyyMMdd"); //发布日期为当次操作日期
                // AddMonths keeps the day when the target month has it and otherwise uses that
                // month's last day; for example, a release on 30 November gives an end date on the
                // last day of February.
                this.txtEndDate.Text = DateTime.Now.AddMonths(3).ToString("yyyyMMdd"); //截止日期为三个月后
            }
        }

        /// <summary>
        /// 保存按钮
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

                // Form values are copied into the entity first; the add/update branch below sets
                // the key afterwards.
                detailEntity = (TB_ExtJobOffers)base.FormToEntity(Page, detailEntity);

                // A missing ViewState entry becomes "", which selects the add branch.
                _Current_EID = Convert.ToString(this.ViewState["_Current_EID"]);

                if (_Current_EID == "")
                {
                    _LogInFo = "添加";
                    detailEntity.iID = null; //主键 自动增加的话把这一行注释掉
                    _Result = objService.AddByEntity(detailEntity);
                }
                else
                {
                    _LogInFo = "更新";
                    detailEntity.iID = _Current_EID;
                    _Result = objService.UpdateByEntity(detailEntity);
                }
                // Builds the log text, for example "添加" plus "招聘信息", with "成功" or "失败" appended
                // below.
                _LogInFo = _LogInFo + pDefault.sTInfo;

                //对实体操作成功
                if (_Result == 0)
                {
                    _LogInFo += "成功";
                }
                else
                {
                    _LogInFo += "失败";
                }

                base.Log(FuncID.招聘信息, _LogInFo, detailEntity);

                // 0 from the service becomes alert type 1, and anything else becomes type 2.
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
