/*
 * Holds one menu entry as string properties; iparentID and ishowID are strings, so sorting by them
 * as text puts "10" before "9" unless they are parsed first.
 */
namespace Us.Entity
{
    public class SkyMenu
    {
        public string iID{get;set;}
       public string iparentID {get;set;} 
       public string smName {get;set;} 
       public string ishowID {get;set;} 
       public string smToolTip {get;set;} 
       public string smUrl {get;set;} 
       public string smTarget {get;set;} 
       public string imExpand {get;set;} 
       public string smIOpen {get;set;} 
       public string smIClose {get;set;} 
       public string sisDel {get;set;} 
       public string dcreateDate { get; set; } 
  
    }
}
