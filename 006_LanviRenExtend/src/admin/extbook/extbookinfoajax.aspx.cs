/*
 * Answers AJAX requests about a single book by ISBN, either from the local book table or from an
 * external book-info URL, and writes the entity back as JSON. Page_Load dispatches through
 * GetAjax, which picks the lookup from the request's type parameter. Both lookup paths fill the
 * shared mTB_ExtBookInfo field and serialize it with LitJson.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace LanviRen.Extend.admin.extbook
{
    public class extbookinfoajax : BasePageV5
    {
        /// <summary>
        /// Service and entity are created per page instance; the entity is filled by whichever
        /// lookup runs and is then serialized.
        /// </summary>
        Us.BLL.Extend.extbook.TB_ExtBookInfoService iTB_ExtBookInfoService;
        Us.Entity.Extend.TB_ExtBookInfo mTB_ExtBookInfo;
        public extbookinfoajax()
        {
            iTB_ExtBookInfoService = new Us.BLL.Extend.extbook.TB_ExtBookInfoService();
            mTB_ExtBookInfo = new Us.Entity.Extend.TB_ExtBookInfo();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first GET is answered; postbacks produce no JSON.
            if (!Page.IsPostBack)
            {
                GetAjax();
            }
        }


        protected void GetAjax()
        {
            string sType = "";
            string sValue = "";
            // With no type parameter the value falls back to skysession.sCode, so a bare request
            // takes the web lookup; a value matching neither case writes nothing.
            sType = Request.Params[skysession.sType] ?? skysession.sCode;
            sValue = Request.Params["sValue"] ?? "";
            switch (sType)
            {
                case skysession.sType:
                    GetBookInfoFromDB(sValue);
                    break;
                case skysession.sCode:
                    GetBookInfoFromDouban(sValue);
                    break;
            }

        }
        public void GetBookInfoFromDB(string sISBN)
        {
            mTB_ExtBookInfo.sISBN = sISBN;
            // The loaded record replaces the probe entity, so the ISBN used below is the stored
            // one.
            mTB_ExtBookInfo = iTB_ExtBookInfoService.GetEntityByEntitySQL(mTB_ExtBookInfo);
            // Matches sort rows under parent 'isbn' whose sName is a prefix of the ISBN, e.g. ISBN
            // "9787111123" matches sName "978711"; quotes are doubled before embedding.
            sSQL = "SELECT sIsDel  from tb_ExtBookSort where '"
                + (mTB_ExtBookInfo.sISBN ?? "").Replace("'", "''") + "' like sName + '%' and sParent='isbn'";
            string sTypeName = iTB_ExtBookInfoService.res.ExecuteSQLScalar(sSQL);
            if (string.IsNullOrEmpty(sTypeName))
            {
                // No matching prefix row gives the fallback category.
                sTypeName = "其它";
            }
            // The category text is carried to the client in the sIsDel field.
            mTB_ExtBookInfo.sIsDel = sTypeName;
            string returnInfo = LitJson.JsonMapper.ToJson(mTB_ExtBookInfo);
            WriteInfo(returnInfo);
        }
        public void GetBookInfoFromDouban(string sISBN)
        {
            HttpClient client = new HttpClient();
            string returnInfo = "";
            mTB_ExtBookInfo.sISBN = sISBN;
            string url = UsTools.sBookInfoUrl + sISBN ;
            url = UsTools.sBookInfoUrl + sISBN;
            System.Threading.Thread.Sleep(10);
            string state;
            string jsonString = client.getHttpContent(url, out state);
            // An empty body serializes the entity with only sISBN set.
            if (jsonString != "")
            {
                // The returned body only decides whether to continue; the text parsed below is the
                // state out value.
                jsonString = state;
                // When the marker text appears, placeholder text replaces the parsed fields.
                if (jsonString.IndexOf("芭啦啦啦啦啦") < 0)
                {
                    LitJson.JsonData jsonAll = LitJson.JsonMapper.ToObject(jsonString);
                    String author = "";
                    int iac = jsonAll["author"].Count;
                    for (int i = 0; i < iac; i++)
                    {
                        author += jsonAll["author"][i].ToString() + "、";
                    }
                    // Removes the trailing separator, e.g. ["A","B"] becomes "A、B、" and then
                    // "A、B".
                    author = author.Trim('、'.ToString().ToCharArray());
                    mTB_ExtBookInfo.sBName = jsonAll["title"].ToString();
                    mTB_ExtBookInfo.sBookInfo = jsonAll["summary"].ToString();
                    // Currency words are stripped, e.g. "29.80CNY" becomes "29.80".
                    mTB_ExtBookInfo.sBookPrice = jsonAll["price"].ToString().Replace("CNY", "").Replace("RMB", "").Replace("人民币", "");
                    mTB_ExtBookInfo.sBookPage = jsonAll["pages"].ToString();
                    mTB_ExtBookInfo.sPressDate = jsonAll["pubdate"].ToString();
                    mTB_ExtBookInfo.sBookAuthor = author;
                    mTB_ExtBookInfo.sBookPress = jsonAll["publisher"].ToString();
                }
                else
                {
                    mTB_ExtBookInfo.sBName = "火星登录ing";
                    mTB_ExtBookInfo.sBookPrice = "";
                    mTB_ExtBookInfo.sBookAuthor = "火星登录ing";
                    mTB_ExtBookInfo.sBookPress = "火星登录ing";
                }
            }
            returnInfo = LitJson.JsonMapper.ToJson(mTB_ExtBookInfo);
            WriteInfo(returnInfo);
        }
        public void TB_ExtBookTypeSort()
        {
        }

        void SaveBookSortMapping()
        {
            string sSourceBookType = Request.Params["sSourceBookType"] ?? "";
            string sDoubanBookType = Request.Params["sDoubanBookType"] ?? "";
            // Both values empty writes the failure marker.
            if (string.IsNullOrEmpty(sSourceBookType) && string.IsNullOrEmpty(sDoubanBookType))
            {
                WriteInfo(UsTools.sFailed);
            }
            // No source type inserts a new 'isbn' row named after the external type; otherwise the
            // row with that external name is renamed to the source type.
            if (string.IsNullOrEmpty(sSourceBookType))
            {
                sSQL = "INSERT INTO  tb_ExtBookSort("
                     +" sName, sParent )"
                     +"VALUES("
                     +"'" + sDoubanBookType.Replace("'", "''") + "', 'isbn')";
            }
            else
            {
                sSQL = "UPDATE tb_ExtBookSort"
                      +" set sName = '" + sSourceBookType.Replace("'", "''") + "'"
                      +" where sParent = 'isbn'"
                      +" AND sName='" + sDoubanBookType.Replace("'", "''") + "'";
            }
            object oa = new object();
            // The execution result comes back through oa and is written as the response.
            iTB_ExtBookInfoService.dbTools.ExecuteSQL(sSQL, ref oa);
            WriteInfo(oa.ToString());
        }
    }

}
