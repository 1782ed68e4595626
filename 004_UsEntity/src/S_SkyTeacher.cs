namespace Us.Entity
{
	/// <summary>
	/// All members are strings, including dates and ages, so any parsing or validation must happen
	/// where values are read or written.
	/// </summary>
	public struct S_SkyTeacher 
	{
		public string	    iID;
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
		/// The only property in this struct; the rest are fields, so binding or reflection that
		/// enumerates only fields or only properties will miss it or return it alone.
		/// </summary>
		public string sUserLockDate { get; set; }
		public string		sFGangWei;
		public string		sFPinRenshijian;
		public string		sFJishudengji;
		public string		sFPingdingshijian;
		public string		sFJiguan;
		public string		sFYSxueli;
		public string		sFYSBiyeyuanxiao;
		public string		sFYSxuezhi;
		public string		sFYSxuewei;
		public string		sFYSbiyeshijian;
		public string		sFZZxueli;
		public string		sFZZBiyeyuanxiao;
		public string		sFZZXuexixingshi;
		public string		sFZZXuezhi;
		public string		sFZZBiyeshijian;
		public string		sFJishutechang;
		public string		sFRuzhishijian;
		public string		sFLizhishijian;
		public string		sFLizhiyuanyin;
		public string		sFJiaoshoukemu;
		/// <summary>
		/// Career history is held as ten fixed date and work pairs rather than a list, so an
		/// eleventh entry has nowhere to go and each pair must be handled by name.
		/// </summary>
		public string		sFDate1;
		public string		sFWork1;
		public string		sFDate2;
		public string		sFWork2;
		public string		sFDate3;
		public string		sFWork3;
		public string		sFDate4;
		public string		sFWork4;
		public string		sFDate5;
		public string		sFWork5;
		public string		sFDate6;
		public string		sFWork6;
		public string		sFDate7;
		public string		sFWork7;
		public string		sFDate8;
		public string		sFWork8;
		public string		sFDate9;
		public string		sFWork9;
		public string		sFDate10;
		public string		sFWork10;
		public string		sFNote;
		public string		sFZJType;
		public string		sFRudangshijian;
		public string		sIssuedAt;
		public string		sEffectedDate;
     }
}
