/*
 * Read-only display of a work record, driven entirely by assigning `sID`. The setter loads the
 * `TB_Work` row, fills dropdown options, locks text boxes and dropdowns, and binds the entity to
 * the form. It then reads type, product and evaluation IDs from `View_TB_Work` and binds up to
 * 1000 feedback rows to `rptInfo1`. A pivot of linked people per work is bound to `rptInfo2`, and
 * each `rptInfo2` row gets its status and evaluation-level dropdowns filled and preselected. The
 * public `entity` lets the hosting page read the loaded record afterwards.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Us.Entity;
using Us.BLL;
using Us.FrameWork;

namespace LanviRen.admin.work
{
/// <summary>
/// 工作信息
/// </summary>
public class workinfo :  UserControlBasePageV5
{
    /// <summary>
    /// Replaced by the loaded record whenever `sID` is set; hosting pages read it only after that.
    /// </summary>
    public Us.Entity.TB_Work entity = new Us.Entity.TB_Work();

    protected System.Web.UI.WebControls.TextBox txtWorkName;
    protected System.Web.UI.WebControls.TextBox txtBITypeID;
    protected System.Web.UI.WebControls.TextBox txtSITypeID;
    protected System.Web.UI.WebControls.TextBox txtEvalID;
    protected System.Web.UI.WebControls.TextBox txtEvalue;
    protected System.Web.UI.WebControls.DropDownList drpWorkState;
    protected System.Web.UI.WebControls.TextBox txtFUserName;
    protected System.Web.UI.WebControls.TextBox txtFUserID;
    protected System.Web.UI.WebControls.Label LabEvalInfo;
    protected System.Web.UI.WebControls.TextBox txtEvalAddr;
    protected System.Web.UI.WebControls.TextBox txtPUserName;
    protected System.Web.UI.WebControls.TextBox txtPUserID;
    protected System.Web.UI.WebControls.TextBox txtPFUserName;
    protected System.Web.UI.WebControls.TextBox txtPFUserID;
    protected System.Web.UI.WebControls.Repeater rptInfo1;
    protected System.Web.UI.WebControls.Repeater rptInfo2;

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// 设置主键并加载表单
    /// </summary>
    public string sID
    {
        // The getter always returns an empty string; the property exists to trigger a load when
        // set.
        get { return ""; }
        set
        {
            // Each assignment repeats the full load and all its queries.
            UsLoadDefault(value);
        }
    }

    /// <summary>
    /// 根据主键加载表单
    /// </summary>
    /// <param name="sID">主键</param>
    protected void UsLoadDefault(string sID)
    {
        Us.BLL.work.TB_WorkService BLL = new Us.BLL.work.TB_WorkService();
        entity.iID = sID;
        entity = BLL.GetEntityByEntity(entity);
        //载入下拉列表
        wPage.GetOptionList(this.Controls);

        //txt,drop readonly
        wPage.UsToolsSetTxtDrpReadOnly(this.Controls);

        wPage.EntityToForm(this.Controls, entity);

        int iWorkID = 0;
        // A non-numeric id leaves `iWorkID` at 0, so the concatenated query stays numeric and
        // matches `iID=0`.
        int.TryParse(sID, out iWorkID);
        sSQL = "SELECT WorkType,ProductID,EvalID FROM View_TB_Work  WHERE iID=" + iWorkID;

        DataTable DTWork = new DataTable();
        BLL.dbTools.ExecuteSQL(sSQL, ref DTWork);
        // With no matching row, these three text boxes keep whatever `EntityToForm` put in them.
        if (DTWork.Rows.Count > 0)
        {
            DataRow dr = DTWork.Rows[0];
            txtBITypeID.Text = dr["WorkType"].ToString();
            txtSITypeID.Text = dr["ProductID"].ToString();
            txtEvalID.Text = dr["EvalID"].ToString();
        }

        //加载反馈

        Us.FrameWork.PaginationPage WModel = new Us.FrameWork.PaginationPage();
        // Only page 1 of size 1000 is requested, so at most 1000 feedback rows are shown.
        WModel.iPageIndex = 1;
        WModel.iPageSize = 1000;

        Us.BLL.work.TB_WorkFeedbackService FBLL = new Us.BLL.work.TB_WorkFeedbackService();
        Us.Entity.TB_WorkFeedback Fentity = new Us.Entity.TB_WorkFeedback();
        Fentity.sWorkID = entity.sWorkID;
        int iRes = FBLL.GetList(Fentity, ref WModel);

        // On a non-zero result `rptInfo1` is not bound and shows nothing.
        if (iRes == 0)
        {
            this.rptInfo1.DataSource = WModel.dt;
            this.rptInfo1.DataBind();
        }

        //加载管理人员和评估人员
        string sSubIDTemp = entity.sPUserID ?? "";//找出所有的子节点

        // Turns "a,b" into "'a','b'" for an IN list; a null sPUserID is treated as empty.
        sSubIDTemp = sSubIDTemp.Replace(",", "','");
        sSubIDTemp = "'" + sSubIDTemp + "'";

        //根据子节点查找明细
        sSQL = @"SELECT *,(CASE LinkType WHEN '1' THEN '评估人' WHEN '2' THEN '管理人' END) AS LinkTypeName FROM View_TB_Mans  WHERE ID IN (" + sSubIDTemp + @")";

        // Pivots the work's people into one row per `iID` and `sWorkID`. `MAX` picks the non-empty
        // name and unit for link type 1 into `fullname2`/`sUnitName2`, and for type 2 into
        // `fullname`/`sUnitName`. For example, rows of type 1 "X" and type 2 "Y" with the same
        // `iID` give `fullname2`=X, `fullname`=Y.
        sSQL = @"SELECT  iID,sWorkID,
        MAX(case when sLinkType='1'  then sfullname else '' end) as fullname2 ,
        MAX(case when sLinkType='1'  then sUnitName else '' end) as sUnitName2 ,
        MAX(case when sLinkType='2'  then sfullname else '' end) as fullname ,
        MAX(case when sLinkType='2'  then sUnitName else '' end) as sUnitName
        from View_TB_WorkMans WHERE  sWorkID='FWFWFW'  GROUP BY iID,sWorkID";
        // The placeholder is replaced with the work ID, with single quotes doubled so the value
        // stays inside the SQL string literal; a null work ID becomes empty.
        sSQL = sSQL.Replace("FWFWFW", (entity.sWorkID ?? "").Replace("'", "''"));

        // Runs on `BLL.res` rather than `dbTools`, unlike the other queries here.
        DataTable DTMans = new DataTable();
        //RES返回资源类库 DBCenterRES
        BLL.res.ExecuteSQL(sSQL, ref DTMans);

        this.rptInfo2.DataSource = DTMans;
        this.rptInfo2.DataBind();

        //载入下拉列表
        DataTable dtEvalLevel = new DataTable();
        // Evaluation levels from dictionary list 4, with codes at or above 0 and state 0, ordered
        // by `fOrder`. `Ltrim(Str(fCode))` turns the numeric code into a trimmed string id.
        // Because the filter keeps only list 4, `Isp` is always 0.
        sSQL = "SELECT Ltrim(Str(fCode)) AS iID ,fName AS sName ,fListID,(CASE fListID WHEN 0 THEN 1 ELSE 0 END) AS Isp FROM Sys_typeDic  WHERE fListID IN (4) AND fCode>=0 AND fState=0  ORDER BY fOrder";
        BLL.dbTools.ExecuteSQL(sSQL, ref dtEvalLevel);

        // Status options, ordered by `iSort`, shared by every repeater row.
        sSQL = "SELECT iID,sName FROM Work_StatusCJC ORDER BY iSort";
        DataTable DTQ = new DataTable();
        BLL.dbTools.ExecuteSQL(sSQL, ref DTQ);

        //返回的值DataItem - 数据集 -- DataRowView 数据行类型
        foreach (RepeaterItem rpItem in rptInfo2.Items)
        {
            // Each row carries its own dropdown plus a text box whose `ToolTip` holds the value to
            // preselect.
            DropDownList DrpWorkState = (DropDownList)rpItem.FindControl("DrpWorkState");
            TextBox txtWorkStateCJC = (TextBox)rpItem.FindControl("txtWorkStateCJC");
            wPage.UsToolsDropDownListInit(DrpWorkState, DTQ, "");
            wPage.UsToolsDrpSetDefaultValue(DrpWorkState, txtWorkStateCJC.ToolTip.ToString());


            // The same fill-and-preselect pattern is repeated for the evaluation level, using the
            // dictionary table loaded above.
            DropDownList DrpEvalulev = (DropDownList)rpItem.FindControl("DrpEvalulev");
            TextBox txtEvalLevel = (TextBox)rpItem.FindControl("txtEvalLevel");
            wPage.UsToolsDropDownListInit(DrpEvalulev, dtEvalLevel, "");
            wPage.UsToolsDrpSetDefaultValue(DrpEvalulev, txtEvalLevel.ToolTip.ToString());

            //超时判定和评估级别是强绑定关系
            TextBox txtEvalue = (TextBox)rpItem.FindControl("txtEvalue");
            // Rows without their own evaluation text show the work record's `sEvalue` instead.
            if (string.IsNullOrEmpty(txtEvalue.Text.Trim()))
            {
                txtEvalue.Text = entity.sEvalue;
            }
        }

    }
}
}
