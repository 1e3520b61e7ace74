namespace CalnoRia
{
    partial class frmDetalleOrden
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ListView lvOFDetalle;
        private System.Windows.Forms.ColumnHeader cCantidadEmbalaje;
        private System.Windows.Forms.ColumnHeader cNumero;
        private System.Windows.Forms.Label lblTextoDelCodigoDes;
        private System.Windows.Forms.Button btnVolver;
        private System.Windows.Forms.Label lblOFDes;
        private System.Windows.Forms.Label lblOF;
        private System.Windows.Forms.Label lblTextoCodigo;
        private System.Windows.Forms.ColumnHeader Leida;
        private System.Windows.Forms.Label lblCodigoEmpleado;
        private System.Windows.Forms.Label lblTipoEmbalaje;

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
            this.lvOFDetalle = new System.Windows.Forms.ListView();
            this.cNumero = new System.Windows.Forms.ColumnHeader();
            this.cCantidadEmbalaje = new System.Windows.Forms.ColumnHeader();
            this.Leida = new System.Windows.Forms.ColumnHeader();
            this.lblTextoDelCodigoDes = new System.Windows.Forms.Label();
            this.btnVolver = new System.Windows.Forms.Button();
            this.lblOFDes = new System.Windows.Forms.Label();
            this.lblOF = new System.Windows.Forms.Label();
            this.lblTextoCodigo = new System.Windows.Forms.Label();
            this.lblCodigoEmpleado = new System.Windows.Forms.Label();
            this.lblTipoEmbalaje = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lvOFDetalle
            // 
            this.lvOFDetalle.Columns.Add(this.cNumero);
            this.lvOFDetalle.Columns.Add(this.cCantidadEmbalaje);
            this.lvOFDetalle.Columns.Add(this.Leida);
            this.lvOFDetalle.FullRowSelect = true;
            this.lvOFDetalle.Location = new System.Drawing.Point(6, 53);
            this.lvOFDetalle.Name = "lvOFDetalle";
            this.lvOFDetalle.Size = new System.Drawing.Size(309, 156);
            this.lvOFDetalle.TabIndex = 25;
            this.lvOFDetalle.View = System.Windows.Forms.View.Details;
            this.lvOFDetalle.SelectedIndexChanged += new System.EventHandler(this.lvOFDetalle_SelectedIndexChanged);
            // 
            // cNumero
            // 
            this.cNumero.Text = "N. Etiqueta";
            this.cNumero.Width = 80;
            // 
            // cCantidadEmbalaje
            // 
            this.cCantidadEmbalaje.Text = "C. Embalaje";
            this.cCantidadEmbalaje.Width = 100;
            // 
            // Leida
            // 
            this.Leida.Text = "Leida";
            this.Leida.Width = 60;
            // 
            // lblTextoDelCodigoDes
            // 
            this.lblTextoDelCodigoDes.Location = new System.Drawing.Point(7, 210);
            this.lblTextoDelCodigoDes.Name = "lblTextoDelCodigoDes";
            this.lblTextoDelCodigoDes.Size = new System.Drawing.Size(151, 20);
            this.lblTextoDelCodigoDes.Text = "Texto código de barras:";
            // 
            // btnVolver
            // 
            this.btnVolver.Location = new System.Drawing.Point(199, 252);
            this.btnVolver.Name = "btnVolver";
            this.btnVolver.Size = new System.Drawing.Size(116, 37);
            this.btnVolver.TabIndex = 33;
            this.btnVolver.Text = "Volver";
            this.btnVolver.Click += new System.EventHandler(this.btnVolver_Click);
            // 
            // lblOFDes
            // 
            this.lblOFDes.Location = new System.Drawing.Point(6, 29);
            this.lblOFDes.Name = "lblOFDes";
            this.lblOFDes.Size = new System.Drawing.Size(45, 20);
            this.lblOFDes.Text = "OF:";
            // 
            // lblOF
            // 
            this.lblOF.Location = new System.Drawing.Point(35, 29);
            this.lblOF.Name = "lblOF";
            this.lblOF.Size = new System.Drawing.Size(280, 20);
            // 
            // lblTextoCodigo
            // 
            this.lblTextoCodigo.Location = new System.Drawing.Point(7, 228);
            this.lblTextoCodigo.Name = "lblTextoCodigo";
            this.lblTextoCodigo.Size = new System.Drawing.Size(306, 20);
            // 
            // lblCodigoEmpleado
            // 
            this.lblCodigoEmpleado.Location = new System.Drawing.Point(9, 4);
            this.lblCodigoEmpleado.Name = "lblCodigoEmpleado";
            this.lblCodigoEmpleado.Size = new System.Drawing.Size(244, 20);
            // 
            // lblTipoEmbalaje
            // 
            this.lblTipoEmbalaje.Location = new System.Drawing.Point(7, 252);
            this.lblTipoEmbalaje.Name = "lblTipoEmbalaje";
            this.lblTipoEmbalaje.Size = new System.Drawing.Size(151, 20);
            // 
            // frmDetalleOrden
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(318, 295);
            this.Controls.Add(this.lblTipoEmbalaje);
            this.Controls.Add(this.lblCodigoEmpleado);
            this.Controls.Add(this.lblOF);
            this.Controls.Add(this.btnVolver);
            this.Controls.Add(this.lblTextoDelCodigoDes);
            this.Controls.Add(this.lblTextoCodigo);
            this.Controls.Add(this.lvOFDetalle);
            this.Controls.Add(this.lblOFDes);
            this.Name = "frmDetalleOrden";
            this.Text = "Sistema RF. Etiquetas OF";
            this.Load += new System.EventHandler(this.frmDetalleOrden_Load);
            this.ResumeLayout(false);

        }
    }
}
