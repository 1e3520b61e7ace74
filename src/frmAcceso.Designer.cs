namespace CalnoRia
{
    partial class frmAcceso
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Label lblFechaHoraDes;
        private System.Windows.Forms.Label lblFechaHora;
        private System.Windows.Forms.Label lblTerminalDes;
        private System.Windows.Forms.Label lblPlantaDes;
        private System.Windows.Forms.Label lblUsuario;
        private System.Windows.Forms.ComboBox cbUsuarios;
        private System.Windows.Forms.Label lblTerminal;
        private System.Windows.Forms.Label lblPlanta;
        private System.Windows.Forms.ComboBox cbTurno;
        private System.Windows.Forms.Label lblTurno;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnAceptar = new System.Windows.Forms.Button();
            this.lblFechaHoraDes = new System.Windows.Forms.Label();
            this.lblFechaHora = new System.Windows.Forms.Label();
            this.lblTerminalDes = new System.Windows.Forms.Label();
            this.lblPlantaDes = new System.Windows.Forms.Label();
            this.lblUsuario = new System.Windows.Forms.Label();
            this.cbUsuarios = new System.Windows.Forms.ComboBox();
            this.lblTerminal = new System.Windows.Forms.Label();
            this.lblPlanta = new System.Windows.Forms.Label();
            this.cbTurno = new System.Windows.Forms.ComboBox();
            this.lblTurno = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnAceptar
            // 
            this.btnAceptar.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold);
            this.btnAceptar.Location = new System.Drawing.Point(10, 221);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(300, 65);
            this.btnAceptar.TabIndex = 4;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // lblFechaHoraDes
            // 
            this.lblFechaHoraDes.Location = new System.Drawing.Point(13, 13);
            this.lblFechaHoraDes.Name = "lblFechaHoraDes";
            this.lblFechaHoraDes.Size = new System.Drawing.Size(85, 20);
            this.lblFechaHoraDes.Text = "Fecha/Hora:";
            // 
            // lblFechaHora
            // 
            this.lblFechaHora.Location = new System.Drawing.Point(92, 13);
            this.lblFechaHora.Name = "lblFechaHora";
            this.lblFechaHora.Size = new System.Drawing.Size(218, 20);
            // 
            // lblTerminalDes
            // 
            this.lblTerminalDes.Location = new System.Drawing.Point(13, 43);
            this.lblTerminalDes.Name = "lblTerminalDes";
            this.lblTerminalDes.Size = new System.Drawing.Size(65, 20);
            this.lblTerminalDes.Text = "Terminal:";
            // 
            // lblPlantaDes
            // 
            this.lblPlantaDes.Location = new System.Drawing.Point(13, 73);
            this.lblPlantaDes.Name = "lblPlantaDes";
            this.lblPlantaDes.Size = new System.Drawing.Size(65, 20);
            this.lblPlantaDes.Text = "Planta:";
            // 
            // lblUsuario
            // 
            this.lblUsuario.Location = new System.Drawing.Point(13, 103);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Size = new System.Drawing.Size(65, 20);
            this.lblUsuario.Text = "Usuario:";
            // 
            // cbUsuarios
            // 
            this.cbUsuarios.Location = new System.Drawing.Point(92, 100);
            this.cbUsuarios.Name = "cbUsuarios";
            this.cbUsuarios.Size = new System.Drawing.Size(218, 23);
            this.cbUsuarios.TabIndex = 15;
            // 
            // lblTerminal
            // 
            this.lblTerminal.Location = new System.Drawing.Point(92, 43);
            this.lblTerminal.Name = "lblTerminal";
            this.lblTerminal.Size = new System.Drawing.Size(218, 20);
            // 
            // lblPlanta
            // 
            this.lblPlanta.Location = new System.Drawing.Point(92, 73);
            this.lblPlanta.Name = "lblPlanta";
            this.lblPlanta.Size = new System.Drawing.Size(218, 20);
            // 
            // cbTurno
            // 
            this.cbTurno.Items.Add("Mañana");
            this.cbTurno.Items.Add("Tarde");
            this.cbTurno.Items.Add("Noche");
            this.cbTurno.Location = new System.Drawing.Point(91, 136);
            this.cbTurno.Name = "cbTurno";
            this.cbTurno.Size = new System.Drawing.Size(218, 23);
            this.cbTurno.TabIndex = 22;
            // 
            // lblTurno
            // 
            this.lblTurno.Location = new System.Drawing.Point(11, 139);
            this.lblTurno.Name = "lblTurno";
            this.lblTurno.Size = new System.Drawing.Size(65, 20);
            this.lblTurno.Text = "Turno:";
            // 
            // frmAcceso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(318, 295);
            this.Controls.Add(this.cbTurno);
            this.Controls.Add(this.lblTurno);
            this.Controls.Add(this.lblPlanta);
            this.Controls.Add(this.lblTerminal);
            this.Controls.Add(this.cbUsuarios);
            this.Controls.Add(this.lblUsuario);
            this.Controls.Add(this.lblPlantaDes);
            this.Controls.Add(this.lblTerminalDes);
            this.Controls.Add(this.lblFechaHora);
            this.Controls.Add(this.lblFechaHoraDes);
            this.Controls.Add(this.btnAceptar);
            this.Name = "frmAcceso";
            this.Text = "Sistema RF. Acceso";
            this.Load += new System.EventHandler(this.frmAcceso_Load);
            this.ResumeLayout(false);

        }
    }
}
