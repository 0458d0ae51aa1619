namespace DorsaTra.WeldeVan.Forms
{
    partial class frmGetConta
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
            this.grpTipoConta = new DevExpress.XtraEditors.GroupControl();
            this.lblTipoConta = new DevExpress.XtraEditors.TextEdit();
            this.txtIdTipoConta = new DevExpress.XtraEditors.TextEdit();
            this.grpConta = new DevExpress.XtraEditors.GroupControl();
            this.txtCodigoConta = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.grpTipoConta)).BeginInit();
            this.grpTipoConta.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTipoConta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdTipoConta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpConta)).BeginInit();
            this.grpConta.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoConta.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grpTipoConta
            // 
            this.grpTipoConta.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpTipoConta.AppearanceCaption.Options.UseFont = true;
            this.grpTipoConta.Controls.Add(this.lblTipoConta);
            this.grpTipoConta.Controls.Add(this.txtIdTipoConta);
            this.grpTipoConta.Location = new System.Drawing.Point(6, 9);
            this.grpTipoConta.Name = "grpTipoConta";
            this.grpTipoConta.Size = new System.Drawing.Size(543, 59);
            this.grpTipoConta.TabIndex = 0;
            this.grpTipoConta.Text = "TIPO CONTA";
            // 
            // lblTipoConta
            // 
            this.lblTipoConta.Location = new System.Drawing.Point(207, 23);
            this.lblTipoConta.Name = "lblTipoConta";
            this.lblTipoConta.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblTipoConta.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 16F);
            this.lblTipoConta.Properties.Appearance.Options.UseBackColor = true;
            this.lblTipoConta.Properties.Appearance.Options.UseFont = true;
            this.lblTipoConta.Properties.ReadOnly = true;
            this.lblTipoConta.Size = new System.Drawing.Size(330, 32);
            this.lblTipoConta.TabIndex = 1;
            // 
            // txtIdTipoConta
            // 
            this.txtIdTipoConta.Location = new System.Drawing.Point(3, 23);
            this.txtIdTipoConta.Name = "txtIdTipoConta";
            this.txtIdTipoConta.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 16F);
            this.txtIdTipoConta.Properties.Appearance.Options.UseFont = true;
            this.txtIdTipoConta.Properties.ValidateOnEnterKey = true;
            this.txtIdTipoConta.Size = new System.Drawing.Size(201, 32);
            this.txtIdTipoConta.TabIndex = 0;
            this.txtIdTipoConta.Enter += new System.EventHandler(this.campos_Enter);
            this.txtIdTipoConta.KeyDown += new System.Windows.Forms.KeyEventHandler(this.campos_KeyDown);
            // 
            // grpConta
            // 
            this.grpConta.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpConta.AppearanceCaption.Options.UseFont = true;
            this.grpConta.Controls.Add(this.txtCodigoConta);
            this.grpConta.Location = new System.Drawing.Point(6, 72);
            this.grpConta.Name = "grpConta";
            this.grpConta.Size = new System.Drawing.Size(207, 59);
            this.grpConta.TabIndex = 1;
            this.grpConta.Text = "CONTA";
            // 
            // txtCodigoConta
            // 
            this.txtCodigoConta.Location = new System.Drawing.Point(3, 23);
            this.txtCodigoConta.Name = "txtCodigoConta";
            this.txtCodigoConta.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 16F);
            this.txtCodigoConta.Properties.Appearance.Options.UseFont = true;
            this.txtCodigoConta.Properties.ValidateOnEnterKey = true;
            this.txtCodigoConta.Size = new System.Drawing.Size(201, 32);
            this.txtCodigoConta.TabIndex = 0;
            this.txtCodigoConta.Enter += new System.EventHandler(this.campos_Enter);
            this.txtCodigoConta.KeyDown += new System.Windows.Forms.KeyEventHandler(this.campos_KeyDown);
            // 
            // frmGetConta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(557, 137);
            this.Controls.Add(this.grpTipoConta);
            this.Controls.Add(this.grpConta);
            this.Name = "frmGetConta";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Informe os Dados da Conta";
            this.Load += new System.EventHandler(this.frmGetConta_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grpTipoConta)).EndInit();
            this.grpTipoConta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblTipoConta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdTipoConta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpConta)).EndInit();
            this.grpConta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoConta.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl grpTipoConta;
        private DevExpress.XtraEditors.TextEdit lblTipoConta;
        private DevExpress.XtraEditors.TextEdit txtIdTipoConta;
        private DevExpress.XtraEditors.GroupControl grpConta;
        private DevExpress.XtraEditors.TextEdit txtCodigoConta;
    }
}
