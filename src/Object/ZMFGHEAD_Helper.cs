/*
 * Loads one plant's manufacturing orders whose start and end dates both fall inside a date range.
 * The inner joins give one row per MFGITM row of each order, with its ITMMASTER description. Each
 * row carries two counts from ZETPROTER for that order: rows with EMPNUM_0 above zero (LEIDAS) and
 * all rows (TOTALES). The query runs inside the given transaction when one is passed, and
 * otherwise on a connection built from CadenaConexion.X3. The aliases MFGNUM, FECHA, ITMREF,
 * ITMDES, UOMEXTQTY, LEIDAS and TOTALES are the column names the listing form reads.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CalnoRia.Data;



namespace CalnoRia.Object
{
    /// <summary>
    /// Clase que implementa los métodos auxiliares. Generada el 21/06/2019 14:35:41
    /// </summary>
    public  class ZMFGHEAD_Helper
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ZMFGHEAD_Helper()        {
        }

        /// <summary>
        /// Método que nos devuelve todos las OF por Fechas
        /// </summary>
        public static DataSet DameTodosPorFechas(DateTime FechaIni, DateTime FechaFin, string planta, SqlTransaction tran)
        {
            DataSet dsZMFGHEAD = new DataSet();
            try
            {
                string sqlCommand = string.Empty;
                sqlCommand += " SELECT MFH.MFGNUM_0 AS MFGNUM, CONVERT(date,MFH.STRDAT_0) as FECHA, MFI.ITMREF_0 AS ITMREF, ITM.ITMDES1_0 AS ITMDES, MFI.UOMEXTQTY_0 AS UOMEXTQTY, \n ";
                sqlCommand += " (SELECT COUNT(*)  \n";
                sqlCommand += " FROM " + Configuracion.Configuracion.Esquema + ".ZETPROTER \n";
                sqlCommand += " WHERE FCY_0 = @planta \n";
                sqlCommand += " AND MFGNUM_0 = MFH.MFGNUM_0 \n";
                sqlCommand += " AND EMPNUM_0>0) AS LEIDAS, \n";
                sqlCommand += " (SELECT COUNT(*) \n";
                sqlCommand += " FROM " + Configuracion.Configuracion.Esquema + ".ZETPROTER \n";
                sqlCommand += " WHERE FCY_0 = @planta \n";
                sqlCommand += " AND MFGNUM_0 = MFH.MFGNUM_0 ) AS TOTALES \n";
                sqlCommand += " FROM " + Configuracion.Configuracion.Esquema + ".MFGHEAD MFH INNER JOIN \n";
                sqlCommand += " " + Configuracion.Configuracion.Esquema + ".MFGITM MFI ON MFI.MFGNUM_0 = MFH.MFGNUM_0 INNER JOIN \n ";
                sqlCommand += " " + Configuracion.Configuracion.Esquema + ".ITMMASTER ITM ON ITM.ITMREF_0 = MFI.ITMREF_0 \n ";
                sqlCommand += " WHERE MFH.PLNFCY_0 = @planta \n";
                // Both sides are cut to dates, so time of day is ignored and both range ends are
                // inclusive. For example, a range of the 1st to the 3rd keeps an order starting on
                // the 3rd at 18:00. The bounds go into the text as strings in
                // FormatoFechaSqlServer, so that format must be one SQL Server can convert to a
                // date.
                sqlCommand += " AND CONVERT(date,MFH.STRDAT_0) BETWEEN CONVERT (date, '" + FechaIni.ToString(Configuracion.Configuracion.FormatoFechaSqlServer) + "') AND CONVERT (date, '" + FechaFin.ToString(Configuracion.Configuracion.FormatoFechaSqlServer) + "') \n";
                // The end date must also fall in the range, so an order that starts inside it but
                // ends after FechaFin is left out.
                sqlCommand += " AND CONVERT(date,MFH.ENDDAT_0) BETWEEN CONVERT (date, '" + FechaIni.ToString(Configuracion.Configuracion.FormatoFechaSqlServer) + "') AND CONVERT (date, '" + FechaFin.ToString(Configuracion.Configuracion.FormatoFechaSqlServer) + "') \n";

                // The single @planta value serves the PLNFCY_0 filter and the FCY_0 filter of both
                // subqueries.
                SqlParameter paramPlanta = new SqlParameter("@planta", planta ?? string.Empty);

                if(tran!=null)
                    dsZMFGHEAD = SqlHelper.ExecuteDataset(tran, CommandType.Text, sqlCommand, paramPlanta);
                else
                    dsZMFGHEAD = SqlHelper.ExecuteDataset(CadenaConexion.X3, CommandType.Text, sqlCommand, paramPlanta);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dsZMFGHEAD;
        }
    }
}
