using System;

namespace LanviRen.Extend.admin.workflow
{
    // 一步通用表单页面的资源类（App_GlobalResources 的 Resource.resx）。
    // The .resx behind this class was not shipped with the project and its keys carry the numbers of
    // hidden strings (iTBMain_10960 is string 10960), so its texts are not known: every member fails
    // with NotSupportedException (see README), like the hidden strings.
    public static class Resource
    {
        static string NotShipped(string sKey)
        {
            throw new NotSupportedException("resource Resource." + sKey + ": not shipped (see README)");
        }

        public static string iBtnMainSize_45 { get { return NotShipped("iBtnMainSize_45"); } }
        public static string iBtnMain_20 { get { return NotShipped("iBtnMain_20"); } }
        public static string iTBMain_10960 { get { return NotShipped("iTBMain_10960"); } }
        public static string sAddUrl { get { return NotShipped("sAddUrl"); } }
        public static string sExcelTitle { get { return NotShipped("sExcelTitle"); } }
        public static string sExcelValue { get { return NotShipped("sExcelValue"); } }
        public static string sTName { get { return NotShipped("sTName"); } }
    }
}
