/*
 * Records one order line. It carries the product number, the product name and two prices,
 * alongside the buyer's name, phone, address and notes, all kept as strings.
 */
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Us.Entity
{
    public struct S_BraroRaOrder
    {
        public string iID;
        //产品ID
        public string sPNumber;
        //产品名称
        public string sPName;
        //定价
        public string nPPrice;
        public string nPZPrice;
        //订单ID
        public string sONumber;
        //购买人
        public string sOUserName;
        public string sOUserTel;
        public string sOUserAddr;
        public string sOInfo;
        public string dCreateDate;
        public string sIP;
    }

}
