/*
 * AutoPara carries string settings for condition controls: a title, a CSS class, a default, a
 * code, a note and a stored procedure name. clsauto is the abstract base user control for those
 * controls. Each instance builds its own DbTools. Assigning ConditionString or ConditionPara
 * forwards to the SetCondition overloads that derived controls implement, and reading
 * ConditionString calls getSQLConditionStr. Shared helpers fill DropDownLists from dictionary
 * lookups or a SQL query, select items by value, and map key words to formatted current dates.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Us.BLL;
using Us.FrameWork;
using System.Configuration;//用于读取配置文件；
using Us.Entity;
using Us.BLL.ver3.clsV3Basic;



namespace LanviRen.Extend.admin.auto
{
    /// <summary>
    /// 用于参数传递的类
    /// </summary>
    public class AutoPara
    { 

        private string _STNTile;
        
        private string _STNSQL;
        /// <summary>
        /// 标题，一般为面板的标题；
        /// 控件为LiteraL时，可用于显示标签；
        /// </summary>
        public string  sTNTile
        {
            get { return _STNTile; }
            set { _STNTile = value; }

        }
        /// <summary>
        /// 标签的样式类；
        /// </summary>
        public string CssClass
        {
            // CssClass stores its value in _STNSQL, the field declared above it, not in a field
            // named after itself.
            get { return _STNSQL; }
            set { _STNSQL  = value; }

        }

        private string _STNDefault;
        /// <summary>
        /// AutoSQL的默认选择项；
        /// </summary>
        public string sTNDefault
        {
            get { return _STNDefault ; }
            set { _STNDefault  = value; }

        }


        private string _STNCode;
        /// <summary>
        /// 实现个性化功能；
        /// </summary>
        public string sTNCode
        {
            get { return _STNCode  ; }
            set { _STNCode   = value; }

        }


        private string _STNNote;
        /// <summary>
        /// 内容
        /// </summary>
        public string sTNNote
        {
            get { return _STNNote; }
            set { _STNNote   = value; }

        }


        /// <summary>
        /// StoredProcedure is backed by _STSP, which is declared further down.
        /// </summary>
        public string StoredProcedure
        {
            get { return _STSP  ; }
            set { _STSP   = value; }

        }





        private string _STSP;
        
        
        
        /// <summary>
        /// 构造函数；
        /// </summary>
        public AutoPara()
        {       


        }


    }
        

    /// <summary>
    /// 自动条件控件的基类；
    /// </summary>
    public abstract class clsauto : System.Web.UI.UserControl
    {
        /// <summary>
        /// 数据库连接；
        /// </summary>
        public DbTools res;

        /// <summary>
        /// 数据库连接（同 res）；
        /// </summary>
        public DbTools EntityMapper
        {
            get { return res; }
        }
        
        /// <summary>
        /// Assigned only through the ConditionPara setter, which stores it before calling
        /// SetCondition(AutoPara), so an override can read the same instance back.
        /// </summary>
        protected  AutoPara _ConditionPara;


        public abstract  string  getSQLConditionStr();

        /// <summary>
        /// 设置SQL条件表达式，如：AutoSQL;select * from ty where likeorequal=like;
        /// </summary>
        /// <param name="Para"></param>
        public abstract void SetCondition(string Para);

        /// <summary>
        /// 设置SQL条件表达式，通过AutoPara实例；

        /// </summary>
        /// <param name="Para"></param>
        public abstract void SetCondition(AutoPara Para);



        /// <summary>
        ///获取SQL条件表达式；

        /// </summary>
        public string  ConditionString      
        {
            // The getter does not return the assigned text; it returns whatever the derived
            // getSQLConditionStr builds.
            set {this.SetCondition(value); }
            get { return getSQLConditionStr(); }

        }

        /// <summary>
        /// 通过AutoPara参数表达式，设置参数；
        /// </summary>
        public AutoPara ConditionPara
        {
            set
            {
                // The value is stored first so that SetCondition, and anything it calls, sees the
                // new parameters through ConditionPara.
                _ConditionPara = value;
                this.SetCondition(_ConditionPara);
            }
            get { return _ConditionPara; }
        }




        public event LiEventHandler OnLiEventHandler;


        public void LiEventHandlerShow(string sCode)
        {

            // With no subscribers the call is skipped, so raising the event is harmless on unwired
            // controls.
            if (OnLiEventHandler != null)
            {
                OnLiEventHandler(sCode);
            }


        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }

        /// <summary>
        /// 设置Drp；
        /// </summary>
        /// <param name="ddl"></param>
        /// <param name="sValue"></param>
        public void SetDrpValues(DropDownList ddl, string sValue)
        {

            // Every character of the looked-up string acts as a separator. Only a value that
            // splits into exactly two parts is handled: ss[1] is the dictionary usage key, and the
            // lowercased ss[0] decides whether a blank item is added. Any other part count leaves
            // the list untouched.
            string[] ss = sValue.Split(StringTable.StringLookup.GetString(67618).ToCharArray());

            Us.BLL.ver3.clsV3Basic.TB_DictionaryService bll = new Us.BLL.ver3.clsV3Basic.TB_DictionaryService();
            if (ss.Length == 2)
            {
               DataTable dt=bll.GetDictionaryByUseOf(ss[1]);
               ddl.Items.Clear();
               // The value and text columns come from the string table, so the dictionary table
               // must contain both of those columns.
               ddl.DataValueField =StringTable.StringLookup.GetString(43790);
               ddl.DataTextField  =StringTable.StringLookup.GetString(43698);
               ddl.DataSource = dt;
               ddl.DataBind();
               

                // When the first part matches the looked-up keyword, the list keeps only the
                // dictionary rows. Otherwise an empty-valued item is appended and made the only
                // selection.
                if (ss[0].ToLower() == StringTable.StringLookup.GetString(182754))
                {
                }
                else 
                {
                   
                    // The empty value means selecting this item yields "" as the selected value.
                    ListItem li = new ListItem(StringTable.StringLookup.GetString(498), "");
                    ddl.Items.Add(li);  
                    ddl.ClearSelection();
                    ddl.Items[ddl.Items.Count -1].Selected = true;


                }
            }

     
        }

        /// <summary>
        /// Drp数据来源；
        /// </summary>
        /// <param name="ddl"></param>
        /// <param name="sValue"></param>
        public void SetDrpValuesTable(DropDownList ddl, string sValue)
        {

            Us.BLL.ver3.clsV3Basic.TB_DictionaryService bll = new Us.BLL.ver3.clsV3Basic.TB_DictionaryService();
            DataTable dddt = new DataTable();
            // sValue is executed as SQL text. Column 0 of each row becomes the item value and
            // column 1 the item text, so the query must return at least two columns.
            bll.res.ExecuteSQL(sValue, ref dddt);

            ddl.Items.Clear();

            for (int i = 0; i < dddt.Rows.Count; i++)
            {
                DataRow dr = dddt.Rows[i];
                ListItem li = new ListItem(dr[1].ToString(), dr[0].ToString());
                ddl.Items.Add(li);

            }

            // An empty-valued item is appended last and selected, so the initial choice is always
            // the blank entry.
            ListItem dli = new ListItem(StringTable.StringLookup.GetString(498), "");
            ddl.Items.Add(dli);
            ddl.ClearSelection();
            // After the append the count is at least 1, so this branch always runs.
            if (ddl.Items.Count > 0)
            {
                ddl.Items[ddl.Items.Count - 1].Selected = true;
            }
        }


        /// <summary>
        /// 日期功能；
        /// </summary>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public string getDateString(string sKey)
        {
            string sResult = "";

            // Matching uses the trimmed key, but the fallback returns the original untrimmed sKey.
            string sTrimKey = sKey.Trim();

            // Each of five keys maps to DateTime.Now rendered with its own format string. Any
            // other input is returned unchanged, so callers can pass literal values straight
            // through.
            if (sTrimKey == StringTable.StringLookup.GetString(566)) sResult = DateTime.Now.ToString(StringTable.StringLookup.GetString(9168));
            else if (sTrimKey == StringTable.StringLookup.GetString(7134)) sResult = DateTime.Now.ToString(StringTable.StringLookup.GetString(19154));
            else if (sTrimKey == StringTable.StringLookup.GetString(8614)) sResult = DateTime.Now.ToString(StringTable.StringLookup.GetString(9192));
            else if (sTrimKey == StringTable.StringLookup.GetString(9974)) sResult = DateTime.Now.ToString(StringTable.StringLookup.GetString(79532));
            else if (sTrimKey == StringTable.StringLookup.GetString(9980)) sResult = DateTime.Now.ToString(StringTable.StringLookup.GetString(221800));
            else sResult = sKey;


            return sResult ;

        }


        

        public void LcToolsDrpSetDefaultValue(DropDownList drp, string svalues)
        {

            drp.ClearSelection();
            for (int i = 0; i < drp.Items.Count; i++)
            {
                drp.Items[i].Selected=false ;
            }


            for (int i = 0; i < drp.Items.Count; i++)
            {
               

                // Values are compared after trimming both sides. The first match is selected and
                // the method returns, so among duplicate values only the first is chosen; with no
                // match nothing stays selected.
                if (drp.Items[i].Value.ToString().Trim() == svalues.Trim())
                {
                    drp.Items[i].Selected = true;
                    
                    return; 
                }

            }

   
        }

        public void LcToolsDrpSetDefaultValueLeft(DropDownList drp, string svalues)
        {

            drp.ClearSelection();
            for (int i = 0; i < drp.Items.Count; i++)
            {
                drp.Items[i].Selected = false;
            }


            for (int i = 0; i < drp.Items.Count; i++)
            {

                // Only the part of each item value before the first separator character is
                // compared. Split always yields at least one element, so sTemp[0] exists even when
                // no separator is present.
                string[] sTemp = drp.Items[i].Value.ToString().Trim().Split(StringTable.StringLookup.GetString(8938).ToCharArray());
                if (sTemp[0]==svalues.Trim())
                {
                    drp.Items[i].Selected = true;

                    return;
                }

            }
        }


        protected clsauto()
        {
            // res is public and can be replaced later; EntityMapper returns whatever res holds at
            // the time of the call.
            res = new DbTools();
        }

    }
}
