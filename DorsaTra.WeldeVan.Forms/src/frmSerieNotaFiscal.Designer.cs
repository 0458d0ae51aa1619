using DevExpress.XtraEditors;

namespace DorsaTra.WeldeVan.Forms
{
    public partial class frmSerieNotaFiscal : frmBase
    {
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtId;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        public DevExpress.XtraEditors.PanelControl grpToolbar;
        public SimpleButton btnSair;
        public SimpleButton btnGravar;
        public SimpleButton btnExcluir;
        public SimpleButton btnNovo;
        private LabelControl labelControl1;
        private TextEdit txtNome;
        private LabelControl labelControl3;
        private TextEdit txtTipo;
        public SimpleButton btnLocalizar;
        private LabelControl labelControl5;
        private LabelControl labelControl4;
        private TextEdit txtUltimaNotaFiscal;
        private TextEdit txtSerie;
        private LabelControl labelControl6;
        private TextEdit txtModelo;
        private LabelControl labelControl7;
        private TextEdit txtFormatoUnidanfe;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtId = new DevExpress.XtraEditors.TextEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtUltimaNotaFiscal = new DevExpress.XtraEditors.TextEdit();
            this.txtModelo = new DevExpress.XtraEditors.TextEdit();
            this.txtSerie = new DevExpress.XtraEditors.TextEdit();
            this.txtTipo = new DevExpress.XtraEditors.TextEdit();
            this.txtNome = new DevExpress.XtraEditors.TextEdit();
            this.grpToolbar = new DevExpress.XtraEditors.PanelControl();
            this.btnLocalizar = new DevExpress.XtraEditors.SimpleButton();
            this.btnExcluir = new DevExpress.XtraEditors.SimpleButton();
            this.btnNovo = new DevExpress.XtraEditors.SimpleButton();
            this.btnSair = new DevExpress.XtraEditors.SimpleButton();
            this.btnGravar = new DevExpress.XtraEditors.SimpleButton();
            this.txtFormatoUnidanfe = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUltimaNotaFiscal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtModelo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSerie.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTipo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNome.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpToolbar)).BeginInit();
            this.grpToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFormatoUnidanfe.Properties)).BeginInit();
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
            this.txtId.Size = new System.Drawing.Size(77, 20);
            this.txtId.TabIndex = 0;
            this.txtId.Validated += new System.EventHandler(this.txtCodigo_Validated);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl7);
            this.panelControl1.Controls.Add(this.labelControl5);
            this.panelControl1.Controls.Add(this.labelControl6);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.txtFormatoUnidanfe);
            this.panelControl1.Controls.Add(this.txtUltimaNotaFiscal);
            this.panelControl1.Controls.Add(this.txtModelo);
            this.panelControl1.Controls.Add(this.txtSerie);
            this.panelControl1.Controls.Add(this.txtTipo);
            this.panelControl1.Controls.Add(this.txtNome);
            this.panelControl1.Controls.Add(this.txtId);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Location = new System.Drawing.Point(6, 45);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(663, 191);
            this.panelControl1.TabIndex = 1;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(9, 143);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(84, 13);
            this.labelControl5.TabIndex = 18;
            this.labelControl5.Text = "Ultima Nota Fiscal";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(9, 117);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(34, 13);
            this.labelControl6.TabIndex = 18;
            this.labelControl6.Text = "Modelo";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(9, 91);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(24, 13);
            this.labelControl4.TabIndex = 18;
            this.labelControl4.Text = "Serie";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(9, 65);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(20, 13);
            this.labelControl3.TabIndex = 18;
            this.labelControl3.Text = "Tipo";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(9, 39);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(27, 13);
            this.labelControl1.TabIndex = 18;
            this.labelControl1.Text = "Nome";
            // 
            // txtUltimaNotaFiscal
            // 
            this.txtUltimaNotaFiscal.EnterMoveNextControl = true;
            this.txtUltimaNotaFiscal.Location = new System.Drawing.Point(111, 138);
            this.txtUltimaNotaFiscal.Name = "txtUltimaNotaFiscal";
            this.txtUltimaNotaFiscal.Properties.ValidateOnEnterKey = true;
            this.txtUltimaNotaFiscal.Size = new System.Drawing.Size(99, 20);
            this.txtUltimaNotaFiscal.TabIndex = 5;
            // 
            // txtModelo
            // 
            this.txtModelo.EnterMoveNextControl = true;
            this.txtModelo.Location = new System.Drawing.Point(111, 112);
            this.txtModelo.Name = "txtModelo";
            this.txtModelo.Properties.ValidateOnEnterKey = true;
            this.txtModelo.Size = new System.Drawing.Size(99, 20);
            this.txtModelo.TabIndex = 4;
            // 
            // txtSerie
            // 
            this.txtSerie.EnterMoveNextControl = true;
            this.txtSerie.Location = new System.Drawing.Point(111, 86);
            this.txtSerie.Name = "txtSerie";
            this.txtSerie.Properties.ValidateOnEnterKey = true;
            this.txtSerie.Size = new System.Drawing.Size(99, 20);
            this.txtSerie.TabIndex = 3;
            // 
            // txtTipo
            // 
            this.txtTipo.EnterMoveNextControl = true;
            this.txtTipo.Location = new System.Drawing.Point(111, 60);
            this.txtTipo.Name = "txtTipo";
            this.txtTipo.Properties.ValidateOnEnterKey = true;
            this.txtTipo.Size = new System.Drawing.Size(99, 20);
            this.txtTipo.TabIndex = 2;
            // 
            // txtNome
            // 
            this.txtNome.EnterMoveNextControl = true;
            this.txtNome.Location = new System.Drawing.Point(111, 34);
            this.txtNome.Name = "txtNome";
            this.txtNome.Properties.ValidateOnEnterKey = true;
            this.txtNome.Size = new System.Drawing.Size(540, 20);
            this.txtNome.TabIndex = 1;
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
            // txtFormatoUnidanfe
            // 
            this.txtFormatoUnidanfe.EnterMoveNextControl = true;
            this.txtFormatoUnidanfe.Location = new System.Drawing.Point(111, 163);
            this.txtFormatoUnidanfe.Name = "txtFormatoUnidanfe";
            this.txtFormatoUnidanfe.Properties.ValidateOnEnterKey = true;
            this.txtFormatoUnidanfe.Size = new System.Drawing.Size(273, 20);
            this.txtFormatoUnidanfe.TabIndex = 5;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(9, 168);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(93, 13);
            this.labelControl7.TabIndex = 18;
            this.labelControl7.Text = "Formato Impressao";
            // 
            // frmSerieNotaFiscal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(678, 248);
            this.Controls.Add(this.grpToolbar);
            this.Controls.Add(this.panelControl1);
            this.LookAndFeel.SkinName = "DevExpress Style";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "frmSerieNotaFiscal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Serie Nota Fiscal";
            ((System.ComponentModel.ISupportInitialize)(this.txtId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUltimaNotaFiscal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtModelo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSerie.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTipo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNome.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpToolbar)).EndInit();
            this.grpToolbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFormatoUnidanfe.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
