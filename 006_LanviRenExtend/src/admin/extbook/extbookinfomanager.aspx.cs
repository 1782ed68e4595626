/*
 * Adds or edits one book record. On first load, an id in the query string loads that record into
 * the form and is kept in ViewState; without an id the form starts empty, with the type taken from
 * parent_id and parent_name. On submit, that ViewState value decides between AddByEntity and
 * UpdateByEntity, then the result is logged and shown in an alert. The warehouse dropdown refills
 * the shelf dropdown whenever it changes. A separate button looks the ISBN up on a remote book API
 * and copies the answer into the form fields.
 */
using LitJson;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Us.BLL.Extend.extbook;
using Us.Entity.Extend;
using Us.FrameWork;

namespace LanviRen.Extend.admin.extbook
{
    public class extbookinfomanager : BasePageV5
    {
        /// <summary>
        /// ASP.NET builds a new page object for each request, so this entity is rebuilt every time;
        /// only the id survives between postbacks, through ViewState.
        /// </summary>
        TB_ExtBookInfoService tb_extbookinfoService = new TB_ExtBookInfoService();
        TB_ExtBookInfo tb_extbookinfo = new TB_ExtBookInfo();

        protected HtmlHead Head1;
        protected Literal litregscript;
        protected HtmlForm form1;
        protected TextBox txtISBN;
        protected TextBox txtBName;
        protected DropDownList drpBookPress;
        protected TextBox txtPressDate;
        protected TextBox txtBookPrice;
        protected TextBox txtBookAuthor;
        protected TextBox txtPressNumber;
        protected DropDownList drpBookPacking;
        protected DropDownList drpBookFolio;
        protected DropDownList drpBookPaper;
        protected TextBox txtBookPage;
        protected TextBox txtBookFont;
        protected DropDownList drpBookLanguage;
        protected TextBox txtBookAddr;
        protected HtmlAnchor selectInfo;
        protected HtmlAnchor selectInfo1;
        protected DropDownList drpBookHouse;
        protected DropDownList drpSID;
        protected TextBox txtTypeID;
        protected TextBox txtParentName;
        protected DropDownList drpBookType;
        protected DropDownList drpBookLevel;
        protected DropDownList drpBookUnit;
        protected TextBox txtBookInfo;
        protected Button btnSubmit;
        protected Button btnExit;
        protected Button btnGetData;
        protected TextBox txtID;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The submit message appends this value, so it must be set on every request and not
            // only on first load.
            this.pDefault.sTInfo = TextCodeSky.SkyTransfer_Extend.演出机构管理;
            if (!Page.IsPostBack)
            {
                this.UsShowDefaultInfo();
                this.UsLoadDefault();
            }
        }

        protected void UsLoadDefault()
        {
            string sID = string.Empty;
            // The ?? turns a missing id into "", so a missing id and an empty id both take the
            // new-record branch.
            sID = Request.QueryString["id"] ?? "";
            if (!string.IsNullOrEmpty(sID))
            {
                // The value returned here, not the raw query string, is used both for the lookup
                // and for the ViewState id.
                sID = UsToolsMath_IsInt(sID);
                tb_extbookinfo.iID = sID;
                tb_extbookinfo = tb_extbookinfoService.GetEntityByEntity(tb_extbookinfo);
                // The first fill sets the warehouse selection that the next line reads, so the
                // shelf list is built for the record's own warehouse.
                EntityToForm(this.Page, tb_extbookinfo);
                this.UsToolsInitExtBookShelf(this.drpSID, this.drpBookHouse.SelectedItem.Value);
                // The second fill runs after drpSID has been refilled, so the record's shelf value
                // can be applied to the new list items.
                EntityToForm(this.Page, tb_extbookinfo);
                // btnSubmit_Click reads this key, and its presence switches submit from add to
                // update.
                this.ViewState["Id"] = sID;
               TB_ExtBookTypeService ExtBookTypeService = new TB_ExtBookTypeService();
                TB_ExtBookType entityType =new TB_ExtBookType();
               // A type id of "0" skips the type lookup and shows a fixed label instead.
               if (tb_extbookinfo.sTypeID != "0")
               {
                   entityType.sTypeID = tb_extbookinfo.sTypeID;
                   entityType = ExtBookTypeService.GetEntityByEntitySQL(entityType);
                   this.txtParentName.Text = entityType.sTypeName;
               }
               else
               {
                   this.txtParentName.Text = "缺省";
               }
               
                
            }
            else
            {
                // For a new record the shelves follow whatever warehouse the dropdown selects by
                // default.
                this.UsToolsInitExtBookShelf(this.drpSID, this.drpBookHouse.SelectedItem.Value);
                string sParent_ID = Request.Params["parent_id"] ?? "";
                string sParent_Name = Request.Params["parent_name"] ?? "";
                // Both values are needed; if either is missing, both fields keep their empty
                // defaults.
                if (!string.IsNullOrEmpty(sParent_ID) && !string.IsNullOrEmpty(sParent_Name))
                {
                    this.txtTypeID.Text = sParent_ID;
                    this.txtParentName.Text = sParent_Name;
                }
            }


        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            //防止页面线程阻塞
            this.UsThreading();
            // If the authentication check returns false, nothing is saved, logged or shown.
            if (this.PageAuthentication(this.Page.Controls))
            {
                string sID = string.Empty;
                string sMsgTemp = "";
                int iReturn = 0;
                tb_extbookinfo = (TB_ExtBookInfo)this.FormToEntity(this.Page, tb_extbookinfo);
                // Convert.ToString turns a missing ViewState entry into "", which selects the add
                // branch.
                sID = Convert.ToString(this.ViewState["Id"]);
                if (sID == "")
                {
                    sMsgTemp = TextCodeSky.Us_Submit_Add_Msg;
                    // iID is set in both branches (null to add, the ViewState id to update), so
                    // whatever the form mapped into it is overridden.
                    tb_extbookinfo.iID = null;
                    iReturn = tb_extbookinfoService.AddByEntity(tb_extbookinfo);
                }
                else
                {
                    sMsgTemp = TextCodeSky.Us_Submit_Edit_Msg;
                    tb_extbookinfo.iID = sID;
                    iReturn = tb_extbookinfoService.UpdateByEntity(tb_extbookinfo);
                }
                sMsgTemp += this.pDefault.sTInfo;
                // The services return 0 on success and anything else on failure.
                if (iReturn != 0)
                {
                    sMsgTemp += TextCodeSky.Us_Submit_Error_Msg;
                }
                else
                {
                    sMsgTemp += TextCodeSky.Us_Submit_Sucess_Msg;
                }
                // Logging runs before iReturn is remapped, so the entity passed here is the one
                // sent to the service.
                this.Log(FuncID.图书信息管理2, sMsgTemp, tb_extbookinfo);
                // The service result is remapped after logging: 0 (success) to alert type 1, any
                // other value to 2.
                if (iReturn == 0)
                {
                    iReturn = 1;
                }
                else
                {
                    iReturn = 2;
                }
            	this.UsToolMessageArtAlert(sMsgTemp, iReturn);
            }

        }

        /// <summary>
        /// After the warehouse changes, the shelf list is rebuilt, so the earlier shelf selection
        /// is lost.
        /// </summary>
        protected void drpBookHouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            UsToolsInitExtBookShelf(this.drpSID, this.drpBookHouse.SelectedItem.Value);
        }


        protected void btnGetData_Click(object sender, EventArgs e)
        {
            // PostData signals a failed request by returning "httperror" and hands the response
            // body back through its out parameter.
            HttpClient httpClient = new HttpClient();
            string cookiestr = "";

            // The ISBN text is appended to the request path exactly as typed.
            string url = "https://api.douban.com/v2/book/isbn/" + this.txtISBN.Text.ToString();
            string resultCode;
            string result = httpClient.PostData(url, cookiestr, out resultCode);
            
            // On a failed request the method returns without touching any field.
            if (result == "httperror")
            {
                return;
            }
            else
            {

                string resultHtml = @"";
                // The out value resultCode, not the return value, is what gets parsed as JSON.
                resultHtml = resultCode;

               

                JsonData jdata = JsonMapper.ToObject(resultHtml);
                // A field missing from the answer reads as "".
                string Field(string sKey) { return jdata.ContainsKey(sKey) ? jdata[sKey].ToString() : ""; }
                txtBName.Text = Field("title");
                txtBookInfo.Text = Field("catalog");
                // The currency suffix is removed, so "29.00元" becomes "29.00".
                txtBookPrice.Text = Field("price").Replace("元","");
                txtBookPage.Text = Field("pages");
                txtPressDate.Text = Field("pubdate");

                string sAuthor = "";
                // "author" is an array joined with commas, e.g. ["A","B"] gives "A,B". An empty
                // array, or none, leaves the field "".
                int count_author = jdata.ContainsKey("author") ? jdata["author"].Count : 0;
                for (int i = 0;i < count_author;i++)
                {
                    sAuthor = sAuthor + jdata["author"][i].ToString() + ",";
                }
                // Trim drops the comma left after the last author, and also drops commas at the
                // outer ends of the first and last names.
                sAuthor = sAuthor.Trim(",".ToCharArray());
                txtBookAuthor.Text = sAuthor;
                // The publisher is not inserted as a new item; an existing dropdown entry is
                // selected by partial text match.
                this.UsToolsDropDownListInitStr(this.drpBookPress, Field("publisher"));
            }


            
        }


        /// <summary>
        /// Clears the selection, then selects the first item whose text contains str, ignoring
        /// case. With items "Alpha Press" and "Beta Books" and str "beta", item 1 is selected. If
        /// nothing matches, nothing is selected. An empty str matches item 0, because IndexOf("")
        /// returns 0.
        /// </summary>
        public void UsToolsDropDownListInitStr(DropDownList drp, string str)
        {
            // The cast forces a reference comparison, so only a real null is replaced with "".
            if ((object)str == null)
                str = "";
            drp.ClearSelection();
            for (int i = 0; i < drp.Items.Count; i++)
            {
                if (drp.Items[i].Text.ToLower().IndexOf(str.ToLower()) != -1)
                {
                    drp.Items[i].Selected = true;
                    break;
                }
            }
            return;
        }
    }
}
