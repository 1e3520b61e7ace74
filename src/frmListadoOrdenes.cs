/*
 * Lists a plant's manufacturing orders for a chosen date range and opens the detail of the
 * selected one. On load and on each search, rows come from ZMFGHEAD_Helper.DameTodosPorFechas into
 * _OFs, and one list item is added per row in the same order. Because of this, a list index is
 * also a row index in _OFs.Tables[0], and _indiceDS carries that index from the selection handler
 * to the detail button. Selecting an item fills the quantity, description and read/total labels.
 * objPadre must be set before the form loads, because Load reads its usuarioDes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace CalnoRia
{
    public class frmListadoOrdenes : Form
    {
        #region Variables y constantes

        private DateTimePicker dtpFechaFin;
        private DateTimePicker dtpFechaIni;
        private Label lblDesdeDes;
        private Label lblHasta;
        private ListView lvOF;
        private ColumnHeader cOrden;
        private ColumnHeader cITMREF;
        private ColumnHeader cSTRDAT;
        private Button btnBuscar;
        private Label lblItmDes;
        private Label lblCantidadLanzarDes;
        private Label lblCantidadLanzar;
        private Label lblUnidadesLeidasDes;
        private Label lblUnidadesLeidas;
        private Button btnVolver;
        public frmPrincipal objPadre;
        public frmDetalleOrden objfrmDetalleOrden;
        private Button btnVerDetalle;
        private Label lblCodigoEmpleado;
        private DateTime _FechaAcceso;
        /// <summary>
        /// Result of the last query; its first table's rows line up one to one with the lvOF items.
        /// </summary>
        private DataSet _OFs;
        /// <summary>
        /// Starts at -1, is set to 0 when a load returns rows, then follows the selected index.
        /// </summary>
        private int _indiceDS = -1;
        ColumnHeader cTotales;
        

        #endregion

        #region Constructor

        public frmListadoOrdenes()
        {
            InitializeComponent();
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Carga de formulario
        /// </summary>
        private void frmListadoOrdenes_Load(object sender, EventArgs e)
        {
            // Both pickers start at the current date, so the first load lists orders that start
            // and end today.
            _FechaAcceso = DateTime.Now;
            dtpFechaIni.Value = _FechaAcceso;
            dtpFechaFin.Value = dtpFechaIni.Value;
            lblCodigoEmpleado.Text = objPadre.usuarioDes;

            _OFs = CalnoRia.Object.ZMFGHEAD_Helper.DameTodosPorFechas(dtpFechaIni.Value, dtpFechaFin.Value, Configuracion.Configuracion.Planta, null);

            lvOF.Items.Clear();
            lvOF.Refresh();
            // cargamos el listview con los datos del DS
            if (_OFs.Tables.Count > 0)
            {
                int leidas, totales;
                string totalesDes;
                foreach (DataRow dr in _OFs.Tables[0].Rows)
                {
                    // Status letter for the first column. E means no label has been read, C means
                    // every label has been read, and P covers the rest. For example, 0 of 3 gives
                    // E, 2 of 3 gives P and 3 of 3 gives C; 0 of 0 also gives E.
                    leidas = Convert.ToInt32(dr["LEIDAS"].ToString());
                    totales = Convert.ToInt32(dr["TOTALES"].ToString());
                    totalesDes = string.Empty;
                    if (leidas == 0) { totalesDes = "E"; }
                    else
                    {
                        if (leidas > 0 && leidas == totales) { totalesDes = "C"; }
                        else { totalesDes = "P"; }
                    }

                    ListViewItem item = new ListViewItem(new string[]{totalesDes   
                                                                , dr["MFGNUM"].ToString()
                                                                , Convert.ToDateTime(dr["FECHA"].ToString()).ToString("dd/MM/yyyy") 
                                                                , dr["ITMREF"].ToString()});
                    // Appending at the end keeps list order equal to row order, which every index
                    // lookup into _OFs depends on.
                    lvOF.Items.Insert(lvOF.Items.Count, item);
                }
                if (_OFs.Tables[0].Rows.Count > 0)
                {
                    // Selecting the first item raises SelectedIndexChanged, which fills the labels
                    // for that order.
                    _indiceDS = 0;
                    lvOF.Items[_indiceDS].Selected = true;
                }
            }

        }

        /// <summary>
        /// Botón Aceptar
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Close();
            Dispose();
            objPadre.objfrmAcceso = null;
        }

        /// <summary>
        /// Selección de la OF y cantidad de etiquetas leidas/totales
        /// </summary>
        private void lvOF_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The labels are cleared first, so they stay blank whenever nothing is selected.
            lblCantidadLanzar.Text = "";
            lblItmDes.Text = "";
            lblUnidadesLeidas.Text = "";
            if (lvOF.SelectedIndices.Count > 0)
            {
                _indiceDS = lvOF.SelectedIndices[0];
                // N2 shows the quantity with two decimals and the current culture's grouping.
                lblCantidadLanzar.Text = Convert.ToDecimal(_OFs.Tables[0].Rows[_indiceDS]["UOMEXTQTY"].ToString()).ToString("N2");
                lblItmDes.Text = _OFs.Tables[0].Rows[_indiceDS]["ITMDES"].ToString();
                // The read and total counts come from two ZETPROTER_Helper calls rather than from
                // the row's LEIDAS and TOTALES. They are joined as read/total, for example 3/10.
                string cantidadLeida = CalnoRia.Object.ZETPROTER_Helper.DameEtiquetasLeidas(_OFs.Tables[0].Rows[_indiceDS]["MFGNUM"].ToString(), Configuracion.Configuracion.Planta, null).ToString();
                cantidadLeida += "/";
                cantidadLeida += CalnoRia.Object.ZETPROTER_Helper.DameEtiquetasTotales(_OFs.Tables[0].Rows[_indiceDS]["MFGNUM"].ToString(), Configuracion.Configuracion.Planta, null).ToString();
                lblUnidadesLeidas.Text = cantidadLeida;
            }
        }

        /// <summary>
        /// Botón Buscar
        /// </summary>
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            try
            {
                // Repeats the Load steps with the current picker values. A failure shows a message
                // instead of propagating.
                _OFs = CalnoRia.Object.ZMFGHEAD_Helper.DameTodosPorFechas(dtpFechaIni.Value, dtpFechaFin.Value, Configuracion.Configuracion.Planta, null);

                lvOF.Items.Clear();
                lvOF.Refresh();
                // Calling the handler on the emptied list blanks the detail labels, and they stay
                // blank if the query returns no rows.
                lvOF_SelectedIndexChanged(lvOF, EventArgs.Empty);
                // cargamos el listview con los datos del DS
                if (_OFs.Tables.Count > 0)
                {
                    int leidas, totales;
                    string totalesDes;
                    foreach (DataRow dr in _OFs.Tables[0].Rows)
                    {
                        leidas = Convert.ToInt32(dr["LEIDAS"].ToString());
                        totales = Convert.ToInt32(dr["TOTALES"].ToString());
                        totalesDes = string.Empty;
                        if (leidas == 0) { totalesDes = "E"; }
                        else
                        {
                            if (leidas > 0 && leidas == totales) { totalesDes = "C"; }
                            else { totalesDes = "P"; }
                        }

                        ListViewItem item = new ListViewItem(new string[]{totalesDes   
                                                                , dr["MFGNUM"].ToString()
                                                                , Convert.ToDateTime(dr["FECHA"].ToString()).ToString("dd/MM/yyyy") 
                                                                , dr["ITMREF"].ToString()});
                        lvOF.Items.Insert(lvOF.Items.Count, item);
                    }
                    if (_OFs.Tables[0].Rows.Count > 0)
                    {
                        _indiceDS = 0;
                        lvOF.Items[_indiceDS].Selected = true;
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Se ha producido un error al cargar las OF");
            }
        }

        /// <summary>
        /// Botón Volver
        /// </summary>
        private void btnVolver_Click(object sender, EventArgs e)
        {
            // After disposal, the parent's reference is cleared so it no longer points at a
            // disposed form.
            Close();
            Dispose();
            objPadre.objfrmListadoOrdenes = null;
        }

        private void btnVerDetalle_Click(object sender, EventArgs e)
        {
            try
            {
                // The order number is read through _indiceDS, which matches the selected item;
                // with no selection no detail form opens.
                if (lvOF.SelectedIndices.Count > 0)
                    {
                    objfrmDetalleOrden = new frmDetalleOrden();
                        // Gives the detail form a link back to this listing.
                        objfrmDetalleOrden.objPadre = this;
                        objfrmDetalleOrden.OF = _OFs.Tables[0].Rows[_indiceDS]["MFGNUM"].ToString();
                        objfrmDetalleOrden.Show();
                    }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error al cargar el formulario");
            }
        }

        #endregion

        #region Codigo generado por el diseñador

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The columns are added as cTotales, cOrden, cSTRDAT, cITMREF, matching the four strings
        /// each list item is built from: status, order, date and item code.
        /// </summary>
        private void InitializeComponent()
        {
            this.dtpFechaFin = new System.Windows.Forms.DateTimePicker();
            this.dtpFechaIni = new System.Windows.Forms.DateTimePicker();
            this.lblDesdeDes = new System.Windows.Forms.Label();
            this.lblHasta = new System.Windows.Forms.Label();
            this.lvOF = new System.Windows.Forms.ListView();
            this.cOrden = new System.Windows.Forms.ColumnHeader();
            this.cSTRDAT = new System.Windows.Forms.ColumnHeader();
            this.cITMREF = new System.Windows.Forms.ColumnHeader();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.lblItmDes = new System.Windows.Forms.Label();
            this.lblCantidadLanzarDes = new System.Windows.Forms.Label();
            this.lblCantidadLanzar = new System.Windows.Forms.Label();
            this.lblUnidadesLeidasDes = new System.Windows.Forms.Label();
            this.lblUnidadesLeidas = new System.Windows.Forms.Label();
            this.btnVolver = new System.Windows.Forms.Button();
            this.btnVerDetalle = new System.Windows.Forms.Button();
            this.lblCodigoEmpleado = new System.Windows.Forms.Label();
            this.cTotales = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // dtpFechaFin
            this.dtpFechaFin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFechaFin.Location = new System.Drawing.Point(165, 27);
            this.dtpFechaFin.Name = "dtpFechaFin";
            this.dtpFechaFin.Size = new System.Drawing.Size(93, 24);
            this.dtpFechaFin.TabIndex = 20;
            // dtpFechaIni
            this.dtpFechaIni.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFechaIni.Location = new System.Drawing.Point(54, 27);
            this.dtpFechaIni.Name = "dtpFechaIni";
            this.dtpFechaIni.Size = new System.Drawing.Size(92, 24);
            this.dtpFechaIni.TabIndex = 21;
            // lblDesdeDes
            this.lblDesdeDes.Location = new System.Drawing.Point(6, 31);
            this.lblDesdeDes.Name = "lblDesdeDes";
            this.lblDesdeDes.Size = new System.Drawing.Size(65, 20);
            this.lblDesdeDes.Text = "O.F. de";
            // lblHasta
            this.lblHasta.Location = new System.Drawing.Point(150, 31);
            this.lblHasta.Name = "lblHasta";
            this.lblHasta.Size = new System.Drawing.Size(52, 20);
            this.lblHasta.Text = "a";
            // lvOF
            this.lvOF.Columns.Add(this.cTotales);
            this.lvOF.Columns.Add(this.cOrden);
            this.lvOF.Columns.Add(this.cSTRDAT);
            this.lvOF.Columns.Add(this.cITMREF);
            this.lvOF.FullRowSelect = true;
            this.lvOF.Location = new System.Drawing.Point(6, 56);
            this.lvOF.Name = "lvOF";
            this.lvOF.Size = new System.Drawing.Size(309, 149);
            this.lvOF.TabIndex = 25;
            this.lvOF.View = System.Windows.Forms.View.Details;
            this.lvOF.SelectedIndexChanged += new System.EventHandler(this.lvOF_SelectedIndexChanged);
            // cOrden
            this.cOrden.Text = "Orden";
            this.cOrden.Width = 130;
            // cSTRDAT
            this.cSTRDAT.Text = "Fecha";
            this.cSTRDAT.Width = 80;
            // cITMREF
            this.cITMREF.Text = "Cod. Artículo";
            this.cITMREF.Width = 80;
            // btnBuscar
            this.btnBuscar.Location = new System.Drawing.Point(266, 27);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(49, 24);
            this.btnBuscar.TabIndex = 26;
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
            // lblItmDes
            this.lblItmDes.Location = new System.Drawing.Point(6, 209);
            this.lblItmDes.Name = "lblItmDes";
            this.lblItmDes.Size = new System.Drawing.Size(309, 20);
            this.lblItmDes.Text = "CAJA MODULAR N.2 8 X 16 GRANIT";
            // lblCantidadLanzarDes
            this.lblCantidadLanzarDes.Location = new System.Drawing.Point(6, 229);
            this.lblCantidadLanzarDes.Name = "lblCantidadLanzarDes";
            this.lblCantidadLanzarDes.Size = new System.Drawing.Size(98, 20);
            this.lblCantidadLanzarDes.Text = "Cant. a lanzar:";
            // lblCantidadLanzar
            this.lblCantidadLanzar.Location = new System.Drawing.Point(98, 229);
            this.lblCantidadLanzar.Name = "lblCantidadLanzar";
            this.lblCantidadLanzar.Size = new System.Drawing.Size(59, 20);
            // lblUnidadesLeidasDes
            this.lblUnidadesLeidasDes.Location = new System.Drawing.Point(167, 229);
            this.lblUnidadesLeidasDes.Name = "lblUnidadesLeidasDes";
            this.lblUnidadesLeidasDes.Size = new System.Drawing.Size(118, 20);
            this.lblUnidadesLeidasDes.Text = "Etiquetas Leidas:";
            // lblUnidadesLeidas
            this.lblUnidadesLeidas.Location = new System.Drawing.Point(271, 229);
            this.lblUnidadesLeidas.Name = "lblUnidadesLeidas";
            this.lblUnidadesLeidas.Size = new System.Drawing.Size(44, 20);
            this.lblUnidadesLeidas.Text = "0";
            // btnVolver
            this.btnVolver.Location = new System.Drawing.Point(6, 252);
            this.btnVolver.Name = "btnVolver";
            this.btnVolver.Size = new System.Drawing.Size(151, 37);
            this.btnVolver.TabIndex = 33;
            this.btnVolver.Text = "Volver";
            this.btnVolver.Click += new System.EventHandler(this.btnVolver_Click);
            // btnVerDetalle
            this.btnVerDetalle.Location = new System.Drawing.Point(164, 252);
            this.btnVerDetalle.Name = "btnVerDetalle";
            this.btnVerDetalle.Size = new System.Drawing.Size(151, 37);
            this.btnVerDetalle.TabIndex = 34;
            this.btnVerDetalle.Text = "Ver detalle OF";
            this.btnVerDetalle.Click += new System.EventHandler(this.btnVerDetalle_Click);
            // lblCodigoEmpleado
            this.lblCodigoEmpleado.Location = new System.Drawing.Point(6, 4);
            this.lblCodigoEmpleado.Name = "lblCodigoEmpleado";
            this.lblCodigoEmpleado.Size = new System.Drawing.Size(179, 20);
            // cTotales
            this.cTotales.Text = "";
            this.cTotales.Width = 25;
            // frmListadoOrdenes
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(318, 295);
            this.Controls.Add(this.lblCodigoEmpleado);
            this.Controls.Add(this.btnVerDetalle);
            this.Controls.Add(this.btnVolver);
            this.Controls.Add(this.lblUnidadesLeidas);
            this.Controls.Add(this.lblUnidadesLeidasDes);
            this.Controls.Add(this.lblCantidadLanzar);
            this.Controls.Add(this.lblCantidadLanzarDes);
            this.Controls.Add(this.lblItmDes);
            this.Controls.Add(this.btnBuscar);
            this.Controls.Add(this.lvOF);
            this.Controls.Add(this.dtpFechaIni);
            this.Controls.Add(this.dtpFechaFin);
            this.Controls.Add(this.lblHasta);
            this.Controls.Add(this.lblDesdeDes);
            this.Name = "frmListadoOrdenes";
            this.Text = "Sistema RF. Listado OF";
            this.Load += new System.EventHandler(this.frmListadoOrdenes_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
