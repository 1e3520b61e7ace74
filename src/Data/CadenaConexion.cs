/*
 * Exposes the configured connection string as X3. It reads Configuracion on every access, so later
 * changes to the setting are seen.
 */
using System.Data.SqlClient;

using CalnoRia.Configuracion;

namespace CalnoRia.Data
{
    /// <summary>
    /// Summary description for CadenaConexion.
    /// </summary>
    public class CadenaConexion
    {
        static public string X3
        {
            get
            {
                return Configuracion.Configuracion.ConnectionString;
            }
        }
    }
}
