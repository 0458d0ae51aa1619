namespace DorsaTra.WeldeVan.Forms
{
    partial class frmAlteraDadosConta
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtQuantidadePessoas = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtIdCliente = new DevExpress.XtraEditors.ButtonEdit();
            this.lblCliente = new DevExpress.XtraEditors.TextEdit();
            this.lblGarcom = new DevExpress.XtraEditors.TextEdit();
            this.txtIdGarcon = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQuantidadePessoas.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdCliente.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCliente.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGarcom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdGarcon.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(19, 18);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(128, 23);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Qtde Pessoas";
            // 
            // txtQuantidadePessoas
            // 
            this.txtQuantidadePessoas.EditValue = "";
            this.txtQuantidadePessoas.Location = new System.Drawing.Point(153, 13);
            this.txtQuantidadePessoas.Name = "txtQuantidadePessoas";
            this.txtQuantidadePessoas.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 16F);
            this.txtQuantidadePessoas.Properties.Appearance.Options.UseFont = true;
            this.txtQuantidadePessoas.Properties.ValidateOnEnterKey = true;
            this.txtQuantidadePessoas.Size = new System.Drawing.Size(136, 32);
            this.txtQuantidadePessoas.TabIndex = 0;
            this.txtQuantidadePessoas.Enter += new System.EventHandler(this.campos_Enter);
            this.txtQuantidadePessoas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.campos_KeyDown);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Location = new System.Drawing.Point(74, 54);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(73, 23);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "Garçom";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.Location = new System.Drawing.Point(80, 94);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(67, 23);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "Cliente";
            // 
            // txtIdCliente
            // 
            this.txtIdCliente.EditValue = "";
            this.txtIdCliente.Location = new System.Drawing.Point(153, 89);
            this.txtIdCliente.Name = "txtIdCliente";
            this.txtIdCliente.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 16F);
            this.txtIdCliente.Properties.Appearance.Options.UseFont = true;
            this.txtIdCliente.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtIdCliente.Properties.ValidateOnEnterKey = true;
            this.txtIdCliente.Size = new System.Drawing.Size(136, 32);
            this.txtIdCliente.TabIndex = 2;
            this.txtIdCliente.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.campos_ButtonClick);
            this.txtIdCliente.Enter += new System.EventHandler(this.campos_Enter);
            this.txtIdCliente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.campos_KeyDown);
            this.txtIdCliente.Validated += new System.EventHandler(this.campos_Validated);
            // 
            // lblCliente
            // 
            this.lblCliente.EditValue = "";
            this.lblCliente.Location = new System.Drawing.Point(295, 89);
            this.lblCliente.Name = "lblCliente";
            this.lblCliente.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblCliente.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 16F);
            this.lblCliente.Properties.Appearance.Options.UseBackColor = true;
            this.lblCliente.Properties.Appearance.Options.UseFont = true;
            this.lblCliente.Properties.ReadOnly = true;
            this.lblCliente.Properties.UseReadOnlyAppearance = false;
            this.lblCliente.Properties.ValidateOnEnterKey = true;
            this.lblCliente.Size = new System.Drawing.Size(338, 32);
            this.lblCliente.TabIndex = 3;
            this.lblCliente.TabStop = false;
            this.lblCliente.Enter += new System.EventHandler(this.campos_Enter);
            this.lblCliente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.campos_KeyDown);
            // 
            // lblGarcom
            // 
            this.lblGarcom.EditValue = "";
            this.lblGarcom.Location = new System.Drawing.Point(295, 51);
            this.lblGarcom.Name = "lblGarcom";
            this.lblGarcom.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblGarcom.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 16F);
            this.lblGarcom.Properties.Appearance.Options.UseBackColor = true;
            this.lblGarcom.Properties.Appearance.Options.UseFont = true;
            this.lblGarcom.Properties.ReadOnly = true;
            this.lblGarcom.Properties.UseReadOnlyAppearance = false;
            this.lblGarcom.Properties.ValidateOnEnterKey = true;
            this.lblGarcom.Size = new System.Drawing.Size(338, 32);
            this.lblGarcom.TabIndex = 3;
            this.lblGarcom.TabStop = false;
            this.lblGarcom.Enter += new System.EventHandler(this.campos_Enter);
            this.lblGarcom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.campos_KeyDown);
            // 
            // txtIdGarcon
            // 
            this.txtIdGarcon.EditValue = "";
            this.txtIdGarcon.Location = new System.Drawing.Point(153, 51);
            this.txtIdGarcon.Name = "txtIdGarcon";
            this.txtIdGarcon.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 16F);
            this.txtIdGarcon.Properties.Appearance.Options.UseFont = true;
            this.txtIdGarcon.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtIdGarcon.Properties.ValidateOnEnterKey = true;
            this.txtIdGarcon.Size = new System.Drawing.Size(136, 32);
            this.txtIdGarcon.TabIndex = 1;
            this.txtIdGarcon.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.campos_ButtonClick);
            this.txtIdGarcon.Enter += new System.EventHandler(this.campos_Enter);
            this.txtIdGarcon.KeyDown += new System.Windows.Forms.KeyEventHandler(this.campos_KeyDown);
            this.txtIdGarcon.Validated += new System.EventHandler(this.campos_Validated);
            // 
            // frmAlteraDadosConta
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(645, 134);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.lblGarcom);
            this.Controls.Add(this.lblCliente);
            this.Controls.Add(this.txtQuantidadePessoas);
            this.Controls.Add(this.txtIdCliente);
            this.Controls.Add(this.txtIdGarcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmAlteraDadosConta";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Informe os Dados da Conta";
            this.Load += new System.EventHandler(this.form_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAlteraDadosConta_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.txtQuantidadePessoas.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdCliente.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCliente.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGarcom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdGarcon.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtQuantidadePessoas;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ButtonEdit txtIdCliente;
        private DevExpress.XtraEditors.TextEdit lblCliente;
        private DevExpress.XtraEditors.TextEdit lblGarcom;
        private DevExpress.XtraEditors.ButtonEdit txtIdGarcon;
    }
}
