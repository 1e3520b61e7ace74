/*
 * Tests the order list and its detail screen, both reached from a signed-in menu. The list opens
 * on today's orders. Selecting a row fills the item description, the quantity to launch and the
 * read/total units, and Buscar replaces the rows with those in the chosen date range. Ver detalle
 * shows one row per label with its number, quantity and read flag, plus the barcode text for the
 * selected label.
 */
using System;
using System.Windows.Forms;
using CalnoRia;
using Xunit;
using static CalnoRia.Tests.Pantallas;

namespace CalnoRia.Tests
{
    public class OrdenesTests
    {
        [Fact]
        public void ListadoDeHoyConEstadoYBusquedaPorFechas()
        {
            frmPrincipal menu = MenuConAcceso(0, 0);
            menu.btnOrdenes.PerformClick();
            frmListadoOrdenes listado = menu.objfrmListadoOrdenes;
            ListView lvOF = Privado<ListView>(listado, "lvOF");

            Assert.Equal("101-Ana García López", Privado<Label>(listado, "lblCodigoEmpleado").Text);
            // Three orders dated today must be listed in number order, with statuses E, P and C.
            Assert.Equal(3, lvOF.Items.Count);
            string hoy = DateTime.Today.ToString("dd/MM/yyyy");
            string[] estados = { "E", "P", "C" };
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(estados[i], lvOF.Items[i].SubItems[0].Text);
                Assert.Equal("OFPL01-000000000" + (i + 1), lvOF.Items[i].SubItems[1].Text);
                Assert.Equal(hoy, lvOF.Items[i].SubItems[2].Text);
            }
            // The first order starts selected and shows 0 of its 3 labels read.
            Assert.Equal("0/3", Privado<Label>(listado, "lblUnidadesLeidas").Text);

            // Item 0 starts selected, so it is cleared first to leave order 2 as the only selected
            // row.
            lvOF.Items[0].Selected = false;
            lvOF.Items[1].Selected = true;
            Assert.Equal("TAPA CIEGA 8 X 16 BLANCA", Privado<Label>(listado, "lblItmDes").Text);
            // The expected text is formatted with N2 in the current culture, so the check holds
            // under any locale.
            Assert.Equal(120.5m.ToString("N2"), Privado<Label>(listado, "lblCantidadLanzar").Text);
            // Order 2 shows 2/3, matching its detail below, where two of the three labels are
            // flagged S.
            Assert.Equal("2/3", Privado<Label>(listado, "lblUnidadesLeidas").Text);

            // A range from ten to nine days ago holds only order 4.
            Privado<DateTimePicker>(listado, "dtpFechaIni").Value = DateTime.Today.AddDays(-10);
            Privado<DateTimePicker>(listado, "dtpFechaFin").Value = DateTime.Today.AddDays(-9);
            Privado<Button>(listado, "btnBuscar").PerformClick();
            Assert.Single(lvOF.Items);
            Assert.Equal("OFPL01-0000000004", lvOF.Items[0].SubItems[1].Text);

            // A single day two years back has no orders, so the list must empty rather than keep
            // the previous results.
            Privado<DateTimePicker>(listado, "dtpFechaIni").Value = DateTime.Today.AddYears(-2);
            Privado<DateTimePicker>(listado, "dtpFechaFin").Value = DateTime.Today.AddYears(-2);
            Privado<Button>(listado, "btnBuscar").PerformClick();
            Assert.Empty(lvOF.Items);

            Privado<Button>(listado, "btnVolver").PerformClick();
            // Volver clears the list's reference on the menu.
            Assert.Null(menu.objfrmListadoOrdenes);
            menu.Dispose();
        }

        [Fact]
        public void DetalleMuestraEtiquetasYCodigoDeBarras()
        {
            frmPrincipal menu = MenuConAcceso(0, 0);
            menu.btnOrdenes.PerformClick();
            ListView lvOF = Privado<ListView>(menu.objfrmListadoOrdenes, "lvOF");
            lvOF.Items[0].Selected = false;
            lvOF.Items[1].Selected = true;
            Privado<Button>(menu.objfrmListadoOrdenes, "btnVerDetalle").PerformClick();
            frmDetalleOrden detalle = menu.objfrmListadoOrdenes.objfrmDetalleOrden;
            ListView lvDetalle = Privado<ListView>(detalle, "lvOFDetalle");

            Assert.Equal("OFPL01-0000000002", Privado<Label>(detalle, "lblOF").Text);
            // Columns are label number, quantity padded to three digits and read flag; label 3 is
            // unread.
            string[,] esperado = { { "00001", "050", "S" }, { "00002", "050", "S" }, { "00003", "020", "N" } };
            Assert.Equal(3, lvDetalle.Items.Count);
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    Assert.Equal(esperado[i, j], lvDetalle.Items[i].SubItems[j].Text);
            // The first label is selected on opening, and its code joins the order, Q050 and
            // E00001.
            Assert.Equal("OFPL01-0000000002Q050E00001", Privado<Label>(detalle, "lblTextoCodigo").Text);

            lvDetalle.Items[0].Selected = false;
            lvDetalle.Items[2].Selected = true;
            // Selecting label 3 rebuilds the code with its own quantity, Q020, and label number,
            // E00003.
            Assert.Equal("OFPL01-0000000002Q020E00003", Privado<Label>(detalle, "lblTextoCodigo").Text);
            Assert.Equal("BOLSA", Privado<Label>(detalle, "lblTipoEmbalaje").Text);

            Privado<Button>(detalle, "btnVolver").PerformClick();
            // Volver on the detail clears the list's reference to it.
            Assert.Null(menu.objfrmListadoOrdenes.objfrmDetalleOrden);
            menu.Dispose();
        }
    }
}
