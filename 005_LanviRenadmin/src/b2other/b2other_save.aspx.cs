using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;



namespace LanviRen.admin.b2other
{
    #region MyRegion
    
    /// <summary>
    /// Duplicates LanviRen.admin.autocourse.ColorInfo; the two are distinct types and need a cast
    /// between them.
    /// </summary>
    public enum ColorInfo
    {
        ColorHui = 1, ColorRed, ColorBlue, ColorGreen
    }
    public enum ErrorType
    {
        /// <summary>
        /// Numbering matches the autocourse copy, Error1 0 through NoError 5.
        /// </summary>
        Error1 = 0, Error2, Error3, Error4, Error5, NoError
    }
    #endregion
}
