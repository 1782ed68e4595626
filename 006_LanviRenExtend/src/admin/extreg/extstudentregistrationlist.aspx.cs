/*
 * Search list for registrations. The search fields build a filter entity, the service returns one
 * page of rows and a record count, and the repeater and pager display them. Page_Load sets the
 * shared pDefault settings on every request, postbacks included, so the add, delete and Excel
 * handlers can read them. Only the first request fills the department list and binds. The add,
 * delete and export links share one click handler keyed on the link's ID.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Us.FrameWork;

using Us.Entity;
namespace LanviRen.Extend.admin.extreg
{
    public partial class extstudentregistrationlist : BasePageV5  
    {
        Us.BLL.Extend.extreg.TB_ExtStudentRegistrationService m_Object;
        /// <summary>
        /// Filter entity refilled from the search controls on each bind; its type name also becomes
        /// sTName for deletes.
        /// </summary>
        Us.Entity.Extend.TB_ExtStudentRegistration entity;

        public extstudentregistrationlist()
        {
            m_Object = new Us.BLL.Extend.extreg.TB_ExtStudentRegistrationService();
            entity = new Us.Entity.Extend.TB_ExtStudentRegistration();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            pDefault.sSize = "[3][3][20][0][-2]";
            pDefault.sTInfo = "生源信息管理——>网报";
            pDefault.sAddUrl = "extstudentregistrationclass.aspx";
            // Column headers and field names for the Excel export are kept as two comma-separated
            // lists and passed together to UsExcelDataTable.
            pDefault.sExcelTitle = "出生日期,学费,学籍准入编号,考生来源,姓名,承诺书编号,学号,性别,文件号,泰语姓名,阿语名,英文姓名,学制,第一助学信息ID,第一军训成绩,第一寝室,第一层次,第一教学地,第一班级,第一专业,第二助学信息ID,第二军训成绩,第二寝室,第二层次,第二教学地,第二班级,第二专业,班主任,是否国情教育项目学生,有无港澳台身份证,是否有学籍,有无港澳身份证,是否香港居民与内地人通婚子女,有无港澳台居住证,有无定向计划委培证,有无身份证,有无香港身份证,有无港澳台居住证或港澳通行证,有无身份证,有无居住证或临时身份证,有无港澳台身份证,是否其中统招的港澳台生,有无护照卡,是否经贸合作区学生,欧洲生院校ID,辅导员,语言等级,最后导入成绩,护照,境内有效证件姓名,有效证件类型,有效证件号码,上传- 户口簿,上传- 学历证书,上传- 学籍表,上传- 学历证书,上传- 高职证书,住宿寝室,学籍证明,港澳台证,欧洲生证,留子女父母姓名,女方出生日期,男方出生日期,女方国籍,男方国籍,校验码,工作顺序,录取年份,录取学校名称,是否香港居民与内地人通婚子女,是否马来西亚方案生,是否统招录取,免考专业,潮州学费,项目查找用,录取省外报考专科专业,录取省外本科专业,总分,外语成绩,外语类型,性别,播音主持考试成绩,合格标识,出生日期,证件号码,姓名,未缴费取消时间,缴费确认时间,考场ID,考试安排ID,学费,录取开设科目,座位号,中文姓名,同分排名,网报Note,网报办理UserID,网报办理时间,原报单位,省,市,区,生源专业(不参与同步),政治成绩,选拔专业,缴费状态,确认生源,长沙学费,录取省份,0.报名信息未注册,1-学校已审核,2-学生已缴费,3-学校已录取,文件号年份,高职计算纸成绩,报名序号,则属英语成绩,册子价格,补考标记,跨省报考命题语言,跨省报考考试科目代码,专业报考志愿序号,转科标记,专科报名标记,民族,港澳台生标志,年度,寒暑标志,考试时间段,跨省报考ID,外市报考专业";
            pDefault.sExcelValue = "DateNatal,SFees,CertFirLabel,EsTate,UserName,SignNumber,sOrder,SGuoBie,SCardno,SPattayaName,SArabName,SEnglishName,SFYear,ASysID,GJFraction,GJBuild,GJPayType,GJSiteID,GJClsID,GJPName,XJASysID,XJGJFraction,XJGJBuild,XJGJPayType,XJSiteID,XJClsID,XJGJPName,SOther1,c7,c8,c15,c16,c17,c18,c19,c20,c21,c22,c23,c24,c25,c26,c15a,c10b,c11b,c12b,c13b,c14b,c15b,c16b,c17b,c18b,c19b,c20b,c21b,c22b,c23b,c24b,SOther2,SOther3,SOther4,SLanguage,SGrade,SIDNO,SForeName,SPassportA,SPassportType,SPassport,SPassport1,SPassport2,SPassport3,SPassport3a,SPassport4,SPassport5,SPassport6,SPassport7,SPassport8,SPassport9,SPassport10,SPassport11,StudentCode,iRow,IsFirst,SName1,SDName2,SEffectiveDate,DateNatal1,DateNatal2,SNational1,SNational2,ranscript,SInd,dcreatedate,regno,sAppNO,sPBatch,AdditionAll,AA1,AA2,AA3,AA4,AA5,iExamCount,AEnName,SCreateDate,SIsOutMoney,SFZNumber,SUserName,SIdentity,SBuildDate,Brushes,sPhoto,EXT1,NationalD1,NationalD2,UploadP1,UploadP2,UploadP3,UploadP4,HGbuild,JLFile,SIDCard,SIO,FatherMotherName,FNatal,MNatal,FNat,MNat,SIDNO1,SWF1,dcreatedate1,sUserID1,C8,BodyText,JType,WordTrack,InMoney,DSessionName,SSpell,SCardType,PXM,SSex,StorageNo,SFraction,ExamExcel,DataCell1,DataCell2,ArrangeNote,RollNum,AdWord,CN1,CN2,CN,BZKSSEX,SMZ,CN3,CN4,CN5,HKNUMBER,BZKSInd,qintai,classid,oldclsName,BZKSIdentity,dType,sIsWorkMoney,IsRestore,IsSign,SApplySituation,CNTExamBeginTime,jReMarkMobile,jSName,ExamSite,EMPNo,AgencyInfo,UsCreateDate,XYBCode,UploadP5,UploadP6,Availability,ExamEx1,ExamEx2,ExamEx3,SEin,ExamEx4,ExamEx5,ExamDate,ClsMorePSDate,NoteInfo,newgjbj,NewPage,StudentBackEx3,EMailAddr,SFAddr,bos,iNumber,PrintAddress,ExtRegState,HKName,ZYTYPE,txtKS,sKSFei,sWorkCard,sConnGJID,sDType,sMemo,sDName1,iExamination,NEW1,UploadP7,StudentBackEx1,StudentBackEx2,SFZYXQ,OutMoney,sKouKuan,wFlag,AddressOfBirth,ExamEx6,ClearingPriviege,WillingBatch,isActive,irateTempR,sLanguageGrade,sLangExamCertCode,bHeadOffice,UploadP8,InMoneyState,SFZExpire,SKSType2,sInd1,bStudyTime2,SStyle2,DType2,SResidenceProvince,SResidenceCity,SResidenceDistrict,sIsImportGrade,subjects,sCertificateNum,sIsBankPoints,CR_SS_AmountofPoints,SHCJ,XYBCode_ANHUI,sInfoSource,sPTelPlace,sG1TelPlace,sPTel,sEditer,QXSort,sEin,sMobileNO1,OutMoneyDate,send,J1,J2,J3,sRZXQ,sYDRZ,d2,d1,sNativePlace,sWorkUnits,sJobAsPost,SDCert,sPaperWriting,sSupplement,sSFNX,sParentsTel,sParentsJob,sJFType,IndetityState,SExamBuild,TXLshuoming,sStartTime,sEndTime,sLegPersonName,sLegPersonTel,JFje,T1,T2,T3,BinDing,sKaoHao,UploadP9,sTest3,sTest2,ExamNumberZD002,sOlympiad,sJFJEW,sJSDate,NCRZ,SortT,OutCode";

            // sTName becomes "TB_ExtStudentRegistration", which UsDeleteList hands to the base
            // delete.
            pDefault.sTName = entity.GetType().Name;

            // Add and edit both point to extstudentregistrationclass.aspx.
            pDefault.sEditUrl = pDefault.sAddUrl;

            if (!Page.IsPostBack)
            {
                base.UsShowDefaultInfo();
                // The department list is filled before BindRepeater because the bind reads
                // drpSkyDID.SelectedItem.
                base.UsToolsInitDepartmentInfo(drpSkyDID);
                BindRepeater();

            }
        }
        
        #region 方法
        #region 自动化方法
        protected override void BindRepeater()
        {
            // Text filters are trimmed and passed through UsToolsBadCharSQL; dropdown values go in
            // unchanged.
            entity.sUserID = base.UsToolsBadCharSQL(txtUserID.Text.Trim());
            entity.sUserName = base.UsToolsBadCharSQL(txtUserName.Text.Trim());
            entity.sSInd = base.UsToolsBadCharSQL(txtSInd.Text.Trim());

            entity.sSJType = drpSJType.SelectedItem.Value.ToString();
            entity.sSIsOutMoney = drpSIsOutMoney.SelectedItem.Value.ToString();
            entity.sExtRegState = drpExtRegState.SelectedItem.Value.ToString();
         
            entity.dCreateDate  = txtBeginDate.Text.Trim();
            // The begin date is carried in dCreateDate and the end date in iID, so iID holds a
            // date bound here, not a record key.
            entity.iID= txtEndDate.Text.Trim();
            entity.sSkyDID = drpSkyDID.SelectedItem.Value.ToString();
            entity.sSkyCID = drpSkyCID.SelectedItem.Value.ToString();
            entity.sWFState = drpWFState.SelectedItem.Value.ToString();

            Us.FrameWork.PaginationPage page = new Us.FrameWork.PaginationPage(); ;
            // Page index and size come from the pager, and SkySortInit adds the current sort
            // before the query.
            page.iPageIndex = Pager.CurrentPageIndex;
            page.iPageSize = Pager.PageSize;
            base.SkySortInit(ref page);
            // A return of 0 means success; any other value leaves the repeater and the record
            // count as they were.
            int retdata = m_Object.GetList(entity, ref page);
            if (retdata == 0)
            {
                Pager.RecordCount = page.iRecordCount;
                rptInfo.DataSource = page.dt;
                rptInfo.DataBind();
                //导出时查询使用
                this.ViewState["sSQL"] = page.sSQL;
               
              

            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // When UsIsMoveFirstPage is true, only the pager index is reset to 1 and BindRepeater
            // is not called here; otherwise the current page is rebound with the new filters.
            if (base.UsIsMoveFirstPage())
            {
                Pager.CurrentPageIndex = 1;
            }
            else
            {
                BindRepeater();
            }

        }
        protected void SkyLnkBAMD_Click(object sender, EventArgs e)
        {
            System.Web.UI.WebControls.LinkButton lb = (System.Web.UI.WebControls.LinkButton)sender;

            // Dispatch uses the sender's ID in lower case, e.g. LnkBExcel becomes "lnkbexcel";
            // LnkBEdit and any other link reach the default branch and do nothing.
            string sType = lb.ID.ToLower();
            int CurrentPageIndex = Pager.CurrentPageIndex;
            switch (sType)
            {
                case "lnkbadd":
                    // An empty sAddUrl skips the redirect; otherwise Response.Redirect ends the
                    // request.
                    if (pDefault.sAddUrl != "")
                    {
                        Response.Redirect(pDefault.sAddUrl);
                    }
                break;
            
                case "lnkbdelete":
                    UsDeleteList();
                break;
                case "lnkbexcel":
                    // The export uses the title and field lists set in Page_Load, plus sTInfo.
                    UsExcelDataTable(pDefault.sExcelTitle,pDefault.sExcelValue, pDefault.sTInfo);
                break;
                default:

                break;

            }
        }
        protected void Pager_PageChanged(object sender, EventArgs e)
        {
            // Rebinds for the new page index, using whatever filters are currently in the search
            // controls.
            BindRepeater();
        }

        #region 删除方法
        protected void UsDeleteList()
        {
            UsDeleteList(pDefault.sTName, pDefault.sTInfo);
        }
        protected void UsDeleteList(string sTName, string sLogInfo)
        {
            // Deletes the rows selected in rptInfo through the base method, logging under
            // FuncID.ExtReg, then rebinds so the list shows what is left.
            base.UsDeleteList(Us.FrameWork.FuncID.ExtReg, sTName, sLogInfo, rptInfo);
            BindRepeater();
        }
        #endregion
        #endregion
        #region 附属方法
        #endregion
        #region 其他方法

        #endregion
        #endregion
        #region 事件
        #region 自动化事件
        protected void drpSkyDID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the class list follows the department here; unlike the edit page, no
            // professional list is refreshed.
            UsToolsInitClassByDeptID(drpSkyCID, drpSkyDID.SelectedItem.Value);
        }
        #endregion
        #endregion
    }
}
