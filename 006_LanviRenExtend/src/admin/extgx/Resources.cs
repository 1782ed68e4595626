using System;

namespace Resources
{
    // App_GlobalResources 的资源类（RBaseCommon.resx 等）。
    // The .resx files behind these classes were not shipped with the project, so their texts are
    // not known: every member fails with NotSupportedException (see README), like the hidden strings.

    internal static class RNotShipped
    {
        public static string Get(string sClass, string sKey)
        {
            throw new NotSupportedException("resource " + sClass + "." + sKey + ": not shipped (see README)");
        }
    }

    public static class RBaseCommon
    {
        public static string AddOperation { get { return RNotShipped.Get("RBaseCommon", "AddOperation"); } }
        public static string EditOperation { get { return RNotShipped.Get("RBaseCommon", "EditOperation"); } }
        public static string AddSuccess { get { return RNotShipped.Get("RBaseCommon", "AddSuccess"); } }
        public static string AddFail { get { return RNotShipped.Get("RBaseCommon", "AddFail"); } }
        public static string OperationRecord { get { return RNotShipped.Get("RBaseCommon", "OperationRecord"); } }
        public static string NotSubmit { get { return RNotShipped.Get("RBaseCommon", "NotSubmit"); } }
        public static string YesSubmit { get { return RNotShipped.Get("RBaseCommon", "YesSubmit"); } }
        public static string Submit { get { return RNotShipped.Get("RBaseCommon", "Submit"); } }
        public static string ExaminationApproval { get { return RNotShipped.Get("RBaseCommon", "ExaminationApproval"); } }
        public static string AuditPass { get { return RNotShipped.Get("RBaseCommon", "AuditPass"); } }
    }

    public static class RStuChangeManager
    {
        public static string sTInfo { get { return RNotShipped.Get("RStuChangeManager", "sTInfo"); } }
    }

    public static class RStuChangeState
    {
        public static string Trash { get { return RNotShipped.Get("RStuChangeState", "Trash"); } }
    }

    public static class RTableName
    {
        public static string TB_ExtChangeState { get { return RNotShipped.Get("RTableName", "TB_ExtChangeState"); } }
    }

    public static class RWorkflowManager
    {
        public static string LogOne { get { return RNotShipped.Get("RWorkflowManager", "LogOne"); } }
        public static string HaveYetSubmitApply { get { return RNotShipped.Get("RWorkflowManager", "HaveYetSubmitApply"); } }
    }
}
