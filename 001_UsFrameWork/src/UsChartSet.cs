using System.Data;

namespace Us.FrameWork
{
    /// <summary>
    /// 图表设置：UsChart.UsCharts 的参数
    /// </summary>
    public class UsChartSet
    {
        /// <summary>
        /// 数据源
        /// </summary>
        public DataTable dt;

        /// <summary>
        /// 图表标题
        /// </summary>
        public string sTitle = "";

        /// <summary>
        /// 配置数据CName：分类列（以 , ^ $ | ; 分隔的列名，取第一个是数据源列的）
        /// </summary>
        public string sConfigCName = "";

        /// <summary>
        /// 配置数据GroupName：数值列的显示名称（与 sConfigGroupEN 按位置对应）
        /// </summary>
        public string sConfigGroupName = "";

        /// <summary>
        /// 配置数据GroupEN：数值列（列名）
        /// </summary>
        public string sConfigGroupEN = "";
    }
}
