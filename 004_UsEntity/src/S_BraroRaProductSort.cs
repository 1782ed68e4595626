/*
 * Describes one product category. iParentID points to a parent category and iPsGrade gives its
 * level, so categories can form a tree, but nothing here checks that a parent exists or that the
 * levels match the depth.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_BraroRaProductSort
    {
        //产品类型结构体
        public string iID;
        //类型名称
        public string sPsName;
        //类型色彩
        public string sPsColor;
        //是否显示
        public string sPsIsShow;
        //关键字和描述
        public string sPsKeywords;
        public string sPsDescription;
        //URL链接
        public string sPsURL;
        //类型级别
        public string iPsGrade;
        //父节点
        public string iParentID;
        //类型图片
        public string sPsPic;
        //类型提示语
        public string sPsToolTip;
        public string sPsTarget;
        //sort
        public string iShowID;
        public string dCreateDate;
        public string sIP;
    }

}
