namespace Us.Entity
{
    /// <summary>
    /// TB_Work的实体类
    /// </summary>
    public class TB_Work
    {
        #region Model
        /// <summary>
        /// Every field, ids and dates included, is held as a string and starts null until set;
        /// parsing and range checks fall to the callers.
        /// </summary>
        public string iID
        {
            set;
            get;
        }
        public string sDateID
        {
            set;
            get;
        }
        /// <summary>
        /// 园丁活动ID，强化，专项
        /// </summary>
        public string sWorkID
        {
            set;
            get;
        }
        /// <summary>
        /// 园丁活动名称
        /// </summary>
        public string sWorkName
        {
            set;
            get;
        }
        public string sBITypeID
        {
            set;
            get;
        }
        public string sSITypeID
        {
            set;
            get;
        }
        /// <summary>
        /// pjID
        /// </summary>
        public string sEvalID
        {
            set;
            get;
        }
        /// <summary>
        /// pjvalue
        /// </summary>
        public string sEvalue
        {
            set;
            get;
        }
        /// <summary>
        /// 100-完成 200-用户提交，操作员处理中 230-操作员保存 300 操作员反馈，
        /// </summary>
        public string sWorkState
        {
            set;
            get;
        }
        /// <summary>
        /// 操作员处理意见
        /// </summary>
        public string sEvalInfo
        {
            set;
            get;
        }
        /// <summary>
        /// 操作员加分情况
        /// </summary>
        public string sEvalAddr
        {
            set;
            // Despite the name, its own comment records this as the operator's added score, held
            // as text.
            get;
        }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string sFUserName
        {
            set;
            get;
        }
        /// <summary>
        /// 用户ID
        /// </summary>
        public string sFUserID
        {
            // The submitting user; sPUserID holds the operator who handles the entry and sPFUserID
            // the evaluator, three separate roles.
            set;
            get;
        }
        /// <summary>
        /// 操作员姓名
        /// </summary>
        public string sPUserName
        {
            set;
            get;
        }
        /// <summary>
        /// 操作员ID
        /// </summary>
        public string sPUserID
        {
            set;
            get;
        }
        /// <summary>
        /// 评价员姓名
        /// </summary>
        public string sPFUserName
        {
            set;
            get;
        }
        /// <summary>
        /// 评价员ID
        /// </summary>
        public string sPFUserID
        {
            set;
            get;
        }
        /// <summary>
        /// 评价日期
        /// </summary>
        public string sPFDate
        {
            set;
            get;
        }
        /// <summary>
        /// 创建日期
        /// </summary>
        public string dCreateDate
        {
            set;
            get;
        }
        /// <summary>
        /// 创建人
        /// </summary>
        public string sCreateBy
        {
            set;
            get;
        }
        /// <summary>
        /// 更新时间
        /// </summary>
        public string dUpdateDate
        {
            set;
            get;
        }
        /// <summary>
        /// 更新操作人
        /// </summary>
        public string sUpdateBy
        {
            set;
            get;
        }
        /// <summary>
        /// sDelete
        /// </summary>
        public string sIsDel
        {
            set;
            // Deletion is recorded in this flag on the row, so queries over entries need to take
            // it into account.
            get;
        }
        #endregion
    }

    /// <summary>
    /// TB_WorkFeedback的实体类
    /// </summary>
    public class TB_WorkFeedback
    {
        #region Model
        public string iID
        {
            set;
            get;
        }
        /// <summary>
        /// 日期ID
        /// </summary>
        public string sDateID
        {
            set;
            get;
        }
        /// <summary>
        /// 工作ID
        /// </summary>
        public string sWorkID
        {
            // Shares sWorkID with TB_Work, so a feedback row is tied to its work entry through
            // this id together with sDateID.
            set;
            get;
        }
        /// <summary>
        /// 类型：100-填写 200-回复
        /// </summary>
        public string sWSFType
        {
            // Feedback type kept as string code: 100 means filled in, 200 means a reply.
            set;
            get;
        }
        /// <summary>
        /// 反馈信息内容
        /// </summary>
        public string sFInfo
        {
            set;
            get;
        }
        /// <summary>
        /// 附件信息
        /// </summary>
        public string sFAddr
        {
            set;
            get;
        }
        /// <summary>
        /// 填写日期
        /// </summary>
        public string sFdate
        {
            set;
            get;
        }
        /// <summary>
        /// 创建日期
        /// </summary>
        public string dCreateDate
        {
            set;
            get;
        }
        /// <summary>
        /// 创建人
        /// </summary>
        public string sCreateBy
        {
            set;
            get;
        }
        /// <summary>
        /// 更新时间
        /// </summary>
        public string dUpdateDate
        {
            set;
            get;
        }
        /// <summary>
        /// 更新操作人
        /// </summary>
        public string sUpdateBy
        {
            set;
            get;
        }
        /// <summary>
        /// sDelete
        /// </summary>
        public string sIsDel
        {
            set;
            get;
        }
        #endregion
    }
}
