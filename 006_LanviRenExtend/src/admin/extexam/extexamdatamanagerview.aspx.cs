/*
 * Backs a second add-or-edit form for the same question bank entries. It follows the same load and
 * save flow as extexamdatamanager and adds a two-choice radio list. When a record of type
 * STCode.EXTXZT is loaded, an answer of 对 selects the first choice of that list and any other
 * answer selects the second; on save, that list writes 对 or 错 back. When an existing record is
 * edited, the type dropdown is disabled. The lettered option lists are still rebuilt from
 * drpDNumber, but they feed the answer only for STCode.EXTZHPD.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.FrameWork;
using Us.Entity.Extend;
using Us.BLL.Extend.extexam;
using Us.Entity;
using Us.FrameWork.WebTools;
using Aspose.Words;
namespace  LanviRen.Extend.admin.extexam
{
    public class extexamdatamanagerview : BasePageV5
    {
        /// <summary>
        /// Both objects are created anew on every request; the record ID survives postbacks only
        /// through ViewState["uiID"].
        /// </summary>
        TB_ExtExamDataService otbExtExamDataService = new TB_ExtExamDataService();
        TB_ExtExamData otbExtExamData = new TB_ExtExamData();

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected Literal litregscript;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected TextBox txtSID;
        protected TextBox txtParentName;
        protected DropDownList drpEnableState;
        protected DropDownList drpTID;
        protected DropDownList drpDGrade;
        protected TextBox txtShowID;
        protected TextBox txtDTitle;
        protected TextBox txtDAsk;
        protected TextBox txtDAnswer;
        protected DropDownList drpDNumber;
        protected RadioButtonList radDAnswer;
        protected CheckBoxList cblDAnswer;
        protected RadioButtonList radDAnswer1;
        protected Button btnSubmit;
        protected Button btnExit;
        
        
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "extExam题库";
            if (!Page.IsPostBack)
            {
                base.UsShowDefaultInfo();
                this.UsToolsInitExtExamType(drpTID, false);
                base.UsToolsDrpSetDefaultValue(drpTID, "STCode.EXTZHPD");
                UsLoadDefault();
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        protected void UsLoadDefault()
        {
            string suID = string.Empty;
            // An absent iID becomes an empty string, which takes the new-record branch.
            suID = Request.QueryString["iID"] ?? ""; 
            if (!string.IsNullOrEmpty(suID))
            { 
                suID = this.UsToolsMath_IsInt(suID);
                otbExtExamData.iID = suID;
                otbExtExamData = otbExtExamDataService.GetEntityByEntity(otbExtExamData);
                // This pass comes before vUsAnswerInit, which reads drpDNumber to size the
                // lettered lists. The later pass applies the entity again after those lists are
                // rebuilt.
                this.EntityToForm(Page, otbExtExamData); 
                this.ViewState["uiID"] = suID;
                // Only STCode.EXTXZT records preselect the two-choice list. An answer of 对 picks
                // item 0, and anything else, including an empty answer, picks item 1, so the list
                // must hold at least two items.
                if (otbExtExamData.sTID == "STCode.EXTXZT")
                {
                    if (otbExtExamData.sDAnswer == "对")
                    {
                        this.radDAnswer1.Items[0].Selected = true;
                    }
                    else
                    {
                        this.radDAnswer1.Items[1].Selected = true;
                    }
                }
                // vUsAnswerInit clears only radDAnswer and cblDAnswer, so the radDAnswer1 choice
                // made above stays in place.
                vUsAnswerInit();
                this.EntityToForm(Page, otbExtExamData); 
                // The dropdown is disabled only in the edit branch, so a new entry can still pick
                // its type.
                drpTID.Enabled = false;
            }
            else
            {
                // For a new record the category comes from sid; without it, the name lookup below
                // is skipped.
                string uState = Request.Params["sid"] ?? "";

                this.txtSID.Text = uState;
            }
            //====类别名称联动添加=====//
            string sTypeNameGet = this.txtSID.Text.ToString();
            if (!string.IsNullOrEmpty(sTypeNameGet))
            {
                TB_ExtExamSortService otbExtExamSortService = new TB_ExtExamSortService();
                TB_ExtExamSort otbExtExamSort = new TB_ExtExamSort();
                otbExtExamSort.sSID = sTypeNameGet;
                otbExtExamSort = otbExtExamSortService.GetEntityByEntitySQL(otbExtExamSort);
                this.txtSID.Text = sTypeNameGet;
                // The looked-up category's name fills txtParentName next to its ID.
                this.txtParentName.Text = otbExtExamSort.sSName;
            }
            //====类别名称联动添加=====//
        }
        /// <summary>
        /// 答案加载
        /// </summary>
        private void vUsAnswerInit()
        {
            // The dropdown text must parse as an integer. With "3" selected, indices 0 to 2 give
            // three options.
            int inCount = Convert.ToInt32(this.drpDNumber.SelectedItem.Text);
            radDAnswer.Items.Clear();
            cblDAnswer.Items.Clear();
            string sTemp = "";
            for (int i = 0; i < inCount; i++)
            {
                // Label and value both come from UsToolsGetABCDE for the index, and one ListItem
                // object is shared by the radio and checkbox lists.
                ListItem item = new ListItem();
                sTemp = UsToolsGetABCDE(i);
                item.Text = "选项" + sTemp + "：";
                item.Value = sTemp;
                radDAnswer.Items.Add(item);
                cblDAnswer.Items.Add(item); 
                  
            } 
             
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            this.UsThreading();
            if (this.PageAuthentication(Page.Controls))
            {
                #region  定义成员
                string suID = string.Empty;
                string sTemp = "";
                int rt = 0;
                #endregion

                #region  数据校验、组件赋值
                // The form is mapped first, and the type checks below then set sDAnswer. Types not
                // named there keep the value from that mapping.
                otbExtExamData = (TB_ExtExamData)this.FormToEntity(Page, otbExtExamData);
               
                #region===答案处理======//
                if (otbExtExamData.sTID == "STCode.EXTXZT")
                {
                    // If neither choice is selected, this check is false and the answer is saved
                    // as 错.
                    if (radDAnswer1.Items[0].Selected)
                    {
                        otbExtExamData.sDAnswer = "对";
                    }
                    else
                    {
                        otbExtExamData.sDAnswer = "错";
                    }
                }
                
                if (otbExtExamData.sTID == "STCode.EXTWT")
                {
                    otbExtExamData.sDAnswer = txtDAnswer.Text.Trim();
                }
                if (otbExtExamData.sTID == "STCode.EXTZHPD")
                {
                    string sDXAnswer = "";
                    // When no lettered option is selected, an empty answer is saved.
                    if (radDAnswer.SelectedItem != null)
                    {
                        sDXAnswer = radDAnswer.SelectedItem.Value.Trim();
                    }
                    otbExtExamData.sDAnswer = sDXAnswer;
                }
                #endregion

                // A missing ViewState entry converts to "", so entries opened without iID are
                // added rather than updated.
                suID = Convert.ToString(this.ViewState["uiID"]);
                if (suID == "")
                {
                    sTemp = "新增了";
                    otbExtExamData.iID = null;
                    // A new entry gets a null iID and an sDID from SkyAutoIDGetSet with the
                    // ExtEDataCode key.
                    otbExtExamData.sDID=this.SkyAutoIDGetSet("ExtEDataCode");
                    rt = otbExtExamDataService.AddByEntity(otbExtExamData);
                }
                else
                {
                    sTemp = "修改了";
                    otbExtExamData.iID = suID;
                    rt = otbExtExamDataService.UpdateByEntity(otbExtExamData);
                }
                sTemp += pDefault.sTInfo;
                // 0 means the add or update succeeded. The alert then gets 1 for success and 2 for
                // failure.
                if (rt == 0)
                {
                    sTemp += "成功;";
                }
                else
                {
                    sTemp += "不成功;";
                }
                Log(FuncID.EditClick, sTemp, otbExtExamData);
                if (rt == 0)
                {
                    rt = 1;
                }
                else
                {
                    rt = 2;
                }
                // The alert shows the built message with the remapped code; for example, a failed
                // add shows 新增了extExam题库不成功; with code 2.
                this.UsToolMessageArtAlert(sTemp, rt);
                #endregion
            }
        }
        /// <summary>
        /// 答题数变更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void drpDNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilding the lettered lists drops any option picked before the count changed.
            vUsAnswerInit();
        }
    }
}
