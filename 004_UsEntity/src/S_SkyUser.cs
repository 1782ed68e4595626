namespace Us.Entity
{
    /// <summary>
    /// Being a struct, this record is copied on assignment and when passed by value, so edits to a
    /// copy never reach the original.
    /// </summary>
    public struct S_SkyUser 
    {
        public string iID;
        public string sUserID;
        public string sUserName;
        public string sUserPwd;
        public string sRoleID;
        public string sUSex;
        public string sUTel;
        public string sUAddr;
        public string sUInfo;
        public string dCreateDate;
        public string sIP;
        public string sSkyDID;
        public string sUState2013;
        /// <summary>
        /// The only property in this struct; every other member is a plain field, so code that
        /// lists members by reflection sees them differently.
        /// </summary>
        public string sUserLockDate { get; set; }
        public string sUserEmail;
    }
}
