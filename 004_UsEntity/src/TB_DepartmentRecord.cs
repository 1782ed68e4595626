using System;

namespace Us.Entity
{
    /// <summary>
    /// 实体类 TB_DepartmentRecord
    /// </summary>
    [Serializable]
    public class TB_DepartmentRecord
    {
        /// <summary>
        /// 系统主键ID
        /// </summary>
        public string iID { get; set; }

        /// <summary>
        /// 部门编号
        /// </summary>
        public string sDeptID { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        public string sUserID { get; set; }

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
