/*
 * Holds one student's registration record as auto-implemented string properties with no
 * constructor, validation or logic, so every property is null until a caller assigns it.
 * Identifiers, status codes, money amounts and dates are all typed as string, which leaves
 * parsing, range checks and format rules to the code that fills or reads the object. The property
 * names match those of SkyStudentReg one for one, so code that copies between the two can pair
 * properties by name.
 */
using System.Web;
using System.Security;
using System.Security.Cryptography; //引用密文处理类
using System.Security.Cryptography.X509Certificates;//引用证书类
using System.Net.Security;
using System.Web.Security;
namespace Us.Entity
{
    /// <summary>
    /// Student 的摘要说明
    /// </summary>
    public class SkyStudent
    {
        /// <summary>
        /// Typed as string even though its note says int, so a caller that needs the number must
        /// parse it; int.Parse throws on null or empty text, while int.TryParse returns false.
        /// </summary>
        public string iID { get; set; }	        //int
        public string sUserID { get; set; }	    //会员UserID
        public string sUserName { get; set; }	    //会员UserName
        /// <summary>
        /// Held exactly as assigned; nothing in this class hashes, trims or masks it, so its form
        /// is set by the code that fills it.
        /// </summary>
        public string sUserPwd { get; set; }	    //会员密码
        public string sSkyDID { get; set; }    //分站ID          	
        public string sSkyPID { get; set; }    //职场人士/私塾分站ID (当前注册私塾课程的)	
        /// <summary>
        /// If the value follows the pipe-led form in its note, splitting on '|' yields an empty
        /// first element: "|3|17|42".Split('|') gives "", "3", "17", "42", so readers must skip
        /// empty entries before counting levels.
        /// </summary>
        public string sSkyCID { get; set; }    //所在班级 "|d1|d2|d3" 传递五个级别的分站	
        /// <summary>
        /// The state is text, so tests must compare strings such as "2" rather than the number 2,
        /// and values outside the listed 0 to 4 are not rejected here.
        /// </summary>
        public string sSState { get; set; }	    //状态 0注册 1身份验证 2班长 3班级管理员 4私塾审核
        public string sSPic { get; set; }	    //用户头像
        public string sSSex { get; set; }	    //性别	
        public string sSAge { get; set; }	    //年龄	
        public string sSInd { get; set; }	    //行业ID	
        public string sSNational { get; set; }	//民族ID	
        public string sSEntryWay { get; set; }	//入学方式ID	
        public string sSEntryDate { get; set; }	//入学时间	
        public string sSForms { get; set; }	    //学习形式ID	
        public string sSSystem { get; set; }	//学制ID	
        public string sSLevel { get; set; }	    //层次ID	
        public string sSRegistration { get; set; }	       //最高学历
        public string sSRegistrationDate { get; set; }	   //最高学历时间	
        public string sSCompany { get; set; }	   //所在单位	
        public string sSPositions { get; set; }	   //职务ID
        public string sSCAddr { get; set; }	       //通讯地址	
        public string sSCPost { get; set; }	       //邮政编码	
        public string sSCTel { get; set; }	       //联系电话				
        public string sSFAddr { get; set; }	       //家庭地址	
        public string sSFTel { get; set; }	       //家庭电话	
        public string sSPTel { get; set; }	       //手机并	
        public string sSPEmail { get; set; }	   //邮件	
        public string sSFace { get; set; }	       //面孔识别

        public string sSAward { get; set; }	       //获奖情况	
        public string sSChanges { get; set; }	   //主要学习经历	
        public string sSCVS { get; set; }	       //简历	
        public string sSFMembers { get; set; }	   //家庭成员	

        public string sSSelfIdentification { get; set; }	    //自我鉴定意见
        public string sSClassIdentification { get; set; }	    //班级鉴定意见
        public string sSSchoolIdentification { get; set; }	    //学校审查意见	

        /// <summary>
        /// No date format is fixed here, so comparing two values as strings only follows time order
        /// if every writer uses the same zero-padded layout, such as yyyy-MM-dd HH:mm:ss.
        /// </summary>
        public string dCreateDate { get; set; }	                //注册时间
        public string sIP { get; set; }	                        //IP地址

        /// <summary>
        /// Six numbered spare slots with no meaning named in this class; their use is set only by
        /// the code that reads and writes them.
        /// </summary>
        public string sSAdd1 { get; set; }	                    //1
        public string sSAdd2 { get; set; }	                    //2
        public string sSAdd3 { get; set; }	                    //3
        public string sSAdd4 { get; set; }	                    //4
        public string sSAdd5 { get; set; }	                    //5
        public string sSAdd6 { get; set; }	                    //6

        /// <summary>
        /// Payment flag, amount and transaction number are three independent strings; setting one
        /// neither sets nor clears the others, so keeping them consistent falls to the caller.
        /// </summary>
        public string sSIsPayment { get; set; }	                //缴费情况
        /// <summary>
        /// Amount kept as text; parse it with decimal and a fixed culture, since the decimal
        /// separator differs between cultures and the same text can give different numbers.
        /// </summary>
        public string iSPaymentMoney { get; set; }	            //缴费金额
        public string sSPaymentNumber { get; set; }	            //缴费流水

        /// <summary>
        /// Withdrawal data spans the following eight properties; sSOutAgree carries the same label
        /// as this one but is separate storage.
        /// </summary>
        public string sSIsOut { get; set; }	                    //退学情况
        public string sSOutDate { get; set; }	                //退学时间
        public string sSOutReason { get; set; }	                //退学原因
        public string sSOutAgree { get; set; }	                //退学情况
        public string sSIsOutMoney { get; set; }	            //退费情况
        public string iSOutMoney { get; set; }	                //退费金额
        public string sSAccount { get; set; }	                //退费账号
        public string sSDisability { get; set; }	            //辍学原因

        /// <summary>
        /// Labelled the same as sSPositions yet stored apart, so a writer that sets one leaves the
        /// other unchanged.
        /// </summary>
        public string sSZhiwu { get; set; }	                    //职务ID
        public string sSZuopin { get; set; }	                //作品ID
        public string sSTechang { get; set; }	                //特长ID
        public string sSZonghe { get; set; }	                //综合ID
        public string sSJiafang { get; set; }	                //家访ID
        public string sSQita { get; set; }	                    //其他ID
        public string sSZhengzhi { get; set; }	                //政治面貌
        public string sSCYM { get; set; }	                    //戎衣年月
        /// <summary>
        /// Birth date is stored apart from sSAge and neither is derived from the other here, so
        /// they can disagree unless the caller keeps them in step.
        /// </summary>
        public string sSBDate { get; set; }	                    //出生日期
        public string sSCengren { get; set; }	                //曾任职务
        public string sSShengyuandi { get; set; }	            //生源地
        public string sSHuochezhan { get; set; }	            //火车站
        public string sSJType { get; set; }	                    //技术类型
        public string sSJName { get; set; }                     //当前职称
        public string sSJMoney { get; set; }                    //津贴金额
        public string sSJNote { get; set; }	                    //备注
        public string sSCType { get; set; }	                    //培训类型
        public string sSCName { get; set; }	                    //科目名称
        public string sSCNote { get; set; }	                    //备注
        public string sSZType { get; set; }	                    //证书类型
        public string sSZName { get; set; }	                    //证书名称
        public string sSZMoney { get; set; }	                //补助金额
        public string sSZNote { get; set; }	                    //备注
        public string sSDType { get; set; }	                    //荣誉
        public string sSDName { get; set; }	                    //荣誉名称
        public string sSDMoney { get; set; }	                //奖励金额
        public string sSDNote { get; set; }	                    //备注


        /// <summary>
        /// Thirty numbered extension slots follow; only some carry a label, and the unlabelled ones
        /// (4 to 6, 8 to 13) have no meaning fixed by this class.
        /// </summary>
        public string sSStudentAdd1 { get; set; }           //在读学校
        public string sSStudentAdd2 { get; set; }           //有无工资
        public string sSStudentAdd3 { get; set; }           //所学专业
        public string sSStudentAdd4 { get; set; }



        public string sSStudentAdd5 { get; set; }
        public string sSStudentAdd6 { get; set; }
        public string sSStudentAdd7 { get; set; }           //是否团员
        public string sSStudentAdd8 { get; set; }
        public string sSStudentAdd9 { get; set; }
        public string sSStudentAdd10 { get; set; }

        public string sSStudentAdd11 { get; set; }
        public string sSStudentAdd12 { get; set; }
        public string sSStudentAdd13 { get; set; }
        public string sSStudentAdd14 { get; set; }          //工作年限
        public string sSStudentAdd15 { get; set; }          //工作单位
        public string sSStudentAdd16 { get; set; }          //从事岗位

        public string sSStudentAdd17 { get; set; }          //单位性质
        public string sSStudentAdd18 { get; set; }          //分站行业
        public string sSStudentAdd19 { get; set; }          //派送企业
        public string sSStudentAdd20 { get; set; }          //行业ID

        /// <summary>
        /// Each subject area in slots 21 to 27 is its own string property rather than one list, so
        /// adding an area means adding a property here and in SkyStudentReg.
        /// </summary>
        public string sSStudentAdd21 { get; set; }          //市场营销
        public string sSStudentAdd22 { get; set; }          //人力资源
        public string sSStudentAdd23 { get; set; }          //公共关系
        public string sSStudentAdd24 { get; set; }          //证券投资与期货
        public string sSStudentAdd25 { get; set; }          //审计
        public string sSStudentAdd26 { get; set; }          //医药营销
        public string sSStudentAdd27 { get; set; }          //互联金融

        public string sSStudentAdd28 { get; set; }          //工作现状
        public string sSStudentAdd29 { get; set; }          //期望薪资
        public string sSStudentAdd30 { get; set; }          //期望就业地区

        public string sSRXSchool { get; set; }          //确认入学是否为升本
        public string sSGuoBie { get; set; }                //升本国别
        public string sSZkZeng { get; set; }                 //专科学历是否为升本
        public string sSSuShe { get; set; }                     //住宿情况
        public string sSBenKeZhuanye { get; set; }  //本科专业
        public string sSTuiMian { get; set; }               //退面量

        public string sSBJ1 { get; set; }                   //第一学年
        public string sSBJ2 { get; set; }                   //第二学期
        public string sSBJ3 { get; set; }                   //第三学期
        public string sSBJ4 { get; set; }                   //第四学期
        public string sSBJ5 { get; set; }                   //第五学期
        public string sSBJ6 { get; set; }                   //第六学期
        public string sSBJ7 { get; set; }                   //第七学期
        public string sSBJ8 { get; set; }                   //第八学期
        public string sSBJ9 { get; set; }                   //第九学期

        public string sSSchoolType { get; set; }            //学校类型

        public string sSZhuce { get; set; }                 //扩招地区22

        public string sStudentInType { get; set; }          //纯学员性质

        /// <summary>
        /// Branch and user the student is assigned to after registering, kept apart from sSkyDID
        /// and sSkyPID above, so a student can hold different values in each.
        /// </summary>
        public string sSkyDSDID { get; set; }        //私塾学员注册后归属分站
        public string sSkyDSUserID { get; set; }        //私塾学员注册后归属班主任ｆｕｓｅｒｉｄ

        public string sUState2013 { get; set; }         //需要将原私塾学员ＵＳＴＡＴＥ字段为初始状态设为新ＵＳＴＡＴＥ字段的初始状态，旧ＵＳＴＡＴＥ字段成为新字段的过渡值再更新为0(初始状态）．


        /// <summary>
        /// Class role and small-group name are free text; nothing here limits them to the example
        /// values in the notes.
        /// </summary>
        public string sSUClassPosition { get; set; }       //职务(班长，材料员)
        public string sSUClassGroup { get; set; }       //小班(第一小组...)  
    }
}
