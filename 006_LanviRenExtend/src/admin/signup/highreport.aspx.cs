/*
 * Exports Excel reports of sign-up and score data for all institutions. Each button posts back to
 * btnSubmit_Click, which reads the school name from soft-config record "1", sets the year fields,
 * and dispatches on the button's ID to one of five ExportExcel methods. Each method runs a fixed
 * SQL statement through EntityMapper into a DataTable and wraps it in a UsExcelSet marked
 * landscape and sent to the client. It then hands that set, with the title split on '-', to a
 * matching UsExcel writer. Buttons 2 to 4 take their year from the text box beside them; buttons 0
 * and 1 use the current year.
 */
using Us.Entity;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text.RegularExpressions;
using Us.BLL.clsPublic;
using Us.FrameWork;

namespace LanviRen.Extend.admin.signup
{
    public class highreport : BasePageV5
    {
        /// <summary>
        /// Filled from configuration on each submit and used as the start of every report title.
        /// </summary>
        public string sSchoolName = "";

        /// <summary>
        /// Year text, set to the current year and replaced by a text box value for buttons 2 to 4.
        /// ExportExcel3 to 5 reduce it to its digits before use.
        /// </summary>
        public string sYearID = "";

        /// <summary>
        /// Copy of the year taken before digit stripping, so the title shows the text as typed. For
        /// example, "2024年" stays in the title while sYearID becomes "2024".
        /// </summary>
        public string sShowYearID = "";

      #region   Web 窗体设计器生成的代码

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Literal litregscript;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Button Button0;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.TextBox TextBox2;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.TextBox TextBox3;
        protected System.Web.UI.WebControls.Button Button3;
        protected System.Web.UI.WebControls.TextBox TextBox4;
        protected System.Web.UI.WebControls.Button Button4;
		#endregion

		#region  按钮事件
		protected void Page_Load(object sender, System.EventArgs e)
		{


			 
				// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				// Only on the first request do the three year boxes get the current four-digit
				// year; after that they keep what the user typed. Fields set here do not carry
				// over to a postback, since a new page instance handles it, and btnSubmit_Click
				// sets them again.
				sYearID=System.DateTime.Now.ToString("yyyy");
				TextBox2.Text=sYearID;
				TextBox3.Text=sYearID;
				TextBox4.Text=sYearID;
			}

		}

	protected void btnSubmit_Click(object sender, System.EventArgs e)
	{

		// Shared click handler for the five buttons; the cast expects the sender to be a Button.
		System.Web.UI.WebControls.Button   tl =(System.Web.UI.WebControls.Button)sender;
		WebSoftConfig clsc = new WebSoftConfig();
		// Config record "1" supplies the school name that prefixes every report title.
		S_DorteVexConfig tsc = clsc.BasicGetSoftConfigByID("1");
		sSchoolName=tsc.sSchoolName;
		// Both year fields start from the current year, so buttons 0 and 1 export with it in the
		// title.
		sYearID  =System.DateTime.Now.ToString("yyyy");
		sShowYearID=sYearID;

		// The ID is compared in lower case, so "Button2" matches "button2". An ID with no case
		// exports nothing.
		switch (tl.ID.ToLower())
		{
			case "button0":
				ExportExcel1() ; break;
			case "button1":
				ExportExcel2() ; break;
			case "button2":
				// An empty box gives an empty sYearID, which ExportExcel3 handles in its own
				// branch.
				sYearID=TextBox2.Text.Trim();
				sShowYearID=sYearID;
				ExportExcel3() ; break;
			case "button3":
				sYearID=TextBox3.Text.Trim();
				sShowYearID=sYearID;
				ExportExcel4() ; break;
			case "button4":
				sYearID=TextBox4.Text.Trim();
				sShowYearID=sYearID;
				ExportExcel5() ; break;
			default: break;
		}




	}

	/// <summary>
	/// Per-institution summary export; the year appears only in the title.
	/// </summary>
	public void ExportExcel1()
	{
		// A fresh writer and table are created per export, so nothing carries over between
		// reports.
		UsExcel ac= new UsExcel();
		// The result has one row per TB_SecSec entry with iDefType=1. Each row carries its area
		// and type, looked up through TB_SecForm and TB_FirForm, plus sign-up counts from
		// TB_SignUpApp and score figures from TB_ScoreInfo joined through iSUID.
		System.Data.DataTable DTable = new System.Data.DataTable();
		// The ExtIsEnableXinYinXJ setting picks which half of the UNION ALL returns rows. With
		// '1', the first half runs and its score columns count only rows with bAllTestIsFinish=1
		// and iDefType=0. Any other non-null value runs the second half, without those conditions.
		// If the setting is NULL, neither comparison holds and the result is empty. Scores split
		// at 60, so 59 counts as a fail and 60 as a pass. Rows are sorted by area, then type, then
		// sign-up count descending.
		sSQL=" SELECT  (select SUName from TB_FirForm where iID=(select iFID from TB_SecForm where iID=TB_SecSec.iFID)) as 区域,  (select SUName from TB_SecForm where iID=TB_SecSec.iFID )  as 类型,  SUName  as 教育机构名称,  (select count(sUserID) from TB_SignUpApp   where  iSUTID=TB_SecSec.iid and  sDDT>GetDate () )  as '参加考试中，当前正在报名的资格考生人数',  (select count(sUserID) from TB_SignUpApp   where  iSUTID=TB_SecSec.iid  )  as '累计参与报名考生数',  (select count(sUserID) from TB_SignUpApp   where  iSUTID=TB_SecSec.iid  and  sPostFinanceKJTypeID is not null )  as 累计汇款报名人数,  (select count(sUserID) from TB_SignUpApp   where  iSUTID=TB_SecSec.iid  and sDDT  is Null )  as 累计在线付款人数,  (select iSUCount from TB_SignUpTypeCount   where  TB_SignUpTypeCount.iSUTID =TB_SecSec.iid and iIsEnable=1 ) as 累计本科专科报名考生数,  (select count(sUserID) from TB_SignUpApp   where  iSUTID=TB_SecSec.iid and  SIsPay=1)  as 累计已确认付款的考生数,  (select count(sUserID) from TB_SignUpApp   where  iSUTID=TB_SecSec.iid and  iSUType=1)  as  '累计已确认付款的考试中，本科专科考生人数 ',  (select count(iGetScore) from TB_ScoreInfo,TB_SignUpApp where TB_SignUpApp.iID=iSUID and bAllTestIsFinish=1 and iDefType=0  and  TB_SignUpApp .iSUTID=TB_SecSec.iid and iIsChecked =0  )  as  '累计考试完的考生数',  (select sum (iGetScore) from TB_ScoreInfo,TB_SignUpApp where TB_SignUpApp.iID=iSUID and  bAllTestIsFinish=1 and iDefType=0 and TB_SignUpApp .iSUTID=TB_SecSec.iid  )  as 累计考生成绩总分数,  (select Avg(iGetScore) from TB_ScoreInfo,TB_SignUpApp where TB_SignUpApp.iID=iSUID and  bAllTestIsFinish=1 and iDefType=0 and TB_SignUpApp .iSUTID=TB_SecSec.iid  )  as 平均分,  (select count(TB_SignUpApp.sUserID)   from TB_SignUpApp,TB_ScoreInfo  where TB_SignUpApp.iID =TB_ScoreInfo.iSUID and iDefType=0  and  TB_SignUpApp .iSUTID=TB_SecSec.iid  and TB_ScoreInfo.iGetScore >=60  and bAllTestIsFinish=1)  as  '考试完的考生及格数',  (select count(TB_SignUpApp.sUserID)   from TB_SignUpApp,TB_ScoreInfo  where TB_SignUpApp.iID =TB_ScoreInfo.iSUID and iDefType=0  and  TB_SignUpApp .iSUTID=TB_SecSec.iid  and TB_ScoreInfo.iGetScore <60 and  bAllTestIsFinish=1 )  as 考试完的考生不及格数  from TB_SecSec   Where iDefType=1 and (select sDefProjValue3 from TB_SysDefInfo where sDefProjCode='ExtIsEnableXinYinXJ')='1'  union ALL     SELECT  (select SUName from TB_FirForm where iID=(select iFID from TB_SecForm where iID=TB_SecSec.iFID)) as 区域,  (select SUName from TB_SecForm where iID=TB_SecSec.iFID )  as 类型,  SUName  as 教育机构名称,  (select count(sUserID) from TB_SignUpApp   where  iSUTID=TB_SecSec.iid and  sDDT>GetDate () )  as '参加考试中，当前正在报名的资格考生人数',  (select count(sUserID) from TB_SignUpApp   where  iSUTID=TB_SecSec.iid  )  as '累计参与报名考生数',  (select count(sUserID) from TB_SignUpApp   where  iSUTID=TB_SecSec.iid  and  sPostFinanceKJTypeID is not null )  as 累计汇款报名人数,  (select count(sUserID) from TB_SignUpApp   where  iSUTID=TB_SecSec.iid  and sDDT  is Null )  as 累计在线付款人数,  (select iSUCount from TB_SignUpTypeCount   where  TB_SignUpTypeCount.iSUTID =TB_SecSec.iid and iIsEnable=1 ) as 累计本科专科报名考生数,  (select count(sUserID) from TB_SignUpApp   where  iSUTID=TB_SecSec.iid and  SIsPay=1)  as 累计已确认付款的考生数,  (select count(sUserID) from TB_SignUpApp   where  iSUTID=TB_SecSec.iid and  iSUType=1)  as  '累计已确认付款的考试中，本科专科考生人数 ',  (select count(iGetScore) from TB_ScoreInfo,TB_SignUpApp where TB_SignUpApp.iID=iSUID and   TB_SignUpApp .iSUTID=TB_SecSec.iid and iIsChecked =0  )  as  '累计考试完的考生数',  (select sum (iGetScore) from TB_ScoreInfo,TB_SignUpApp where TB_SignUpApp.iID=iSUID and  TB_SignUpApp .iSUTID=TB_SecSec.iid  )  as 累计考生成绩总分数,  (select Avg(iGetScore) from TB_ScoreInfo,TB_SignUpApp where TB_SignUpApp.iID=iSUID and   TB_SignUpApp .iSUTID=TB_SecSec.iid  )  as 平均分,  (select count(TB_SignUpApp.sUserID)   from TB_SignUpApp,TB_ScoreInfo  where TB_SignUpApp.iID =TB_ScoreInfo.iSUID   and  TB_SignUpApp .iSUTID=TB_SecSec.iid  and TB_ScoreInfo.iGetScore >=60  )  as  '考试完的考生及格数',  (select count(TB_SignUpApp.sUserID)   from TB_SignUpApp,TB_ScoreInfo  where TB_SignUpApp.iID =TB_ScoreInfo.iSUID   and  TB_SignUpApp .iSUTID=TB_SecSec.iid  and TB_ScoreInfo.iGetScore <60  )  as 考试完的考生不及格数  from TB_SecSec   Where iDefType=1 and (Select sDefProjValue3 from TB_SysDefInfo where sDefProjCode='ExtIsEnableXinYinXJ')!='1'     ORDER BY   区域 ASC,   类型, 累计参与报名考生数 DESC " ;
		// sSQL is a page-level field that each export overwrites before running it.
		EntityMapper.ExecuteSQL(sSQL, ref  DTable );
		// The empty type key, landscape layout and client delivery are the same in all five
		// exports; only the table, the title and the writer method change.
		UsExcelSet  asUES = new UsExcelSet ();
		asUES.dt = DTable;
		asUES.sExcelTypeKey ="";
		asUES.Landscape  =true;
		asUES.bExcelToClient = true;
		asUES.sShowName = sSchoolName + "所有机构报表-升学e网通" + sShowYearID ;
		// With the year "2024", the title "<school>所有机构报表-升学e网通2024" splits into "<school>所有机构报表"
		// and "升学e网通2024". A '-' in the school name or the year text adds further parts.
		string [] ss=asUES.sShowName .Split("-".ToCharArray ());
		ac.UsExcelDataTableTRhighReport1(ref asUES, ss);
	}
	/// <summary>
	/// Per-applicant detail for every application with iFlag='1'; the year appears only in the
	/// title.
	/// </summary>
	public void ExportExcel2()
	{
		UsExcel ac= new UsExcel();
		// The query left-joins major, TB_SignOft and test room, so an application with no match
		// keeps its row with nulls in those columns. Most names come from scalar subqueries on the
		// code tables.
		System.Data.DataTable DTable = new System.Data.DataTable();
		// 是否网报生 maps the function result '1' and '2' to two labels, and anything else, NULL
		// included, to 非网报. 考试层次 maps iSUType 1 to 专升本 and 0 to 高起专, and anything else to empty.
		// 合计 adds four llCost lookups and is NULL if any of them is NULL. Dates use convert style
		// 120 cut to ten characters, so '2024-03-05 14:20:00' becomes '2024-03-05'.
		sSQL=" SELECT  AppCode as 考号,   SUserName as 姓名,   (Select STermName from  TB_SignUpTerm where iID=TB_SignUpApp.iStudentTerm  )  as  报名类型,   case dbo.uf_SmsIFQueryFieldData('TB_SignPATh','sSUID',convert(nvarchar(20),TB_SignUpApp.iID),'0','iManagePATh') when '1' then '省级网报' when '2' then  '学生名单' else '非网报'  end as 是否网报生,   (Select SUSPec from  TB_SignUpSpec where iID=TB_SignUpApp.iSUSpec )  as  专业方向,   MajorName as  所报专业,   SSex as  性别,   IdentifyType  as  证件类型,   IdentifyCode as 证件号,   OutwardTypeName as 院校类型,   OutwardName as 院校,   SSchName as 所在校名称,   length as 学制,   (Select SRunName from  TB_SignRun where iid=TB_SignUpApp.iSRunID )  as  学习形式,   (Select SStuSpeName from  TB_SignStuSpe where iid=TB_SignUpApp .iSStuSpeID )  as  学生类别,   SStuSpeOthers as  学生类别备注  ,   (select  case iSUType  when '1' then '专升本'  when '0' then '高起专'  else  '' end)  as  考试层次,   (Select SStudyHiUpTypeName from  TB_SignStudyHiUpType where iID=TB_SignUpApp.iSStudyUpTypeID  and  dbo.f_GetSysFlag(iSUTID)='04'  )  as  上次高考类型,   SBirthday  as 出身年月,   case SIsJobs when '1'  then '在职' else '不在职' end as  是否从事教育工作,   (Select SNationName from  TB_SignNation  where iID=TB_SignUpApp.iSNationID )  as  民族,   (Select SPoliticalCountenanceName from  TB_SignCountenance where iID=TB_SignUpApp.iSPoliticalCountenanceID )  as  政治面貌,   OutwardSeriesName as  院校系别,   (Select STurnUpFlag from  TB_SignTurnUp where iID=TB_SignUpApp.iTurnUp  )  as  是否在籍,   (Select SStatusFlag from  TB_SignStatus where iID=TB_SignUpApp.iSStatus  )  as  学员状态,   (Select STrainingModeName from  TB_SignTrainingMode where iID=TB_SignUpApp.iSTrainingModeID )  as  培养方式,   SSchStuNum  as  学号,   (Select SLevelName from  TB_SignLevel where iID=TB_SignUpApp.iSLevel )  as  学习层次,   SAppNo  as  准考证,   TestRoomName  as  考场号,   SEntranceTime as  本专科入学时间,   (Select SUName from TB_SecSec where iID=TB_SignUpApp.iSUTID)  as   报名机构,  (Select SUName  from TB_SecForm where iID=(Select iFID from TB_SecSch  where iid=TB_SignUpApp.iSUTID ) )  as 报名机构上级,   (Select SUName  from TB_ThirForm where iid=TB_SignUpApp.iCSLevel)  as  个人层次,   left(convert(nvarchar(30),TB_SignUpApp.sDT,120),10)  as   报名时间,   (Select AutoLoginEncode  from TB_venUser where TB_venUser.iID=TB_SignUpApp.iVenderID)  as 机构去右上角报名的用户名,  (Select SUName from TB_SecSch where iid=(Select iSUTID from TB_venUser where TB_venUser.iID=TB_SignUpApp.iVenderID)  )  as 机构去右上角报名的机构名称,   case TB_SignUpApp .sIsPay when '1' then '完成' else '未付款' end as 费用状态,   ( Select  iClassNum  from  TB_SignUpTypeCount   where  TB_SignUpTypeCount.iSUTID=TB_SignUpApp.iSUTID  and iIsEnable='1' )  as 缴费方式,   (Select sFinanceKJTypeValue from TB_ExtFinancePay where TB_ExtFinancePay.iID= TB_SignUpApp.iFinanceKJTypeID )  as 开具发票类型,   (Select llCost from TB_SignLevel where iID=TB_SignUpApp.iSLevel )+(Select llCost from TB_SignStudyType where iID=TB_SignUpApp.iSStudyTypeID )+(Select llCost from TB_SignRun where iid=TB_SignUpApp.iSRunID )  +(Select llCost from TB_SignPayOft where iID =TB_SignUpApp. iPayOftID ) as 合计  ,   (Select iGetScore  from  TB_ScoreInfo  where  TB_ScoreInfo.iSUID=TB_SignUpApp.iId)  as 成绩 ,   SPhone  as  手机号码  ,   STel  as  联系电话,   sAddress as 联系地址,   sPostCode as  '联系邮编',   (Select sExtPostCodeName from TB_ExtPostCode where TB_ExtPostCode.sCode= TB_SignUpApp.sPostCode)  as  联系地区  ,   (Select RemitName  from TB_SignRemit where iID=TB_SignUpApp.iRemitTypeID )  as  汇款方式,   left(convert(nvarchar(30),TB_SignUpApp.sPostFinanceKJTypeDT,120),10)  as   汇款或付款日期 from TB_SignUpApp Left join TB_SignMajor on TB_SignUpApp.iMajorID=TB_SignMajor.iID Left join TB_SignOft on TB_SignUpApp.iOftID = TB_SignOft.iID Left join TB_TestRoom on TB_SignUpApp.iTestRoomID = TB_TestRoom.iID Where iFlag='1'  ORDER BY   TB_SignUpApp.iSUTID ASC " ;
		EntityMapper.ExecuteSQL(sSQL, ref  DTable );
		UsExcelSet  asUES = new UsExcelSet ();
		asUES.dt = DTable;
		asUES.sExcelTypeKey ="";
		asUES.Landscape  =true;
		asUES.bExcelToClient = true;
		asUES.sShowName = sSchoolName + "所有机构考生详情-升学e网通" + sShowYearID ;
		string[] ss = asUES.sShowName.Split("-".ToCharArray());

		// The second writer gets the same settings shape and title parts as the others.
		ac.UsExcelDataTableTRhighReport2(ref asUES, ss);
	}
	/// <summary>
	/// Same row set and order as ExportExcel2, with the year from TextBox2 in the title.
	/// </summary>
	public void ExportExcel3()
	{
		UsExcel ac= new UsExcel();
		System.Data.DataTable DTable = new System.Data.DataTable();
		// Unlike ExportExcel2, most descriptive fields are plain column references rather than
		// code-table subqueries. The parent institution is found through TB_SecSec instead of
		// TB_SecSch, and the landline column is left out.
		sSQL=" SELECT  AppCode as 考号,   SUserName as 姓名,   (Select STermName from  TB_SignUpTerm where iID=TB_SignUpApp.iStudentTerm  )  as  报名类型,   SUSPec as  专业方向,   case dbo.uf_SmsIFQueryFieldData('TB_SignPATh','sSUID',convert(nvarchar(20),TB_SignUpApp.iID),'0','iManagePATh') when '1' then '省级网报' when '2' then  '学生名单' else '非网报'  end as 是否网报生,   MajorName as  所报专业,   SSex as  性别,   IdentifyType  as  证件类型,   IdentifyCode as 证件号,   OutwardTypeName as 院校类型,   OutwardName as 院校,   SSchName as 所在校名称,   length as 学制,   SRunName as 学习形式,   SStuSpeName as 学生类别,   SStuSpeOthers as 学生类别备注,   (select  case iSUType  when '1' then '专升本'  when '0' then '高起专'  else  '' end)  as  考试层次,   (Select SStudyHiUpTypeName from  TB_SignStudyHiUpType where iID=TB_SignUpApp.iSStudyUpTypeID  and  dbo.f_GetSysFlag(iSUTID)='04'  )  as  上次高考类型,   SBirthday  as 出身年月,   case SIsJobs when '1'  then '在职' else '不在职' end as  是否从事教育工作,   SNationName as 民族,   SPoliticalCountenanceName as  政治面貌,   OutwardSeriesName as  院校系别,   STurnUpFlag as 是否在籍,   SStatusFlag as  学员状态,   STrainingModeName as  培养方式,   SSchStuNum  as  学号,   SLevelName as 学习层次,   SAppNo  as  准考证,   TestRoomName  as  考场号,   SEntranceTime as  本专科入学时间,   (Select SUName from TB_SecSec where iID=TB_SignUpApp.iSUTID)  as   报名机构,  (Select SUName  from TB_SecForm where iID =(Select iFID from TB_SecSec  where iid=TB_SignUpApp.iSUTID) )  as 报名机构上级,   (Select SUName   from  TB_ThirForm where iid=TB_SignUpApp.iCSLevel)  as  个人层次名称,   left(convert(nvarchar(30),TB_SignUpApp.sDT,120),10)  as   报名时间,   (Select AutoLoginEncode  from TB_venUser where TB_venUser.iID=TB_SignUpApp.iVenderID)  as 机构去右上角报名的用户名,  (Select SUName from TB_SecSch where iid=(Select iSUTID from TB_venUser where TB_venUser.iID=TB_SignUpApp.iVenderID)  )  as 机构去右上角报名的机构名称,   case TB_SignUpApp .sIsPay when '1' then '完成' else '未付款' end as 费用状态,   ( Select  iClassNum  from  TB_SignUpTypeCount   where  TB_SignUpTypeCount.iSUTID=TB_SignUpApp.iSUTID  and iIsEnable='1' )  as 缴费方式,   sFinanceKJTypeValue as 开具发票类型,   (Select llCost from TB_SignLevel where iID=TB_SignUpApp.iSLevel )+(Select llCost from TB_SignStudyType where iID=TB_SignUpApp.iSStudyTypeID )+(Select llCost from TB_SignRun where iid=TB_SignUpApp.iSRunID )  +(Select llCost from TB_SignPayOft where iID =TB_SignUpApp. iPayOftID ) as 合计  ,   (Select iGetScore  from  TB_ScoreInfo  where  TB_ScoreInfo.iSUID=TB_SignUpApp.iId)  as 成绩 ,   SPhone  as  手机号码,   sAddress as 联系地址,   sPostCode as  '联系邮编',   (Select sExtPostCodeName from TB_ExtPostCode where TB_ExtPostCode.sCode= TB_SignUpApp.sPostCode)  as  联系地区,   RemitName as 汇款方式,   left(convert(nvarchar(30),TB_SignUpApp.sPostFinanceKJTypeDT,120),10)  as   汇款或付款日期 from TB_SignUpApp Left join TB_SignMajor on TB_SignUpApp.iMajorID=TB_SignMajor.iID Left join TB_SignOft on TB_SignUpApp.iOftID = TB_SignOft.iID Left join TB_TestRoom on TB_SignUpApp.iTestRoomID = TB_TestRoom.iID Where iFlag='1'  ORDER BY   TB_SignUpApp.iSUTID ASC " ;
		// Both branches replace the literal "--year like ''$$$''" in sSQL: with nothing when the
		// year is empty, and with the digits of the year otherwise.
		if (  string.IsNullOrEmpty(sYearID))
		{
			sSQL=sSQL.Replace("--year like ''$$$''","");
		}
		else
		{
			// Every non-digit character is removed, so "2024年" becomes "2024" and "abc" becomes
			// "".
			sYearID=Regex.Replace(sYearID,"[^0-9]","");
			sYearID=sYearID.Replace("''","");
		sSQL = sSQL.Replace("--year like ''$$$''", sYearID);
			
		}
		// The query runs only after the replacement step, whichever branch took it.
		EntityMapper.ExecuteSQL(sSQL, ref  DTable );
		UsExcelSet  asUES = new UsExcelSet ();
		asUES.dt = DTable;
		asUES.sExcelTypeKey ="";
		asUES.Landscape  =true;
		asUES.bExcelToClient = true;
		// This title carries the raw sShowYearID, not the stripped digits.
		asUES.sShowName = sSchoolName + "所有机构考生详情(按日期）-升学e网通" + sShowYearID ;
		string[] ss = asUES.sShowName.Split("-".ToCharArray());
		ac.UsExcelDataTableTRhighReport3(ref asUES, ss);
	}
	/// <summary>
	/// Narrower per-applicant export that builds two tables from the same base statement.
	/// </summary>
	public void ExportExcel4()
	{
		UsExcel ac= new UsExcel();
		System.Data.DataTable DTable = new System.Data.DataTable();
		System.Data.DataTable DTable2 = new System.Data.DataTable();
		// Adds a left join to TB_SecSch for each application's institution. The 考试层次名称 CASE has no
		// ELSE, so iSUType values other than 1 and 0 give NULL. 报名时间 is the full sDT, not cut to
		// the date.
		sSQL=" SELECT  AppCode as 考号,   SUserName as 姓名,   MajorName as  所报专业,   SSex as  性别,   IdentifyType  as  证件类型,   IdentifyCode as 证件号,   OutwardTypeName as 院校类型,   OutwardName as 院校,   SSchName as 所在校名称,   length as 学制,   (Select SRunName from TB_SignRun where iid=TB_SignUpApp.iSRunID)  as  学习形式,   (Select SStuSpeName    from TB_SignStuSpe where iid=TB_SignUpApp .iSStuSpeID)  as  学生类别,   SStuSpeOthers as  学生类别备注,   SBirthday  as 出身年月,   case SIsJobs when '1'  then '在职' else '不在职' end as  是否从事教育工作,   (Select SNationName from TB_SignNation  where iID=TB_SignUpApp.iSNationID)  as  民族,   (Select SPoliticalCountenanceName  from TB_SignCountenance where iID=TB_SignUpApp.iSPoliticalCountenanceID)  as  政治面貌,   OutwardSeriesName as  院校系别,   (Select STurnUpFlag from TB_SignTurnUp where iID=TB_SignUpApp.iTurnUp)  as  是否在籍,   (Select SStatusFlag from TB_SignStatus where iID=TB_SignUpApp.iSStatus)  as  学员状态,   (Select STrainingModeName from TB_SignTrainingMode where iID=TB_SignUpApp.iSTrainingModeID)  as  培养方式,   SSchStuNum  as  学号,   (Select SLevelName from TB_SignLevel where iID=TB_SignUpApp.iSLevel)  as  学习层次,   SAppNo  as  准考证,   TestRoomName  as  考场号,   SEntranceTime as  本专科入学时间,   SUName as 报名机构,   (Select SUName from TB_ThirForm where iid=TB_SignUpApp.iCSLevel)  as 个人层次,   (select case iSUType  when 1 then '专升本' when 0 then '高起专'  end  )  as  考试层次名称,   TB_SignUpApp.sDT as  报名时间,   (Select AutoLoginEncode from TB_venUser where TB_venUser.iID=TB_SignUpApp.iVenderID)  as 机构去右上角报名的用户名,  (Select SUName from TB_SecSch where iid=(Select iSUTID from TB_venUser where TB_venUser.iID=TB_SignUpApp.iVenderID)   )  as 机构去右上角报名的机构名称,   (Select llCost from TB_SignLevel where iID=TB_SignUpApp.iSLevel)+(Select llCost from TB_SignStudyType where iID=TB_SignUpApp.iSStudyTypeID  )+(Select llCost from TB_SignRun where iid=TB_SignUpApp.iSRunID)  +(Select llCost from  TB_SignPayOft where iID=TB_SignUpApp.iPayOftID)  as  合计,   SPhone  as  手机号码 from TB_SignUpApp Left join TB_SignMajor on TB_SignUpApp.iMajorID=TB_SignMajor.iID Left join TB_SignOft on TB_SignUpApp.iOftID = TB_SignOft.iID Left join TB_TestRoom on TB_SignUpApp.iTestRoomID = TB_TestRoom.iID Left Join TB_SecSch  on TB_SignUpApp.iSUTID=TB_SecSch   .iid Where iFlag='1'  ORDER BY   TB_SignUpApp.iSUTID ASC " ;
		// sSQL2 is taken from sSQL before the year step, with the marker text replaced by nothing.
		// DTable then comes from sSQL after the digits replace that text.
		string sSQL2 = sSQL.Replace("--year like ''$$$''","");
		// There is no empty-year branch here: an empty or all-non-digit year becomes "" and is
		// used in the replace as is.
		sYearID=Regex.Replace(sYearID,"[^0-9]","");
		sYearID=sYearID.Replace("''","");
		sSQL=sSQL.Replace("--year like ''$$$''",sYearID);
		EntityMapper.ExecuteSQL(sSQL, ref  DTable );
		// Both tables are filled before the writer runs, and DTable2 goes to the fourth writer as
		// an extra argument.
		EntityMapper.ExecuteSQL(sSQL2, ref  DTable2 );
		UsExcelSet  asUES = new UsExcelSet ();
		asUES.dt = DTable;
		asUES.sExcelTypeKey ="";
		asUES.Landscape  =true;
		asUES.bExcelToClient = true;
		asUES.sShowName = sSchoolName + "所有机构考生详情明细-升学e网通" + sShowYearID ;
		string[] ss = asUES.sShowName.Split("-".ToCharArray());
		ac.UsExcelDataTableTRhighReport4(ref asUES, ss,DTable2 );
	}
	/// <summary>
	/// Per-applicant export with the year from TextBox4 in the title.
	/// </summary>
	public void ExportExcel5()
	{
		UsExcel ac= new UsExcel();
		System.Data.DataTable DTable = new System.Data.DataTable();
		// Uses the same joins, filter and order as ExportExcel4. It starts with 机构名称 from
		// TB_SecSch in place of 考号, and adds a 考务服务（PAD） column taken from f_ListToTable applied
		// to sSTID with a comma separator.
		sSQL=" SELECT  (select SUName from TB_SecSch where iID=TB_SignUpApp.iSUTID)  as 机构名称,   SUserName as 姓名,   MajorName as  所报专业,   (select TB.lID from (SELECT lID FROM  f_ListToTable(sSTID,',') ) TB )   as '考务服务（PAD）',   SSex as  性别,   IdentifyType  as  证件类型,   IdentifyCode as 证件号,   OutwardTypeName as 院校类型,   OutwardName as 院校,   SSchName as 所在校名称,   length as 学制,   (Select SRunName from TB_SignRun where iid=TB_SignUpApp.iSRunID)  as  学习形式,   (Select SStuSpeName     from TB_SignStuSpe where iid=TB_SignUpApp.iSStuSpeID)  as  学生类别,   SStuSpeOthers as  学生类别备注,   SBirthday  as 出身年月,   case SIsJobs when '1'  then '在职' else '不在职' end as  是否从事教育工作,   (Select SNationName from TB_SignNation  where iID=TB_SignUpApp.iSNationID)  as  民族,   (Select SPoliticalCountenanceName  from TB_SignCountenance where iID=TB_SignUpApp.iSPoliticalCountenanceID)  as  政治面貌,   OutwardSeriesName as  院校系别,   (Select STurnUpFlag from TB_SignTurnUp where iID=TB_SignUpApp.iTurnUp)  as  是否在籍,   (Select SStatusFlag from TB_SignStatus where iID=TB_SignUpApp.iSStatus)  as  学员状态,   (Select STrainingModeName from TB_SignTrainingMode where iID=TB_SignUpApp.iSTrainingModeID)  as  培养方式,   SSchStuNum  as  学号,   (Select SLevelName from TB_SignLevel where iID=TB_SignUpApp.iSLevel)  as  学习层次,   SAppNo  as  准考证,   TestRoomName  as  考场号,   SEntranceTime as  本专科入学时间,   SUName as 报名机构,   (Select SUName from TB_ThirForm where iid=TB_SignUpApp.iCSLevel)  as 个人层次,   (select case iSUType  when 1 then '专升本' when 0 then '高起专'  end  )  as  考试层次名称,   TB_SignUpApp.sDT as  报名时间,   (Select AutoLoginEncode from TB_venUser where TB_venUser.iID=TB_SignUpApp.iVenderID)  as 机构去右上角报名的用户名,  (Select SUName from TB_SecSch where iid=(Select iSUTID from TB_venUser where TB_venUser.iID=TB_SignUpApp.iVenderID))   as 机构去右上角报名的机构名称,   (Select llCost from TB_SignLevel where iID=TB_SignUpApp.iSLevel)+(Select llCost from TB_SignStudyType where iID=TB_SignUpApp.iSStudyTypeID  )+(Select llCost from TB_SignRun where iid=TB_SignUpApp.iSRunID)  +(Select llCost from  TB_SignPayOft where iID=TB_SignUpApp.iPayOftID)  as  合计,   SPhone  as  手机号码 from TB_SignUpApp Left join TB_SignMajor on TB_SignUpApp.iMajorID=TB_SignMajor.iID Left join TB_SignOft on TB_SignUpApp.iOftID = TB_SignOft.iID Left join TB_TestRoom on TB_SignUpApp.iTestRoomID = TB_TestRoom.iID Left Join TB_SecSch  on TB_SignUpApp.iSUTID=TB_SecSch   .iid where iFlag='1'  ORDER BY   TB_SignUpApp.iSUTID ASC " ;
		// As in ExportExcel4, the year is reduced to digits with no separate empty-year branch.
		sYearID=Regex.Replace(sYearID,"[^0-9]","");
		sYearID=sYearID.Replace("''","");
		sSQL=sSQL.Replace("--year like ''$$$''",sYearID);
		EntityMapper.ExecuteSQL(sSQL, ref  DTable );
		UsExcelSet  asUES = new UsExcelSet ();
		asUES.dt = DTable;
		asUES.sExcelTypeKey ="";
		asUES.Landscape  =true;
		asUES.bExcelToClient = true;
		// The raw year text from TextBox4 ends the title.
		asUES.sShowName = sSchoolName + "所有机构考生详情明细及考务-升学e网通" + sShowYearID ;
		string[] ss = asUES.sShowName.Split("-".ToCharArray());
		// Only the one table goes to the fifth writer, with the split title parts.
		ac.UsExcelDataTableTRhighReport5(ref asUES, ss);
	}
	#endregion
	}
}
