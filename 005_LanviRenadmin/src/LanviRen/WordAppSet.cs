using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Security;

using Aspose.Words;
using Aspose.Words.Tables;

namespace LanviRen
{
    /// <summary> 
    /// 用来绘制Word文档段落的数据成员类。
    /// 每个段落为一个类中的数据成员。不能对文档本身进行详细设置。
    /// </summary>
    public class WordAppSet
    {
        /// <Info>
        /// 用来获取和设置是否进行加粗的变量。
        /// </Info>

        /// true值为加粗；
        /// false值为不加粗
        public bool fBold = false;

        /// <Info>
        /// 用来获取和设置字体大小的变量。
        /// </Info>
        ///数值类型，缺省值为11.
        public double fSize = 11;

        /// <Info>
        /// 用来获取和设置对齐方式的变量。
        /// </Info>
        ///对齐方式。
        public ParagraphAlignment fAlign = ParagraphAlignment.Left;

        /// <Info>
        /// 用来获取和设置写入的内容的变量。
        /// </Info>
        ///段落内容。
        public string fText = "";

        /// <Info>
        /// 用来获取和设置是否换行的变量。
        /// </Info>
        ///true值表示换行。
        public bool fIsEnter = true;
    }
}
