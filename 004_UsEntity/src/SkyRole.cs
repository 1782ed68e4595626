/*
 * Holds one role record as nine string properties with no logic; sRoleSplit and sRState are free
 * text, unchecked here.
 */
namespace Us.Entity
{
    public class SkyRole
    {
       public string iID { get; set; }
       public string sRoleID { get; set; }
       public string sRoleName { get; set; }
       public string sRoleInfo { get; set; }
       public string sRoleSplit { get; set; }
       public string dCreateDate { get; set; }
       public string sIP { get; set; }
       public string sRState { get; set; }
       public string iShowID { get; set; }
    }
}
