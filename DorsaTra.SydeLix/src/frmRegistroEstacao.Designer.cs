namespace DorsaTra.SydeLix
{
    partial class frmRegistroEstacao
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSituacao = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtSerial = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtChave = new DevExpress.XtraEditors.TextEdit();
            this.btnRegistrar = new DevExpress.XtraEditors.SimpleButton();
            this.btnSair = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtSerial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtChave.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSituacao
            // 
            this.lblSituacao.Location = new System.Drawing.Point(12, 12);
            this.lblSituacao.Name = "lblSituacao";
            this.lblSituacao.Size = new System.Drawing.Size(400, 13);
            // 
            // labelControl1
            // 
            this.labelControl1.Text = "Serial";
            this.labelControl1.Location = new System.Drawing.Point(12, 38);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(40, 13);
            // 
            // txtSerial
            // 
            this.txtSerial.Properties.ReadOnly = true;
            this.txtSerial.Location = new System.Drawing.Point(60, 35);
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.Size = new System.Drawing.Size(352, 20);
            this.txtSerial.TabIndex = 0;
            // 
            // labelControl2
            // 
            this.labelControl2.Text = "Chave";
            this.labelControl2.Location = new System.Drawing.Point(12, 64);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(40, 13);
            // 
            // txtChave
            // 
            this.txtChave.Location = new System.Drawing.Point(60, 61);
            this.txtChave.Name = "txtChave";
            this.txtChave.Size = new System.Drawing.Size(352, 20);
            this.txtChave.TabIndex = 1;
            // 
            // btnRegistrar
            // 
            this.btnRegistrar.Text = "&Registrar";
            this.btnRegistrar.Location = new System.Drawing.Point(256, 92);
            this.btnRegistrar.Name = "btnRegistrar";
            this.btnRegistrar.Size = new System.Drawing.Size(75, 23);
            this.btnRegistrar.TabIndex = 2;
            this.btnRegistrar.Click += new System.EventHandler(this.btnRegistrar_Click);
            // 
            // btnSair
            // 
            this.btnSair.Text = "Sai&r";
            this.btnSair.Location = new System.Drawing.Point(337, 92);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(75, 23);
            this.btnSair.TabIndex = 3;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // frmRegistroEstacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnSair;
            this.ClientSize = new System.Drawing.Size(424, 126);
            this.Controls.Add(this.lblSituacao);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtSerial);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.txtChave);
            this.Controls.Add(this.btnRegistrar);
            this.Controls.Add(this.btnSair);
            this.Name = "frmRegistroEstacao";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Registro da Estação";
            this.Load += new System.EventHandler(this.frmRegistroEstacao_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtSerial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtChave.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblSituacao;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtSerial;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtChave;
        private DevExpress.XtraEditors.SimpleButton btnRegistrar;
        private DevExpress.XtraEditors.SimpleButton btnSair;
    }
}
