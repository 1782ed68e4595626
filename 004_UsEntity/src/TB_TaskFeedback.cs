namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_TaskFeedback
    /// </summary>
    public class TB_TaskFeedback
    {
        /// <summary>
        /// 系统主键ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 任务编号
        /// </summary>
        public string sTaskID { get; set; }

        /// <summary>
        /// 提交反馈人
        /// </summary>
        public string sUserID { get; set; }

        /// <summary>
        /// 反馈任务状态
        /// </summary>
        public string sTaskState { get; set; }

        /// <summary>
        /// 反馈信息
        /// </summary>
        public string sFInfo { get; set; }

        /// <summary>
        /// 反馈地点
        /// </summary>
        public string sFAddr { get; set; }

        /// <summary>
        /// 建立日期
        /// </summary>
        public string dCreateDate { get; set; }

        /// <summary>
        /// 建立者
        /// </summary>
        public string sCreateBy { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        public string dUpdateDate { get; set; }

        /// <summary>
        /// 修改者
        /// </summary>
        public string sUpdateBy { get; set; }

        /// <summary>
        /// 是否删除（1：永久删除，0：暂时删除）
        /// </summary>
        public string sIsDel { get; set; }


    }
}
