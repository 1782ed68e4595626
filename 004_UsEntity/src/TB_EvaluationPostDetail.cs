/*
 * Carries sEvalID, sPostID and sToPostID alongside fEPower as plain string auto-properties with no
 * logic or validation, so each starts as null.
 */
namespace Us.Entity
{
  public  class TB_EvaluationPostDetail
    {
    public string iID { get; set; }

    public string sEvalID { get; set; }

    public string sPostID { get; set; }

    public string sToPostID { get; set; }

    public string fEPower { get; set; }

    public string dCreateDate { get; set; }

    public string sCreateBy { get; set; }

    public string dUpdateDate { get; set; }

    public string sUpdateBy { get; set; }

    public string sIsDel { get; set; }

  }
}
