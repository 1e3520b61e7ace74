/*
 * Lists the labels of one manufacturing order and shows the barcode text for the selected one. The
 * caller sets OF and objPadre before showing it. Load fetches the order's rows for the configured
 * plant and appends one list item per row in the same order, so a list index is also a DataTable
 * row index. The selection handler relies on that to read quantity, number and packaging type.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalnoRia.Object;
using CalnoRia.Configuracion;

namespace CalnoRia
{
    public partial class frmDetalleOrden : Form
    {
        DataSet _OFDetalle;
        String _OF;
        int _indiceDS = -1;

        public frmListadoOrdenes objPadre;

        public frmDetalleOrden()
        {
            InitializeComponent();


        }


        private void frmDetalleOrden_Load(object sender, EventArgs e)
        {
            lblCodigoEmpleado.Text = objPadre.objPadre.usuarioDes;

            _OFDetalle = ZETPROTER_Helper.DameTodosPorOrden(_OF, Configuracion.Configuracion.Planta, null);
            lblOF.Text = _OF;


            if (_OFDetalle.Tables.Count > 0)
            {
                foreach (DataRow linea in _OFDetalle.Tables[0].Rows)
                {
                    string[] R = new string[3];
                    // Number is zero-padded to five digits, e.g. 45 becomes 00045; quantity uses
                    // format 000, so 12 shows as 012.
                    R[0] = linea["NUMERO_0"].ToString().PadLeft(5, '0');
                    R[1] = Convert.ToDecimal(linea["CANTEMBALAJE_0"].ToString()).ToString("000");
                    R[2] = linea["LEIDA"].ToString();
                    ListViewItem Item = new ListViewItem(R);
                    lvOFDetalle.Items.Insert(lvOFDetalle.Items.Count, Item);

                }
                if (_OFDetalle.Tables[0].Rows.Count > 0)
                {
                    _indiceDS = 0;
                    // Selecting the first item raises SelectedIndexChanged, which fills its
                    // barcode text and packaging type.
                    lvOFDetalle.Items[_indiceDS].Selected = true;
                }
            }
        }
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Close();
            Dispose();
            objPadre.objfrmDetalleOrden = null;
        }

        private void lvOFDetalle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first so the text stays blank when the event fires with nothing selected.
            lblTextoCodigo.Text = "";
            if (lvOFDetalle.SelectedIndices.Count > 0)
            {
                _indiceDS = lvOFDetalle.SelectedIndices[0];



              // Barcode text is order + Q + quantity + E + number, e.g. OF123, 12 and 45 give
              // OF123Q012E00045.
              String codigo = _OF + "Q";
                              codigo += Convert.ToDecimal(_OFDetalle.Tables[0].Rows[_indiceDS]["CANTEMBALAJE_0"].ToString()).ToString("000") + "E"; 
              codigo += _OFDetalle.Tables[0].Rows[_indiceDS]["NUMERO_0"].ToString().PadLeft(5, '0');
                lblTextoCodigo.Text = codigo;
                lblTipoEmbalaje.Text = _OFDetalle.Tables[0].Rows[_indiceDS]["PCK_0"].ToString();
            }
        }

        public string OF
        {
            get { return _OF; }
            set { _OF = value; }
        }

        private void btnVolver_Click(object sender, EventArgs e)
        {
            Close();
            Dispose();
            // Clears the parent's reference to this disposed form.
            objPadre.objfrmDetalleOrden = null;
        }

    }
}
