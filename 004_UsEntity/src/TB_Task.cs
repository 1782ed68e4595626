namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_Task
    /// </summary>
    public class TB_Task
    {
        /// <summary>
        /// 系统主键ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 任务ID
        /// </summary>
        public string sTaskID { get; set; }

        /// <summary>
        /// 任务名称
        /// </summary>
        public string sTaskName { get; set; }

        /// <summary>
        /// 任务类型
        /// </summary>
        public string sTaskType { get; set; }

        /// <summary>
        /// 任务详细
        /// </summary>
        public string sTaskInfo { get; set; }

        /// <summary>
        /// 任务地点
        /// </summary>
        public string sTAddr { get; set; }

        /// <summary>
        /// 父任务编号
        /// </summary>
        public string sTParentID { get; set; }

        /// <summary>
        /// 任务状况（执行中|完成|暂停|关闭）
        /// </summary>
        public string sTaskState { get; set; }

        /// <summary>
        /// 接收状态（已接收|未接收）
        /// </summary>
        public string sTaskReceiveState { get; set; }

        /// <summary>
        /// 评价状态（已评价|未评价）
        /// </summary>
        public string sTaskScoreState { get; set; }

        /// <summary>
        /// 评论
        /// </summary>
        public string sTaskComments { get; set; }

        /// <summary>
        /// 任务日期
        /// </summary>
        public string dTDate1 { get; set; }

        /// <summary>
        /// 计划完成日期
        /// </summary>
        public string dTDate2 { get; set; }

        /// <summary>
        /// 计划完成状态
        /// </summary>
        public string dTDate3 { get; set; }

        /// <summary>
        /// 实际完成日期
        /// </summary>
        public string dTDate4 { get; set; }

        /// <summary>
        /// 监测日期
        /// </summary>
        public string dTDate5 { get; set; }

        /// <summary>
        /// 任务信息保存日期
        /// </summary>
        public string dTDate6 { get; set; }

        /// <summary>
        /// 任务执行的部门编号
        /// </summary>
        public string sDeptID { get; set; }

        /// <summary>
        /// 待办事项的部门用户编号
        /// </summary>
        public string sUserID { get; set; }

        /// <summary>
        /// 待办接收者编号
        /// </summary>
        public string sReceiveUserID { get; set; }

        /// <summary>
        /// 待办接收者名称
        /// </summary>
        public string sReceiveUserName { get; set; }

        /// <summary>
        /// 指派次数（新任务指派0次）
        /// </summary>
        public string iReceiveCount { get; set; }

        /// <summary>
        /// 任务实际执行者（任务执行人|提交人）
        /// </summary>
        public string sFinishUserID { get; set; }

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
