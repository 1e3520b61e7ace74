/*
 * Wraps SqlClient so each call runs one command and returns a scalar, an affected-row count or a
 * filled DataSet. Every public method has two overloads. The connection-string overload opens its
 * own SqlConnection and disposes it when the call returns. The transaction overload runs on the
 * transaction's connection and enlists the command in it, leaving commit, rollback and closing to
 * the caller. Both build the command through CrearComando, and the DataSet variants fill it
 * through Rellenar.
 */
using System.Data;
using System.Data.SqlClient;

namespace CalnoRia.Data
{
    /// <summary>
    /// Runs the helpers' SQL through System.Data.SqlClient, on a connection of its own or inside
    /// the caller's transaction.
    /// </summary>
    public class SqlHelper
    {
        /// <summary>
        /// Returns the first column of the first row, or null when the query yields no rows.
        /// </summary>
        static public object ExecuteScalar(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                // The scalar is already read when the using block closes the connection, so the
                // returned value stays valid.
                return CrearComando(connection, null, commandType, commandText, commandParameters).ExecuteScalar();
            }
        }

        /// <summary>
        /// The transaction must be non-null, because its Connection is read before anything else.
        /// </summary>
        static public object ExecuteScalar(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return CrearComando(transaction.Connection, transaction, commandType, commandText, commandParameters).ExecuteScalar();
        }

        /// <summary>
        /// Returns the number of rows affected. A plain SELECT gives -1.
        /// </summary>
        static public int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                return CrearComando(connection, null, commandType, commandText, commandParameters).ExecuteNonQuery();
            }
        }

        static public int ExecuteNonQuery(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return CrearComando(transaction.Connection, transaction, commandType, commandText, commandParameters).ExecuteNonQuery();
        }

        static public DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                // Fill runs while the connection is still open. The DataSet holds its own copy of
                // the rows, so it remains usable after the connection is disposed.
                return Rellenar(CrearComando(connection, null, commandType, commandText, commandParameters));
            }
        }

        static public DataSet ExecuteDataset(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return Rellenar(CrearComando(transaction.Connection, transaction, commandType, commandText, commandParameters));
        }

        /// <summary>
        /// A null transaction runs the command in autocommit mode on the given connection.
        /// </summary>
        static private SqlCommand CrearComando(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            SqlCommand command = new SqlCommand(commandText, connection, transaction);
            command.CommandType = commandType;
            // A params call with no arguments passes an empty array, so this check only skips an
            // explicit null. A SqlParameter object stays in this command's collection, so the same
            // instance cannot be passed to a second call.
            if (commandParameters != null)
                command.Parameters.AddRange(commandParameters);
            return command;
        }

        static private DataSet Rellenar(SqlCommand command)
        {
            // Fill adds one DataTable per result set returned, so callers can read Tables[0] for a
            // single SELECT.
            DataSet ds = new DataSet();
            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
                adapter.Fill(ds);
            }
            return ds;
        }
    }
}
