/*
 * Backs the admin form that adds or edits one extExam question bank entry. On first load it fills
 * the type dropdown. It then either loads the record named by the iID query value into the form or
 * takes the category ID from the sid parameter, and in both cases it looks up the category name to
 * show beside that ID. The lettered answer options are rebuilt from drpDNumber whenever that
 * dropdown changes. On submit the form is mapped back to an entity, the answer is taken from the
 * control that matches the question type, and the record is added or updated depending on whether
 * an ID was kept in ViewState.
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
    public class extexamdatamanager : BasePageV5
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
        protected TextBox txtDAnalysis;
        protected Button btnSubmit;
        protected Button btnExit;
         
        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sTInfo = "extExam题库";
            if (!Page.IsPostBack)
            {
                base.UsShowDefaultInfo();
                // The type list is filled and preselected with STCode.EXTZHPD before UsLoadDefault
                // runs, so a record loaded afterwards can replace that default.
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
            // An absent iID becomes an empty string, which selects the new-record branch below.
            suID = Request.QueryString["iID"] ?? ""; 
            if (!string.IsNullOrEmpty(suID))
            { 
                suID = this.UsToolsMath_IsInt(suID);
                otbExtExamData.iID = suID;
                otbExtExamData = otbExtExamDataService.GetEntityByEntity(otbExtExamData);
                // This first pass comes before vUsAnswerInit, which reads drpDNumber to size the
                // option lists. The second pass applies the entity again once those lists have
                // been cleared and rebuilt.
                this.EntityToForm(Page, otbExtExamData); 
                // Keeping the ID in ViewState is what makes btnSubmit_Click update instead of add.
                this.ViewState["uiID"] = suID; 
                vUsAnswerInit();
                this.EntityToForm(Page, otbExtExamData);

            }
            else
            {
                // For a new record the category comes from the sid parameter; a missing sid leaves
                // the box empty and skips the name lookup.
                string uState = Request.Params["sid"] ?? "";

                this.txtSID.Text = uState;
            }
            //====类别名称联动添加=====//
            string sTypeNameGet =this.txtSID.Text.ToString();
            if (!string.IsNullOrEmpty(sTypeNameGet))
            {
                TB_ExtExamSortService otbExtExamSortService = new TB_ExtExamSortService();
                TB_ExtExamSort otbExtExamSort = new TB_ExtExamSort();
                otbExtExamSort.sSID = sTypeNameGet;
                // The category is looked up by its sSID so that its name can fill txtParentName.
                otbExtExamSort = otbExtExamSortService.GetEntityByEntitySQL(otbExtExamSort);
                this.txtSID.Text = sTypeNameGet;
                this.txtParentName.Text = otbExtExamSort.sSName;
            }
            //====类别名称联动添加=====//
        }
        /// <summary>
        /// 答案加载
        /// </summary>
        private void vUsAnswerInit()
        {
            // The option count is parsed from the dropdown's item text, so every item there must
            // be an integer. With "4" selected, indices 0 to 3 produce four options.
            int inCount = Convert.ToInt32(this.drpDNumber.SelectedItem.Text);
            radDAnswer.Items.Clear();
            cblDAnswer.Items.Clear();
            string sTemp = "";
            for (int i = 0; i < inCount; i++)
            {
                ListItem item = new ListItem();
                // Each option's label and value both come from UsToolsGetABCDE for its index, and
                // the same ListItem object goes into both the radio list and the checkbox list.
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
                // The form is mapped onto the entity first, and the branches below then override
                // sDAnswer by question type. Any other type keeps the sDAnswer that the mapping
                // produced.
                otbExtExamData = (TB_ExtExamData)this.FormToEntity(Page, otbExtExamData);

                //===答案处理======//
                if (otbExtExamData.sTID == "STCode.EXTWT")
                {
                    otbExtExamData.sDAnswer = txtDAnswer.Text.Trim();
                }
                if (otbExtExamData.sTID == "STCode.EXTZHPD" || otbExtExamData.sTID == "STCode.EXTXZT")
                {
                    string sDXAnswer = "";
                    // With no option selected, the stored answer becomes an empty string.
                    if (radDAnswer.SelectedItem!=null)
                    {
                        sDXAnswer = radDAnswer.SelectedItem.Value.Trim();
                    }

                    otbExtExamData.sDAnswer = sDXAnswer;
                }
                //===答案处理======//

                suID = Convert.ToString(this.ViewState["uiID"]);
                // Convert.ToString turns a missing ViewState entry into "", so a form opened
                // without iID takes the add branch.
                if (suID == "")
                {
                    sTemp = "新增了";
                    otbExtExamData.iID = null;
                    // A new record gets a null iID and a fresh sDID from SkyAutoIDGetSet with the
                    // ExtEDataCode key.
                    otbExtExamData.sDID = this.SkyAutoIDGetSet("ExtEDataCode");
                    rt = otbExtExamDataService.AddByEntity(otbExtExamData);
                }
                else
                {
                    sTemp = "修改了";
                    otbExtExamData.iID = suID;
                    rt = otbExtExamDataService.UpdateByEntity(otbExtExamData);
                }
                sTemp += pDefault.sTInfo;
                // A return of 0 means the add or update succeeded. A successful edit gives the
                // message "修改了extExam题库成功;".
                if (rt == 0)
                {
                    sTemp += "成功;";
                }
                else
                {
                    sTemp += "不成功;";
                }
                Log(FuncID.EditClick, sTemp, otbExtExamData);
                // The alert takes 1 for success and 2 for failure, so the result code is remapped
                // after logging.
                if (rt == 0)
                {
                    rt = 1;
                }
                else
                {
                    rt = 2;
                }
                this.UsToolMessageArtAlert(sTemp, rt);
                #endregion
            }
        }
        /// <summary>
        /// 答题数目变更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void drpDNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the count rebuilds both option lists, which drops any option picked before.
            vUsAnswerInit();
        }
    }
}
