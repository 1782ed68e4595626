using System;
using System.Reflection.Emit;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Us.FrameWork;

namespace Us.BLL
{
    public class BaseService
    {
        public DbTools res = new DbTools();
        public DbTools dbTools = new DbTools();
        public string sSQL = "", sSearch = "";

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SkySortInit(ref PaginationPage pPage)
        {
            //检查关键字-主表的关键字，应用范围是新建保存时，取得新ID
            if (string.IsNullOrEmpty(pPage.sKeyID))
            {
                // An empty key name falls back to "skyID", so a caller can leave sKeyID unset and
                // rely on this default.
                pPage.sKeyID = "skyID";
            }
            //检查排序方式
            if (string.IsNullOrEmpty(pPage.sOrder))
            {
                pPage.sOrder = "asc";
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UsRemove(int iReturn, ref PaginationPage pPage)
        {
            // The helper column is dropped only when iReturn is 0; any other value leaves the
            // table as it is.
            if (iReturn == 0)
            {
                // The Contains check keeps Remove from throwing when the column is absent.
                if (pPage.dt.Columns.Contains("aaaaaaaa"))
                {
                    pPage.dt.Columns.Remove("aaaaaaaa");
                }
            }
        }
    }
}
