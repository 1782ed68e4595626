using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using LanviRen.admin.autocourse;
using LanviRen.admin.b2other;
using LanviRen.editor;



namespace LanviRen.admin.autocourse
{
    #region 循环使用
    
    /// <summary>
    /// Declared again in LanviRen.admin.b2other with the same members, so a file importing both
    /// namespaces must qualify the name.
    /// </summary>
    public enum ColorInfo
    {
        /// <summary>
        /// Starts at 1, giving ColorRed 2, ColorBlue 3, ColorGreen 4; a zero value matches no
        /// member.
        /// </summary>
        ColorHui = 1, ColorRed, ColorBlue, ColorGreen
    }
    public enum ErrorType
    {
        /// <summary>
        /// NoError follows the errors, so it equals 5.
        /// </summary>
        Error1 = 0, Error2, Error3, Error4, Error5, NoError
    }
        #endregion
}
