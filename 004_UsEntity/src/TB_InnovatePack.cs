/*
 * Holds one record as plain string auto-properties with no logic, so iID, iShowID, dCreateDate and
 * dUpdateDate are text that starts as null.
 */
namespace  Us.Entity
{
  public   class TB_InnovatePack
    {
    public string iID { get; set; }

    public string sPackInfo { get; set; }

    public string sPackID { get; set; }

    public string sPackName { get; set; }

    public string iShowID { get; set; }

    public string sPState { get; set; }

    public string sPEvalID { get; set; }

    public string dCreateDate { get; set; }

    public string sCreateBy { get; set; }

    public string dUpdateDate { get; set; }

    public string sUpdateBy { get; set; }

    /// <summary>
    /// sIsDel is free text; nothing here limits its values.
    /// </summary>
    public string sIsDel { get; set; }

  }
}
