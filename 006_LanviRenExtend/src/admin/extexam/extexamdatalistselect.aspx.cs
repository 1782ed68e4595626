/*
 * An ASP.NET admin page for searching exam questions, choosing some into a list box, reordering or
 * removing them, and saving the list as the question items of one paper type within one paper.
 * Page_Load reads sPaperID and sPaperTypeID from the request on every request. On first load it
 * also fills the filters, reads the paper type's counts, binds the paged repeater and loads the
 * already saved items through View_Detail. Repeater checkboxes and row commands feed btnSelect,
 * which appends list items whose Value packs five comma-separated fields. btnSubmit_Click replaces
 * the stored items with the list contents in list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extexam
{
    public class extexamdatalistselect : BasePageV5
    {
        /// <summary>
        /// Question service used for the paged search, for raw SQL and for loading questions by ID
        /// list.
        /// </summary>
        Us.BLL.Extend.extexam.TB_ExtExamDataService bll = new Us.BLL.Extend.extexam.TB_ExtExamDataService();
        /// <summary>
        /// BindRepeater fills this as the search criteria, and its type name becomes
        /// pDefault.sTName for deletes.
        /// </summary>
        Us.Entity.Extend.TB_ExtExamData model = new Us.Entity.Extend.TB_ExtExamData();
        /// <summary>
        /// These are re-read from the request in every Page_Load because field values are not kept
        /// between requests; they are empty when the parameter is absent.
        /// </summary>
        string sPaperID = "";
        string sPaperTypeID = "";

        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected TextBox txtDID;
        protected TextBox txtSID;
        protected DropDownList drpTID;
        protected DropDownList drpDGrade;
        protected DropDownList drpEnableState;
        protected TextBox txtDTitle;
        protected TextBox txtIsDEL;
        protected Button btnSearch;
        protected LinkButton LnkBAdd;
        protected LinkButton LnkBEdit;
        protected LinkButton LnkBDelete;
        protected LinkButton LnkBSelect;
        protected Repeater rptInfo;
        protected Wuqi.Webdiyer.AspNetPager Pager;
        protected Label labMust;
        protected Label labInfo;
        protected ListBox listSrc;
        protected Button btnSubmit;
        protected Button btntoDel;

        protected void Page_Load(object sender, EventArgs e)
        {
            #region 初始化设置
            pDefault.sSize = "50";    //每页的图片数
            string eid = "";
            // eid goes into the add-page URL and, on first load, into txtSID as the initial
            // filter.
            eid = Request.Params["DJXTKEY"] ?? "";
            pDefault.sTInfo = "修改了考试题目";

            pDefault.sAddUrl = "extexamdatamanager.aspx?sid=" + eid;   //添加页面是哪个    为空就是不显示
            pDefault.sExcelTitle = " 要排成相应的列 日期，占总支出百分比**5\r\n题目ID*1,学科*1,科目*1,年级*1,类型GID*1,STID*1,ETState*2,题干*3,选项1*3,选项2*4,选项3*5,选项4*6,选项5*7,选项6*8,类型*2,难度*1\r\n年级,学科,科目,类型,优先级,排序,使用状态,标题,备注,作者,发布日期";
            // The image column returns ico only when the text begins with 'http' (charindex equals
            // 1); otherwise it is empty.
            pDefault.sExcelValue = "select '','','',  tid,did,gradeid,EnableState,dtitle,content1,content2,content3,content4,content5,content6,AnswerDesc,dgrade, case when charindex('http',ico)=1 then ico else '' end  image  from tb_extexamdata";  //Excel导出用的字段
            pDefault.sTName = model.GetType().Name;         //数据表实体
            pDefault.sEditUrl = "extexamdatamanager.aspx";       //修改页面是哪个
            // Read before the postback check because btnSelect and btnSubmit_Click rely on these
            // on postbacks too.
            sPaperID = Request.Params["sPaperID"] ?? "";
            sPaperTypeID = Request.Params["sPaperTypeID"] ?? "";
            string sMaxCount = "";
            if (!Page.IsPostBack)
            {
                eid = Request.Params["DJXTKEY"] ?? "";
                // Filling the filters only on first load keeps the user's choices on postback
                // through view state.
                UsToolsInitExtExamType(drpTID, true);
                txtSID.Text = eid;
                if (sPaperID != "")
                {

                    // The placeholders sit inside quotes and are replaced as text, not bound as
                    // parameters.
                    sSQL = @"SELECT dbo.TB_ExtPaperType.sPTContnetCount,dbo.TB_ExtPaperType.iMaxCount 
 from tb_ExtPaperType where sPaperTypeID='@sPaperTypeID' and sPaperID='@sPaperID' and isnull(isdel,0)=0 ";

                    // Doubling single quotes keeps each value inside its SQL string literal;
                    // "@sPaperID" is not a substring of "@sPaperTypeID", so the replacement order
                    // does not clash.
                    sSQL = sSQL.Replace("@sPaperID", sPaperID.Replace("'", "''")).Replace("@sPaperTypeID", sPaperTypeID.Replace("'", "''"));
                    DataTable dt = new DataTable();
                    bll.res.ExecuteSQL(sSQL, ref dt);
                    if (dt.Rows.Count > 0)
                    {
                        sMaxCount = dt.Rows[0]["sPTContnetCount"].ToString();
                        // ASCII commas become full-width commas and the text is wrapped in braces,
                        // e.g. "3,5" becomes "{3，5}". BindRepeater passes this box's text as
                        // model.sIsDel.
                        sMaxCount = sMaxCount.Replace(",", "，");
                        sMaxCount = "{" + sMaxCount + "}";
                        txtIsDEL.Text = sMaxCount;
                        // Shows the paper type's iMaxCount next to the list.
                        labMust.Text = dt.Rows[0]["iMaxCount"].ToString();
                    }
                }
                UsShowDefaultInfo();
                BindRepeater();
                // View_Detail runs after binding and rebuilds listSrc from the saved items of this
                // paper and type.
                View_Detail();


            }

            #endregion
        }

        protected override void BindRepeater()
        {
            // Text filters go through UsToolsBadCharSQL, and dropdown filters use their selected
            // values.
            model.sDID = UsToolsBadCharSQL(txtDID.Text.Trim());
            model.sSID = UsToolsBadCharSQL(txtSID.Text.Trim());
            model.sTID = drpTID.SelectedItem.Value.ToString();
            model.sDGrade = drpDGrade.SelectedItem.Value.ToString();
            model.sEnableState = drpEnableState.SelectedItem.Value.ToString();
            model.sDTitle = UsToolsBadCharSQL(txtDTitle.Text.Trim());
            model.sIsDel = txtIsDEL.Text.Trim();    //默认的必须，界面可以修改
            // This overwrites the dropdown value, so every search is limited to state "1" whatever
            // drpEnableState shows.
            model.sEnableState = "1";
            #region 分页页面
            // Fixed at 50, the same as pDefault.sSize.
            Pager.PageSize = 50;    //固定
            Us.FrameWork.PaginationPage pp = new Us.FrameWork.PaginationPage();
            pp.iPageIndex = Pager.CurrentPageIndex;
            pp.iPageSize = Pager.PageSize;
            // Applies the current sort settings to pp before the query.
            SkySortInit(ref pp);
            // A return of 0 means success; on any other value the repeater, pager and saved SQL
            // keep their previous state.
            int i = bll.GetList(model, ref pp);
            if (i == 0)
            {
                Pager.RecordCount = pp.iRecordCount;
                rptInfo.DataSource = pp.dt;
                rptInfo.DataBind();
                // Stores the generated query text in view state under sSQLW.
                this.ViewState["sSQLW"] = pp.sSQL;
            }
            #endregion
        }
        #region 常用按钮事件
        //搜索按钮
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, only the page index is reset here; otherwise the
            // repeater is rebound directly.
            if (UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }
        }
        //常见按钮通用事件
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            // One handler serves every link button by switching on the sender's lower-cased ID;
            // "lnkbedit" does nothing.
            LinkButton lnk = (LinkButton)sender;
            string sID = lnk.ID.ToLower();
            int iIndex = Pager.CurrentPageIndex;
            switch (sID)
            {
                case "lnkbadd":
                    // Redirects to the add page carrying sid=DJXTKEY, only when an add URL is set.
                    if (pDefault.sAddUrl != "") { Response.Redirect(pDefault.sAddUrl); }
                    break;
                case "lnkbedit":
                    break;
                case "lnkbdelete":
                    UsDeleteList();
                    break;
                case "lnkbexceldataqx":
                    UsExcelDataTable(pDefault.sExcelTitle, pDefault.sExcelValue, pDefault.sTInfo);
                    break;
                case "lnkbselect":
                    btnSelect();
                    break;
            }
        }
        //翻页按钮
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            BindRepeater();
        }
        #endregion
        #region 删除方法
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }

        /// <summary>
        /// Deletes the checked repeater rows through the base helper, then rebinds so the deleted
        /// rows disappear.
        /// </summary>
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            UsDeleteList(Us.FrameWork.FuncID.None, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
        #endregion
        #region 选择试题
        /// <summary>
        /// Builds a comma list from the ToolTip of each checked cbRow, e.g. "12,15,", and passes it
        /// to the two-argument overload.
        /// </summary>
        public void btnSelect()
        {
            CheckBox cbRow = new CheckBox();
            string sID = "";
            foreach (RepeaterItem ri in rptInfo.Items)
            {
                cbRow = (CheckBox)ri.FindControl("cbRow");
                if (cbRow.Checked)
                {
                    sID += cbRow.ToolTip.ToString() + ",";    //获得选中的ID
                }
            }
            // An empty list means no row was checked.
            if (sID == "")
            {
                UsToolMessage("请选择要操作的对象");
            }
            else
            {
                btnSelect(sID, true);
            }
        }

        public void btnSelect(string sIDList, bool isShowLog)
        {
            // A null list returns without a message; an empty one still reaches the query.
            if (sIDList == null) return;
            string smsg = "";
            // Strips leading and trailing commas, e.g. "12,15," becomes "12,15".
            sIDList = sIDList.Trim(",".ToCharArray());
            DataTable dt = bll.GetExamDataByIDList(sIDList, sPaperID, sPaperTypeID);
            ListItem item;
            string input = "";
            string tempStr = "";
            string tempValue = "";
            int n = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                tempStr = UsToolsIsDBNull(dt.Rows[i]["ID"]);
                // Value layout is ID,tid,sPaperID,sPaperTypeID,did. btnSubmit_Click splits it by
                // position, so none of these fields may contain a comma.
                tempValue = tempStr + "," + UsToolsIsDBNull(dt.Rows[i]["tid"]) + "," + UsToolsIsDBNull(dt.Rows[i]["sPaperID"]) + "," + UsToolsIsDBNull(dt.Rows[i]["sPaperTypeID"]) + "," + UsToolsIsDBNull(dt.Rows[i]["did"]);
                item = new ListItem();
                // The display text shows the grade with a percent sign, the title cut by
                // UsToolsCutLengthNoTitle with argument 3, and sEPTID.
                input = "(" + UsToolsIsDBNull(dt.Rows[i]["dGrade"]) + "%" + " [类型," + UsToolsCutLengthNoTitle((object)UsToolsIsDBNull(dt.Rows[i]["DTitle"]), 3) + ") " + UsToolsIsDBNull(dt.Rows[i]["sEPTID"]);
                item.Text = input;
                item.Value = tempValue;
                item.Attributes.Add("thetitle", input);
                // ListItem equality compares Text and Value, so a question already in the list is
                // skipped and n counts only new items.
                if (!listSrc.Items.Contains(item))
                {
                    listSrc.Items.Add(item);
                    n++;
                }
            }
            SetListCount();
            // With n at 0 the user is told everything was already present; otherwise the number
            // added is reported.
            if (n == 0)
            {
                smsg = "所选择对象已存在，不需要重复添加";
            }
            else
            {
                smsg = "成功添加" + n.ToString() + "个对象";
            }
            if (isShowLog)
            {
                UsToolMessage(smsg);
            }
        }



        /// <summary>
        /// Called after every change to listSrc so the count label matches the list.
        /// </summary>
        public void SetListCount()
        {
            labInfo.Text = listSrc.Items.Count.ToString();
        }
        #endregion
        #region 查看明细
        protected void View_Detail()
        {
            // This overload loads the items already saved for this paper and type, rather than
            // questions by ID.
            DataTable dt = bll.GetExamDataByIDList(sPaperID, sPaperTypeID);
            // Clearing first makes the list reflect only the saved set.
            listSrc.Items.Clear();
            ListItem item;
            string input = "";
            string id = "";
            string value = "";
            int n = 0;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                id = UsToolsIsDBNull(dt.Rows[i]["ID"]);
                value = id + "," + UsToolsIsDBNull(dt.Rows[i]["tid"]) + "," + UsToolsIsDBNull(dt.Rows[i]["sPaperID"]) + "," + UsToolsIsDBNull(dt.Rows[i]["sPaperTypeID"]) + "," + UsToolsIsDBNull(dt.Rows[i]["did"]);

                item = new ListItem();
                input = "(" + UsToolsIsDBNull(dt.Rows[i]["dGrade"]) + "%" + " [类型," + UsToolsCutLengthNoTitle((object)UsToolsIsDBNull(dt.Rows[i]["DTitle"]), 3) + ") " + UsToolsIsDBNull(dt.Rows[i]["sEPTID"]);
                item.Text = input;
                item.Value = value;
                item.Attributes.Add("thetitle", input);
                if (!listSrc.Items.Contains(item))
                {
                    listSrc.Items.Add(item);
                    n++;
                }
            }
            SetListCount();
        }
        #endregion
        #region 试卷试题重新生成及保存
        protected void rptInfo_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            string sCommandArgument1 = e.CommandArgument.ToString();
            string sCommandName2 = e.CommandName.ToString();
            // Each row command adds the question named in its argument, through the same path as
            // the checkbox selection.
            btnSelect(sCommandArgument1, true);
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // These locals hide the page's bll and model fields for the rest of this method.
            Us.BLL.Extend.extexam.TB_ExtExamPaperTypeItemService bll = new Us.BLL.Extend.extexam.TB_ExtExamPaperTypeItemService();
            Us.Entity.Extend.TB_ExtExamPaperTypeItem model = new Us.Entity.Extend.TB_ExtExamPaperTypeItem();
            // Every stored item for this paper and type is deleted before reinserting. The delete
            // still runs when listSrc is empty, which leaves the type with no items.
            sSQL = " delete from TB_ExtExamPaperTypeItem where sEPID='{0}' and sEPTID='{1}'";
            sSQL = string.Format(sSQL, sPaperID.Replace("'", "''"), sPaperTypeID.Replace("'", "''"));
            bll.dbTools.ExecuteSQL(sSQL);
            //添加日志
            string sTInfo = "";
            string tempArgument = "";
            string tempStrValue = "";
            int shownum = 0;
            foreach (ListItem li in listSrc.Items)
            {
                shownum++;
                tempStrValue = li.Value.ToString();
                // Indexes 0 to 4 follow the Value layout built in btnSelect; a value with fewer
                // parts throws here.
                string[] valuestr = tempStrValue.Split(",".ToCharArray());
                tempArgument += valuestr[0] + ",";
                // The same entity is reused for each insert, so iID is cleared on every pass.
                model.iID = null;
                model.sTID = valuestr[1];
                model.sEPID = valuestr[2];
                model.sEPTID = valuestr[3];
                model.sDID = valuestr[4];
                // iShowID is the 1-based position in listSrc, so the on-screen order becomes the
                // saved order.
                model.iShowID = shownum.ToString();
                bll.AddByEntity(model);
            }
            // Holds the inserted IDs for the log entry, e.g. "12,15".
            tempArgument = tempArgument.Trim(",".ToCharArray());
            if (tempArgument != "")
            {
                sTInfo = "发布了吉祥网站发布";
                Log(FuncID.普通系统发布, OprType.Other, sTInfo + "ID:" + tempArgument.ToString(), "");
                int tempType = 0;
                // tempType starts at 0, so this branch runs and the alert is shown with type 1.
                if (tempType == 0)
                {
                    tempType = 1;
                }
                else
                {
                    tempType = 2;
                }
                UsToolMessageArtAlert(sTInfo, tempType);
            }
            else
            {
                // Reached when the list was empty; the delete above has already run.
                UsToolMessage("请检查是否选定网站信息或上级新闻栏目");
            }
        }

        protected void btn_Click(object sender, EventArgs e)
        {
            // Shared handler for the list buttons, switching on the sender's ID.
            string tempID = ((Button)sender).ID.ToString();
            switch (tempID)
            {
                case "btnUp":
                    int iIndex = listSrc.SelectedIndex;
                    int n = listSrc.Items.Count;
                    // iIndex > 0 excludes both the first row and no selection (-1).
                    if (n > 0 && iIndex > 0)    //首行上移按钮无效
                    {
                        ListItem lt = listSrc.SelectedItem;
                        listSrc.Items.Remove(lt);
                        // The copy carries only Text and Value, so the thetitle attribute is not
                        // kept on moved items.
                        ListItem lt1 = new ListItem();
                        lt1.Text = lt.Text;
                        lt1.Value = lt.Value;
                        // Example: the item selected at index 3 is reinserted at 2 and stays
                        // selected.
                        listSrc.Items.Insert(iIndex - 1, lt1);
                        listSrc.SelectedIndex = iIndex - 1;
                    }
                    break;
                case "btnDown":
                    iIndex = listSrc.SelectedIndex;
                    n = listSrc.Items.Count;
                    // iIndex < n - 1 excludes the last row, which cannot move down.
                    if (iIndex >= 0 && iIndex < n - 1 && n > 0)
                    {
                        ListItem lt = listSrc.SelectedItem;
                        listSrc.Items.Remove(lt);
                        ListItem lt1 = new ListItem();
                        lt1.Text = lt.Text;
                        lt1.Value = lt.Value;
                        listSrc.Items.Insert(iIndex + 1, lt1);
                        listSrc.SelectedIndex = iIndex + 1;
                    }
                    break;
                case "btntoDel":
                    // Selected items are collected first, because removing them while enumerating
                    // Items would change the collection being enumerated.
                    List<ListItem> lisDelete = new List<ListItem>();
                    foreach (ListItem li in listSrc.Items)
                    {
                        if (li.Selected)
                        {
                            lisDelete.Add(li);
                        }
                    }
                    foreach (ListItem li in lisDelete)
                    {
                        listSrc.Items.Remove(li);

                    }
                    SetListCount();
                    break;
            }
        }
        #endregion
    }
}
