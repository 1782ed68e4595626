/*
 * Holds one record as a flat set of public auto-properties with no logic, defaults or checks.
 * Every value, even those whose names start with i, d or f, is a string, so each starts as null
 * and any number or date arrives as text that has to be parsed wherever it is used.
 */
namespace  Us.Entity
{
  public   class TB_EvaluationDetail
  {
    public string iID { get; set; }

    public string sEvalID { get; set; }

    public string sEvalName { get; set; }

    public string sEvalInfo { get; set; }

    public string iShowID { get; set; }

    public string sEValue { get; set; }

    public string sEType { get; set; }

    public string fEPower { get; set; }

    /// <summary>
    /// fEMaxValue and fEMinValue are set independently as text; nothing here checks their order.
    /// </summary>
    public string fEMaxValue { get; set; }

    public string fEMinValue { get; set; }

    public string sBigID { get; set; }

    public string sSmallID { get; set; }

    public string sEIType { get; set; }

    public string fEIMax { get; set; }

    public string sEState { get; set; }

    public string sPostID { get; set; }

    public string sPostName { get; set; }

    public string sEPPowerState { get; set; }

    public string sEPPowerInfo { get; set; }

    public string sEAppType { get; set; }

    public string dCreateDate { get; set; }

    public string sCreateBy { get; set; }

    public string dUpdateDate { get; set; }

    public string sUpdateBy { get; set; }

    public string sIsDel { get; set; }

  }
}
