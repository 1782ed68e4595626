using System.Data;
using System.Web.UI.WebControls;

namespace Us.FrameWork
{
    /// <summary>
    /// Excel属性类：UsExcel 导出 Excel 的参数
    /// Public fields (not properties), because callers pass sExcelTitleKey and sExcelValueKey by ref.
    /// </summary>
    public class UsExcelSet
    {
        /// <summary>
        /// 数据源
        /// </summary>
        public DataTable dt;

        /// <summary>
        /// 列表（按列表的列导出）
        /// </summary>
        public GridView gr;

        /// <summary>
        /// 工作表名称，为空时为 Sheet1
        /// </summary>
        public string sSheet = "";

        /// <summary>
        /// 保存路径（虚拟路径），为空时为 /Temp/Export/时间.xls
        /// </summary>
        public string sSavePath = "";

        /// <summary>
        /// 下载时展示的文件名称
        /// </summary>
        public string sShowName = "";

        /// <summary>
        /// 标题
        /// </summary>
        public string sTitle = "";

        /// <summary>
        /// 副标题
        /// </summary>
        public string sTitleSub = "";

        /// <summary>
        /// 列标题，以 $ 分隔
        /// </summary>
        public string sExcelTitleKey = "";

        /// <summary>
        /// 列对应字段，以 $ 分隔
        /// </summary>
        public string sExcelValueKey = "";

        /// <summary>
        /// 列宽，以 $ 分隔
        /// </summary>
        public string sExcelWidthKey = "";

        /// <summary>
        /// 导出类型
        /// </summary>
        public string sExcelTypeKey = "";

        /// <summary>
        /// 横向打印
        /// </summary>
        public bool Landscape = false;

        /// <summary>
        /// 每页重复的标题行数
        /// </summary>
        public int iReapterRow = 0;

        /// <summary>
        /// 设置打印页面（页边距、纸张、页眉）
        /// </summary>
        public bool bIsPrintPage = false;

        /// <summary>
        /// 生成后输出至客户端下载
        /// </summary>
        public bool bExcelToClient = true;
    }
}
