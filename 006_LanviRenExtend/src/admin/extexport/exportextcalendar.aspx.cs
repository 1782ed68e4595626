/*
 * Lets an admin either export the selected term's calendar to Excel or record a calendar import
 * request in session. Page_Load fills the term dropdown, preselects the iGTerm query value if one
 * is given, and clears the session import slot. The two radio buttons switch which panel is shown,
 * and the submit button runs the export or the import path depending on which one is checked. Both
 * paths look up the selected term to get its start and end dates.
 */
using System;
using System.Web;
using Us.Entity;
using Us.Entity.Extend;
using ICSharpCode.SharpZipLib.Zip;
using Aspose.Words;
using Aspose.Words.Drawing;
using Us.FrameWork;
using System.Web.UI;using Us.FrameWork.WebTools;

using LanviRen;


namespace LanviRen.Extend.admin.extexport
{
    public partial class exportextcalendar : BasePageV5
    {
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if(!Page.IsPostBack)
            {
                btnSubmit.Attributes.Add("onclick", "javascript:return resultdivopen('.data_import_info')");
                txtPath.Attributes.Add("style", "float:left");
                SkyInitTermInfo(drpSkyTID);
                string iGTerm=Request.Params["iGTerm"]??"";
                if(!string.IsNullOrEmpty(iGTerm)) {
                    this.UsToolsDrpSetDefaultValue(drpSkyTID,iGTerm);
                }
                // Only on first load, so an import request stored earlier in the session is
                // discarded.
                Session[BaseV5p.SessionExtImport] = null;
            }
        }

        protected void radOutput_CheckedChanged(object sender, EventArgs e)
        {
            tbOutput.Visible = true;tbInput.Visible = false;
        }

        protected void radInput_CheckedChanged(object sender, EventArgs e)
        {
            tbOutput.Visible = false;tbInput.Visible = true;
        }



        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            UsThreading();

            if(radOutput.Checked) {
                DataOutputHandler();
            } else {
                DataInputHandler();
            }
        }
        #region 导入

        private void DataInputHandler() {
            bool isDel=chkDel1.Checked; 
            bool isDel2=chkDel2.Checked;
            // Rows are deleted before the import request is stored. With both boxes checked, no
            // status filter is added and every row in the term's range is deleted. With only
            // chkDel1 checked, rows with status 1 or 5 are deleted; with only chkDel2, rows with
            // status 1.
            if(isDel||isDel2) {
                Us.BLL.ver3.clsV3Basic.SkyTermService skyTermService=new Us.BLL.ver3.clsV3Basic.SkyTermService();
                SkyTerm skyTerm=new SkyTerm();
                skyTerm.sSkyTID=drpSkyTID.SelectedItem.Value;
                // Fills sStartDateT and sEndDateT from the selected term ID; the deletion range
                // below uses them.
                skyTermService.GetEntityByEntitySQL(skyTerm);
                sSQL="delete from skycalendar where sstartdatetime>='{0}' and senddatetime<='{1}'";
                sSQL=string.Format(sSQL,skyTerm.sStartDateT,skyTerm.sEndDateT);
                if(isDel&&!isDel2) {
                    sSQL+=@" and (istatus= 1 or istatus=5) ";//有试上数据
                } if(!isDel&&isDel2) {
                    sSQL+=@" and istatus=1 ";  //无试上数据
                }
                res.ExecuteSQL(sSQL);
            }
            Us.Entity.Extend.ExtImportClass pNew=new Us.Entity.Extend.ExtImportClass();
            pNew.sFilePath=txtPath.Text.Trim();
            pNew.iOprType=0;
            pNew.iSleepTime=10;
            pNew.sAdd1="";
            pNew.iImpType=ExtImportEnum.导入校历;
            Session[BaseV5p.SessionExtImport]=pNew;
        }
        #endregion
        #region 道场信息导出
        /// <summary>
        /// 道场信息导出
        /// </summary>
        private void DataOutputHandler() {
            // Both bounds test senddatetime, while the deletion above tests sstartdatetime against
            // the start date.
            string sWhere="select * from view_sky_calendar where senddatetime>='{0}' and senddatetime<='{1}'";
            Us.BLL.ver3.clsV3Basic.SkyTermService skyTermService=new Us.BLL.ver3.clsV3Basic.SkyTermService();
            SkyTerm skyTerm=new SkyTerm();
            skyTerm.sSkyTID=drpSkyTID.SelectedItem.Value;
            skyTermService.GetEntityByEntitySQL(skyTerm);
            sWhere=string.Format(sWhere,skyTerm.sStartDateT,skyTerm.sEndDateT);
           
            this.ViewState["sWhere"]=sWhere;
            // Titles and field names are pipe-separated and paired by position, nine of each; for
            // example, 时间 heads the sDate column.
            pDefault.sExcelTitle="时间|开始时间|结束时间|活动|道场|课程|老师|助教|人数";
            pDefault.sExcelValue="sDate|sStartTime|sEndTime|sDesc|sSkyDateTime|sKCTAName|sTeacherName|sTAName|sStuSum";
           
            pDefault.sTInfo=(drpSkyTID.SelectedItem.Text)+"课表部分";
            UsExcelDataTable(pDefault.sExcelTitle,pDefault.sExcelValue,pDefault.sTInfo);

            Log(FuncID.导出,OprType.导出,"道场导出",pDefault);
        }
        #endregion
    }
}
