/*
 * Holds one row as string properties whose names are Chinese identifiers, which C# accepts; code
 * referring to them must use these exact names. Every value is text, so no figure is parsed,
 * checked or summed here.
 */
namespace Us.Entity
{
    public class SkySalaryTeacher
    {
        public string iID { get; set; }
        public string s用户编号 { get; set; }
        public string s姓名 { get; set; }
        public string s基本工资 { get; set; }
        public string s补助或满勤奖 { get; set; }
        public string s养老保险 { get; set; }
        public string s失业保险 { get; set; }
        public string s个人承担社保合计 { get; set; }
        public string s实发金额 { get; set; }
        public string s备注 { get; set; }
        public string s年 { get; set; }
        public string s月 { get; set; }
        public string s请假迟到扣款 { get; set; }
        public string s应发合计 { get; set; }
        public string s医保个人 { get; set; }


    }
}
