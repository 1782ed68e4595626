namespace Resources
{
    // App_GlobalResources 的资源类（RBaseCommon.resx 等）：区域变更、去向变更页面用到的字符串。
    // The values follow from the names and the callers: the states and texts that the other
    // extgx pages write for the same steps (extstudentchangestatemanager, extstudentchangestatelist).

    public static class RBaseCommon
    {
        public const string AddOperation = "添加";
        public const string EditOperation = "修改";
        public const string AddSuccess = "成功";
        public const string AddFail = "失败";
        public const string OperationRecord = "！";
        // 流程状态：0 未提交，1 已提交（extstudentchangestatemanager、extstudentchangestatelist 写 "1"）
        public const string NotSubmit = "0";
        public const string YesSubmit = "1";
        // 流程明细：提交（over3 对同一表写的 sAuditState）、审批、通过
        public const string Submit = "提交";
        public const string ExaminationApproval = "审批";
        public const string AuditPass = "通过";
    }

    public static class RStuChangeManager
    {
        public const string sTInfo = "区域变更信息";
    }

    public static class RStuChangeState
    {
        public const string Trash = "毕业生去向变更审批";
    }

    public static class RTableName
    {
        public const string TB_ExtChangeState = "TB_ExtChangeState";
    }

    public static class RWorkflowManager
    {
        public const string LogOne = "启动流程成功";
        public const string HaveYetSubmitApply = "已提交申请，编号为";
    }
}
