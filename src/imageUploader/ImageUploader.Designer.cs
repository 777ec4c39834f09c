namespace imageUploader
{
    partial class imageUploader
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; de lo contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(imageUploader));
            this.lblRutaSubirServer = new System.Windows.Forms.Label();
            this.lblDirLecturaSinProces = new System.Windows.Forms.Label();
            this.lblDirImgServer = new System.Windows.Forms.Label();
            this.txtRutaSubir = new System.Windows.Forms.TextBox();
            this.txtDirImgServer = new System.Windows.Forms.TextBox();
            this.btnDirLecturaSinProces = new System.Windows.Forms.Button();
            this.btnSalir = new System.Windows.Forms.Button();
            this.btnIniciar = new System.Windows.Forms.Button();
            this.btnDirLecturaProces = new System.Windows.Forms.Button();
            this.lblDirLecturaProces = new System.Windows.Forms.Label();
            this.lblCountImgMover = new System.Windows.Forms.Label();
            this.lblCountImgMovidas = new System.Windows.Forms.Label();
            this.folderDialogImgSinProces = new System.Windows.Forms.FolderBrowserDialog();
            this.folderDialogImgProces = new System.Windows.Forms.FolderBrowserDialog();
            this.lblDirImgSinProces = new System.Windows.Forms.Label();
            this.lblDirImgProces = new System.Windows.Forms.Label();
            this.lblDirImgProcesFail = new System.Windows.Forms.Label();
            this.btnDirLecturaProcesFail = new System.Windows.Forms.Button();
            this.lblDirLecturaProcesFail = new System.Windows.Forms.Label();
            this.folderDialogImgProcesFail = new System.Windows.Forms.FolderBrowserDialog();
            this.lblCountImgFallidas = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblProgress = new System.Windows.Forms.Label();
            this.imgLogo = new System.Windows.Forms.PictureBox();
            this.btnGuardar = new System.Windows.Forms.Button();
            this.txtParamSubirServer = new System.Windows.Forms.TextBox();
            this.lblParamSubirServer = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.imgLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // lblRutaSubirServer
            // 
            this.lblRutaSubirServer.AutoSize = true;
            this.lblRutaSubirServer.Location = new System.Drawing.Point(12, 13);
            this.lblRutaSubirServer.Name = "lblRutaSubirServer";
            this.lblRutaSubirServer.Size = new System.Drawing.Size(170, 13);
            this.lblRutaSubirServer.TabIndex = 0;
            this.lblRutaSubirServer.Text = "Ruta para subir imagenes al server";
            // 
            // lblDirLecturaSinProces
            // 
            this.lblDirLecturaSinProces.AutoSize = true;
            this.lblDirLecturaSinProces.Location = new System.Drawing.Point(12, 69);
            this.lblDirLecturaSinProces.Name = "lblDirLecturaSinProces";
            this.lblDirLecturaSinProces.Size = new System.Drawing.Size(225, 13);
            this.lblDirLecturaSinProces.TabIndex = 1;
            this.lblDirLecturaSinProces.Text = "Directorio de lectura de imagenes sin procesar";
            // 
            // lblDirImgServer
            // 
            this.lblDirImgServer.AutoSize = true;
            this.lblDirImgServer.Location = new System.Drawing.Point(12, 154);
            this.lblDirImgServer.Name = "lblDirImgServer";
            this.lblDirImgServer.Size = new System.Drawing.Size(132, 13);
            this.lblDirImgServer.TabIndex = 2;
            this.lblDirImgServer.Text = "Directorio imagenes server";
            // 
            // txtRutaSubir
            // 
            this.txtRutaSubir.Location = new System.Drawing.Point(243, 10);
            this.txtRutaSubir.Name = "txtRutaSubir";
            this.txtRutaSubir.Size = new System.Drawing.Size(302, 20);
            this.txtRutaSubir.TabIndex = 3;
            this.txtRutaSubir.Leave += new System.EventHandler(this.txtRutaSubir_Leave);
            // 
            // txtDirImgServer
            // 
            this.txtDirImgServer.Location = new System.Drawing.Point(243, 151);
            this.txtDirImgServer.Name = "txtDirImgServer";
            this.txtDirImgServer.Size = new System.Drawing.Size(302, 20);
            this.txtDirImgServer.TabIndex = 5;
            this.txtDirImgServer.Leave += new System.EventHandler(this.txtDirImgServer_Leave);
            // 
            // btnDirLecturaSinProces
            // 
            this.btnDirLecturaSinProces.Location = new System.Drawing.Point(243, 64);
            this.btnDirLecturaSinProces.Name = "btnDirLecturaSinProces";
            this.btnDirLecturaSinProces.Size = new System.Drawing.Size(302, 23);
            this.btnDirLecturaSinProces.TabIndex = 6;
            this.btnDirLecturaSinProces.Text = "Seleccionar &Origen";
            this.btnDirLecturaSinProces.UseVisualStyleBackColor = true;
            this.btnDirLecturaSinProces.Click += new System.EventHandler(this.btnDirLecturaSinProces_Click);
            // 
            // btnSalir
            // 
            this.btnSalir.Location = new System.Drawing.Point(470, 291);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(75, 23);
            this.btnSalir.TabIndex = 7;
            this.btnSalir.Text = "&Salir";
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnIniciar
            // 
            this.btnIniciar.Location = new System.Drawing.Point(310, 291);
            this.btnIniciar.Name = "btnIniciar";
            this.btnIniciar.Size = new System.Drawing.Size(75, 23);
            this.btnIniciar.TabIndex = 8;
            this.btnIniciar.Text = "&Iniciar";
            this.btnIniciar.UseVisualStyleBackColor = true;
            this.btnIniciar.Click += new System.EventHandler(this.btnIniciar_Click);
            // 
            // btnDirLecturaProces
            // 
            this.btnDirLecturaProces.Location = new System.Drawing.Point(243, 93);
            this.btnDirLecturaProces.Name = "btnDirLecturaProces";
            this.btnDirLecturaProces.Size = new System.Drawing.Size(302, 23);
            this.btnDirLecturaProces.TabIndex = 10;
            this.btnDirLecturaProces.Text = "Seleccionar &Destino";
            this.btnDirLecturaProces.UseVisualStyleBackColor = true;
            this.btnDirLecturaProces.Click += new System.EventHandler(this.btnDirLecturaProces_Click);
            // 
            // lblDirLecturaProces
            // 
            this.lblDirLecturaProces.AutoSize = true;
            this.lblDirLecturaProces.Location = new System.Drawing.Point(12, 98);
            this.lblDirLecturaProces.Name = "lblDirLecturaProces";
            this.lblDirLecturaProces.Size = new System.Drawing.Size(223, 13);
            this.lblDirLecturaProces.TabIndex = 9;
            this.lblDirLecturaProces.Text = "Directorio de lectura de imagenes procesadas";
            // 
            // lblCountImgMover
            // 
            this.lblCountImgMover.AutoSize = true;
            this.lblCountImgMover.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCountImgMover.Location = new System.Drawing.Point(14, 257);
            this.lblCountImgMover.Name = "lblCountImgMover";
            this.lblCountImgMover.Size = new System.Drawing.Size(125, 13);
            this.lblCountImgMover.TabIndex = 11;
            this.lblCountImgMover.Text = "Imagenes a mover: 0";
            // 
            // lblCountImgMovidas
            // 
            this.lblCountImgMovidas.AutoSize = true;
            this.lblCountImgMovidas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCountImgMovidas.Location = new System.Drawing.Point(163, 257);
            this.lblCountImgMovidas.Name = "lblCountImgMovidas";
            this.lblCountImgMovidas.Size = new System.Drawing.Size(126, 13);
            this.lblCountImgMovidas.TabIndex = 12;
            this.lblCountImgMovidas.Text = "Imagenes movidas: 0";
            // 
            // lblDirImgSinProces
            // 
            this.lblDirImgSinProces.AutoSize = true;
            this.lblDirImgSinProces.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDirImgSinProces.Location = new System.Drawing.Point(12, 182);
            this.lblDirImgSinProces.Name = "lblDirImgSinProces";
            this.lblDirImgSinProces.Size = new System.Drawing.Size(100, 13);
            this.lblDirImgSinProces.TabIndex = 13;
            this.lblDirImgSinProces.Text = "DirImgSinProces";
            // 
            // lblDirImgProces
            // 
            this.lblDirImgProces.AutoSize = true;
            this.lblDirImgProces.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDirImgProces.Location = new System.Drawing.Point(12, 205);
            this.lblDirImgProces.Name = "lblDirImgProces";
            this.lblDirImgProces.Size = new System.Drawing.Size(82, 13);
            this.lblDirImgProces.TabIndex = 14;
            this.lblDirImgProces.Text = "DirImgProces";
            // 
            // lblDirImgProcesFail
            // 
            this.lblDirImgProcesFail.AutoSize = true;
            this.lblDirImgProcesFail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDirImgProcesFail.Location = new System.Drawing.Point(12, 229);
            this.lblDirImgProcesFail.Name = "lblDirImgProcesFail";
            this.lblDirImgProcesFail.Size = new System.Drawing.Size(102, 13);
            this.lblDirImgProcesFail.TabIndex = 15;
            this.lblDirImgProcesFail.Text = "DirImgProcesFail";
            // 
            // btnDirLecturaProcesFail
            // 
            this.btnDirLecturaProcesFail.Location = new System.Drawing.Point(243, 122);
            this.btnDirLecturaProcesFail.Name = "btnDirLecturaProcesFail";
            this.btnDirLecturaProcesFail.Size = new System.Drawing.Size(302, 23);
            this.btnDirLecturaProcesFail.TabIndex = 17;
            this.btnDirLecturaProcesFail.Text = "Seleccionar &Fallidas";
            this.btnDirLecturaProcesFail.UseVisualStyleBackColor = true;
            this.btnDirLecturaProcesFail.Click += new System.EventHandler(this.btnDirLecturaProcesFail_Click);
            // 
            // lblDirLecturaProcesFail
            // 
            this.lblDirLecturaProcesFail.AutoSize = true;
            this.lblDirLecturaProcesFail.Location = new System.Drawing.Point(12, 127);
            this.lblDirLecturaProcesFail.Name = "lblDirLecturaProcesFail";
            this.lblDirLecturaProcesFail.Size = new System.Drawing.Size(193, 13);
            this.lblDirLecturaProcesFail.TabIndex = 16;
            this.lblDirLecturaProcesFail.Text = "Directorio imagenes procesadas fallidas";
            // 
            // lblCountImgFallidas
            // 
            this.lblCountImgFallidas.AutoSize = true;
            this.lblCountImgFallidas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCountImgFallidas.Location = new System.Drawing.Point(320, 257);
            this.lblCountImgFallidas.Name = "lblCountImgFallidas";
            this.lblCountImgFallidas.Size = new System.Drawing.Size(120, 13);
            this.lblCountImgFallidas.TabIndex = 18;
            this.lblCountImgFallidas.Text = "Imagenes fallidas: 0";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(189, 291);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(115, 23);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 19;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProgress.Location = new System.Drawing.Point(53, 296);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(130, 13);
            this.lblProgress.TabIndex = 20;
            this.lblProgress.Text = "Progreso de la subida";
            // 
            // imgLogo
            // 
            this.imgLogo.Image = drawable.imageUploaderV2;
            this.imgLogo.InitialImage = drawable.imageUploaderV2;
            this.imgLogo.Location = new System.Drawing.Point(11, 280);
            this.imgLogo.Name = "imgLogo";
            this.imgLogo.Size = new System.Drawing.Size(45, 45);
            this.imgLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgLogo.TabIndex = 21;
            this.imgLogo.TabStop = false;
            // 
            // btnGuardar
            // 
            this.btnGuardar.Location = new System.Drawing.Point(389, 291);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(75, 23);
            this.btnGuardar.TabIndex = 22;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // txtParamSubirServer
            // 
            this.txtParamSubirServer.Location = new System.Drawing.Point(243, 37);
            this.txtParamSubirServer.Name = "txtParamSubirServer";
            this.txtParamSubirServer.Size = new System.Drawing.Size(302, 20);
            this.txtParamSubirServer.TabIndex = 24;
            this.txtParamSubirServer.Leave += new System.EventHandler(this.txtParamSubirServer_Leave);
            // 
            // lblParamSubirServer
            // 
            this.lblParamSubirServer.AutoSize = true;
            this.lblParamSubirServer.Location = new System.Drawing.Point(12, 40);
            this.lblParamSubirServer.Name = "lblParamSubirServer";
            this.lblParamSubirServer.Size = new System.Drawing.Size(163, 13);
            this.lblParamSubirServer.TabIndex = 23;
            this.lblParamSubirServer.Text = "Parametros adicionales de la ruta";
            // 
            // imageUploader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(557, 333);
            this.Controls.Add(this.txtParamSubirServer);
            this.Controls.Add(this.lblParamSubirServer);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.imgLogo);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblCountImgFallidas);
            this.Controls.Add(this.btnDirLecturaProcesFail);
            this.Controls.Add(this.lblDirLecturaProcesFail);
            this.Controls.Add(this.lblDirImgProcesFail);
            this.Controls.Add(this.lblDirImgProces);
            this.Controls.Add(this.lblDirImgSinProces);
            this.Controls.Add(this.lblCountImgMovidas);
            this.Controls.Add(this.lblCountImgMover);
            this.Controls.Add(this.btnDirLecturaProces);
            this.Controls.Add(this.lblDirLecturaProces);
            this.Controls.Add(this.btnIniciar);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnDirLecturaSinProces);
            this.Controls.Add(this.txtDirImgServer);
            this.Controls.Add(this.txtRutaSubir);
            this.Controls.Add(this.lblDirImgServer);
            this.Controls.Add(this.lblDirLecturaSinProces);
            this.Controls.Add(this.lblRutaSubirServer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "imageUploader";
            this.Text = "Image Uploader";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.imageUploader_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.imgLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblRutaSubirServer;
        private System.Windows.Forms.Label lblDirLecturaSinProces;
        private System.Windows.Forms.Label lblDirImgServer;
        private System.Windows.Forms.TextBox txtRutaSubir;
        private System.Windows.Forms.TextBox txtDirImgServer;
        private System.Windows.Forms.Button btnDirLecturaSinProces;
        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.Button btnIniciar;
        private System.Windows.Forms.Button btnDirLecturaProces;
        private System.Windows.Forms.Label lblDirLecturaProces;
        private System.Windows.Forms.Label lblCountImgMover;
        private System.Windows.Forms.Label lblCountImgMovidas;
        private System.Windows.Forms.FolderBrowserDialog folderDialogImgSinProces;
        private System.Windows.Forms.FolderBrowserDialog folderDialogImgProces;
        private System.Windows.Forms.Label lblDirImgSinProces;
        private System.Windows.Forms.Label lblDirImgProces;
        private System.Windows.Forms.Label lblDirImgProcesFail;
        private System.Windows.Forms.Button btnDirLecturaProcesFail;
        private System.Windows.Forms.Label lblDirLecturaProcesFail;
        private System.Windows.Forms.FolderBrowserDialog folderDialogImgProcesFail;
        private System.Windows.Forms.Label lblCountImgFallidas;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.PictureBox imgLogo;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.TextBox txtParamSubirServer;
        private System.Windows.Forms.Label lblParamSubirServer;
    }
}
