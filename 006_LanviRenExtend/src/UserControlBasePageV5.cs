/*
 * Fills web-form drop-down lists with departments, majors, classes, the students of a class and
 * workflow states, for user controls that inherit from this class. Each method gets its rows in
 * one of two ways: as a DataTable from a business-layer object, or as a SQL string. It then hands
 * the list, the data and the sHTMLSelect value to wPage.UsToolsDropDownListInit, which does the
 * binding.
 */
using System;
using System.Web;
using System.Data;
using Us.BLL;
using Us.Entity;
using Us.FrameWork;

using ICSharpCode.SharpZipLib.Zip;

namespace LanviRen.Extend
{
    /// <summary>
    /// 用户自定义控件基类
    /// </summary>
    public class UserControlBasePageV5 : System.Web.UI.UserControl
    {
        #region DropDownList的一些Bind
        /// <summary>
        /// Passed as the third argument to every UsToolsDropDownListInit call, except that
        /// UsToolsIniWorkFlow passes an empty string when bSelect is false. It starts empty, so a
        /// subclass must assign it before binding to get anything else.
        /// </summary>
        public string sHTMLSelect = "";
        /// <summary>
        /// Helper page created once per control and used only for its UsToolsDropDownListInit
        /// overloads, one taking a DataTable and one taking a SQL string.
        /// </summary>
        public Us.FrameWork.WebBasePage wPage = new Us.FrameWork.WebBasePage();

        /// <summary>
        /// 院系下拉初始化
        /// </summary>
        /// <param name="drp"></param>
        public void UsToolsInitDepartmentInfo(System.Web.UI.WebControls.DropDownList drp)
        {
            Us.BLL.clsPublic.WebDepartment dept = new Us.BLL.clsPublic.WebDepartment();

            DataTable dt = dept.BasicGetDepartmentAll();

            wPage.UsToolsDropDownListInit(drp, dt, sHTMLSelect);
        }

        /// <summary>
        /// 专业下拉初始化
        /// </summary>
        /// <param name="drp"></param>
        /// <param name="sDID"></param>
        public void UsToolsInitProfessional(System.Web.UI.WebControls.DropDownList drp, String sDID)
        {
            Us.BLL.clsPublic.WebProfessional bll = new Us.BLL.clsPublic.WebProfessional();
            System.Data.DataTable dt = bll.BasicGetProfessionalByDID(sDID);

            wPage.UsToolsDropDownListInit(drp, dt, sHTMLSelect);
        }

        /// <summary>
        /// 专业下拉初始化
        /// </summary>
        /// <param name="drp"></param>
        public void UsToolsInitProfessional(System.Web.UI.WebControls.DropDownList drp)
        {
            Us.BLL.clsPublic.WebProfessional bll = new Us.BLL.clsPublic.WebProfessional();
            System.Data.DataTable dt = bll.BasicGetProfessionalALL();

            wPage.UsToolsDropDownListInit(drp, dt, sHTMLSelect);
        }

        /// <summary>
        /// 班级下拉初始化
        /// </summary>
        protected void UsToolsInitClassByDeptID(System.Web.UI.WebControls.DropDownList drp, String sDeptID)
        {
            Us.BLL.clsPublic.WebClass bll = new Us.BLL.clsPublic.WebClass();
            System.Data.DataTable dt = bll.BasicGetClassByDID(sDeptID);

            wPage.UsToolsDropDownListInit(drp, dt, sHTMLSelect);
        }

        /// <summary>
        /// 班级学生初始化
        /// </summary>
        protected void UsToolsInitStudentByClassID(System.Web.UI.WebControls.DropDownList drp, String sClassID)
        {
            // The class ID is inlined with each single quote doubled, so a'b becomes 'a''b', and a
            // null ID becomes an empty string. Rows sort by istudentxh converted to int, so "10"
            // comes after "9".
            String strSql = "select istudentxh,vStudentName from TB_StuInfo where vClassID ='" + (sClassID ?? "").Replace("'", "''") + "' order by cast(istudentxh as int)";

            String sSelect = "";

            sSelect = sHTMLSelect;
            wPage.UsToolsDropDownListInit(drp, strSql, sSelect);
        }

        /// <summary>
        /// 工作流情况初始化
        /// </summary>
        /// <param name="drp"></param>
        /// <param name="bSelect"></param>
        protected void UsToolsIniWorkFlow(System.Web.UI.WebControls.DropDownList drp, Boolean bSelect)
        {
            string strSql = "Select vstatename,istate from TB_WorkFlowState order by istate asc";
            string sSelect = "";

            // Without this flag the workflow list gets an empty third argument, whatever
            // sHTMLSelect holds.
            if (bSelect)
            {
                sSelect = sHTMLSelect;
            }

            wPage.UsToolsDropDownListInit(drp, strSql, sSelect);
        }
        #endregion

    }

}
