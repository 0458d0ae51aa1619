namespace DorsaTra.WeldeVan.Forms
{
    partial class frmGrupoImpressao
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
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtId = new DevExpress.XtraEditors.TextEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtNome = new DevExpress.XtraEditors.TextEdit();
            this.txtImpressora = new DevExpress.XtraEditors.TextEdit();
            this.chkAgruparImpressao = new DevExpress.XtraEditors.CheckEdit();
            this.grpToolbar = new DevExpress.XtraEditors.PanelControl();
            this.btnLocalizar = new DevExpress.XtraEditors.SimpleButton();
            this.btnExcluir = new DevExpress.XtraEditors.SimpleButton();
            this.btnNovo = new DevExpress.XtraEditors.SimpleButton();
            this.btnSair = new DevExpress.XtraEditors.SimpleButton();
            this.btnGravar = new DevExpress.XtraEditors.SimpleButton();
            this.chkImpressoraGrafica = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNome.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpressora.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAgruparImpressao.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpToolbar)).BeginInit();
            this.grpToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkImpressoraGrafica.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(9, 13);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(33, 13);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "Codigo";
            // 
            // txtId
            // 
            this.txtId.EnterMoveNextControl = true;
            this.txtId.Location = new System.Drawing.Point(111, 8);
            this.txtId.Name = "txtId";
            this.txtId.Properties.ValidateOnEnterKey = true;
            this.txtId.Size = new System.Drawing.Size(156, 20);
            this.txtId.TabIndex = 0;
            this.txtId.Validated += new System.EventHandler(this.txtCodigo_Validated);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.chkImpressoraGrafica);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.txtNome);
            this.panelControl1.Controls.Add(this.txtId);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.txtImpressora);
            this.panelControl1.Controls.Add(this.chkAgruparImpressao);
            this.panelControl1.Location = new System.Drawing.Point(6, 45);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(663, 126);
            this.panelControl1.TabIndex = 1;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(9, 58);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(54, 13);
            this.labelControl3.TabIndex = 20;
            this.labelControl3.Text = "Impressora";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(9, 36);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(27, 13);
            this.labelControl1.TabIndex = 18;
            this.labelControl1.Text = "Nome";
            // 
            // txtNome
            // 
            this.txtNome.EnterMoveNextControl = true;
            this.txtNome.Location = new System.Drawing.Point(111, 31);
            this.txtNome.Name = "txtNome";
            this.txtNome.Properties.ValidateOnEnterKey = true;
            this.txtNome.Size = new System.Drawing.Size(540, 20);
            this.txtNome.TabIndex = 2;
            // 
            // txtImpressora
            // 
            this.txtImpressora.Location = new System.Drawing.Point(111, 54);
            this.txtImpressora.Name = "txtImpressora";
            this.txtImpressora.Properties.ValidateOnEnterKey = true;
            this.txtImpressora.Size = new System.Drawing.Size(360, 20);
            this.txtImpressora.TabIndex = 19;
            // 
            // chkAgruparImpressao
            // 
            this.chkAgruparImpressao.EditValue = null;
            this.chkAgruparImpressao.Location = new System.Drawing.Point(111, 80);
            this.chkAgruparImpressao.Name = "chkAgruparImpressao";
            this.chkAgruparImpressao.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.chkAgruparImpressao.Properties.Caption = "Agrupar Impressão";
            this.chkAgruparImpressao.Size = new System.Drawing.Size(360, 19);
            this.chkAgruparImpressao.TabIndex = 19;
            // 
            // grpToolbar
            // 
            this.grpToolbar.Controls.Add(this.btnLocalizar);
            this.grpToolbar.Controls.Add(this.btnExcluir);
            this.grpToolbar.Controls.Add(this.btnNovo);
            this.grpToolbar.Controls.Add(this.btnSair);
            this.grpToolbar.Controls.Add(this.btnGravar);
            this.grpToolbar.Location = new System.Drawing.Point(6, 6);
            this.grpToolbar.Name = "grpToolbar";
            this.grpToolbar.Size = new System.Drawing.Size(576, 34);
            this.grpToolbar.TabIndex = 0;
            // 
            // btnLocalizar
            // 
            this.btnLocalizar.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.find_16x16;
            this.btnLocalizar.Location = new System.Drawing.Point(236, 6);
            this.btnLocalizar.Name = "btnLocalizar";
            this.btnLocalizar.Size = new System.Drawing.Size(78, 22);
            this.btnLocalizar.TabIndex = 4;
            this.btnLocalizar.Text = "&Pesquisa";
            this.btnLocalizar.ToolTip = "Pesquisa registros";
            this.btnLocalizar.Click += new System.EventHandler(this.btnLocalizar_Click);
            // 
            // btnExcluir
            // 
            this.btnExcluir.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.cancel_16x16;
            this.btnExcluir.Location = new System.Drawing.Point(159, 6);
            this.btnExcluir.Name = "btnExcluir";
            this.btnExcluir.Size = new System.Drawing.Size(71, 22);
            this.btnExcluir.TabIndex = 2;
            this.btnExcluir.Text = "&Excluir";
            this.btnExcluir.ToolTip = "Exclui o registro selecionado";
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // btnNovo
            // 
            this.btnNovo.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.new_16x16;
            this.btnNovo.Location = new System.Drawing.Point(8, 6);
            this.btnNovo.Name = "btnNovo";
            this.btnNovo.Size = new System.Drawing.Size(71, 22);
            this.btnNovo.TabIndex = 0;
            this.btnNovo.Text = "&Novo";
            this.btnNovo.ToolTip = "Inseri um registro novo";
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSair
            // 
            this.btnSair.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.door_in_icon_16x16;
            this.btnSair.Location = new System.Drawing.Point(513, 6);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(55, 22);
            this.btnSair.TabIndex = 3;
            this.btnSair.Text = "Sai&r";
            this.btnSair.ToolTip = "Encerra a função atual e fecha";
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnGravar
            // 
            this.btnGravar.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.save_16x16;
            this.btnGravar.Location = new System.Drawing.Point(84, 6);
            this.btnGravar.Name = "btnGravar";
            this.btnGravar.Size = new System.Drawing.Size(71, 22);
            this.btnGravar.TabIndex = 1;
            this.btnGravar.Text = "&Gravar";
            this.btnGravar.ToolTip = "Atualiza o registro em edição";
            this.btnGravar.Click += new System.EventHandler(this.btnGravar_Click);
            // 
            // chkImpressoraGrafica
            // 
            this.chkImpressoraGrafica.EditValue = null;
            this.chkImpressoraGrafica.Location = new System.Drawing.Point(111, 102);
            this.chkImpressoraGrafica.Name = "chkImpressoraGrafica";
            this.chkImpressoraGrafica.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.chkImpressoraGrafica.Properties.Caption = "Impressora Grafica";
            this.chkImpressoraGrafica.Size = new System.Drawing.Size(360, 19);
            this.chkImpressoraGrafica.TabIndex = 21;
            // 
            // frmGrupoImpressao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(678, 179);
            this.Controls.Add(this.grpToolbar);
            this.Controls.Add(this.panelControl1);
            this.Name = "frmGrupoImpressao";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Grupo Impressao";
            ((System.ComponentModel.ISupportInitialize)(this.txtId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNome.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpressora.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAgruparImpressao.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpToolbar)).EndInit();
            this.grpToolbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkImpressoraGrafica.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtId;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        public DevExpress.XtraEditors.PanelControl grpToolbar;
        public DevExpress.XtraEditors.SimpleButton btnSair;
        public DevExpress.XtraEditors.SimpleButton btnGravar;
        public DevExpress.XtraEditors.SimpleButton btnExcluir;
        public DevExpress.XtraEditors.SimpleButton btnNovo;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtNome;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        public DevExpress.XtraEditors.SimpleButton btnLocalizar;
        private DevExpress.XtraEditors.TextEdit txtImpressora;
        private DevExpress.XtraEditors.CheckEdit chkAgruparImpressao;
        private DevExpress.XtraEditors.CheckEdit chkImpressoraGrafica;
    }
}
