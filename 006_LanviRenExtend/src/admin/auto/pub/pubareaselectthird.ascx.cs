/*
 * Builds a SQL WHERE clause from four drop-down lists: an area list, a room list, a room-type list
 * and a state list. BindArea and BindRoom fill the area and room lists from data, using FocusName
 * as text and FocusCode as value, and put an empty-value item first. getSQLConditionStr lets a
 * non-empty room value replace the area value. With no area it filters on whether a.ParentID is
 * empty. With an area it filters by parent or by FocusCode. A chosen room type adds a
 * Base_Department subquery on a.DEPART. The Area, Room, RoomType and IncludeSub setters only write
 * to ViewState.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace LanviRen.Extend.admin.auto.pub
{
    public class pubareaselectthird : clsauto 
    {
        protected DropDownList drpArea;
        protected DropDownList drpRoomType;
        protected DropDownList drpRoom;
        protected DropDownList drpState;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
            }
        }
        private void ClearSetting()
        { 
        }
        public string Area
        {
            set { ViewState["Area"] = value; }
        }
        public string Room
        {
            set { ViewState["Room"] = value; }
        }
        public string Depart
        {
            get
            {
                // Returns an empty string only when both the area list and the room list have an
                // empty selected value.
                if (string.IsNullOrEmpty(drpArea.SelectedValue) && string.IsNullOrEmpty(drpRoom.SelectedValue)) return "";
                // A room value wins outright; otherwise the area value is followed by its own
                // first "/" segment, so area "A/B" gives "A/B/A".
                if (!string.IsNullOrEmpty(drpRoom.SelectedValue)) return drpRoom.SelectedValue;
                else return drpArea.SelectedValue + "/" + drpArea.SelectedValue.Split('/')[0];
            }
        }
        public string RoomType
        {
            get { return drpRoomType.SelectedValue; }
            set { ViewState["RoomType"] = value; }
        }

        public string IncludeSub {
            // Any selected value other than "有" is reported as "无".
            get { return (drpState.SelectedItem.Value == "有")?"有":"无"; }
            set { ViewState["IncludeSub"] = value; }
        }

        /// <summary>
        /// The placeholder is inserted after DataBind, because binding replaces the list's items
        /// and would otherwise drop it.
        /// </summary>
        public void BindArea(DataTable dt)
        {
            drpArea.Items.Clear();
            ListItem lis = new ListItem();
            lis.Text = "--全部--";
            lis.Value = "";

            drpArea.DataSource = dt;
            drpArea.DataTextField = "FocusName";
            drpArea.DataValueField = "FocusCode";
            drpArea.DataBind();
            drpArea.Items.Insert(0, lis);
        }

        public void BindRoom(DataSet ds,string RoomType)
        {
            drpRoom.Items.Clear();
            ListItem lis = new ListItem();
            lis.Text = "--全部--";
            lis.Value = "";

            // A null data set leaves the room list holding only the empty-value placeholder.
            if (ds != null)
            {
                drpRoom.DataSource = ds;
                drpRoom.DataTextField = "FocusName";
                drpRoom.DataValueField = "FocusCode";
                drpRoom.DataBind();
            }
            drpRoom.Items.Insert(0, lis);
        }

        protected void drpArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
        protected void drpRoomType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected void drpRoom_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The IsHide argument is not read; the method only raises the shared event with
        /// LIConst.PubEventHandlerShow.
        /// </summary>
        private  void LicontrlChilds(bool IsHide)
        {
           

                LiEventHandlerShow(LIConst.PubEventHandlerShow);

        }
       
        /// <summary>
        /// Item 0 marks "has children" and item 1 marks the opposite, so drpState needs at least
        /// two items.
        /// </summary>
        private void SetRadioButtonList(bool isHasChild) 
        {
            drpState.ClearSelection();
            
            if(isHasChild)drpState.Items[0].Selected =true;
            else drpState.Items[1].Selected=true;

          

        }

        public override string getSQLConditionStr()
        {
           
            
            bool isHasChild = drpState.SelectedItem.Value == "有";
            // Single quotes are doubled because the value is placed inside a quoted SQL literal.
            string depID = drpRoomType.SelectedItem.Value.ToString().Replace("'", "''");
            string sqlRoomType = "";
            string sql = "";
            string strArea = drpArea.SelectedItem.Value.ToString();
            if (strArea == "")
            {
                
            }
            else
            {
                // The room list is consulted only when an area is chosen, so a room value alone
                // has no effect here.
                string strRoom = drpRoom.SelectedItem.Value.ToString();
                if (strRoom != "")
                {
                    strArea = strRoom;
                }
            }




            if (strArea == "")
            {
                if (depID != "")
                {
                    sqlRoomType = " and a.DEPART in ( select ID from Base_Department where RoomType ='" + depID + "')";
                }
               
                // With no area, the state list chooses between rows whose a.ParentID is empty (" =
                // ") and rows where it is not (" <> ").
                if (isHasChild)
                {
                    sql = " = ";
                }else
                {
                    sql = " <> ";
                }

                sql = " and a.ParentID " + sql + " '' ";
            }
            else
            {

                if (depID != "")
                {
                    sqlRoomType = " and a.DEPART in ( select ID from Base_Department where RoomType ='" + depID + "')";
                }

                string area = "";
                string myArea = "";

                // The code needs at least one "/", because sarr[1] is read; "A/B" gives area "A"
                // and myArea "B/A".
                string[] sarr = strArea.Split("/".ToCharArray());

                area = sarr[0];
                myArea = sarr[1] + "/" + area;
               
                 

                // "Has children" matches a.ParentID against the swapped "B/A" form; otherwise
                // a.FocusCode must equal the first segment "A".
                if (isHasChild)
                {
                    sql = " and a.ParentID = '" + myArea.Replace("'", "''") + "' ";
                }
                else
                {
                    sql = " and a.FocusCode = '" + area.Replace("'", "''") + "'";
                }

            }
            // " where 1=1 " lets every fragment begin with " and" whether or not any fragment came
            // before it.
            sql = " where 1=1 " + sql +  "" + sqlRoomType + "";
            return sql ;

           
            
        }
        public override void SetCondition(string Para)
        {

            // Para is not used; ClearSetting has an empty body.
            ClearSetting();

            
        }
        public override void SetCondition(AutoPara Para)
        {
            SetCondition(Para.sTNDefault);
        }

        protected void drpState_SelectedIndexChanged(object sender, EventArgs e)
        {
           

                // Any change of state raises the shared event through LicontrlChilds.
                LicontrlChilds(false);
                 
                

           
        }
       
    }
}
