/*
 * Self-evaluation editor for one work item, chosen by the iID request value. On the first request
 * UsLoadDefault loads the item into the workinfo control and reads score bounds into the public
 * sMax and sMin. It then binds one rptInfo2 row per active big innovation type and fills each
 * row's two dropdowns and default score. btnSubmit_Click saves one TB_WorkScore per row, stamps
 * the item's score date, logs, and adds a feedback record. ViewState["sID"], set on load, links
 * the two steps; without it submit saves nothing.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Us.Entity;
using LanviRen;
using Us.BLL.work;
using Us.BLL.tools;
using Us.FrameWork;
using System.Data;

namespace LanviRen.admin.work
{
    public class workpfmanager : BasePageV5
    {

        #region Instance
        /// <summary>
        /// Besides entity calls, cBll exposes res and dbTools, which run the raw SQL below.
        /// </summary>
        TB_WorkService cBll = new TB_WorkService();

        /// <summary>
        /// Public string bounds; "3" and "0" stay if no iID arrives, and UsLoadDefault overwrites
        /// them otherwise.
        /// </summary>
        public string sMax = "3";
        public string sMin = "0";
        #endregion

        #region 控件
        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected workinfo workinfo;
        protected Repeater rptInfo2;
        protected Button btnSubmit;
        protected Button btnExit;
        #endregion

        #region 页面加载
        /// <summary>
        /// Set on every request because btnSubmit_Click builds its log message from it.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            //记录日志实际操作的表明
            pDefault.sTInfo = "自评";

            if (!this.Page.IsPostBack)
            {
                UsShowDefaultInfo();
                UsLoadDefault();
            }
        }
        #endregion    

        #region UsLoadDefault
        protected void UsLoadDefault()
        {
            string sID = string.Empty;
            // HttpRequest's indexer searches query string, form, cookies and server variables;
            // with no iID nothing loads and ViewState["sID"] stays unset.
            sID = Request["iID"];
            if (sID != null)
            {
                //sID为空的时候不会进来
                sID = UsToolsMath_IsInt(sID);
                ViewState["sID"] = sID;
                // workinfo.entity is read only after the ID is assigned to the control.
                workinfo.sID = sID;
                ViewState["sWorkNo"] = workinfo.entity.sWorkID;

                //该状态下不能提交
                if (workinfo.entity.sWorkState == "3")
                {
                    btnSubmit.Visible = false;
                    rptInfo2.Visible = false;
                } 

                //读取最大、最小值
                sMax = workinfo.entity.sEvalue;
                // Single quotes in sEvalID are doubled inside the literal, and a null becomes "".
                string sql = @"select top 1 SGSW,SGXW from TB_ScoreGroup where iID='" + (workinfo.entity.sEvalID ?? "").Replace("'", "''") + "'";

                DataTable dt = new DataTable();
                cBll.res.ExecuteSQL(sql, ref dt);
                if (dt.Rows.Count > 0)
                {
                    sMax = cBll.res.UsToolsIsDBNull(dt.Rows[0]["SGSW"]);
                    sMin = cBll.res.UsToolsIsDBNull(dt.Rows[0]["SGXW"]);                
                }

                string sUserID = workinfo.entity.sPUserID;  //当前用户
                sUserID = Us.BLL.tools.UsExten.UsSplitIn(sUserID);

                //创新类型（大）
                string sInnovateTypeBigSql = @"select '' as iID,'--请选择--' as iID1
                        union select InnovateTypeBig_ID,title2 from TB_Config_InnovateTypeBig where state=0 order by iID";
                string sInnovateTypeBigSql_access = @"select '' as iID,'--请选择--' as iID1
                        union select InnovateTypeBig_ID,title2 from TB_Config_InnovateTypeBig where state=0 order by iID";
                // DbTools.DbType "0" selects the _access text.
                if (DbTools.DbType == "0")
                {
                    sInnovateTypeBigSql = sInnovateTypeBigSql_access;
                }

                sInnovateTypeBigSql = sInnovateTypeBigSql.Replace("{0}", workinfo.entity.sWorkID);
                sInnovateTypeBigSql = string.Format(sInnovateTypeBigSql, sUserID);
                DataTable dt2 = new DataTable();
                cBll.res.ExecuteSQL(sInnovateTypeBigSql, ref dt2);
                rptInfo2.DataSource = dt2;
                rptInfo2.DataBind();

                //评价等级
                DataTable dt4 = new DataTable();
                // dt4, the score groups, feeds drpWSType; dt5, the dimension standards, feeds
                // drpSGID.
                string sScoreGroupSql = @"select iID,iID1 from V_T_Type_ScoreGroup order by iID";
                cBll.dbTools.ExecuteSQL(sScoreGroupSql, ref dt4);
                //维度标准
                string sDimensionStandardSql = @"select iID, iID1 from V_T_Type_DimensionStandard order by iID";
                DataTable dt5 = new DataTable();
                cBll.dbTools.ExecuteSQL(sDimensionStandardSql, ref dt5);

                //扩展
                foreach (RepeaterItem rpItem in rptInfo2.Items)
                {
                    DropDownList _drpSGID = (DropDownList)rpItem.FindControl("drpSGID");
                    TextBox _txtUserID = (TextBox)rpItem.FindControl("txtUserID");

                    // drpSGID's preset comes from txtUserID's ToolTip, and drpWSType's from
                    // txtDeptID's ToolTip.
                    UsToolsDropDownListInit(_drpSGID, dt5, "");
                    UsToolsDrpSetDefaultValue(_drpSGID, _txtUserID.ToolTip.ToString());

                    TextBox _txtDeptID = (TextBox)rpItem.FindControl("txtDeptID");
                    DropDownList _drpWSType = (DropDownList)rpItem.FindControl("drpWSType");

                    UsToolsDropDownListInit(_drpWSType, dt4, "");
                    UsToolsDrpSetDefaultValue(_drpWSType, _txtDeptID.ToolTip.ToString());

                    TextBox _txtEValue = (TextBox)rpItem.FindControl("txtEValue");
                    // A blank score box is prefilled with the item's sEvalue.
                    if (string.IsNullOrEmpty(_txtEValue.Text.Trim()))
                    {
                        _txtEValue.Text = workinfo.entity.sEvalue;

                    }
                }



            }
        }
        #endregion

        #region 按钮事件
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();
            // UsThreading runs first; nothing is saved unless PageAuthentication accepts the
            // page's controls.
            if (PageAuthentication(Page.Controls))
            {
                string id = string.Empty;
                string sLogInfo = "";
                if (ViewState["sID"] == null)
                {
                    return;
                }
                id = ViewState["sID"].ToString();
                // The stored ID goes to workinfo before workinfo.entity is read, as on first load.
                workinfo.sID = id;
                TB_WorkScoreService bll = new TB_WorkScoreService();
                // One model object is reused for every row; each field, iID included, is set on
                // every pass so no value carries over from the previous row.
                TB_WorkScore model = new TB_WorkScore();

                string sWorkNo = workinfo.entity.sWorkID;
                foreach (RepeaterItem rpItem in rptInfo2.Items)
                {
                    DropDownList _drpSGID = (DropDownList)rpItem.FindControl("drpSGID");
                    DropDownList _drpWSType = (DropDownList)rpItem.FindControl("drpWSType");

                    TextBox _txtEValue = (TextBox)rpItem.FindControl("txtEValue");

                    TextBox _txtEvalInfo = (TextBox)rpItem.FindControl("txtEvalInfo");
                    
                    
                    TextBox _txtUserID = (TextBox)rpItem.FindControl("txtUserID");
                    TextBox _txtDeptID = (TextBox)rpItem.FindControl("txtDeptID");
                    TextBox _txtiID = (TextBox)rpItem.FindControl("txtiID");

                    string _id = _txtiID.Text.Trim();
                    model.sSGID = _drpSGID.SelectedItem.Value.ToString();
                    model.sWorkID = sWorkNo;
                    model.sUserID = _txtUserID.Text.ToString();
                    model.sEValue = _txtEValue.Text.ToString();
                    model.sEValueDefault = workinfo.entity.sEvalue;
                    model.sEvalInfo = _txtEvalInfo.Text.ToString();
                    model.sWSType = _drpWSType.SelectedItem.Value.ToString();
                    model.sDeptID = _txtDeptID.Text.Trim();
                    model.sDateID = workinfo.entity.sDateID;

                    model.sBITypeID = workinfo.entity.sBITypeID;
                    model.sSITypeID = workinfo.entity.sSITypeID;
                    //添加评价体系
                    model.sEvalID = workinfo.entity.sEvalID;
                    

                    // Score type "0" forces the stored score to "0"; e.g. a typed "2.5" is saved
                    // as "0".
                    if (model.sWSType == "0")
                    {
                        model.sEValue = "0";
                    }
                    // An empty hidden row ID means a new record (iID null, AddByEntity); otherwise
                    // the row is updated by that ID.
                    if (string.IsNullOrEmpty(_id))
                    {
                        model.iID = null;
                        bll.AddByEntity(model);
                    }
                    else
                    {
                        model.iID = _id;
                        bll.UpdateByEntity(model);
                    }
                       
                }
                // Runs after the loop, even with no rows, stamping today's date as yyyy-MM-dd on
                // the item matched by WorkID, with quotes doubled.
                string sql = @"update TB_Work set CScoreDate='" + DateTime.Now.ToString("yyyy-MM-dd") + "' where WorkID='" + (sWorkNo ?? "").Replace("'", "''") + "'";
                bll.res.ExecuteSQL(sql);

                //日志
                sLogInfo = "";
                sLogInfo += pDefault.sTInfo;
                sLogInfo += "：保存成功";
                // The model logged holds the values of the last row processed.
                Log(FuncID.WorkMonthList, sLogInfo, model);

                //添加进度追踪
                //添加项目进度值
                Us.Entity.TB_WorkFeedback wfModel = new TB_WorkFeedback();
                wfModel.iID = null;
                wfModel.sWorkID = sWorkNo;
                // Each submit adds a feedback record of type "3" dated today.
                wfModel.sWSFType = "3";
                wfModel.sFdate = DateTime.Now.ToString("yyyy-MM-dd");
                wfModel.sDateID = workinfo.entity.sDateID;
                bll.res.AddByEntity(wfModel);

                UsToolMessageArtAlert(sLogInfo, 1);            
            }
        }
        #endregion
    }
}
