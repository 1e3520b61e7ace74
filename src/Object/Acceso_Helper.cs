/*
 * Counts rows in the AUTILIS table of the configured schema that match both the login and the
 * password and have ENAFLG_0 equal to 2, and allows access only when that count is exactly one.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CalnoRia.Data;

namespace CalnoRia.Object
{
    public class Acceso_Helper
    {
        /// <summary>
        /// Método que nos comprueba si el usuario es valido y está activo
        /// </summary>
        public static bool AccesoPermitido(string login,string password)
        {
            bool resp=false;
            string sqlCommand;
            string metodo=string.Empty;
            try
            {
                sqlCommand = string.Empty;
                sqlCommand = " SELECT COUNT(*) ";
                sqlCommand += " FROM " + Configuracion.Configuracion.Esquema + ".AUTILIS ";
                sqlCommand += " WHERE ENAFLG_0 = 2 ";
                sqlCommand += " AND LOGIN_0=@login AND ZPASPLAN_0=@password";
                SqlParameter paramLogin = new SqlParameter("@login", login ?? string.Empty);
                SqlParameter paramPassword = new SqlParameter("@password", password ?? string.Empty);
                // Login and password go in as parameters, and a null for either becomes an empty
                // string. A count of 0, or of 2 or more duplicate matches, leaves resp false.
                if (Convert.ToInt32(SqlHelper.ExecuteScalar(CadenaConexion.X3, CommandType.Text, sqlCommand, paramLogin, paramPassword)) == 1) resp = true;
            }
            catch (Exception ex)
            {
                metodo = ex.Message;
                throw;
            }
            return resp;
        }
    }
}
