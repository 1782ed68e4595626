/*
 * Holds one dictionary entry: a code under a category, the program-side grouping and key it
 * belongs to, and a sort order, all as strings.
 */
using System.Data.SqlClient;

namespace Us.Entity
{
    public struct S_TB_Dictionary
    {
        //字典结构体
        public string iID;
        public string sCodeID;       //Category
        public string sCodeName;     //item
        public string sUseOf;        //程序有关的分类
        public string sUseOfName;    //程序相关的核心代码，类似java中的Func
        public string iShowID;
        public string dCreateDate;
        public string sIP;
    }
}
