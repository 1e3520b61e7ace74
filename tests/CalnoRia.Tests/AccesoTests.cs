/*
 * Tests the main menu's sign-in flow against the database. It covers the startup settings and
 * which buttons are enabled before and after signing in. It also checks the entry written to
 * X3.ZRFLOGUSERS, that Terminar closes only the menu's own entry, and Acceso_Helper's password
 * check. Tests sign in through Pantallas.MenuConAcceso, which picks a user and a shift by
 * combo-box index, and read rows back with Pantallas.Fila.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CalnoRia;
using CalnoRia.Object;
using Xunit;
using static CalnoRia.Tests.Pantallas;

namespace CalnoRia.Tests
{
    public class AccesoTests
    {
        [Fact]
        public void ArranqueLeeConfigYDejaSoloAccesoYSalir()
        {
            // The settings are asserted straight after construction, so the test relies on the
            // constructor having loaded them.
            frmPrincipal menu = new frmPrincipal();

            Assert.Contains("127.0.0.1,1433", Configuracion.Configuracion.ConnectionString);
            Assert.Equal("X3", Configuracion.Configuracion.Esquema);
            Assert.Equal("PL01", Configuracion.Configuracion.Planta);
            Assert.Equal("RF01", Configuracion.Configuracion.Terminal);
            Assert.Equal("yyyyMMdd", Configuracion.Configuracion.FormatoFechaSqlServer);

            menu.Show();
            Assert.True(menu.btnLog.Enabled);
            Assert.True(menu.btnSalir.Enabled);
            Assert.False(menu.btnOrdenes.Enabled);
            Assert.False(menu.btnLecturas.Enabled);

            // Salir closes the menu. A shown modeless form is disposed on Close, so IsDisposed
            // becomes true.
            menu.btnSalir.PerformClick();
            Assert.True(menu.IsDisposed);
        }

        [Fact]
        public void AccederGuardaLaEntradaYHabilitaElMenu()
        {
            // User index 1 and shift index 2 produce, per the asserts below, employee "102" and
            // turno "3".
            frmPrincipal menu = MenuConAcceso(1, 2);

            // idLogUsuario holds the ROWID of the entry that the sign-in inserted.
            DataRow fila = Fila("SELECT PLNCFY_0, EMPNUM_0 FROM X3.ZRFLOGUSERS WHERE ROWID = @id", new SqlParameter("@id", menu.idLogUsuario));
            Assert.Equal("PL01", fila["PLNCFY_0"].ToString());
            Assert.Equal("102", fila["EMPNUM_0"].ToString());
            Assert.Equal("Terminar", menu.btnLog.Text);
            Assert.True(menu.btnOrdenes.Enabled);
            Assert.True(menu.btnLecturas.Enabled);
            // While signed in, Salir is disabled, so leaving requires pressing Terminar first.
            Assert.False(menu.btnSalir.Enabled);
            Assert.Equal("102", menu.usuarioID);
            Assert.Equal("102-Luis Martín Ruiz", menu.usuarioDes);
            Assert.Equal("3", menu.turno);
            menu.Dispose();
        }

        [Fact]
        public void PlantaSinUsuariosNoDejaAcceder()
        {
            frmPrincipal menu = new frmPrincipal();
            menu.Show();
            // The plant is changed before clicking Acceder, so frmAcceso loads its users for a
            // plant with none and the combo stays empty.
            Configuracion.Configuracion.Planta = "PL09";
            menu.btnLog.PerformClick();
            Assert.Empty(Privado<ComboBox>(menu.objfrmAcceso, "cbUsuarios").Items);

            // With no user selected, pressing Aceptar reports the insert error and leaves
            // idLogUsuario at 0 with the menu still locked.
            Assert.Equal("Error al insertar la entrada", Mensaje(Privado<Button>(menu.objfrmAcceso, "btnAceptar").PerformClick));
            Assert.Equal(0, menu.idLogUsuario);
            Assert.False(menu.btnOrdenes.Enabled);
            Assert.True(menu.btnSalir.Enabled);
            menu.Dispose();
        }

        [Fact]
        public void TerminarCierraSoloSuEntrada()
        {
            // Two entries are open at once, so the check below can prove that only menu's row was
            // closed.
            frmPrincipal otro = MenuConAcceso(0, 0);
            frmPrincipal menu = MenuConAcceso(0, 0);
            // An entry counts as still open while its logout date equals its login date.
            string sql = "SELECT ROWID FROM X3.ZRFLOGUSERS WHERE ROWID = @id AND LOGDATEOUT_0 = LOGDATEIN_0";

            menu.btnLog.PerformClick();

            Assert.Null(Fila(sql, new SqlParameter("@id", menu.idLogUsuario)));
            Assert.NotNull(Fila(sql, new SqlParameter("@id", otro.idLogUsuario)));
            Assert.Equal("Acceder", menu.btnLog.Text);
            Assert.True(menu.btnSalir.Enabled);
            Assert.False(menu.btnOrdenes.Enabled);
            Assert.False(menu.btnLecturas.Enabled);

            // After Terminar, the same button reads Acceder again and reopens frmAcceso.
            menu.btnLog.PerformClick();
            Assert.True(menu.objfrmAcceso.Visible);
            menu.Dispose();
            otro.Dispose();
        }

        [Fact]
        public void AccesoPermitidoSoloConClaveYUsuarioActivo()
        {
            // A menu is built and disposed only so that the configuration is loaded before the
            // static helper runs.
            new frmPrincipal().Dispose();

            Assert.True(Acceso_Helper.AccesoPermitido("ana", "clave1"));
            Assert.False(Acceso_Helper.AccesoPermitido("ana", "otra"));
            Assert.False(Acceso_Helper.AccesoPermitido("luis", "clave2"));
        }
    }
}
