namespace Us.Entity
{
	/// <summary>
	/// Carries the same leading members as S_SkyTeacher, ending at sUserLockDate, without the sF
	/// career and qualification fields or the issue and effective dates; a copy between the two
	/// must list each field.
	/// </summary>
	public struct S_SkyTeacher1 
	{
		  public string iID;
		public string		sUserID;
		public string		sUserName;
		public string		sUserPwd;
		public string		sSkyDID;
		public string		sSkyPID;
		public string		sSkyCID;
		public string		sSState;
		public string		sSPic;
		public string		sSSex;
		public string		sSAge;
		public string		sSInd;
		public string		sSNational;
		public string		sSEntryWay;
		public string		sSEntryDate;
		public string		sSForms;
		public string		sSSystem;
		public string		sSLevel;
		public string		sSRegistration;
		public string		sSRegistrationDate;
		public string		sSCompany;
		public string		sSPositions;
		public string		sSCAddr;
		public string		sSCPost;
		public string		sSCTel;
		public string		sSFAddr;
		public string		sSFTel;
		public string		sSPTel;
		public string		sSPEmail;
		public string		sSFace;
		public string		sSAward;
		public string		sSChanges;
		public string		sSCVS;
		public string		sSFMembers;
		public string		sSSelfIdentification;
		public string		sSClassIdentification;
		public string		sSSchoolIdentification;
		public string		dCreateDate;
		public string		sIP;
		public string		sTArticle;
		public string		sTReward;
		public string		sTPunishment;
		public string		sTPaper;
		public string		sTPatent;
		public string		sTOnthe;
		public string		sTResearch;
		public string		sTAbroad;
		public string		sTEducation;
		public string       sTeacherType;
		public string		sSZhengzhi;
		public string		sSTeacherXZ;
		public string		sSTeacherZC;
		public string		sSTeacherXL;
		public string		sSTeacherZY;
		public string		sSTeacherNumber;
		public string		sSTeacherXW;
		public string sUState2013;
		/// <summary>
		/// The only property here; everything else is a field, which matters for any code
		/// enumerating members by reflection.
		/// </summary>
		public string sUserLockDate { get; set; }
		
     }
}
