/*
 * Label-reading screen: a 27-character code entered in txtCodigo is checked and marked when Enter
 * is pressed, then shown at the top of lvOFDetalle, which keeps the last five codes. Two keys are
 * cut from each code, characters 0–16 and 22–26, and passed with the configured plant or terminal
 * to ZETPROTER_Helper. Selecting a row copies the number at characters 18–20 into
 * txtCantidadEmbalaje, and btnCambiar sends an edited value back for that row. objPadre must be
 * set before the form loads, because Load and the handlers read its session fields.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using CalnoRia.Object;
using CalnoRia.Configuracion;

namespace CalnoRia
{
	/// <summary>
	/// Descripción breve de frmLecturaEtiqueta.
	/// </summary>
	public class frmLecturaEtiqueta : System.Windows.Forms.Form
	{
		/// <summary>
		/// Variables
		/// </summary>
		public frmPrincipal objPadre;
		private DataSet _OFDetalle;
		/// <summary>
		/// This is the lvOFDetalle row that btnCambiar_Click updates. It is -1 until the first
		/// selection and is set to 0 after each successful read.
		/// </summary>
		private int _indiceDS = -1;
		private System.Windows.Forms.ListView lvOFDetalle;
		private System.Windows.Forms.ColumnHeader cCodigoLeido;
		private System.Windows.Forms.Button btnVolver;
		private System.Windows.Forms.TextBox txtCantidadEmbalaje;
		private System.Windows.Forms.Label lblCantidadEmbalajeDes;
		private System.Windows.Forms.Button btnCambiar;
		private System.Windows.Forms.TextBox txtCodigo;
		private System.Windows.Forms.Label lblCodigoEmpleado;
		/// <summary>
		/// Variables del diseñador requeridas.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmLecturaEtiqueta()
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();
		}

		

		private void frmLecturaEtiqueta_Load(object sender, System.EventArgs e)
		{
			this.lblCodigoEmpleado.Text = objPadre.usuarioDes;
		}

		

		private void lvOFDetalle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lvOFDetalle.SelectedIndices.Count > 0)
			{
				_indiceDS = lvOFDetalle.SelectedIndices[0];
				// Characters 18–20 are parsed as an integer, so "012" shows as 12; a non-digit
				// there makes Convert.ToInt32 throw.
				this.txtCantidadEmbalaje.Text = Convert.ToInt32(lvOFDetalle.Items[_indiceDS].SubItems[0].Text.Substring(18,3)).ToString();
			}
		}

		private void btnVolver_Click(object sender, System.EventArgs e)
		{
			this.Close();
			this.Dispose();

			// Clearing the parent's reference drops this disposed form, and btnLecturas_Click
			// creates a new one next time.
			objPadre.objfrmLecturaEtiqueta = null;
		}

		private void txtCodigo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				// Only an exact length of 27 is accepted; characters 17 to 21 are not used as
				// keys.
				if (this.txtCodigo.Text.Length == 27)
				{
					// The label is marked only when the lookup for both keys and the plant returns
					// a count above zero.
					if (ZETPROTER_Helper.DameNumeroEtiquetas(this.txtCodigo.Text.Substring(0,17),this.txtCodigo.Text.Substring(22,5),Configuracion.Configuracion.Planta, null) > 0)
					{
						try
						{
							ZETPROTER_Helper.MarcarLeida(this.txtCodigo.Text.Substring(0,17),this.txtCodigo.Text.Substring(22,5),
								Configuracion.Configuracion.Terminal,this.objPadre.usuarioID,this.objPadre.turno, null);
							ZETPROTER_Helper.MarcarLeidas(this.txtCodigo.Text.Substring(0,17),this.txtCodigo.Text.Substring(22,5), null);
							//lo inserto en el grid
							string codigo = this.txtCodigo.Text;
							this.txtCodigo.Text = "";
							this.txtCodigo.Focus();

							ListViewItem item1 = new ListViewItem(codigo);

							// The newest read goes to index 0 and is selected, which runs
							// lvOFDetalle_SelectedIndexChanged and fills txtCantidadEmbalaje.
							lvOFDetalle.Items.Insert(0,item1);
							_indiceDS=0;
							lvOFDetalle.Items[_indiceDS].Selected = true;
							
							// Each read adds one row and removes at most one, so the list never
							// holds more than five.
							if (lvOFDetalle.Items.Count > 5)
							{
								lvOFDetalle.Items.RemoveAt(5);
							}
						}
						catch (System.Exception ex)
						{
							MessageBox.Show("Error al marcar como leida");
						}
					}
					else
					{
						MessageBox.Show("No existe OF para esta etiqueta");
					}
				}
				else
				{
					MessageBox.Show("Longitud incorrecta de etiqueta leida");
				}
			}
		}

		private void btnCambiar_Click(object sender, System.EventArgs e)
		{
			decimal canemb=0;
			// valido becomes true only when the text cannot be parsed as an Int32, such as "abc"
			// or "2.5"; only the false case reaches the update.
			bool valido=false;
			

			try
			{
				//puede llegar alfanumerico	
				canemb=Convert.ToInt32(this.txtCantidadEmbalaje.Text);
			}
			catch(Exception excepcion)
			{
				valido=true;
			}
						
            
			if(!valido)
			{
				try
				{
					// The keys are cut from the selected row's code at the same offsets as in
					// txtCodigo_KeyDown. An index of -1 throws here and lands in the catch.
					ZETPROTER_Helper.ModificarCantidadEmbalaje(lvOFDetalle.Items[_indiceDS].SubItems[0].Text.Substring(0,17),lvOFDetalle.Items[_indiceDS].SubItems[0].Text.Substring(22,5),
						CalnoRia.Configuracion.Configuracion.Planta,canemb, null);
					
					//llevar el foco al campo codigo
					this.txtCodigo.Focus();
					MessageBox.Show("Cantidad cambiada correctamente");

				}
				catch(Exception excepcion)
				{
					MessageBox.Show("Se ha producido un error al actualizar la cantidad de emabalaje");
				}
				
			}
			else
			{
				MessageBox.Show("Cantidad introducida no válida");
			}
		}

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Método necesario para admitir el Diseñador, no se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvOFDetalle = new System.Windows.Forms.ListView();
			this.cCodigoLeido = new System.Windows.Forms.ColumnHeader();
			this.btnVolver = new System.Windows.Forms.Button();
			this.txtCantidadEmbalaje = new System.Windows.Forms.TextBox();
			this.lblCantidadEmbalajeDes = new System.Windows.Forms.Label();
			this.btnCambiar = new System.Windows.Forms.Button();
			this.txtCodigo = new System.Windows.Forms.TextBox();
			this.lblCodigoEmpleado = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lvOFDetalle
			// 
			this.lvOFDetalle.Columns.Add(this.cCodigoLeido);
			this.lvOFDetalle.FullRowSelect = true;
            this.lvOFDetalle.Location = new System.Drawing.Point(6, 54);
			this.lvOFDetalle.Name = "lvOFDetalle";
            this.lvOFDetalle.Size = new System.Drawing.Size(306, 164);
			this.lvOFDetalle.TabIndex = 25;
			this.lvOFDetalle.View = System.Windows.Forms.View.Details;
			this.lvOFDetalle.SelectedIndexChanged += new System.EventHandler(this.lvOFDetalle_SelectedIndexChanged);
			// 
			// cCodigoLeido
			// 
			this.cCodigoLeido.Text = "Código etiqueta";
			this.cCodigoLeido.Width = 280;
			// 
			// btnVolver
			// 
            this.btnVolver.Location = new System.Drawing.Point(6, 252);
			this.btnVolver.Name = "btnVolver";
            this.btnVolver.Size = new System.Drawing.Size(309, 37);
			this.btnVolver.TabIndex = 33;
			this.btnVolver.Text = "Volver";
			this.btnVolver.Click += new System.EventHandler(this.btnVolver_Click);
			// 
			// txtCantidadEmbalaje
			// 
            this.txtCantidadEmbalaje.Location = new System.Drawing.Point(90, 225);
			this.txtCantidadEmbalaje.Name = "txtCantidadEmbalaje";
			this.txtCantidadEmbalaje.Size = new System.Drawing.Size(100, 23);
			this.txtCantidadEmbalaje.TabIndex = 34;
			// 
			// lblCantidadEmbalajeDes
			// 
            this.lblCantidadEmbalajeDes.Location = new System.Drawing.Point(6, 228);
			this.lblCantidadEmbalajeDes.Name = "lblCantidadEmbalajeDes";
			this.lblCantidadEmbalajeDes.Size = new System.Drawing.Size(100, 20);
			this.lblCantidadEmbalajeDes.Text = "C. Embalaje:";
			// 
			// btnCambiar
			// 
            this.btnCambiar.Location = new System.Drawing.Point(196, 225);
			this.btnCambiar.Name = "btnCambiar";
            this.btnCambiar.Size = new System.Drawing.Size(115, 24);
			this.btnCambiar.TabIndex = 36;
			this.btnCambiar.Text = "Cambiar";
			this.btnCambiar.Click += new System.EventHandler(this.btnCambiar_Click);
			// 
			// txtCodigo
			// 
            this.txtCodigo.Location = new System.Drawing.Point(6, 26);
			this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(305, 23);
			this.txtCodigo.TabIndex = 37;
			this.txtCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodigo_KeyDown);
			// 
			// lblCodigoEmpleado
			// 
            this.lblCodigoEmpleado.Location = new System.Drawing.Point(9, 4);
			this.lblCodigoEmpleado.Name = "lblCodigoEmpleado";
            this.lblCodigoEmpleado.Size = new System.Drawing.Size(201, 20);
			// 
			// frmLecturaEtiqueta
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(318, 295);
			this.Controls.Add(this.lblCodigoEmpleado);
			this.Controls.Add(this.txtCodigo);
			this.Controls.Add(this.btnCambiar);
			this.Controls.Add(this.txtCantidadEmbalaje);
			this.Controls.Add(this.lblCantidadEmbalajeDes);
			this.Controls.Add(this.btnVolver);
			this.Controls.Add(this.lvOFDetalle);
			this.Name = "frmLecturaEtiqueta";
			this.Text = "Sistema RF. Lectura etiquetas";
			this.Load += new System.EventHandler(this.frmLecturaEtiqueta_Load);
			this.ResumeLayout(false);
		}
		#endregion

		#endregion
	}
}
