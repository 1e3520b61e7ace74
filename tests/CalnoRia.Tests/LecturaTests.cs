/*
 * Tests the label-reading screen opened from the main menu. A valid scan marks the label's
 * X3.ZETPROTER row with employee, shift, terminal, read state and date. It also puts the label at
 * the top of the list, and Cambiar then rewrites the packing quantity of that last-read label
 * only. Scans are simulated by filling txtCodigo and raising its key-down with Return through
 * reflection. A code is the order number followed by Q, a three-digit quantity, E and a five-digit
 * label number.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using CalnoRia;
using CalnoRia.Object;
using Xunit;
using static CalnoRia.Tests.Pantallas;

namespace CalnoRia.Tests
{
    public class LecturaTests
    {
        /// <summary>
        /// Every test reads labels of this order, each using different label numbers (1, 2, 3 and
        /// 9).
        /// </summary>
        const string OF = "OFPL01-0000000004";

        static frmLecturaEtiqueta Lectura(frmPrincipal menu)
        {
            menu.btnLecturas.PerformClick();
            return menu.objfrmLecturaEtiqueta;
        }

        static void Leer(frmLecturaEtiqueta lectura, string codigo)
        {
            TextBox txtCodigo = Privado<TextBox>(lectura, "txtCodigo");
            txtCodigo.Text = codigo;
            // OnKeyDown is protected, so it is invoked through reflection. The virtual call
            // reaches the TextBox and raises its KeyDown as an Enter press would, with no window
            // message needed.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(txtCodigo, new object[] { new KeyEventArgs(Keys.Return) });
        }

        /// <summary>
        /// Returns null when the label does not exist, so indexing the result would then throw.
        /// </summary>
        static DataRow Etiqueta(int numero)
        {
            return Fila("SELECT * FROM X3.ZETPROTER WHERE MFGNUM_0 = @of AND NUMERO_0 = @numero",
                new SqlParameter("@of", OF), new SqlParameter("@numero", numero));
        }

        [Fact]
        public void LeerMarcaLaEtiquetaYLaPoneArriba()
        {
            // User index 1 with shift index 1 must be written as employee "102" and ZTURNO_0 "2".
            frmPrincipal menu = MenuConAcceso(1, 1);
            frmLecturaEtiqueta lectura = Lectura(menu);
            ListView lista = Privado<ListView>(lectura, "lvOFDetalle");
            Assert.Equal("102-Luis Martín Ruiz", Privado<Label>(lectura, "lblCodigoEmpleado").Text);

            Leer(lectura, OF + "Q060E00001");
            Leer(lectura, OF + "Q030E00002");

            DataRow fila = Etiqueta(1);
            Assert.Equal("102", fila["EMPNUM_0"].ToString());
            Assert.Equal("2", fila["ZTURNO_0"].ToString());
            Assert.Equal("RF01", fila["TERMINAL_0"].ToString());
            Assert.Equal("2", fila["LEIDA_0"].ToString());
            Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), fila["FLEIDA_0"].ToString());
            Assert.Equal("2", Etiqueta(2)["LEIDA_0"].ToString());
            Assert.Equal(2, lista.Items.Count);
            // Label 2 was read after label 1 yet sits at index 0, so each new read goes to the top
            // and is selected.
            Assert.Equal(OF + "Q030E00002", lista.Items[0].Text);
            Assert.Equal(OF + "Q060E00001", lista.Items[1].Text);
            Assert.Equal(0, lista.SelectedIndices[0]);
            Assert.Equal("", Privado<TextBox>(lectura, "txtCodigo").Text);
            // The quantity box shows the last read label's quantity: Q030 appears as "30".
            Assert.Equal("30", Privado<TextBox>(lectura, "txtCantidadEmbalaje").Text);

            Privado<Button>(lectura, "btnVolver").PerformClick();
            // Volver clears the menu's reference to the reading screen.
            Assert.Null(menu.objfrmLecturaEtiqueta);
            menu.Dispose();
        }

        [Fact]
        public void CambiarCantidadSoloEnLaEtiquetaLeida()
        {
            frmPrincipal menu = MenuConAcceso(0, 0);
            frmLecturaEtiqueta lectura = Lectura(menu);
            Leer(lectura, OF + "Q024E00003");

            // Label 3 was the last one read, so only its row must change; label 4 keeps its 24.
            Privado<TextBox>(lectura, "txtCantidadEmbalaje").Text = "45";
            Assert.Equal("Cantidad cambiada correctamente", Mensaje(Privado<Button>(lectura, "btnCambiar").PerformClick));

            Assert.Equal("45", Etiqueta(3)["CANTEMBALAJE_0"].ToString());
            Assert.Equal("24", Etiqueta(4)["CANTEMBALAJE_0"].ToString());
            menu.Dispose();

            // Under es-ES the decimal separator is a comma. Writing 12.5m must still store 12.5,
            // so the test checks that the helper does not depend on the current culture.
            CultureInfo cultura = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("es-ES");
            try
            {
                // Calls the helper directly with a null transaction, passing the label number as
                // text.
                ZETPROTER_Helper.ModificarCantidadEmbalaje(OF, "3", "PL01", 12.5m, null);
            }
            finally
            {
                CultureInfo.CurrentCulture = cultura;
            }
            // Runs after the culture is restored. The value is already a decimal read from the
            // database, so no text parsing happens here.
            Assert.Equal(12.5m, Convert.ToDecimal(Etiqueta(3)["CANTEMBALAJE_0"]));
        }

        [Fact]
        public void LecturasYCantidadesIncorrectasNoEscribenNada()
        {
            frmPrincipal menu = MenuConAcceso(0, 0);
            frmLecturaEtiqueta lectura = Lectura(menu);
            string sql = "SELECT COUNT(*) AS LEIDAS, SUM(CANTEMBALAJE_0) AS CANTIDAD FROM X3.ZETPROTER WHERE EMPNUM_0 > 0 OR LEIDA_0 = 2";
            // Snapshots the count and summed quantity of marked rows as one string. An unchanged
            // string afterwards shows that none of the rejected inputs wrote anything.
            string antes = string.Join("/", Fila(sql).ItemArray);

            // The label number after E has four digits instead of five, so the length check
            // rejects the code.
            Assert.Equal("Longitud incorrecta de etiqueta leida", Mensaje(() => Leer(lectura, OF + "Q024E0000")));
            // The code has the right length, but label 9 does not exist for this order.
            Assert.Equal("No existe OF para esta etiqueta", Mensaje(() => Leer(lectura, OF + "Q024E00009")));
            Privado<TextBox>(lectura, "txtCantidadEmbalaje").Text = "4x";
            // "4x" is not a number, so Cambiar refuses it before any update.
            Assert.Equal("Cantidad introducida no válida", Mensaje(Privado<Button>(lectura, "btnCambiar").PerformClick));

            Assert.Equal(antes, string.Join("/", Fila(sql).ItemArray));
            Assert.Empty(Privado<ListView>(lectura, "lvOFDetalle").Items);
            menu.Dispose();
        }
    }
}
