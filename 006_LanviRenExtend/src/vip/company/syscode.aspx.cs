/*
 * Creates a four-character captcha, stores it in session and returns it as a 120 by 50 PNG image.
 * CreateCode draws each character with a cryptographic random generator. CreateImages draws grey
 * noise lines and the characters, then writes the PNG bytes to the response. logincheck compares
 * its input with "svVerCode" and removes that entry after one try.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;
using System.Drawing.Text;
using System.Security.Cryptography;

namespace LanviRen.Extend.vip.company
{
    /// <summary>
    /// 图形验证
    /// </summary>
    public class syscode : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
   {
      string code = CreateCode(4);
      // Both keys get the same value; logincheck reads "svVerCode".
      Session["sscode"] = code;//生成验证码
      Session["svVerCode"] = code;//生成验证码
      CreateImages(code);
     
   }
   public string CreateCode(int codeLength)
   {
      // There are 21 symbols, so a four-character code has 21^4 = 194,481 possible values.
      string code = "1,2,3,4,5,6,7,8,9,z,x,c,v,m,n,f,h,t,r,b,w";
      string[] codes = code.Split(',');
      string sCode = "";
      using (RNGCryptoServiceProvider r = new RNGCryptoServiceProvider())
      {
         byte[] buffer = new byte[4];
         for (int i = 0; i < codeLength; i++)
         {
            r.GetBytes(buffer);
            // Four random bytes become a uint, taken modulo 21 to pick a symbol; for example, 100
            // % 21 = 16 selects codes[16], "h".
            sCode = sCode + codes[(int)(BitConverter.ToUInt32(buffer, 0) % (uint)codes.Length)];
         }
      }
      return sCode;
   }
   //生成验证码图片
   public void CreateImages(string code)
   {

      System.Drawing.Bitmap image = new Bitmap(120, 50);
      Graphics g = Graphics.FromImage(image);
      System.Web.UI.WebControls.WebColorConverter wc = new System.Web.UI.WebControls.WebColorConverter();
      g.Clear((Color)wc.ConvertFromString("ALICEBLUE"));

      // Random only places the noise lines; the code itself comes from CreateCode.
      Random random = new Random();
      for (int i = 0; i < 10; i++)
      {
         int x1 = random.Next(100);
         int x2 = random.Next(100);
         int y1 = random.Next(40);
         int y2 = random.Next(40);
         g.DrawLine(new Pen(Color.LightGray), x1, y1, x2, y2);
      }

      Font font = new System.Drawing.Font("宋体", 25, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic));
      System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, image.Width, image.Height), Color.Blue, Color.Gray, 1.2f, true);
      for (int i = 0; i < code.Length; i++)
      {
         // Each character starts 25 pixels right of the previous one, from x=2, so the fourth
         // starts at x=77.
         g.DrawString(code[i].ToString(), font, brush, (i * 25) + 2, 2);
      }
      Response.Buffer = true;
      Response.ExpiresAbsolute = System.DateTime.Now.AddMilliseconds(0);
      Response.Expires = 0;
      Response.CacheControl = "no-cache";
      Response.AppendHeader("Pragma", "No-Cache");

      System.IO.MemoryStream ms = new MemoryStream();
      try
      {
         image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
         // Clears anything already buffered so the body holds only the PNG bytes.
         Response.ClearContent();
         Response.ContentType = "image/Png";
         Response.BinaryWrite(ms.ToArray());
      }
      finally
      {
         // The Graphics and Bitmap are disposed even if saving or writing fails.
         g.Dispose();
         image.Dispose();
      }
   }
    }
}
