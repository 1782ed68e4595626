using System;
using System.Reflection.Emit;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Us.FrameWork;

namespace Us.BLL
{
    public class UsPRule
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string PRule1(string sPara)
        {
            string[] paraList = sPara.Split(',');
            double gf1 = Convert.ToDouble(paraList[0]);
            double b1 = Convert.ToDouble(paraList[1]);
            double icc1 = Convert.ToDouble(paraList[2]);
            double icc2 = Convert.ToDouble(paraList[3]);

            // A negative b1 counts as 0, and icc2 is capped at 100.
            if (b1 < 0)
            {
                b1 = 0;
            }
            if (icc2 > 100)
            {
                icc2 = 100;
            }

            double ccm = (100 - icc1) * 2.0;//补偿最大值
            double cczzt_max = 100-ccm;//折中值取值
            // For icc1 below 50, ccm exceeds 100 and cczzt_max goes negative; e.g. icc1 = 40 gives
            // 120 and -20, which become 100 and 0, so cczzt reduces to icc2/100.
            if (cczzt_max < 0)
            {
                cczzt_max = 0;
                ccm = 100.0;
            }

            double s1 = 0.0;
            double cczzt = 0.0;

            // With gf1 = 80, b1 = 20 and icc1 = 90, cczzt_max is 80; icc2 = 70 returns "64.0,0".
            if (icc2 <= cczzt_max)
            {
                s1 = gf1 * (100 - b1) / 100.0;
                return s1.ToString("0.0") + ",0";
            }
            else
            {
                cczzt = (icc2 - cczzt_max) / ccm;
                // Continuing that example with icc2 = 96: cczzt = 16/20 = 0.8 and s1 = 64 + 25.6,
                // giving "89.6,0.8".
                s1 = (gf1 * (100 - b1) / 100.0 + gf1 * b1 * 2.0 * cczzt / 100.0);
                return s1.ToString("0.0") + "," + cczzt.ToString("0.0");
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string PRule3(string sPara)
        {
            string sReturn = "#VALUE!";
            string[] paraList = sPara.Split(',');
            double cf1 = Convert.ToDouble(paraList[0]);
            double wbl = Convert.ToDouble(paraList[1]);
            double cch = Convert.ToDouble(paraList[2]);
            double zcch = Convert.ToDouble(paraList[3]);

            // A zero cch would divide by zero, so the marker string is returned instead.
            if (cch == 0)
            {
                return sReturn;
            }
            // With cf1 = 100, wbl = 40, cch = 50 and zcch = 60: s1 = 48 + 60 = 108 and cctld =
            // 120, giving "108.0,120.0".
            double s1 = cf1*wbl/100*(zcch/cch)+cf1*(100-wbl)/100;
            double cctld=zcch*100/cch;
            return s1.ToString("0.0") + "," + cctld.ToString("0.0");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string PRule2(string sPara)
        {
            string sReturn = "#VALUE!";
            string[] paraList = sPara.Split(',');
            double cf1 = Convert.ToDouble(paraList[0]);
            double wbl = Convert.ToDouble(paraList[1]);
            double cch = Convert.ToDouble(paraList[2]);
            double zcch = Convert.ToDouble(paraList[3]);

            if (cch == 0)
            {
                return sReturn;
            }
            double s1 = cf1*wbl/100*(zcch/cch)+cf1*(100-wbl)/100;
            double cctld=zcch*100/cch;
            // Unlike PRule3, a cch above zcch keeps only the second term: cf1 = 100, wbl = 40, cch
            // = 50 and zcch = 40 give "60.0,0".
            if (cch>zcch)
            {
                return (cf1*(100-wbl)/100).ToString("0.0")+",0";
            }
            return s1.ToString("0.0") + "," + cctld.ToString("0.0");
        }



        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string PRule5(string sPara)
        {
            string sReturn = "#VALUE!";
            string[] paraList = sPara.Split(',');
            // Empty parts count as 0.0, but the string must still contain at least four parts.
            if (string.IsNullOrEmpty(paraList[0])) 
            {
                paraList[0]="0.0";
            }
            if (string.IsNullOrEmpty(paraList[1]))  
            {  
                paraList[1]="0.0"; 
            } 
            if (string.IsNullOrEmpty(paraList[2])) 
            {
                paraList[2] ="0.0";
            }
            if (string.IsNullOrEmpty(paraList[3]))  
            {  
                paraList[3]="0.0"; 
            } 
 double cf1 = Convert.ToDouble(paraList[0]);
            double wbl = Convert.ToDouble(paraList[1]);
            double cch = Convert.ToDouble(paraList[2]);
            double tzcch =Convert.ToDouble(paraList[3]);
            double s1 = 0.0;
            double zcch = 100.0;
            // tzcch maps by tiers: 95 or more gives 100, 80 up to 95 keeps its own value, 65 up to
            // 80 gives 50, and anything lower gives 0.
            if (tzcch>=95)
            {
              zcch =100;
            }
            else if (tzcch>=80)
            {
                zcch =tzcch;
                
            } else if (tzcch>=65)
            {
                zcch =50.0;
            }
            else 
			{
                 zcch =0.0;
            }
            double s2= cf1*(100-wbl)/100;
           s1= cf1*wbl/100*zcch/100;
           // With cf1 = 100, wbl = 40 and tzcch = 85: s2 = 60 and s1 = 40 × 85/100 = 34, giving
           // "94.0,85.0".
           sReturn = (s2+s1).ToString("0.0") +","+ zcch.ToString("0.0") ;
           return sReturn;
        }
    }
}
