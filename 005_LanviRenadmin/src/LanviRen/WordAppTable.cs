using System;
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
    /// 相关数据成员的类。
    /// 此类中的每个数据项都代表一个Word文档中表格的单元格。不能对文档本身进行详细设置。
    /// </summary>
    public class WordAppTable
    {
        /// <Info>
        /// 用来获取和设置单元格的高度的变量。
        /// </Info>
        /// <value>表格高度。</value>
        public double Height = 18;

        /// <Info>
        /// 用来获取和设置表格宽度的变量。
        /// </Info>
        /// <value>表格宽度。</value>
        public double Width = 500;

        /// <Info>
        /// 用来获取和设置行对齐方式的变量。
        /// </Info>
        /// <value>用来表示行的对齐方式。</value>
        public RowAlignment tAlign = RowAlignment.Left;

        /// <Info>
        /// 用来获取和设置表格中单元格的垂直对齐方式。
        /// </Info>
        /// <value>表格中单元格的垂直对齐方式。</value>
        public CellVerticalAlignment tVlign = CellVerticalAlignment.Center;

        /// <Info>
        /// 获取和设置表格中单元格的相关属性。
        /// </Info>
        /// <value>表中单元格的相关属性。</value>
        public WordAppSet mWordAppSet = null;

        /// <Info>
        /// 用来获取和设置有判断是否是一行的最后一个单元格的。
        /// </Info>

        /// true值表示前单元格是一行的最后一个单元格；
        /// 默认值为false。
        public Boolean tIsEndRow = false;

        /// <Info>
        /// 用来获取和设置存放图片的路径。
        /// </Info>
        /// <value>存放图片的路径+图片文件名。</value>
        public string sImagesPath = "";

        /// <Info>
        /// 用来表示当前所绘制的文档类型。
        /// </Info>
        /// iCurrentNumber = 1    面试考生文档；
        /// iCurrentNumber = 2    笔试考生文档；
        /// iCurrentNumber = 3    报到考生文档；
        /// iCurrentNumber = 4    表格文档。
        public int iCurrentNumber = 0;

        /// <Info>
        /// 用来获取和设置是否为合并单元格的变量。
        /// </Info>
        public CellMerge mCellMerge = CellMerge.None;
    }
}
