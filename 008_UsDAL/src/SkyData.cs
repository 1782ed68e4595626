/*
 * Chooses between an Access database and SQL Server from the application setting
 * SkyConnStringType, and sends each query, table read, scalar and update to a new DBAccess or
 * DBSQLServer object. The value "0" selects Access; any other value selects SQL Server. Every data
 * method checks SkyDBType again on each call, so changing that property afterwards redirects later
 * calls. The helper objects are created without arguments, so this instance does not hand them its
 * SkyDBConnStr. Excel sheets are read separately, either through the NPOI helpers or through an
 * OLE DB connection.
 */
using System;
//引用数据库句柄
using System.Data;
using System.Data.OleDb;
//文件浏览及取得程序目录
using System.Configuration;
using System.Web;
//引入共享应用程序库
using Us.FrameWork;

namespace Us.DAL
{
    /// <summary>
    /// SkyData的摘要说明
    /// </summary>
    public class SkyData
    {

        //定义成私有，再分配公共语句让其可以访问
        private string _SkyDBConnStr;
        /// <summary>
        /// Holds the lowercased engine selector; "0" means Access and anything else, including an
        /// empty string, means SQL Server.
        /// </summary>
        private String _SkyDBType;

        //默认构建函数
        public SkyData()
        {
            string SkyDBPath;
            string SkyDBFile;
            string SkyDBConnStr;
            //判断与数据库的连接方法，多功能数据库写在下面了
            String connStringType = System.Configuration.ConfigurationSettings.AppSettings["SkyConnStringType"].ToString();
            SkyDBType = connStringType.ToLower();
            //使用Access数据连接
            if (SkyDBType.ToLower()=="0")
            {
                // MapPath needs HttpContext.Current, so this branch works only inside a web
                // request; the Access file name from configuration is resolved against the site
                // root.
                SkyDBPath = System.Web.HttpContext.Current.Server.MapPath("/");
                SkyDBFile = System.Configuration.ConfigurationSettings.AppSettings["SkyConnStringAccess"].ToString();
                SkyDBConnStr = UsExcel.UsExcelConnStringGet(System.IO.Path.Combine(SkyDBPath, SkyDBFile));
            }
            else//实例化SQL Server数据连接
            {
                // For SQL Server the configured value is used as the connection string unchanged.
                SkyDBFile = System.Configuration.ConfigurationSettings.AppSettings["SkyConnStringSQL"].ToString();
                SkyDBConnStr = SkyDBFile;
                  }
            this.SkyDBConnStr = SkyDBConnStr;
        }
        //数据库连接带入变量
        public SkyData(String conn)
        {
            // This constructor reads the engine type from the same setting as the default one;
            // a missing or empty setting selects SQL Server.
            _SkyDBConnStr = conn;
            SkyDBType = (System.Configuration.ConfigurationSettings.AppSettings["SkyConnStringType"] ?? "").ToLower();
        }
        //定义成公共语句让其可以访问
        public String SkyDBConnStr
        {
            get { return _SkyDBConnStr; }
            set { _SkyDBConnStr = value; }
        }


        //定义成公共语句让其可以访问
        public String SkyDBType
        {
            get { return _SkyDBType; }
            set { _SkyDBType = value; }
        }
        //数据集运行----表名称需要自己定义
        public DataSet DataskyDataCreateDs(String skySql, string skyTName)
        {

            // A new DBAccess or DBSQLServer is created for each call, and nothing is kept between
            // calls.
            if (SkyDBType.ToLower()=="0")
            {
                DBAccess SkyTDBAccess = new DBAccess();
                return SkyTDBAccess.DataskyDataCreateDs(skySql, skyTName);
            }
            else
            {
                DBSQLServer SkyTDBAccess = new DBSQLServer();
                return SkyTDBAccess.DataskyDataCreateDs(skySql, skyTName);
            }
        }
        //数据集运行----表名称需要自己定义
        public DataSet DataskyDataCreateDs(String skySql, string skyTName, int Cpage, int CPagesize)
        {
            if (SkyDBType.ToLower()=="0")
            {
                DBAccess SkyTDBAccess = new DBAccess();
                return SkyTDBAccess.DataskyDataCreateDs(skySql, skyTName,Cpage,CPagesize);
            }
            else
            {
                DBSQLServer SkyTDBAccess = new DBSQLServer();
                return SkyTDBAccess.DataskyDataCreateDs(skySql, skyTName,Cpage,CPagesize);
            }
        }

        /// <summary>
        /// This paged overload names the result table "Info" and otherwise matches the overload
        /// that takes a table name.
        /// </summary>
        public DataSet DataskyDataCreateDs(String skySql, int Cpage, int CPagesize)
        {
            string sTableName = "Info";
            if (SkyDBType.ToLower()=="0")
            {
                DBAccess SkyTDBAccess = new DBAccess();
                return SkyTDBAccess.DataskyDataCreateDs(skySql, sTableName, Cpage, CPagesize);
            }
            else
            {
                DBSQLServer SkyTDBAccess = new DBSQLServer();
                return SkyTDBAccess.DataskyDataCreateDs(skySql, sTableName, Cpage, CPagesize);
            }
        }


        //数据表运行
        public DataTable DataskyDataCreateDT(String skySql, string skyTName)
        {
            if (SkyDBType.ToLower()=="0")
            {
                DBAccess SkyTDBAccess = new DBAccess();
                return SkyTDBAccess.DataskyDataCreateDT(skySql, skyTName);
            }
            else
            {
                DBSQLServer SkyTDBAccess = new DBSQLServer();
                return SkyTDBAccess.DataskyDataCreateDT(skySql, skyTName);
            }
        }

        //数据表运行
        public DataTable DataskyDataCreateDT(String skySql)
        {
            // This overload passes no table name, so the helper decides how the returned table is
            // named.
            if (SkyDBType.ToLower() == "0")
            {
                DBAccess SkyTDBAccess = new DBAccess();
                return SkyTDBAccess.DataskyDataCreateDT(skySql);
            }
            else
            {
                DBSQLServer SkyTDBAccess = new DBSQLServer();
                return SkyTDBAccess.DataskyDataCreateDT(skySql);
            }
        }

        /// <summary>
        /// 读取Excel数据表
        /// </summary>
        /// <param name="sSQL"></param>
        /// <param name="Upath"></param>
        /// <returns></returns>
        //数据表运行
        public DataTable DataSkyDataCreateExcelDT(String sSQL, String Upath)
        {
            // The query is fixed to Sheet1, so the caller's SQL text does not change what is read.
            string sTableExcel = "Select * From [Sheet1$]";
            return UsToolsExcel2DataTable(sTableExcel, Upath);

        }
        public DataTable UsToolsExcel2DataTable(String sSQL, String sPath)
        {
            // The path is first resolved by UsMapPath.UsPath, and then only the worksheet named
            // "Sheet1" is loaded.
            sPath = Us.FrameWork.UsMapPath.UsPath(sPath);
            DataTable dt = new DataTable();
            dt = Us.FrameWork.UsExcelNPOITools.UsReadExcelFile(sPath, "Sheet1");
            return dt;
        }
        //填充DATATABLE
        public void DataSkyDataCreateExcelDT(String sSQL, String Upath, ref DataTable dt)
        {
            string sConnStr = UsExcel.UsExcelConnStringGet(Upath);
            using (OleDbConnection DbConn = new OleDbConnection(sConnStr))
            {
            // The whole statement is lowercased, including any quoted values, before it is
            // compared or run.
            sSQL = sSQL.ToLower();
            
            //如果配置成直接取第一张表，重新构建Sql语句读取第一句表
            if (sSQL.ToLower() == "select * from [sheet1$]")
            {
                // A new connection starts Closed, so it is opened here because GetOleDbSchemaTable
                // needs an open connection; Fill can open its own connection on the other path.
                if(DbConn.State==ConnectionState.Broken || DbConn.State==ConnectionState.Closed)
                     {
                         DbConn.Open();
                     }
                DataTable myTable = DbConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                // The first row of the schema table decides which sheet is read, so a workbook
                // that lists no tables makes Rows[0] throw.
                string myTableName = myTable.Rows[0]["TABLE_NAME"].ToString().Trim();
                // The default query is rebuilt with that name in brackets, so "select * from
                // [sheet1$]" reads the first listed sheet even when it has another name.
                sSQL = "select * from [" + myTableName + "]";
                 //用表名去读取数据

            }


            OleDbCommand DbCmd = new OleDbCommand(sSQL, DbConn);
            OleDbDataAdapter dbAdapter = new OleDbDataAdapter(DbCmd);
            //创建DataSet对象
            DataSet MyDataSet = new DataSet();
            dbAdapter.Fill(MyDataSet);
            // The caller's table reference is replaced with the first filled table, not merged
            // into it.
            dt = MyDataSet.Tables[0];
            }
        }
        //操作数据
        public int DataskyDataSqlOpr(String skySql)
        {
            if (SkyDBType.ToLower()=="0")
            {
                DBAccess SkyDBSqlOpr = new DBAccess();
                return SkyDBSqlOpr.DataskyDataSqlOpr(skySql);
            }
            else
            {
                DBSQLServer SkyDBSqlOpr = new DBSQLServer();
                return SkyDBSqlOpr.DataskyDataSqlOpr(skySql);
            }
        }
        //用户填加与删除统一成一个方法
        public String DataskyDataSQLExecuteScalar(String skySql)
        {
            // The helper's scalar result is returned as a string.
            if (SkyDBType.ToLower()=="0")
            {
                DBAccess SkyDataUser = new DBAccess();
                return SkyDataUser.DataskyDataSQLExecuteScalar(skySql);
            }
            else
            {
                DBSQLServer SkyDataUser = new DBSQLServer();
                return SkyDataUser.DataskyDataSQLExecuteScalar(skySql);
            }
        }

        //数据更新，可以带入字符和整型参数
        public bool SkyDataUpDate(String sSQL, object sRate, bool isAdd)
        {
            // The value and the isAdd flag are passed to the chosen helper unchanged.
            if (SkyDBType.ToLower()=="0")
            {
                DBAccess SkyDataUpDate = new DBAccess();
                return SkyDataUpDate.SkyDataUpDate(sSQL, sRate, isAdd);
            }
            else
            {
                DBSQLServer SkyDataUpDate = new DBSQLServer();
                return SkyDataUpDate.SkyDataUpDate(sSQL, sRate, isAdd);
            }
        }

        //取得数据库连接字符串
        public String GetSQLConnstring()
        {
            // ToString throws when the connection string is null, for example after the
            // constructor is given null.
            return SkyDBConnStr.ToString();
        }

        //释放资源
        ~SkyData()
        {
        }

    }
}
