// Stand-in for Microsoft.ApplicationBlocks.Data.SqlHelper (the Data Access Application Block), which
// NuGet does not serve. It holds only the members the project calls (SqlDatabase.ExecuteDataset for the
// paging procedure, TB_Auto_ConfigurationService.ExecuteReader for report exports), each running one
// command through System.Data.SqlClient on a connection opened from the given connection string.
using System.Data;
using System.Data.SqlClient;

namespace Microsoft.ApplicationBlocks.Data
{
    /// <summary>Runs one SQL command or stored procedure against a connection string.</summary>
    public sealed class SqlHelper
    {
        private SqlHelper() { }

        /// <summary>
        /// Runs the command and returns its result sets as a DataSet. Output parameters hold their
        /// values afterwards; the parameters are detached again so the caller may reuse them.
        /// </summary>
        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection cn = new SqlConnection(connectionString))
            using (SqlCommand cmd = PrepareCommand(cn, commandType, commandText, commandParameters))
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
            {
                DataSet ds = new DataSet();
                da.Fill(ds);
                cmd.Parameters.Clear();
                return ds;
            }
        }

        /// <summary>
        /// Runs the command and returns an open reader; closing the reader closes its connection.
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            SqlConnection cn = new SqlConnection(connectionString);
            try
            {
                SqlCommand cmd = PrepareCommand(cn, commandType, commandText, commandParameters);
                SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return reader;
            }
            catch
            {
                cn.Close();
                throw;
            }
        }

        private static SqlCommand PrepareCommand(SqlConnection cn, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            if (cn.State != ConnectionState.Open)
            {
                cn.Open();
            }
            SqlCommand cmd = new SqlCommand(commandText, cn);
            cmd.CommandType = commandType;
            if (commandParameters != null)
            {
                foreach (SqlParameter p in commandParameters)
                {
                    if (p == null)
                    {
                        continue;
                    }
                    // An input parameter left unset is sent as NULL, as the application block did.
                    if ((p.Direction == ParameterDirection.InputOutput || p.Direction == ParameterDirection.Input) && p.Value == null)
                    {
                        p.Value = System.DBNull.Value;
                    }
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }
    }
}
