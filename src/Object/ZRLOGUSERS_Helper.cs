/*
 * Records user sessions in ZRFLOGUSERS. Insert adds a row for a plant and user with the given
 * entry time and returns the identity of the new row. UpdateTerminar later sets the exit time on
 * the row whose ROWID equals the id it is given. Both methods run inside the passed transaction
 * when there is one, and otherwise on the CadenaConexion.X3 connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CalnoRia.Data;
using CalnoRia.Configuracion;

namespace CalnoRia.Object
{
    public class ZRLOGUSERS_Helper
    {
        public static int Insert(String planta, String usuario, DateTime fechaentrada, SqlTransaction tran)
        {

            int id = 0;
            try
            {
                String Consulta_sSQL = String.Empty;
                //Datos de la insercion
                Consulta_sSQL += " INSERT INTO " + Configuracion.Configuracion.Esquema + ".ZRFLOGUSERS \n ";
                // UPDTICK_0 starts at 0, the first value in the VALUES list.
                Consulta_sSQL += " ([UPDTICK_0] \n";
                Consulta_sSQL += " ,[PLNCFY_0] \n";
                Consulta_sSQL += " ,[EMPNUM_0] \n";
                Consulta_sSQL += " ,[LOGDATEIN_0] \n";
                // LOGDATEOUT_0 is first filled with the entry time, the same value as LOGDATEIN_0,
                // until UpdateTerminar overwrites it.
                Consulta_sSQL += " ,[LOGDATEOUT_0] \n";
                Consulta_sSQL += " ,[CREDATTIM_0] \n";
                Consulta_sSQL += " ,[UPDDATTIM_0] \n";
                Consulta_sSQL += " ,[AUUID_0] \n";
                Consulta_sSQL += " ,[CREUSR_0] \n";
                Consulta_sSQL += " ,[UPDUSR_0] ) \n";
                Consulta_sSQL += " Values \n";
                Consulta_sSQL += " (0 \n";
                Consulta_sSQL += " ,@planta\n";//planta 
                Consulta_sSQL += " ,@usuario\n";//usuario qeu ha entrado
                Consulta_sSQL += " ,'" + fechaentrada.ToString(CalnoRia.Configuracion.Configuracion.FormatoFechaSqlServer + " HH:mm:ss.fff") + "'\n";//fecha entrada
                Consulta_sSQL += " ,'" + fechaentrada.ToString(CalnoRia.Configuracion.Configuracion.FormatoFechaSqlServer + " HH:mm:ss.fff") + "'\n";//fecha entrada
                // Creation and update stamps use the database server clock, while the entry time
                // comes from the caller's DateTime.
                Consulta_sSQL += " ,getdate()\n";
                Consulta_sSQL += " ,getdate()\n";
                Consulta_sSQL += " ,newid()\n";
                Consulta_sSQL += " ,'RF'\n";
                Consulta_sSQL += " ,'RF') \n";
                // Makes ExecuteScalar return the identity of the row just inserted, which
                // Convert.ToInt32 turns into the returned id.
                Consulta_sSQL += " SELECT @@IDENTITY \n";

                SqlParameter[] parametros = new SqlParameter[]
                {
                    new SqlParameter("@planta", planta ?? String.Empty),
                    new SqlParameter("@usuario", usuario ?? String.Empty)
                };

                if (tran != null)
                    id = Convert.ToInt32(SqlHelper.ExecuteScalar(tran, CommandType.Text, Consulta_sSQL, parametros));
                else
                    id = Convert.ToInt32(SqlHelper.ExecuteScalar(CadenaConexion.X3, CommandType.Text, Consulta_sSQL, parametros));
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return id;
        }

        public static void UpdateTerminar(int id, SqlTransaction tran)
        {
            try
            {
                String Consulta_sSQL = String.Empty;
                Consulta_sSQL += " UPDATE " + Configuracion.Configuracion.Esquema + ".ZRFLOGUSERS \n ";
                Consulta_sSQL += " SET LOGDATEOUT_0=getdate() \n";
                // If no row has this ROWID, nothing is updated and no error is raised.
                Consulta_sSQL += " WHERE ROWID = " + id + " \n";

                if (tran != null)
                    SqlHelper.ExecuteNonQuery(tran, CommandType.Text, Consulta_sSQL);
                else
                    SqlHelper.ExecuteNonQuery(CadenaConexion.X3, CommandType.Text, Consulta_sSQL);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
