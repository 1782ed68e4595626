/*
 * Returns a Code 128 barcode as a PNG image for the value passed in the sCode request parameter.
 * Page_Load reads the parameter on the first load. ShowImages draws it with ZXing at the sizes
 * held in iHeight and iWidth, then writes the image bytes as the response body with caching turned
 * off.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing.Imaging;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using ZXing;
using ZXing.Common;
using ZXing.Rendering;

namespace LanviRen.Extend.admin.extjob
{
    /// <summary>
    /// extqrcode类
    /// </summary>
    public partial class extqrcode : System.Web.UI.Page
    {
        /// <summary>
        /// 图片高度属性
        /// </summary>
        #region 图片高度属性
        public int iHeight = 40;
        #endregion

        /// <summary>
        /// 图片宽度属性
        /// </summary>
        #region 图片宽度属性
        public int iWidth = 200;
        #endregion

        /// <summary>
        /// Page_Load事件
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">包含Load事件的数据</param>
        #region Page_Load事件
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // Request.Params also searches form fields, cookies and server variables; a
                // missing value becomes an empty string.
                string sCode = Request.Params["sCode"] ?? "";
                ShowImages(sCode);
            }
        }
        #endregion

        /// <summary>
        /// 显示条形码图片方法
        /// </summary>
        /// <param name="sCode">输出内容</param>
        #region 显示条形码图片方法
        public void ShowImages(string sCode)
        {
            var barcodeWriter = new BarcodeWriter();
            barcodeWriter.Format = BarcodeFormat.CODE_128;
            barcodeWriter.Renderer = new BitmapRenderer();

            var options = new EncodingOptions();
            options.Height = iHeight;
            options.Width = iWidth;
            options.Margin = 0;
            // With PureBarcode false, ZXing draws the encoded text under the bars, and a margin of
            // 0 adds no extra space around them.
            options.PureBarcode = false;
            barcodeWriter.Options = options;

            // An expiry already passed and the no-cache headers make each request produce a fresh
            // image instead of a cached one.
            Response.Buffer = true;
            Response.ExpiresAbsolute = System.DateTime.Now.AddMilliseconds(0);
            Response.Expires = 0;
            Response.CacheControl = "no-cache";
            Response.AppendHeader("Pragma", "No-Cache");

            using (Bitmap bitmap = barcodeWriter.Write(sCode))
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    // Output is buffered, so ClearContent drops anything written earlier and the
                    // body starts with the PNG bytes.
                    Response.ClearContent();
                    Response.ContentType = "image/png";
                    Response.BinaryWrite(ms.ToArray());
                }
            }
        }
        #endregion
    }

}
