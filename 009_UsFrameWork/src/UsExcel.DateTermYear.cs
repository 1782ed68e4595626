/*
 * Turns a term number into a label taken from the shared string lookup, picking the entry by term
 * pair or by parity according to the type flag.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Web;
using System.Web.UI;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.CompilerServices;

using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;

namespace Us.FrameWork
{
    public partial class UsExcel
    {
        #region 日期年度
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string UsExcelDateTermYear(string sTermID, int iType)
        {
            // Empty input falls back to a default term read from the same lookup.
            if (string.IsNullOrEmpty(sTermID))
                sTermID = ResourceContainer.StringLookup.L7iX6nlc8(14716);

            #region 学年度
            // Non-numeric text makes Convert.ToInt32 throw; nothing catches it here.
            int iTerm = Convert.ToInt32(sTermID);
            string sday = "";
            if (iType == 1)
            {
                // Terms pair up, e.g. 3 and 4 share one entry; terms outside 1 to 8 return an
                // empty string.
                if (iTerm == 1 || iTerm == 2)
                    sday = ResourceContainer.StringLookup.L7iX6nlc8(16788);
                else if (iTerm == 3 || iTerm == 4)
                    sday = ResourceContainer.StringLookup.L7iX6nlc8(16800);
                else if (iTerm == 5 || iTerm == 6)
                    sday = ResourceContainer.StringLookup.L7iX6nlc8(16812);
                else if (iTerm == 7 || iTerm == 8)
                    sday = ResourceContainer.StringLookup.L7iX6nlc8(16824);
            }
            else
            {
                // Any other type only separates even from odd, e.g. 6 takes the first entry, 7 the
                // second.
                if (iTerm % 2 == 0)
                    sday = ResourceContainer.StringLookup.L7iX6nlc8(16836);
                else
                    sday = ResourceContainer.StringLookup.L7iX6nlc8(16848);
            }
            #endregion
            return sday;
        }
        #endregion
    }
}
