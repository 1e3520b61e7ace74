using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using CalnoRia;
using CalnoRia.Data;

namespace CalnoRia.Tests
{
    /// <summary>
    /// Drives the program's forms as an operator would, against the SQL Server stand-in that the
    /// test command starts with fresh sample data.
    /// </summary>
    static class Pantallas
    {
        public static T Privado<T>(object formulario, string nombre)
        {
            return (T)formulario.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(formulario);
        }

        /// <summary>Main menu as Program.Main creates it, signed in from frmAcceso.</summary>
        public static frmPrincipal MenuConAcceso(int usuario, int turno)
        {
            frmPrincipal menu = new frmPrincipal();
            menu.Show();
            menu.btnLog.PerformClick();
            Privado<ComboBox>(menu.objfrmAcceso, "cbUsuarios").SelectedIndex = usuario;
            Privado<ComboBox>(menu.objfrmAcceso, "cbTurno").SelectedIndex = turno;
            Privado<Button>(menu.objfrmAcceso, "btnAceptar").PerformClick();
            return menu;
        }

        /// <summary>Runs the action and closes the MessageBox it opens; returns its text, or null.</summary>
        public static string Mensaje(Action accion)
        {
            string texto = null;
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    FieldInfo campo = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (campo != null && f.Visible)
                    {
                        texto = (string)campo.GetValue(f);
                        f.Close();
                        return;
                    }
                }
            };
            timer.Start();
            accion();
            timer.Stop();
            timer.Dispose();
            return texto;
        }

        public static DataRow Fila(string sql, params SqlParameter[] parametros)
        {
            DataTable tabla = SqlHelper.ExecuteDataset(CadenaConexion.X3, CommandType.Text, sql, parametros).Tables[0];
            return tabla.Rows.Count > 0 ? tabla.Rows[0] : null;
        }
    }
}
