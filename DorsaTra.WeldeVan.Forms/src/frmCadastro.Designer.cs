namespace DorsaTra.WeldeVan.Forms {
    partial class frmCadastro {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            this.grpToolbar = new DevExpress.XtraEditors.PanelControl();
            this.btnOutros = new DevExpress.XtraEditors.SimpleButton();
            this.btnImprimir = new DevExpress.XtraEditors.SimpleButton();
            this.btnFuncoes = new DevExpress.XtraEditors.SimpleButton();
            this.btnLocalizar = new DevExpress.XtraEditors.SimpleButton();
            this.btnUltimo = new DevExpress.XtraEditors.SimpleButton();
            this.btnProximo = new DevExpress.XtraEditors.SimpleButton();
            this.btnAnterior = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrimeiro = new DevExpress.XtraEditors.SimpleButton();
            this.btnSair = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.btnExcluir = new DevExpress.XtraEditors.SimpleButton();
            this.btnAlterar = new DevExpress.XtraEditors.SimpleButton();
            this.btnGravar = new DevExpress.XtraEditors.SimpleButton();
            this.btnNovo = new DevExpress.XtraEditors.SimpleButton();
            this.grpKey = new DevExpress.XtraEditors.PanelControl();
            this.txtId = new DevExpress.XtraEditors.TextEdit();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.barMensagem = new System.Windows.Forms.ToolStripStatusLabel();
            this.barAlteracao = new System.Windows.Forms.ToolStripStatusLabel();
            this.barInclusao = new System.Windows.Forms.ToolStripStatusLabel();
            ( (System.ComponentModel.ISupportInitialize)( this.grpToolbar ) ).BeginInit();
            this.grpToolbar.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.grpKey ) ).BeginInit();
            this.grpKey.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.txtId.Properties ) ).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpToolbar
            // 
            this.grpToolbar.Controls.Add( this.btnOutros );
            this.grpToolbar.Controls.Add( this.btnImprimir );
            this.grpToolbar.Controls.Add( this.btnFuncoes );
            this.grpToolbar.Controls.Add( this.btnLocalizar );
            this.grpToolbar.Controls.Add( this.btnUltimo );
            this.grpToolbar.Controls.Add( this.btnProximo );
            this.grpToolbar.Controls.Add( this.btnAnterior );
            this.grpToolbar.Controls.Add( this.btnPrimeiro );
            this.grpToolbar.Controls.Add( this.btnSair );
            this.grpToolbar.Controls.Add( this.btnCancelar );
            this.grpToolbar.Controls.Add( this.btnExcluir );
            this.grpToolbar.Controls.Add( this.btnAlterar );
            this.grpToolbar.Controls.Add( this.btnGravar );
            this.grpToolbar.Controls.Add( this.btnNovo );
            this.grpToolbar.Location = new System.Drawing.Point( 5, 6 );
            this.grpToolbar.Margin = new System.Windows.Forms.Padding( 3, 4, 3, 4 );
            this.grpToolbar.Name = "grpToolbar";
            this.grpToolbar.Size = new System.Drawing.Size( 927, 42 );
            this.grpToolbar.TabIndex = 0;
            // 
            // btnOutros
            // 
            this.btnOutros.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.operatingsyste_16x16;
            this.btnOutros.Location = new System.Drawing.Point( 819, 6 );
            this.btnOutros.Margin = new System.Windows.Forms.Padding( 3, 4, 3, 4 );
            this.btnOutros.Name = "btnOutros";
            this.btnOutros.Size = new System.Drawing.Size( 27, 27 );
            this.btnOutros.TabIndex = 7;
            this.btnOutros.ToolTip = "Outras funções para o registro atual";
            this.btnOutros.Visible = false;
            // 
            // btnImprimir
            // 
            this.btnImprimir.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.print_16x16;
            this.btnImprimir.Location = new System.Drawing.Point( 721, 6 );
            this.btnImprimir.Margin = new System.Windows.Forms.Padding( 3, 4, 3, 4 );
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size( 91, 27 );
            this.btnImprimir.TabIndex = 6;
            this.btnImprimir.Text = "&Imprimir";
            this.btnImprimir.ToolTip = "Abre as funções de impressao do registro atual";
            this.btnImprimir.Visible = false;
            this.btnImprimir.Click += new System.EventHandler( this.btnImprimir_Click );
            // 
            // btnFuncoes
            // 
            this.btnFuncoes.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.ide_16x16;
            this.btnFuncoes.Location = new System.Drawing.Point( 624, 6 );
            this.btnFuncoes.Margin = new System.Windows.Forms.Padding( 3, 4, 3, 4 );
            this.btnFuncoes.Name = "btnFuncoes";
            this.btnFuncoes.Size = new System.Drawing.Size( 90, 27 );
            this.btnFuncoes.TabIndex = 6;
            this.btnFuncoes.Text = "Funções";
            this.btnFuncoes.ToolTip = "Abre as funções para o registro atual";
            this.btnFuncoes.Visible = false;
            this.btnFuncoes.Click += new System.EventHandler( this.btnFuncoes_Click );
            // 
            // btnLocalizar
            // 
            this.btnLocalizar.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.find_16x16;
            this.btnLocalizar.Location = new System.Drawing.Point( 590, 6 );
            this.btnLocalizar.Margin = new System.Windows.Forms.Padding( 3, 4, 3, 4 );
            this.btnLocalizar.Name = "btnLocalizar";
            this.btnLocalizar.Size = new System.Drawing.Size( 27, 27 );
            this.btnLocalizar.TabIndex = 5;
            this.btnLocalizar.ToolTip = "Pesquisa registros";
            this.btnLocalizar.Click += new System.EventHandler( this.btnLocalizar_Click );
            // 
            // btnUltimo
            // 
            this.btnUltimo.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.last_16x16;
            this.btnUltimo.Location = new System.Drawing.Point( 556, 6 );
            this.btnUltimo.Margin = new System.Windows.Forms.Padding( 3, 4, 3, 4 );
            this.btnUltimo.Name = "btnUltimo";
            this.btnUltimo.Size = new System.Drawing.Size( 27, 27 );
            this.btnUltimo.TabIndex = 4;
            this.btnUltimo.ToolTip = "Seleciona o último registro";
            this.btnUltimo.Click += new System.EventHandler( this.btnUltimo_Click );
            // 
            // btnProximo
            // 
            this.btnProximo.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.next_16x16;
            this.btnProximo.Location = new System.Drawing.Point( 523, 6 );
            this.btnProximo.Margin = new System.Windows.Forms.Padding( 3, 4, 3, 4 );
            this.btnProximo.Name = "btnProximo";
            this.btnProximo.Size = new System.Drawing.Size( 27, 27 );
            this.btnProximo.TabIndex = 4;
            this.btnProximo.ToolTip = "Selecione o próximo registro";
            this.btnProximo.Click += new System.EventHandler( this.btnProximo_Click );
            // 
            // btnAnterior
            // 
            this.btnAnterior.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.prev_16x16;
            this.btnAnterior.Location = new System.Drawing.Point( 489, 6 );
            this.btnAnterior.Margin = new System.Windows.Forms.Padding( 3, 4, 3, 4 );
            this.btnAnterior.Name = "btnAnterior";
            this.btnAnterior.Size = new System.Drawing.Size( 27, 27 );
            this.btnAnterior.TabIndex = 4;
            this.btnAnterior.ToolTip = "Seleciona o registro anterior";
            this.btnAnterior.Click += new System.EventHandler( this.btnAnterior_Click );
            // 
            // btnPrimeiro
            // 
            this.btnPrimeiro.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.first_16x16;
            this.btnPrimeiro.Location = new System.Drawing.Point( 455, 6 );
            this.btnPrimeiro.Margin = new System.Windows.Forms.Padding( 3, 4, 3, 4 );
            this.btnPrimeiro.Name = "btnPrimeiro";
            this.btnPrimeiro.Size = new System.Drawing.Size( 27, 27 );
            this.btnPrimeiro.TabIndex = 4;
            this.btnPrimeiro.ToolTip = "Seleciona o primeiro registro";
            this.btnPrimeiro.Click += new System.EventHandler( this.btnPrimeiro_Click );
            // 
            // btnSair
            // 
            this.btnSair.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.door_in_icon_16x16;
            this.btnSair.Location = new System.Drawing.Point( 853, 6 );
            this.btnSair.Margin = new System.Windows.Forms.Padding( 3, 4, 3, 4 );
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size( 64, 27 );
            this.btnSair.TabIndex = 3;
            this.btnSair.Text = "Sai&r";
            this.btnSair.ToolTip = "Encerra a função atual e fecha";
            this.btnSair.Click += new System.EventHandler( this.btnSair_Click );
            // 
            // btnCancelar
            // 
            this.btnCancelar.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.convert_16x16;
            this.btnCancelar.Location = new System.Drawing.Point( 365, 6 );
            this.btnCancelar.Margin = new System.Windows.Forms.Padding( 3, 4, 3, 4 );
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size( 83, 27 );
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.ToolTip = "Cancela as alterações do registro atual";
            this.btnCancelar.Click += new System.EventHandler( this.btnCancelar_Click );
            // 
            // btnExcluir
            // 
            this.btnExcluir.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.cancel_16x16;
            this.btnExcluir.Location = new System.Drawing.Point( 275, 6 );
            this.btnExcluir.Margin = new System.Windows.Forms.Padding( 3, 4, 3, 4 );
            this.btnExcluir.Name = "btnExcluir";
            this.btnExcluir.Size = new System.Drawing.Size( 83, 27 );
            this.btnExcluir.TabIndex = 1;
            this.btnExcluir.Text = "&Excluir";
            this.btnExcluir.ToolTip = "Exclui o registro selecionado";
            this.btnExcluir.Click += new System.EventHandler( this.btnExcluir_Click );
            // 
            // btnAlterar
            // 
            this.btnAlterar.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.edit_16x16;
            this.btnAlterar.Location = new System.Drawing.Point( 185, 6 );
            this.btnAlterar.Margin = new System.Windows.Forms.Padding( 3, 4, 3, 4 );
            this.btnAlterar.Name = "btnAlterar";
            this.btnAlterar.Size = new System.Drawing.Size( 83, 27 );
            this.btnAlterar.TabIndex = 1;
            this.btnAlterar.Text = "&Editar";
            this.btnAlterar.ToolTip = "Edita o registro selecionado";
            this.btnAlterar.Click += new System.EventHandler( this.btnAlterar_Click );
            // 
            // btnGravar
            // 
            this.btnGravar.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.save_16x16;
            this.btnGravar.Location = new System.Drawing.Point( 96, 6 );
            this.btnGravar.Margin = new System.Windows.Forms.Padding( 3, 4, 3, 4 );
            this.btnGravar.Name = "btnGravar";
            this.btnGravar.Size = new System.Drawing.Size( 83, 27 );
            this.btnGravar.TabIndex = 1;
            this.btnGravar.Text = "&Gravar";
            this.btnGravar.ToolTip = "Atualiza o registro em edição";
            this.btnGravar.Click += new System.EventHandler( this.btnGravar_Click );
            // 
            // btnNovo
            // 
            this.btnNovo.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.new_16x16;
            this.btnNovo.Location = new System.Drawing.Point( 6, 6 );
            this.btnNovo.Margin = new System.Windows.Forms.Padding( 3, 4, 3, 4 );
            this.btnNovo.Name = "btnNovo";
            this.btnNovo.Size = new System.Drawing.Size( 83, 27 );
            this.btnNovo.TabIndex = 1;
            this.btnNovo.Text = "&Novo";
            this.btnNovo.ToolTip = "Inseri um registro novo";
            this.btnNovo.Click += new System.EventHandler( this.btnNovo_Click );
            // 
            // grpKey
            // 
            this.grpKey.Controls.Add( this.txtId );
            this.grpKey.Location = new System.Drawing.Point( 5, 55 );
            this.grpKey.Margin = new System.Windows.Forms.Padding( 3, 4, 3, 4 );
            this.grpKey.Name = "grpKey";
            this.grpKey.Size = new System.Drawing.Size( 129, 38 );
            this.grpKey.TabIndex = 1;
            // 
            // txtId
            // 
            this.txtId.Location = new System.Drawing.Point( 6, 6 );
            this.txtId.Margin = new System.Windows.Forms.Padding( 3, 4, 3, 4 );
            this.txtId.Name = "txtId";
            this.txtId.Properties.ValidateOnEnterKey = true;
            this.txtId.Size = new System.Drawing.Size( 117, 22 );
            this.txtId.TabIndex = 0;
            this.txtId.Validated += new System.EventHandler( this.txtId_Validated );
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size( 20, 20 );
            this.statusStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.barMensagem,
            this.barAlteracao,
            this.barInclusao} );
            this.statusStrip1.Location = new System.Drawing.Point( 0, 497 );
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding( 1, 0, 16, 0 );
            this.statusStrip1.Size = new System.Drawing.Size( 928, 22 );
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // barMensagem
            // 
            this.barMensagem.BorderSides = ( (System.Windows.Forms.ToolStripStatusLabelBorderSides)( ( ( (System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom ) ) );
            this.barMensagem.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.barMensagem.Name = "barMensagem";
            this.barMensagem.Size = new System.Drawing.Size( 511, 16 );
            this.barMensagem.Spring = true;
            // 
            // barAlteracao
            // 
            this.barAlteracao.AutoSize = false;
            this.barAlteracao.BorderSides = ( (System.Windows.Forms.ToolStripStatusLabelBorderSides)( ( ( (System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom ) ) );
            this.barAlteracao.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.barAlteracao.Name = "barAlteracao";
            this.barAlteracao.Size = new System.Drawing.Size( 200, 16 );
            // 
            // barInclusao
            // 
            this.barInclusao.AutoSize = false;
            this.barInclusao.BorderSides = ( (System.Windows.Forms.ToolStripStatusLabelBorderSides)( ( ( (System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom ) ) );
            this.barInclusao.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.barInclusao.Name = "barInclusao";
            this.barInclusao.Size = new System.Drawing.Size( 200, 16 );
            // 
            // frmCadastro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 16F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 928, 519 );
            this.Controls.Add( this.statusStrip1 );
            this.Controls.Add( this.grpKey );
            this.Controls.Add( this.grpToolbar );
            this.LookAndFeel.SkinName = "DevExpress Style";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Margin = new System.Windows.Forms.Padding( 3, 5, 3, 5 );
            this.Name = "frmCadastro";
            this.Text = "frmCadastro";
            this.Load += new System.EventHandler( this.frmCadastro_Load );
            ( (System.ComponentModel.ISupportInitialize)( this.grpToolbar ) ).EndInit();
            this.grpToolbar.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.grpKey ) ).EndInit();
            this.grpKey.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.txtId.Properties ) ).EndInit();
            this.statusStrip1.ResumeLayout( false );
            this.statusStrip1.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        public DevExpress.XtraEditors.PanelControl grpToolbar;
        public DevExpress.XtraEditors.SimpleButton btnNovo;
        public DevExpress.XtraEditors.SimpleButton btnExcluir;
        public DevExpress.XtraEditors.SimpleButton btnGravar;
        public DevExpress.XtraEditors.SimpleButton btnCancelar;
        public DevExpress.XtraEditors.SimpleButton btnSair;
        public DevExpress.XtraEditors.SimpleButton btnPrimeiro;
        public DevExpress.XtraEditors.SimpleButton btnUltimo;
        public DevExpress.XtraEditors.SimpleButton btnProximo;
        public DevExpress.XtraEditors.SimpleButton btnAnterior;
        public DevExpress.XtraEditors.SimpleButton btnLocalizar;
        public DevExpress.XtraEditors.SimpleButton btnImprimir;
        public DevExpress.XtraEditors.SimpleButton btnFuncoes;
        public DevExpress.XtraEditors.PanelControl grpKey;
        public DevExpress.XtraEditors.TextEdit txtId;
        public DevExpress.XtraEditors.SimpleButton btnOutros;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel barMensagem;
        private System.Windows.Forms.ToolStripStatusLabel barAlteracao;
        private System.Windows.Forms.ToolStripStatusLabel barInclusao;
        public DevExpress.XtraEditors.SimpleButton btnAlterar;
    }
}
