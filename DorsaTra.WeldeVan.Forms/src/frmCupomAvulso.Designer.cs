namespace DorsaTra.WeldeVan.Forms
{
    partial class frmCupomAvulso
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
            this.grpDestinatario = new DevExpress.XtraEditors.GroupControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cmbTipoDocumento = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.txtDocumento = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtNome = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtDescricaoItem = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtValorTotal = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.cmbFormaPagamento = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.btnEmitir = new DevExpress.XtraEditors.SimpleButton();
            this.btnSair = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grpDestinatario)).BeginInit();
            this.grpDestinatario.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoDocumento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocumento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNome.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescricaoItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValorTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFormaPagamento.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grpDestinatario
            // 
            this.grpDestinatario.Text = "DESTINATÁRIO";
            this.grpDestinatario.Controls.Add(this.labelControl1);
            this.grpDestinatario.Controls.Add(this.cmbTipoDocumento);
            this.grpDestinatario.Controls.Add(this.txtDocumento);
            this.grpDestinatario.Controls.Add(this.labelControl2);
            this.grpDestinatario.Controls.Add(this.txtNome);
            this.grpDestinatario.Location = new System.Drawing.Point(6, 6);
            this.grpDestinatario.Name = "grpDestinatario";
            this.grpDestinatario.Size = new System.Drawing.Size(420, 100);
            this.grpDestinatario.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Text = "Documento";
            this.labelControl1.Location = new System.Drawing.Point(8, 28);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 13);
            // 
            // cmbTipoDocumento
            // 
            this.cmbTipoDocumento.Location = new System.Drawing.Point(80, 25);
            this.cmbTipoDocumento.Name = "cmbTipoDocumento";
            this.cmbTipoDocumento.Size = new System.Drawing.Size(70, 20);
            this.cmbTipoDocumento.TabIndex = 0;
            // 
            // txtDocumento
            // 
            this.txtDocumento.EnterMoveNextControl = true;
            this.txtDocumento.Location = new System.Drawing.Point(156, 25);
            this.txtDocumento.Name = "txtDocumento";
            this.txtDocumento.Size = new System.Drawing.Size(256, 20);
            this.txtDocumento.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Text = "Nome";
            this.labelControl2.Location = new System.Drawing.Point(8, 54);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(60, 13);
            // 
            // txtNome
            // 
            this.txtNome.EnterMoveNextControl = true;
            this.txtNome.Location = new System.Drawing.Point(80, 51);
            this.txtNome.Name = "txtNome";
            this.txtNome.Size = new System.Drawing.Size(332, 20);
            this.txtNome.TabIndex = 2;
            // 
            // labelControl3
            // 
            this.labelControl3.Text = "Descrição";
            this.labelControl3.Location = new System.Drawing.Point(14, 118);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 13);
            // 
            // txtDescricaoItem
            // 
            this.txtDescricaoItem.EnterMoveNextControl = true;
            this.txtDescricaoItem.Location = new System.Drawing.Point(86, 115);
            this.txtDescricaoItem.Name = "txtDescricaoItem";
            this.txtDescricaoItem.Size = new System.Drawing.Size(340, 20);
            this.txtDescricaoItem.TabIndex = 1;
            // 
            // labelControl4
            // 
            this.labelControl4.Text = "Valor";
            this.labelControl4.Location = new System.Drawing.Point(14, 144);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 13);
            // 
            // txtValorTotal
            // 
            this.txtValorTotal.EnterMoveNextControl = true;
            this.txtValorTotal.Location = new System.Drawing.Point(86, 141);
            this.txtValorTotal.Name = "txtValorTotal";
            this.txtValorTotal.Size = new System.Drawing.Size(120, 20);
            this.txtValorTotal.TabIndex = 2;
            // 
            // labelControl5
            // 
            this.labelControl5.Text = "Pagamento";
            this.labelControl5.Location = new System.Drawing.Point(14, 170);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(60, 13);
            // 
            // cmbFormaPagamento
            // 
            this.cmbFormaPagamento.Location = new System.Drawing.Point(86, 167);
            this.cmbFormaPagamento.Name = "cmbFormaPagamento";
            this.cmbFormaPagamento.Size = new System.Drawing.Size(200, 20);
            this.cmbFormaPagamento.TabIndex = 3;
            // 
            // btnEmitir
            // 
            this.btnEmitir.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.print_16x16;
            this.btnEmitir.Text = "&Emitir";
            this.btnEmitir.Location = new System.Drawing.Point(264, 200);
            this.btnEmitir.Name = "btnEmitir";
            this.btnEmitir.Size = new System.Drawing.Size(78, 23);
            this.btnEmitir.TabIndex = 4;
            this.btnEmitir.Click += new System.EventHandler(this.btnEmitir_Click);
            // 
            // btnSair
            // 
            this.btnSair.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.door_in_icon_16x16;
            this.btnSair.Text = "Sai&r";
            this.btnSair.Location = new System.Drawing.Point(348, 200);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(78, 23);
            this.btnSair.TabIndex = 5;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // frmCupomAvulso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnSair;
            this.ClientSize = new System.Drawing.Size(432, 232);
            this.Controls.Add(this.grpDestinatario);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.txtDescricaoItem);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.txtValorTotal);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.cmbFormaPagamento);
            this.Controls.Add(this.btnEmitir);
            this.Controls.Add(this.btnSair);
            this.Name = "frmCupomAvulso";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cupom Avulso";
            ((System.ComponentModel.ISupportInitialize)(this.grpDestinatario)).EndInit();
            this.grpDestinatario.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoDocumento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocumento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNome.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescricaoItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValorTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFormaPagamento.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl grpDestinatario;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbTipoDocumento;
        private DevExpress.XtraEditors.TextEdit txtDocumento;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtNome;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtDescricaoItem;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtValorTotal;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbFormaPagamento;
        private DevExpress.XtraEditors.SimpleButton btnEmitir;
        private DevExpress.XtraEditors.SimpleButton btnSair;
    }
}
