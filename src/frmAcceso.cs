/*
 * Login form: on load it shows the access time, plant and terminal, fills the plant's users and
 * preselects the first shift. Accepting writes a login record and hands its id, the user and the
 * shift to the parent frmPrincipal, switching its buttons to a logged-in state, then closes and
 * clears the parent's reference, so objPadre must be set before the form is shown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalnoRia.Object;
using CalnoRia.Configuracion;

namespace CalnoRia
{
    public partial class frmAcceso : Form
    {
        public frmPrincipal objPadre;
        DateTime _FechaAcceso;
        

        public frmAcceso()
        {
            InitializeComponent();
        }


        private void frmAcceso_Load(object sender, EventArgs e)
        {
            // This load-time value, not the moment Aceptar is pressed, is what the login record
            // stores.
            _FechaAcceso = DateTime.Now;
            lblFechaHora.Text = _FechaAcceso.ToShortDateString() + " " + _FechaAcceso.ToShortTimeString(); 
            lblPlanta.Text = Configuracion.Configuracion.Planta;
            lblTerminal.Text = Configuracion.Configuracion.Terminal;
            CargaUsuarios();
            cbTurno.SelectedIndex = 0;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                // Insert runs first, so if it or a null SelectedValue throws, none of the parent's
                // state changes; the form still closes after the message.
                objPadre.idLogUsuario = ZRLOGUSERS_Helper.Insert(Configuracion.Configuracion.Planta, cbUsuarios.SelectedValue.ToString(), _FechaAcceso, null);
                objPadre.btnLog.Text = "Terminar";
                objPadre.btnLecturas.Enabled = true;
                objPadre.btnOrdenes.Enabled = true;
                objPadre.btnSalir.Enabled = false;
                objPadre.usuarioID = cbUsuarios.SelectedValue.ToString();
                objPadre.usuarioDes = cbUsuarios.Text.Trim();
                // Shift indices 0 to 2 become the strings "1" to "3".
                objPadre.turno = (cbTurno.SelectedIndex + 1).ToString();

            }
            catch (Exception)
            {
                MessageBox.Show("Error al insertar la entrada");
            }

            Close();
            Dispose();
            objPadre.objfrmAcceso = null;

        }
        private void CargaUsuarios()
        {
            DataSet ds = ZRFUSERS_Helper.DameTodosPorPlanta(lblPlanta.Text, null);
            cbUsuarios.DataSource = null;
            if (ds.Tables.Count > 0)
            {
                cbUsuarios.DataSource = ds.Tables[0];
                cbUsuarios.DisplayMember = "DESCRIPCION";
                // With EMPNUM_0 as value member, SelectedValue is the employee number used at
                // login.
                cbUsuarios.ValueMember = "EMPNUM_0";

                if (cbUsuarios.Items.Count > 0) cbUsuarios.SelectedIndex = 0;
            }
        }
    }
}
