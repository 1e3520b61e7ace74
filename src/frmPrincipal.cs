/*
 * Main menu form: its constructor loads config.xml into the static Configuracion settings, and its
 * buttons then open the login, order-list and label-reading forms, each given this form as
 * objPadre. Session data is kept in public fields that the child forms read. The order and reading
 * buttons start disabled. Pressing btnLog while it reads "Terminar" closes the session through
 * ZRLOGUSERS_Helper and disables them again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

using System.IO;
using System.Reflection;
using System.Xml;

using CalnoRia.Data;
using CalnoRia.Object;
using CalnoRia.Configuracion;


namespace CalnoRia
{
	/// <summary>
	/// Descripción breve de frmPrincipal.
	/// </summary>
	public class frmPrincipal : System.Windows.Forms.Form
	{
		/// <summary>
		/// Variables
		/// </summary>
		public int idLogUsuario = 0;
		/// <summary>
		/// Logout in btnLog_Click empties usuarioID and usuarioDes, while idLogUsuario and turno
		/// keep their last values.
		/// </summary>
		public string usuarioID = string.Empty;
		public string usuarioDes = string.Empty;
		public string turno = string.Empty;
		public System.Windows.Forms.Button btnLog;
		public System.Windows.Forms.Button btnOrdenes;
		public System.Windows.Forms.Button btnLecturas;
		public System.Windows.Forms.Button btnSalir;

		/// <summary>
		/// Variables de los formularios hijos
		/// </summary>
		public frmAcceso objfrmAcceso;
		public frmListadoOrdenes objfrmListadoOrdenes;
		public frmLecturaEtiqueta objfrmLecturaEtiqueta;




		private System.ComponentModel.IContainer components = null;

		public frmPrincipal()
		{
			

			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();

			// This runs in the constructor, so a missing or malformed config.xml makes building
			// the form throw before any button can query the database.
			ConfigLoad();

		}

		/// <summary>
		/// Leer configuración en el fichero config.xml
		/// </summary>
		private void ConfigLoad()
		{
			//leo el fichero de configuracion
			System.Xml.XmlDocument _xmlDoc=new System.Xml.XmlDocument();
			// With no resolver, external DTDs and entities that config.xml refers to are not
			// fetched.
			_xmlDoc.XmlResolver = null;

			string ficheroConfig = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			// config.xml must sit beside the executing assembly; the backslash assumes Windows
			// paths.
			ficheroConfig += "\\config.xml"; 

        
			_xmlDoc.Load(ficheroConfig);

			XmlNode TemporalXml;

			// Each absolute path needs a conf root with that child element. A missing element
			// returns null and the InnerText read throws, which leaves any later settings unset.
			TemporalXml = _xmlDoc.DocumentElement.SelectSingleNode("/conf/connectionstring");
			Configuracion.Configuracion.ConnectionString = TemporalXml.InnerText;

			TemporalXml = _xmlDoc.DocumentElement.SelectSingleNode("/conf/esquema");
			Configuracion.Configuracion.Esquema = TemporalXml.InnerText;

			TemporalXml = _xmlDoc.DocumentElement.SelectSingleNode("/conf/planta");
			Configuracion.Configuracion.Planta = TemporalXml.InnerText;

			TemporalXml = _xmlDoc.DocumentElement.SelectSingleNode("/conf/terminal");
			Configuracion.Configuracion.Terminal = TemporalXml.InnerText;

			TemporalXml = _xmlDoc.DocumentElement.SelectSingleNode("/conf/formatofechasqlserver");
			Configuracion.Configuracion.FormatoFechaSqlServer = TemporalXml.InnerText;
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

		private void InitializeComponent()
		{
			this.btnLog = new System.Windows.Forms.Button();
			this.btnOrdenes = new System.Windows.Forms.Button();
			this.btnLecturas = new System.Windows.Forms.Button();
			this.btnSalir = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnLog
			// 
            this.btnLog.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold);
            this.btnLog.Location = new System.Drawing.Point(8, 10);
			this.btnLog.Name = "btnLog";
			this.btnLog.Size = new System.Drawing.Size(300, 56);
			this.btnLog.TabIndex = 0;
			this.btnLog.Text = "Acceso";
			this.btnLog.Click += new System.EventHandler(this.btnLog_Click);
			// 
			// btnOrdenes
			// 
            this.btnOrdenes.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold);
            this.btnOrdenes.Location = new System.Drawing.Point(8, 66);
			this.btnOrdenes.Name = "btnOrdenes";
			this.btnOrdenes.Size = new System.Drawing.Size(300, 56);
			this.btnOrdenes.TabIndex = 1;
			this.btnOrdenes.Text = "Ordenes fabricación";
			this.btnOrdenes.Click += new System.EventHandler(this.btnOrdenes_Click);
			// 
			// btnLecturas
			// 
            this.btnLecturas.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold);
            this.btnLecturas.Location = new System.Drawing.Point(8, 122);
			this.btnLecturas.Name = "btnLecturas";
			this.btnLecturas.Size = new System.Drawing.Size(300, 56);
			this.btnLecturas.TabIndex = 3;
			this.btnLecturas.Text = "Lectura etiquetas";
			this.btnLecturas.Click += new System.EventHandler(this.btnLecturas_Click);
			// 
			// btnSalir
			// 
            this.btnSalir.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold);
            this.btnSalir.Location = new System.Drawing.Point(8, 227);
			this.btnSalir.Name = "btnSalir";
			this.btnSalir.Size = new System.Drawing.Size(300, 56);
			this.btnSalir.TabIndex = 4;
			this.btnSalir.Text = "Salir";
			this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
			// 
			// frmPrincipal
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(318, 295);
			this.Controls.Add(this.btnSalir);
			this.Controls.Add(this.btnLecturas);
			this.Controls.Add(this.btnOrdenes);
			this.Controls.Add(this.btnLog);
			this.Name = "frmPrincipal";
			this.Text = "Sistema RF";
			this.Load += new System.EventHandler(this.frmPrincipal_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnLog_Click(object sender, System.EventArgs e)
		{
			
			// Any text other than "Terminar" opens the login form, including the designer's
			// "Acceso" and the "Acceder" set after logout.
			if(this.btnLog.Text == "Terminar")
			{
				
				try
				{
					// If this call throws, the buttons and session fields below keep their current
					// values.
					ZRLOGUSERS_Helper.UpdateTerminar(this.idLogUsuario, null);
					this.btnLog.Text = "Acceder";
					this.btnSalir.Enabled = true;
					this.btnLecturas.Enabled = false;
					this.btnOrdenes.Enabled = false;
					usuarioID = string.Empty;
					usuarioDes = string.Empty;

				}
				catch(System.Exception ex)
				{
					MessageBox.Show("Error al terminar");
				}
			}
			else
			{
				try
				{
					
					// Each click creates a new form and replaces the previous reference held in
					// objfrmAcceso.
					objfrmAcceso = new frmAcceso();
					objfrmAcceso.objPadre = this;
					objfrmAcceso.Show();
				}
				catch(System.Exception ex)
				{
					MessageBox.Show(ex.Message,"Error al cargar el formulario");

				}
			
			}
		}

		private void frmPrincipal_Load(object sender, System.EventArgs e)
		{
			// Orders and readings are unavailable when the form first loads, and logout in
			// btnLog_Click returns them to this state.
			this.btnLecturas.Enabled = false;
			this.btnOrdenes.Enabled = false;
		}

		private void btnOrdenes_Click(object sender, System.EventArgs e)
		{
			try
			{				
				objfrmListadoOrdenes = new frmListadoOrdenes();
				objfrmListadoOrdenes.objPadre = this;
				objfrmListadoOrdenes.Show();
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message,"Error al cargar el formulario");
						
			}

		}

		private void btnLecturas_Click(object sender, System.EventArgs e)
		{
			try
			{				
				objfrmLecturaEtiqueta = new frmLecturaEtiqueta();
				objfrmLecturaEtiqueta.objPadre = this;
				objfrmLecturaEtiqueta.Show();
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message,"Error al cargar el formulario");
						
			}

		}

		private void btnSalir_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

	}
}
