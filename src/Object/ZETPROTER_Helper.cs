/*
 * Reads and updates rows of the ZETPROTER table under the configured schema, matching them by
 * plant (FCY_0), order (MFGNUM_0) and label number (NUMERO_0). Every method builds its SQL as
 * text, embedding strings through Texto and numbers through Convert.ToInt32. It then runs the SQL
 * on the caller's SqlTransaction, or on the X3 connection string when that is null. Labels carry
 * two separate marks: MarcarLeida records who read a label and when, which DameEtiquetasLeidas
 * counts, while MarcarLeidas flips the LEIDA_0 flag that DameTodosPorOrden shows as S or N.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using CalnoRia.Data;
using CalnoRia.Configuracion;

namespace CalnoRia.Object
{
    public class ZETPROTER_Helper
    {
        /// <summary>
        /// Doubles each apostrophe so the value can sit inside a quoted SQL literal, e.g. O'B
        /// becomes O''B; null comes back as null, which concatenates as an empty string and gives
        /// ''.
        /// </summary>
        private static string Texto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        public static DataSet DameTodosPorOrden(string mfgnum, string planta, SqlTransaction tran)
        {
            DataSet dsRetorno = new DataSet();

            try
            {
                // In the CASE, LEIDA_0 of 1 shows as N and 2 as S; with no ELSE, any other value
                // yields NULL in LEIDA.
                String query = string.Empty;
                // Los numeros de embalaje leidos son los que estan marcados
                query += " SELECT NUMERO_0, PCK_0, CANTEMBALAJE_0, CASE LEIDA_0 " +
                        " WHEN 1 THEN 'N'" + 
                        " WHEN 2 THEN 'S'" + 
                        " END AS LEIDA" +
                        " \n ";
                query += " FROM " + Configuracion.Configuracion.Esquema + ".ZETPROTER \n ";
                query += " WHERE FCY_0 = '" + Texto(planta) + "' \n";
                query += " AND MFGNUM_0 = '" + Texto(mfgnum) + "' \n";

                // Ordering by NUMERO_0 fixes the row order that frmDetalleOrden copies into its
                // list.
                query += " ORDER BY NUMERO_0 \n";
                // With a transaction the query runs on its connection and sees its uncommitted
                // changes; with null it runs on the X3 connection string outside any transaction.
                if (tran != null)
                    dsRetorno = SqlHelper.ExecuteDataset(tran, CommandType.Text, query);
                else
                    dsRetorno = SqlHelper.ExecuteDataset(CadenaConexion.X3, CommandType.Text, query);


            }
            catch (Exception exc)
            {
                throw exc;
            }

            return dsRetorno;
        }

        /// <summary>
        /// Counts the order's labels in the plant that have an employee recorded (EMPNUM_0 above
        /// zero), which MarcarLeida sets; LEIDA_0 plays no part. With DameEtiquetasTotales it gives
        /// progress, e.g. 3 of 10.
        /// </summary>
        public static int DameEtiquetasLeidas(string mfgnum, string planta, SqlTransaction tran)
        {
            int retorno = 0;

            try
            {
                String query = string.Empty;
                query += " SELECT COUNT(*) \n ";
                query += " FROM " + Configuracion.Configuracion.Esquema + ".ZETPROTER \n ";
                query += " WHERE FCY_0 = '" + Texto(planta) + "' \n";
                query += " AND MFGNUM_0 = '" + Texto(mfgnum) + "' \n";
                query += " AND EMPNUM_0>0 \n";


                if (tran != null)
                    retorno = Convert.ToInt32(SqlHelper.ExecuteScalar(tran, CommandType.Text, query));
                else
                    retorno = Convert.ToInt32(SqlHelper.ExecuteScalar(CadenaConexion.X3, CommandType.Text, query));


            }
            catch (Exception exc)
            {
                throw exc;
            }

            return retorno;
        }

        /// <summary>
        /// Counts every row of the order in the plant, read or not; an order with no rows gives 0.
        /// </summary>
        public static int DameEtiquetasTotales(string mfgnum, string planta, SqlTransaction tran)
        {
            int retorno = 0;

            try
            {
                String query = string.Empty;
                query += " SELECT COUNT(*) \n ";
                query += " FROM " + Configuracion.Configuracion.Esquema + ".ZETPROTER \n ";
                query += " WHERE FCY_0 = '" + Texto(planta) + "' \n";
                query += " AND MFGNUM_0 = '" + Texto(mfgnum) + "' \n";

                if (tran != null)
                    retorno = Convert.ToInt32(SqlHelper.ExecuteScalar(tran, CommandType.Text, query));
                else
                    retorno = Convert.ToInt32(SqlHelper.ExecuteScalar(CadenaConexion.X3, CommandType.Text, query));


            }
            catch (Exception exc)
            {
                throw exc;
            }
            return retorno;
        }

        /// <summary>
        /// Moves LEIDA_0 from 1 to 2 for one label; rows at any other value are left alone, so
        /// repeating the call changes nothing. The match uses order and number only, not plant.
        /// </summary>
        public static void MarcarLeidas(string mfgnum, string numero, SqlTransaction tran)
        {
            try
            {
                String query = string.Empty;
                query += " UPDATE " + Configuracion.Configuracion.Esquema + ".ZETPROTER \n ";
                query += " SET LEIDA_0 = 2 \n ";
                // Convert.ToInt32 throws FormatException on non-numeric text and gives 0 for null,
                // so only a bare integer reaches the SQL.
                query += " WHERE NUMERO_0 = " + Convert.ToInt32(numero).ToString() + " \n";
                query += " AND MFGNUM_0 = '" + Texto(mfgnum) + "' \n";
                query += " AND LEIDA_0=1 \n";
                if (tran != null)
                    SqlHelper.ExecuteScalar(tran, CommandType.Text, query);
                else
                    SqlHelper.ExecuteScalar(CadenaConexion.X3, CommandType.Text, query);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Stamps one label with the current date and time, terminal, employee and shift, matching
        /// on order and number only; LEIDA_0 is not touched, so the S flag needs a separate
        /// MarcarLeidas call.
        /// </summary>
        public static void MarcarLeida(string mfgnum, string numero, string terminal, string empleado, string turno,  SqlTransaction tran)
        {
            try
            {
                String query = string.Empty;
                query += " UPDATE " + Configuracion.Configuracion.Esquema + ".ZETPROTER \n ";
                // Date and time go to separate columns: the date in the configured SQL Server
                // format, the time as 24-hour HH:mm:ss, e.g. 14:05:09.
                query += " SET FLEIDA_0 = '" + DateTime.Now.ToString(Configuracion.Configuracion.FormatoFechaSqlServer) + "' \n ";
                query += " ,HLEIDA_0 = '" + DateTime.Now.ToString("HH:mm:ss") + "' \n ";
                query += " ,TERMINAL_0 = '" + Texto(terminal) + "' \n ";
                query += " ,EMPNUM_0 = '" + Texto(empleado) + "' \n ";
                query += " ,ZTURNO_0 = " + Convert.ToInt32(turno).ToString() + " \n "; 
                query += " WHERE NUMERO_0 = " + Convert.ToInt32(numero).ToString() + " \n";
                query += " AND MFGNUM_0 = '" + Texto(mfgnum) + "' \n";
                if (tran != null)
                    SqlHelper.ExecuteScalar(tran, CommandType.Text, query);
                else
                    SqlHelper.ExecuteScalar(CadenaConexion.X3, CommandType.Text, query);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Overwrites the packing quantity of one label found by plant, order and number; nothing
        /// is read back, hence ExecuteNonQuery.
        /// </summary>
        public static void ModificarCantidadEmbalaje(string mfgnum, string numero, string planta, decimal cantidad,  SqlTransaction tran)
        {
            try
            {
                String query = string.Empty;
                query += " UPDATE " + Configuracion.Configuracion.Esquema + ".ZETPROTER \n ";
                // Invariant culture keeps the decimal point as '.', so 12.5 is written as '12.5'
                // even where the device culture would give 12,5.
                query += " SET CANTEMBALAJE_0 = '" + cantidad.ToString(CultureInfo.InvariantCulture) + "' \n ";

                query += " WHERE NUMERO_0 = " + Convert.ToInt32(numero).ToString() + " \n";
                query += " AND MFGNUM_0 = '" + Texto(mfgnum) + "' \n";
                query += " AND FCY_0 = '" + Texto(planta) + "' \n";
                if (tran != null)
                    SqlHelper.ExecuteNonQuery(tran, CommandType.Text, query);
                else
                    SqlHelper.ExecuteNonQuery(CadenaConexion.X3, CommandType.Text, query);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Counts rows for plant, order and label number, so 0 means the label does not exist for
        /// that order; a non-numeric numero throws before any query runs.
        /// </summary>
        public static int DameNumeroEtiquetas(string mfgnum, string numero, string planta, SqlTransaction tran)
        {
            int retorno = 0;
            try
            {
                String query = string.Empty;
                query += " SELECT COUNT(*) \n ";
                query += " FROM " + Configuracion.Configuracion.Esquema + ".ZETPROTER \n ";
                query += " WHERE FCY_0 = '" + Texto(planta) + "' \n";
                query += " AND MFGNUM_0 = '" + Texto(mfgnum) + "' \n";
                query += " AND NUMERO_0 = " + Convert.ToInt32(numero).ToString() + " \n";
                if (tran != null)
                    retorno = Convert.ToInt32(SqlHelper.ExecuteScalar(tran, CommandType.Text, query));
                else
                    retorno = Convert.ToInt32(SqlHelper.ExecuteScalar(CadenaConexion.X3, CommandType.Text, query));


            }
            catch (Exception exc)
            {
                throw exc;
            }

            return retorno;
        }
        
    }
}
