/*
 * Lists the users of one plant as number and display-text pairs, ordered by that text. The query
 * runs on the caller's transaction when one is given, or otherwise through SqlHelper with
 * CadenaConexion.X3.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CalnoRia;
using CalnoRia.Data;
using CalnoRia.Configuracion;

namespace CalnoRia.Object
{
	/// <summary>
	/// Summary description for ZRFUSERS_Helper.
	/// </summary>
	public class ZRFUSERS_Helper
	{
		#region static public functions

		#region DameTodosPorPlanta
		static public DataSet DameTodosPorPlanta(string planta, 
			SqlTransaction tran)
		{
			DataSet objDS=new DataSet();

			try
			{
				string strSQL=string.Empty; 

				// DESCRIPCION is the number, a hyphen and the three name columns joined by spaces;
				// for example, 42 gives "42-" followed by the names.
				strSQL += " SELECT EMPNUM_0, CONVERT(VARCHAR(10),EMPNUM_0)+'-'+USERNOM_0+' '+USERAPEL1_0+' '+USERAPEL2_0 AS DESCRIPCION\n ";
				// The schema name is concatenated as text because identifiers cannot be bound as
				// parameters.
				strSQL += " FROM " + Configuracion.Configuracion.Esquema + ".ZRFUSERS \n ";
				strSQL += " WHERE PLNCFY_0 = @planta \n";
				strSQL += " ORDER BY DESCRIPCION \n";

				SqlParameter parPlanta = new SqlParameter("@planta", (object)planta ?? DBNull.Value);
				
				if (tran != null)
					objDS = SqlHelper.ExecuteDataset(tran, CommandType.Text, strSQL, parPlanta);
				else
					objDS = SqlHelper.ExecuteDataset(CadenaConexion.X3, CommandType.Text, strSQL, parPlanta);
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return objDS;
		}
		#endregion
		#endregion
	}
}
