using System.Data.SqlClient;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// 图表类
/// </summary>
namespace LanviRen.admin.gdi
{
    /// <summary>
    /// Plain settings holder with public fields and no logic, so nothing here checks that
    /// seriesname and seriesdata match in length. The arrays and dt stay null until a caller
    /// assigns them, while the string settings start empty.
    /// </summary>
    public class UsChartSet
    {
        /// <summary>
        /// 图表种类 0：饼状图 1：折线图 2：柱状图 3：累计柱状图 4：对比柱状图
        /// </summary>
        public int ChartSelect=0;
        /// <summary>
        /// ChartType is kept apart from ChartSelect and nothing here ties the two together, so a
        /// caller that changes one has to update the other itself.
        /// </summary>
        public string ChartType= "";

        /// <summary>
        /// 数据源
        /// </summary>
        public DataTable dt;

        /// <summary>
        /// 图表标题
        /// </summary>
        public string sTitle;

        /// <summary>
        /// 图表分类
        /// </summary>
        public string categories;

        /// <summary>
        /// 序列名
        /// </summary>
        public string[] seriesname;

        /// <summary>
        /// 序列值
        /// </summary>
        public string[] seriesdata;

        /// <summary>
        /// 配置数据CName
        /// </summary>
        public string sConfigCName="";

        /// <summary>
        /// 配置数据GroupName
        /// </summary>
        public string sConfigGroupName="";

        /// <summary>
        /// 配置数据GroupEN
        /// </summary>
        public string sConfigGroupEN="";

        /// <summary>
        /// 保存到数据库里的配置代码
        /// </summary>
        public string MyChartConfig="";


        /// <summary>
        /// 补充信息字符型记录数组
        /// </summary>
        public string[] MyChartString;

        /// <summary>
        /// 补充信息数字型记录数组
        /// </summary>
        public string[] MyChartNumber;

        /// <summary>
        /// 补充信息整型记录数量
        /// </summary>
        public int MyChartSNum;

        /// <summary>
        /// 补充信息整型记录名称
        /// </summary>
        public string MyChartSNumName;
    }
}
