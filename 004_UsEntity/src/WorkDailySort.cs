namespace Us.Entity
{
    /// <summary>
    /// 日报统计结果实体类
    /// </summary>
    public class WorkDailySort
    {
        /// <summary>
        /// 基础分
        /// </summary>
        public int jcf { get; set;}
        /// <summary>
        /// 评价分
        /// </summary>
        public float pjf { get; set;}
        /// <summary>
        /// 总得分
        /// </summary>
        public float zzf { get; set;}
        /// <summary>
        /// 部门日排名
        /// </summary>
        public int departsort { get; set;}
        /// <summary>
        /// 岗位日排名
        /// </summary>
        public int postsort { get; set;}
        /// <summary>
        /// 部门日排名
        /// </summary>
        public int departsortall { get; set;}
        /// <summary>
        /// 岗位日排名
        /// </summary>
        public int postsortall { get; set;}

        /// <summary>
        /// Base score starts at 100 and equals WorkDailyUnit.jcf100; keep the two in step if either
        /// changes.
        /// </summary>
        public WorkDailySort()
        {
            jcf = 100;
        }
    }

    /// <summary>
    /// Holds the base score constant for code that needs it without building a WorkDailySort.
    /// </summary>
    public class WorkDailyUnit
    {
        ///<summary>
        ///基础分为100
        /// </summary>
        public const int jcf100 = 100;
    }

    /// <summary>
    /// 日报统计结果实体类
    /// </summary>
    public class WorkDailyItem
    {
        public string key { get; set;}
        public string name { get; set;}
    }
}
