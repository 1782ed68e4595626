/*
 * Edits one student's registration through a single form. On the first request it reads the record
 * named by the request ID and fills the department, professional and class lists. When the
 * record's sWFInfo is non-empty, it shows the linked student record and locks the form. On submit
 * it writes the chosen department, professional and class, plus the ID typed in txtUserID, into
 * several tables through SQL updates, then calls the export server's sync for that ID. The record
 * ID and its sSInd are kept in ViewState between load and submit, so a submit only works after a
 * load that found an ID.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.Entity;
using Us.FrameWork;
namespace LanviRen.Extend.admin.extreg
{
    public partial class extstudentregistrationclass : BasePageV5
    {
        /// <summary>
        /// Service that loads the registration and student entities and exposes dbTools, through
        /// which every update in the submit handler runs.
        /// </summary>
        Us.BLL.Extend.extreg.TB_ExtStudentRegistrationService m_Object;
        /// <summary>
        /// Page-wide entity; each load call replaces it with the returned object, and the submit
        /// handler refills it from the form before logging it.
        /// </summary>
        public Us.Entity.Extend.TB_ExtStudentRegistration entity;
        public extstudentregistrationclass()
        {
            m_Object = new Us.BLL.Extend.extreg.TB_ExtStudentRegistrationService() ;
            entity = new Us.Entity.Extend.TB_ExtStudentRegistration ();
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "生源信息管理——> 学生注册（批量）";
            // Setup runs only on the first request; on postbacks the dropdowns and ViewState keep
            // what this pass put there.
            if (!Page.IsPostBack)
            {
                this.SkyIsGoFunction((SkyRegisterModel)28);
                base.UsShowDefaultInfo();
                // The department list is filled before UsLoadDefault so EntityToForm can select
                // the stored department and the cascade can read it.
                base.UsToolsInitDepartmentInfo(drpSkyDID);
                btnSubmit.Text = "下一页 →";
                UsLoadDefault();
            }
        }

        protected void UsLoadDefault()
        {
            string id = string.Empty;
            // Request[...] searches the query string, form, cookies and server variables; null
            // means no ID was passed, and submit is then disabled.
            id = Request[GlobalClass.UsValueNameID];
            if (id!=null)//修改界面
            {
                entity.sUserID = id;
                //学生注册信息
                entity = m_Object.GetEntityByEntitySQL(entity);

                // Both values are read back in btnSubmit_Click: the ID selects the rows to update
                // and sSInd feeds the sEin value.
                this.ViewState[GlobalClass.UsValueNameID] = id;
                this.ViewState["sSInd"] = entity.sSInd;

                // A non-empty sWFInfo shows the record keyed by sWFInfo instead and disables every
                // input and submit; the ViewState values stored above stay unchanged.
                if (entity.sWFInfo!="")
                {
                  
                    //获取考生注册信息
                    entity.sUserID = entity.sWFInfo;
                    entity = m_Object.GetEntityByEntitySQLStudent(entity);
                    // Fills the form once so drpSkyDID holds the department, rebuilds the
                    // professional and class lists from it, then fills again so the stored
                    // professional and class are set in the rebuilt lists.
                    base.EntityToForm(Page, entity);
                    drpSkyDID_SelectedIndexChanged(null, null);
                    base.EntityToForm(Page, entity);
                    //设置为不可操作
                    txtUserID.Text = entity.sWFInfo;
                    btnSubmit.Enabled = false;
                    drpSkyDID.Enabled = false;
                    drpSkyPID.Enabled = false;
                    drpSkyCID.Enabled = false;
                    txtUserID.Enabled = false;

                }
                else
                {
                    //设置界面数据
                    base.EntityToForm(Page, entity);
                    // Same fill, cascade, refill order as above, so professional and class values
                    // land in lists built from the stored department.
                    drpSkyDID_SelectedIndexChanged(null, null);
                    base.EntityToForm(Page, entity);
                }
            }
            else
            { 
                //设置为不可操作
                btnSubmit.Enabled = false;
            }
            string sRtData = Request.Params[Us.FrameWork.GlobalClass.UsValueRtData] ?? "";
            // This is a case-insensitive match against the AdmHXGetFYDD enum name; a missing
            // RtData becomes empty, and that or any other value leaves submit as set above.
            if (sRtData.ToLower() == Us.FrameWork.RtDataFrom.AdmHXGetFYDD.ToString().ToLower())
            {
                btnSubmit.Enabled = false;
            }
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            // Nothing is written unless PageAuthentication accepts the page's controls.
            if (PageAuthentication(Page.Controls))
            {
                string id = string.Empty;
                string sResult = "";
                int retdata = 0;

                entity = (Us.Entity.Extend.TB_ExtStudentRegistration)base.FormToEntity(Page, entity);
                //转换新准考证
                string sEin = this.ViewState["sSInd"].ToString();
                // Keeps the last six characters, e.g. "AB12345678" gives "345678"; a value of six
                // characters or fewer, even exactly six, becomes "000000". The result goes through
                // MD5Encrypt2013 and is written into eststudent_p below.
                if (sEin.Length>6)
                {
                   sEin = sEin.Substring(sEin.Length-6,6);
                   
                }
                else
                {
                    sEin = "000000";

                }
                sEin = UsBasePage.MD5Encrypt2013(sEin, "");
                //取得学生ID
                id = Convert.ToString(this.ViewState[GlobalClass.UsValueNameID]);

                if (id == "")
                {
                    sResult = Us.FrameWork.OperateResult.NotExists;
                }
                else
                {
                    sResult = "生源信息管理——> 学生注册（批量）";

                    // The old ID (id) and the new ID (txtUserID) both have single quotes doubled
                    // before being put into the SQL text below.
                    string sZKZID = txtUserID.Text;
                    string sZKZIDSql = sZKZID.Replace("'", "''");
                    string idSql = id.Replace("'", "''");



                    sSQL =@"UPDATE [$$skystudent$$] SET  [$$D0$$]='{0}', [$$D1$$]='{1}', [$$D2$$]='{2}'  WHERE  (([$iID$] = '$$<0>$$')) ";
                    // Only placeholders {0} to {2} appear in the text, so the fourth argument is
                    // not used; the ID enters through the $$<0>$$ replacement instead.
                    sSQL = string.Format(sSQL, drpSkyDID.SelectedItem.Value, drpSkyPID.SelectedItem.Value, drpSkyCID.SelectedItem.Value, idSql).Replace("$$<0>$$", idSql);
                    m_Object.dbTools.ExecuteSQL(sSQL);

                    //同步考生库
                    sSQL =@"UPDATE eststudent_p SET sUserID=$@$ WHERE ($isConnUserID$=$@V1$);";
                    // UsReplace0, UsReplace1 and UsReplace2 are replaced with the escaped old ID,
                    // the escaped new ID and sEin respectively.
                    sSQL = sSQL.Replace(GlobalClass.UsReplace0, idSql).Replace(GlobalClass.UsReplace1, sZKZIDSql).Replace(GlobalClass.UsReplace2, sEin);
                    m_Object.dbTools.ExecuteSQL(sSQL);

                    //同步考试安排表
                    sSQL =@"UPDATE [$$jwloadcourse$$] SET [$$C$$]='{0}', [$$G$$]='{1}', [$$H$$]={2} WHERE  ([$$E$$]=FixStrNull('{3}'))";
                    // This update matches rows by the new ID from txtUserID, not by the old one.
                    sSQL = string.Format(sSQL, drpSkyDID.SelectedItem.Value, drpSkyPID.SelectedItem.Value, drpSkyCID.SelectedItem.Value, sZKZIDSql);
                    m_Object.dbTools.ExecuteSQL(sSQL);

                    //更新免试生信息
                    sSQL =@"UPDATE [$$exttestfree$$] SET [$$DeptID$$]='{0}', [$$ClassID$$]='{1}' WHERE  ([$$UserID$$]='{2}')";
                    // Runs before the rename below because it still matches exttestfree rows by
                    // the old ID.
                    sSQL = string.Format(sSQL, drpSkyDID.SelectedItem.Value, drpSkyCID.SelectedItem.Value, idSql);
                    m_Object.dbTools.ExecuteSQL(sSQL);

                    // The exttestfree rows are moved to the new ID only when the typed ID differs
                    // from the stored one; an unchanged ID skips this step.
                    if (id != sZKZID)
                    {
                        sSQL =@"UPDATE [$$exttestfree$$] SET [$$UserID$$]='{1}' WHERE ([$$UserID$$] ='{0}')";
                        sSQL = sSQL.Replace(GlobalClass.UsReplace0, idSql).Replace(GlobalClass.UsReplace1, sZKZIDSql);
                        m_Object.dbTools.ExecuteSQL(sSQL);
                    }

                    //录取信息中的CODE字段作为解绑临时字段存放
                    sSQL = "UPDATE [$$extstudentexamarrange$$] SET CODE ='" + sZKZIDSql + "' WHERE ([$$UserID$$] ='" + idSql + "');";
                    m_Object.dbTools.ExecuteSQL(sSQL);

                    // Runs after every update above and is passed the new ID.
                    LanviRen.Extend.admin.extexport.exportmainserver exportmainserver = new LanviRen.Extend.admin.extexport.exportmainserver();
                    exportmainserver.UsSyncDataYQ(1000, sZKZID);

                }

                // The message is rebuilt from the page title: the title, then the success or
                // failure suffix, then "！".
                sResult = pDefault.sTInfo;
                if (retdata == 0)
                {
                    sResult += "——> 成功";
                }
                else
                {
                    sResult += "——> 失败";
                }


                sResult += "！";

                this.Log(Us.FrameWork.FuncID.ExtReg, sResult, entity);
                // Converts retdata from the 0/non-zero flag into a MsgBox code for the client
                // script.
                if (retdata == 0)
                {
                    retdata = (int)Us.FrameWork.MsgBox.Successed;
                }
                else
                {
                    retdata = (int)Us.FrameWork.MsgBox.Fail;
                }


                UsToolMessageArtAlertZs(sResult, retdata);
                // Submit stays disabled after the message until the page is loaded again.
                btnSubmit.Enabled = false;
            }
           
            
        }

        /// <summary>
        /// Fills the professional and class lists for the selected department; UsLoadDefault calls
        /// it directly with null arguments, which it never reads.
        /// </summary>
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            base.UsToolsInitProfessional(drpSkyPID, drpSkyDID.SelectedItem.Value.ToString());
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }
        protected void drpSkyDSDID_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }
        /// <summary>
        ///  输送信息提示
        /// </summary>
        /// <param name="sInfo"></param>
        /// <param name="retdata"></param>
        public void UsToolMessageArtAlertZs(string sInfo, int retdata)
        {

            // The message goes through two GlobalClass replacements before being placed between
            // single quotes in the call on the parent window.
            string sAlert = "<script language='javascript'>window.parent.sBaseToastrTopMessageReloadr('" + sInfo.Replace(GlobalClass.UsReplace3,GlobalClass.UsReplace4).Replace(GlobalClass.UsReplace5,GlobalClass.UsReplace6) + "'," + retdata.ToString() + ")</script>";
            // RegisterClientScriptBlock keeps only the first block for a given type and key, so a
            // second call with "AlertScript" in the same request is dropped.
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "AlertScript", sAlert);
        }
       
       
    }
}
