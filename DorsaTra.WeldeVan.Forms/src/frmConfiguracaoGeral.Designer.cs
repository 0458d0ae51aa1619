namespace DorsaTra.WeldeVan.Forms
{
    partial class frmConfiguracaoGeral
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.lblItemFrete = new DevExpress.XtraEditors.TextEdit();
            this.lblSerieNotaFiscal = new DevExpress.XtraEditors.TextEdit();
            this.lblItemServico = new DevExpress.XtraEditors.TextEdit();
            this.lblClientePdv = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtItemFrete = new DevExpress.XtraEditors.ButtonEdit();
            this.txtItemServico = new DevExpress.XtraEditors.ButtonEdit();
            this.txtIdSerieNotaFiscal = new DevExpress.XtraEditors.ButtonEdit();
            this.txtIdClientePdv = new DevExpress.XtraEditors.ButtonEdit();
            this.txtIdTipoContaPadrao = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtPercentualMeiaPorcao = new DevExpress.XtraEditors.TextEdit();
            this.txtCodigoMeiaPorcao = new DevExpress.XtraEditors.TextEdit();
            this.lblVersao = new DevExpress.XtraEditors.LabelControl();
            this.cmbTipoImpressoraBebidas = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cmbTipoImpressoraAlimentos = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.cmbTipoImpressoraCaixa = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.chkAtivoReformaTributaria = new DevExpress.XtraEditors.CheckEdit();
            this.chkMovimentoEstoqueNoEncerramentoTurno = new DevExpress.XtraEditors.CheckEdit();
            this.chkUtilizarApi = new DevExpress.XtraEditors.CheckEdit();
            this.chkPermiteTransferirComMesaAberta = new DevExpress.XtraEditors.CheckEdit();
            this.chkInformarGarcom = new DevExpress.XtraEditors.CheckEdit();
            this.chkImprimirEmUmaLinha = new DevExpress.XtraEditors.CheckEdit();
            this.chkImprimirEncerramento = new DevExpress.XtraEditors.CheckEdit();
            this.chkImprimirCancelamentoItem = new DevExpress.XtraEditors.CheckEdit();
            this.chkImprimirCancelamentoConta = new DevExpress.XtraEditors.CheckEdit();
            this.chkImprimirItemUnitario = new DevExpress.XtraEditors.CheckEdit();
            this.chkAgrupaItemImpressao = new DevExpress.XtraEditors.CheckEdit();
            this.chkAgrupaFormaPagamento = new DevExpress.XtraEditors.CheckEdit();
            this.txtImpressoraCaixa = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtImpressoraAlimentos = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtImpressoraBebidas = new DevExpress.XtraEditors.ButtonEdit();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtPastaArmazenamento = new DevExpress.XtraEditors.ButtonEdit();
            this.txtEndPoint = new DevExpress.XtraEditors.TextEdit();
            this.grpToolbar = new DevExpress.XtraEditors.PanelControl();
            this.btnSair = new DevExpress.XtraEditors.SimpleButton();
            this.btnGravar = new DevExpress.XtraEditors.SimpleButton();
            this.chkEnviarDadosReforma = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblItemFrete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSerieNotaFiscal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblItemServico.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblClientePdv.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemFrete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemServico.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdSerieNotaFiscal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdClientePdv.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdTipoContaPadrao.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPercentualMeiaPorcao.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoMeiaPorcao.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoImpressoraBebidas.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoImpressoraAlimentos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoImpressoraCaixa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAtivoReformaTributaria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMovimentoEstoqueNoEncerramentoTurno.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUtilizarApi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPermiteTransferirComMesaAberta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInformarGarcom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkImprimirEmUmaLinha.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkImprimirEncerramento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkImprimirCancelamentoItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkImprimirCancelamentoConta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkImprimirItemUnitario.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAgrupaItemImpressao.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAgrupaFormaPagamento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpressoraCaixa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpressoraAlimentos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpressoraBebidas.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPastaArmazenamento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpToolbar)).BeginInit();
            this.grpToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnviarDadosReforma.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(29, 13);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(84, 13);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "Impressora Caixa";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.xtraTabControl1);
            this.panelControl1.Location = new System.Drawing.Point(6, 45);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(609, 464);
            this.panelControl1.TabIndex = 1;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(2, 2);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(605, 460);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.lblItemFrete);
            this.xtraTabPage1.Controls.Add(this.lblSerieNotaFiscal);
            this.xtraTabPage1.Controls.Add(this.lblItemServico);
            this.xtraTabPage1.Controls.Add(this.lblClientePdv);
            this.xtraTabPage1.Controls.Add(this.labelControl12);
            this.xtraTabPage1.Controls.Add(this.labelControl10);
            this.xtraTabPage1.Controls.Add(this.labelControl11);
            this.xtraTabPage1.Controls.Add(this.labelControl7);
            this.xtraTabPage1.Controls.Add(this.txtItemFrete);
            this.xtraTabPage1.Controls.Add(this.txtItemServico);
            this.xtraTabPage1.Controls.Add(this.txtIdSerieNotaFiscal);
            this.xtraTabPage1.Controls.Add(this.txtIdClientePdv);
            this.xtraTabPage1.Controls.Add(this.txtIdTipoContaPadrao);
            this.xtraTabPage1.Controls.Add(this.labelControl6);
            this.xtraTabPage1.Controls.Add(this.txtPercentualMeiaPorcao);
            this.xtraTabPage1.Controls.Add(this.txtCodigoMeiaPorcao);
            this.xtraTabPage1.Controls.Add(this.lblVersao);
            this.xtraTabPage1.Controls.Add(this.cmbTipoImpressoraBebidas);
            this.xtraTabPage1.Controls.Add(this.cmbTipoImpressoraAlimentos);
            this.xtraTabPage1.Controls.Add(this.cmbTipoImpressoraCaixa);
            this.xtraTabPage1.Controls.Add(this.labelControl2);
            this.xtraTabPage1.Controls.Add(this.panelControl2);
            this.xtraTabPage1.Controls.Add(this.txtImpressoraCaixa);
            this.xtraTabPage1.Controls.Add(this.labelControl5);
            this.xtraTabPage1.Controls.Add(this.labelControl4);
            this.xtraTabPage1.Controls.Add(this.labelControl3);
            this.xtraTabPage1.Controls.Add(this.txtImpressoraAlimentos);
            this.xtraTabPage1.Controls.Add(this.labelControl1);
            this.xtraTabPage1.Controls.Add(this.txtImpressoraBebidas);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(599, 432);
            this.xtraTabPage1.Text = "Dados Gerais";
            // 
            // lblItemFrete
            // 
            this.lblItemFrete.EnterMoveNextControl = true;
            this.lblItemFrete.Location = new System.Drawing.Point(196, 197);
            this.lblItemFrete.Name = "lblItemFrete";
            this.lblItemFrete.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblItemFrete.Properties.Appearance.Options.UseBackColor = true;
            this.lblItemFrete.Properties.ValidateOnEnterKey = true;
            this.lblItemFrete.Size = new System.Drawing.Size(204, 20);
            this.lblItemFrete.TabIndex = 16;
            // 
            // lblSerieNotaFiscal
            // 
            this.lblSerieNotaFiscal.EnterMoveNextControl = true;
            this.lblSerieNotaFiscal.Location = new System.Drawing.Point(196, 142);
            this.lblSerieNotaFiscal.Name = "lblSerieNotaFiscal";
            this.lblSerieNotaFiscal.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblSerieNotaFiscal.Properties.Appearance.Options.UseBackColor = true;
            this.lblSerieNotaFiscal.Properties.ValidateOnEnterKey = true;
            this.lblSerieNotaFiscal.Size = new System.Drawing.Size(204, 20);
            this.lblSerieNotaFiscal.TabIndex = 12;
            // 
            // lblItemServico
            // 
            this.lblItemServico.EnterMoveNextControl = true;
            this.lblItemServico.Location = new System.Drawing.Point(197, 171);
            this.lblItemServico.Name = "lblItemServico";
            this.lblItemServico.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblItemServico.Properties.Appearance.Options.UseBackColor = true;
            this.lblItemServico.Properties.ValidateOnEnterKey = true;
            this.lblItemServico.Size = new System.Drawing.Size(204, 20);
            this.lblItemServico.TabIndex = 14;
            // 
            // lblClientePdv
            // 
            this.lblClientePdv.EnterMoveNextControl = true;
            this.lblClientePdv.Location = new System.Drawing.Point(197, 116);
            this.lblClientePdv.Name = "lblClientePdv";
            this.lblClientePdv.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblClientePdv.Properties.Appearance.Options.UseBackColor = true;
            this.lblClientePdv.Properties.ValidateOnEnterKey = true;
            this.lblClientePdv.Size = new System.Drawing.Size(204, 20);
            this.lblClientePdv.TabIndex = 10;
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(62, 200);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(51, 13);
            this.labelControl12.TabIndex = 24;
            this.labelControl12.Text = "Item Frete";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(60, 145);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(53, 13);
            this.labelControl10.TabIndex = 24;
            this.labelControl10.Text = "Serie NFCe";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(53, 174);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(60, 13);
            this.labelControl11.TabIndex = 24;
            this.labelControl11.Text = "Item Serviço";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(21, 119);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(92, 13);
            this.labelControl7.TabIndex = 24;
            this.labelControl7.Text = "Cliente Consumidor";
            // 
            // txtItemFrete
            // 
            this.txtItemFrete.Location = new System.Drawing.Point(119, 197);
            this.txtItemFrete.Name = "txtItemFrete";
            this.txtItemFrete.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtItemFrete.Properties.ValidateOnEnterKey = true;
            this.txtItemFrete.Size = new System.Drawing.Size(71, 20);
            this.txtItemFrete.TabIndex = 15;
            this.txtItemFrete.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.campos_ButtonClick);
            this.txtItemFrete.Validated += new System.EventHandler(this.campos_Validated);
            // 
            // txtItemServico
            // 
            this.txtItemServico.Location = new System.Drawing.Point(120, 171);
            this.txtItemServico.Name = "txtItemServico";
            this.txtItemServico.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtItemServico.Properties.ValidateOnEnterKey = true;
            this.txtItemServico.Size = new System.Drawing.Size(71, 20);
            this.txtItemServico.TabIndex = 13;
            this.txtItemServico.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.campos_ButtonClick);
            this.txtItemServico.Validated += new System.EventHandler(this.campos_Validated);
            // 
            // txtIdSerieNotaFiscal
            // 
            this.txtIdSerieNotaFiscal.Location = new System.Drawing.Point(119, 142);
            this.txtIdSerieNotaFiscal.Name = "txtIdSerieNotaFiscal";
            this.txtIdSerieNotaFiscal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtIdSerieNotaFiscal.Properties.ValidateOnEnterKey = true;
            this.txtIdSerieNotaFiscal.Size = new System.Drawing.Size(71, 20);
            this.txtIdSerieNotaFiscal.TabIndex = 11;
            this.txtIdSerieNotaFiscal.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.campos_ButtonClick);
            this.txtIdSerieNotaFiscal.Validated += new System.EventHandler(this.campos_Validated);
            // 
            // txtIdClientePdv
            // 
            this.txtIdClientePdv.Location = new System.Drawing.Point(120, 116);
            this.txtIdClientePdv.Name = "txtIdClientePdv";
            this.txtIdClientePdv.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtIdClientePdv.Properties.ValidateOnEnterKey = true;
            this.txtIdClientePdv.Size = new System.Drawing.Size(71, 20);
            this.txtIdClientePdv.TabIndex = 9;
            this.txtIdClientePdv.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.campos_ButtonClick);
            this.txtIdClientePdv.Validated += new System.EventHandler(this.campos_Validated);
            // 
            // txtIdTipoContaPadrao
            // 
            this.txtIdTipoContaPadrao.Location = new System.Drawing.Point(471, 90);
            this.txtIdTipoContaPadrao.Name = "txtIdTipoContaPadrao";
            this.txtIdTipoContaPadrao.Size = new System.Drawing.Size(45, 20);
            this.txtIdTipoContaPadrao.TabIndex = 8;
            this.txtIdTipoContaPadrao.ToolTip = "Quando informado, somente sera permitido lançamentos para esse tipo de conta no caixa";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(375, 93);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(89, 13);
            this.labelControl6.TabIndex = 9;
            this.labelControl6.Text = "Tipo Conta Padrão";
            // 
            // txtPercentualMeiaPorcao
            // 
            this.txtPercentualMeiaPorcao.Location = new System.Drawing.Point(306, 90);
            this.txtPercentualMeiaPorcao.Name = "txtPercentualMeiaPorcao";
            this.txtPercentualMeiaPorcao.Size = new System.Drawing.Size(60, 20);
            this.txtPercentualMeiaPorcao.TabIndex = 7;
            // 
            // txtCodigoMeiaPorcao
            // 
            this.txtCodigoMeiaPorcao.EditValue = "";
            this.txtCodigoMeiaPorcao.Location = new System.Drawing.Point(120, 90);
            this.txtCodigoMeiaPorcao.Name = "txtCodigoMeiaPorcao";
            this.txtCodigoMeiaPorcao.Size = new System.Drawing.Size(100, 20);
            this.txtCodigoMeiaPorcao.TabIndex = 6;
            this.txtCodigoMeiaPorcao.ToolTip = "Qtde que deve ser informada para indicar meia porção";
            // 
            // lblVersao
            // 
            this.lblVersao.Location = new System.Drawing.Point(490, 280);
            this.lblVersao.Name = "lblVersao";
            this.lblVersao.Size = new System.Drawing.Size(98, 13);
            this.lblVersao.TabIndex = 18;
            this.lblVersao.Text = "Versão Banco Dados";
            // 
            // cmbTipoImpressoraBebidas
            // 
            this.cmbTipoImpressoraBebidas.Location = new System.Drawing.Point(417, 63);
            this.cmbTipoImpressoraBebidas.Name = "cmbTipoImpressoraBebidas";
            this.cmbTipoImpressoraBebidas.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTipoImpressoraBebidas.Size = new System.Drawing.Size(171, 20);
            this.cmbTipoImpressoraBebidas.TabIndex = 5;
            // 
            // cmbTipoImpressoraAlimentos
            // 
            this.cmbTipoImpressoraAlimentos.Location = new System.Drawing.Point(417, 36);
            this.cmbTipoImpressoraAlimentos.Name = "cmbTipoImpressoraAlimentos";
            this.cmbTipoImpressoraAlimentos.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTipoImpressoraAlimentos.Size = new System.Drawing.Size(171, 20);
            this.cmbTipoImpressoraAlimentos.TabIndex = 3;
            // 
            // cmbTipoImpressoraCaixa
            // 
            this.cmbTipoImpressoraCaixa.Location = new System.Drawing.Point(417, 9);
            this.cmbTipoImpressoraCaixa.Name = "cmbTipoImpressoraCaixa";
            this.cmbTipoImpressoraCaixa.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTipoImpressoraCaixa.Size = new System.Drawing.Size(171, 20);
            this.cmbTipoImpressoraCaixa.TabIndex = 1;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.chkEnviarDadosReforma);
            this.panelControl2.Controls.Add(this.chkAtivoReformaTributaria);
            this.panelControl2.Controls.Add(this.chkMovimentoEstoqueNoEncerramentoTurno);
            this.panelControl2.Controls.Add(this.chkUtilizarApi);
            this.panelControl2.Controls.Add(this.chkPermiteTransferirComMesaAberta);
            this.panelControl2.Controls.Add(this.chkInformarGarcom);
            this.panelControl2.Controls.Add(this.chkImprimirEmUmaLinha);
            this.panelControl2.Controls.Add(this.chkImprimirEncerramento);
            this.panelControl2.Controls.Add(this.chkImprimirCancelamentoItem);
            this.panelControl2.Controls.Add(this.chkImprimirCancelamentoConta);
            this.panelControl2.Controls.Add(this.chkImprimirItemUnitario);
            this.panelControl2.Controls.Add(this.chkAgrupaItemImpressao);
            this.panelControl2.Controls.Add(this.chkAgrupaFormaPagamento);
            this.panelControl2.Location = new System.Drawing.Point(9, 236);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(444, 193);
            this.panelControl2.TabIndex = 17;
            // 
            // chkAtivoReformaTributaria
            // 
            this.chkAtivoReformaTributaria.Location = new System.Drawing.Point(201, 78);
            this.chkAtivoReformaTributaria.Name = "chkAtivoReformaTributaria";
            this.chkAtivoReformaTributaria.Properties.Caption = "Ativo para Reforma Tributaria";
            this.chkAtivoReformaTributaria.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkAtivoReformaTributaria.Size = new System.Drawing.Size(239, 19);
            this.chkAtivoReformaTributaria.TabIndex = 10;
            // 
            // chkMovimentoEstoqueNoEncerramentoTurno
            // 
            this.chkMovimentoEstoqueNoEncerramentoTurno.Location = new System.Drawing.Point(201, 60);
            this.chkMovimentoEstoqueNoEncerramentoTurno.Name = "chkMovimentoEstoqueNoEncerramentoTurno";
            this.chkMovimentoEstoqueNoEncerramentoTurno.Properties.Caption = "Movimentar Estoque no Encerramento Turno";
            this.chkMovimentoEstoqueNoEncerramentoTurno.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkMovimentoEstoqueNoEncerramentoTurno.Size = new System.Drawing.Size(239, 19);
            this.chkMovimentoEstoqueNoEncerramentoTurno.TabIndex = 9;
            // 
            // chkUtilizarApi
            // 
            this.chkUtilizarApi.Location = new System.Drawing.Point(201, 115);
            this.chkUtilizarApi.Name = "chkUtilizarApi";
            this.chkUtilizarApi.Properties.Caption = "Utilizar API Aplicativo";
            this.chkUtilizarApi.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkUtilizarApi.Size = new System.Drawing.Size(239, 19);
            this.chkUtilizarApi.TabIndex = 11;
            // 
            // chkPermiteTransferirComMesaAberta
            // 
            this.chkPermiteTransferirComMesaAberta.Location = new System.Drawing.Point(201, 42);
            this.chkPermiteTransferirComMesaAberta.Name = "chkPermiteTransferirComMesaAberta";
            this.chkPermiteTransferirComMesaAberta.Properties.Caption = "Permite Transferir para Mesa Aberta";
            this.chkPermiteTransferirComMesaAberta.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkPermiteTransferirComMesaAberta.Size = new System.Drawing.Size(239, 19);
            this.chkPermiteTransferirComMesaAberta.TabIndex = 8;
            // 
            // chkInformarGarcom
            // 
            this.chkInformarGarcom.Location = new System.Drawing.Point(201, 24);
            this.chkInformarGarcom.Name = "chkInformarGarcom";
            this.chkInformarGarcom.Properties.Caption = "Informar Garçom na Conta";
            this.chkInformarGarcom.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkInformarGarcom.Size = new System.Drawing.Size(239, 19);
            this.chkInformarGarcom.TabIndex = 7;
            // 
            // chkImprimirEmUmaLinha
            // 
            this.chkImprimirEmUmaLinha.Location = new System.Drawing.Point(201, 6);
            this.chkImprimirEmUmaLinha.Name = "chkImprimirEmUmaLinha";
            this.chkImprimirEmUmaLinha.Properties.Caption = "Imprimir item em uma linha";
            this.chkImprimirEmUmaLinha.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkImprimirEmUmaLinha.Size = new System.Drawing.Size(239, 19);
            this.chkImprimirEmUmaLinha.TabIndex = 6;
            // 
            // chkImprimirEncerramento
            // 
            this.chkImprimirEncerramento.Location = new System.Drawing.Point(6, 96);
            this.chkImprimirEncerramento.Name = "chkImprimirEncerramento";
            this.chkImprimirEncerramento.Properties.Caption = "Imprimir Encerramento";
            this.chkImprimirEncerramento.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkImprimirEncerramento.Size = new System.Drawing.Size(183, 19);
            this.chkImprimirEncerramento.TabIndex = 5;
            // 
            // chkImprimirCancelamentoItem
            // 
            this.chkImprimirCancelamentoItem.Location = new System.Drawing.Point(6, 78);
            this.chkImprimirCancelamentoItem.Name = "chkImprimirCancelamentoItem";
            this.chkImprimirCancelamentoItem.Properties.Caption = "Imprimir Cancelamento Item";
            this.chkImprimirCancelamentoItem.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkImprimirCancelamentoItem.Size = new System.Drawing.Size(183, 19);
            this.chkImprimirCancelamentoItem.TabIndex = 4;
            // 
            // chkImprimirCancelamentoConta
            // 
            this.chkImprimirCancelamentoConta.Location = new System.Drawing.Point(6, 60);
            this.chkImprimirCancelamentoConta.Name = "chkImprimirCancelamentoConta";
            this.chkImprimirCancelamentoConta.Properties.Caption = "Imprimir Cancelamento Conta";
            this.chkImprimirCancelamentoConta.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkImprimirCancelamentoConta.Size = new System.Drawing.Size(183, 19);
            this.chkImprimirCancelamentoConta.TabIndex = 3;
            // 
            // chkImprimirItemUnitario
            // 
            this.chkImprimirItemUnitario.Location = new System.Drawing.Point(6, 24);
            this.chkImprimirItemUnitario.Name = "chkImprimirItemUnitario";
            this.chkImprimirItemUnitario.Properties.Caption = "Imprimir Item Unitario";
            this.chkImprimirItemUnitario.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkImprimirItemUnitario.Size = new System.Drawing.Size(183, 19);
            this.chkImprimirItemUnitario.TabIndex = 1;
            this.chkImprimirItemUnitario.ToolTip = "Imprimi os itens na conta por unidade. Ex: se lançado qtde 10, a conta sera impressa em 10 itens";
            // 
            // chkAgrupaItemImpressao
            // 
            this.chkAgrupaItemImpressao.Location = new System.Drawing.Point(6, 6);
            this.chkAgrupaItemImpressao.Name = "chkAgrupaItemImpressao";
            this.chkAgrupaItemImpressao.Properties.Caption = "Agrupa Itens Impressão";
            this.chkAgrupaItemImpressao.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkAgrupaItemImpressao.Size = new System.Drawing.Size(183, 19);
            this.chkAgrupaItemImpressao.TabIndex = 0;
            // 
            // chkAgrupaFormaPagamento
            // 
            this.chkAgrupaFormaPagamento.Location = new System.Drawing.Point(6, 42);
            this.chkAgrupaFormaPagamento.Name = "chkAgrupaFormaPagamento";
            this.chkAgrupaFormaPagamento.Properties.Caption = "Agrupa Forma Pagamento";
            this.chkAgrupaFormaPagamento.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkAgrupaFormaPagamento.Size = new System.Drawing.Size(183, 19);
            this.chkAgrupaFormaPagamento.TabIndex = 2;
            // 
            // txtImpressoraCaixa
            // 
            this.txtImpressoraCaixa.Location = new System.Drawing.Point(119, 9);
            this.txtImpressoraCaixa.Name = "txtImpressoraCaixa";
            this.txtImpressoraCaixa.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtImpressoraCaixa.Properties.ValidateOnEnterKey = true;
            this.txtImpressoraCaixa.Size = new System.Drawing.Size(292, 20);
            this.txtImpressoraCaixa.TabIndex = 0;
            this.txtImpressoraCaixa.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtNome_ButtonClick);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(228, 93);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(72, 13);
            this.labelControl5.TabIndex = 3;
            this.labelControl5.Text = "% Meia Porção";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(55, 93);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(58, 13);
            this.labelControl4.TabIndex = 3;
            this.labelControl4.Text = "Meia Porção";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(19, 67);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(94, 13);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "Impressora Bebidas";
            // 
            // txtImpressoraAlimentos
            // 
            this.txtImpressoraAlimentos.Location = new System.Drawing.Point(119, 35);
            this.txtImpressoraAlimentos.Name = "txtImpressoraAlimentos";
            this.txtImpressoraAlimentos.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtImpressoraAlimentos.Properties.ValidateOnEnterKey = true;
            this.txtImpressoraAlimentos.Size = new System.Drawing.Size(292, 20);
            this.txtImpressoraAlimentos.TabIndex = 2;
            this.txtImpressoraAlimentos.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtNome_ButtonClick);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(10, 39);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(103, 13);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Impressora Alimentos";
            // 
            // txtImpressoraBebidas
            // 
            this.txtImpressoraBebidas.Location = new System.Drawing.Point(119, 63);
            this.txtImpressoraBebidas.Name = "txtImpressoraBebidas";
            this.txtImpressoraBebidas.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtImpressoraBebidas.Properties.ValidateOnEnterKey = true;
            this.txtImpressoraBebidas.Size = new System.Drawing.Size(292, 20);
            this.txtImpressoraBebidas.TabIndex = 4;
            this.txtImpressoraBebidas.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtNome_ButtonClick);
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.labelControl8);
            this.xtraTabPage2.Controls.Add(this.labelControl9);
            this.xtraTabPage2.Controls.Add(this.txtPastaArmazenamento);
            this.xtraTabPage2.Controls.Add(this.txtEndPoint);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(599, 362);
            this.xtraTabPage2.Text = "Locais";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(7, 37);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(90, 13);
            this.labelControl8.TabIndex = 5;
            this.labelControl8.Text = "EndPoint Api Caixa";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(7, 11);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(123, 13);
            this.labelControl9.TabIndex = 5;
            this.labelControl9.Text = "Armazenamento Arquivos";
            // 
            // txtPastaArmazenamento
            // 
            this.txtPastaArmazenamento.Location = new System.Drawing.Point(136, 8);
            this.txtPastaArmazenamento.Name = "txtPastaArmazenamento";
            this.txtPastaArmazenamento.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtPastaArmazenamento.Properties.ValidateOnEnterKey = true;
            this.txtPastaArmazenamento.Size = new System.Drawing.Size(456, 20);
            this.txtPastaArmazenamento.TabIndex = 6;
            this.txtPastaArmazenamento.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtPastaArmazenamento_ButtonClick);
            // 
            // txtEndPoint
            // 
            this.txtEndPoint.Location = new System.Drawing.Point(136, 34);
            this.txtEndPoint.Name = "txtEndPoint";
            this.txtEndPoint.Properties.ValidateOnEnterKey = true;
            this.txtEndPoint.Size = new System.Drawing.Size(456, 20);
            this.txtEndPoint.TabIndex = 6;
            // 
            // grpToolbar
            // 
            this.grpToolbar.Controls.Add(this.btnSair);
            this.grpToolbar.Controls.Add(this.btnGravar);
            this.grpToolbar.Location = new System.Drawing.Point(6, 6);
            this.grpToolbar.Name = "grpToolbar";
            this.grpToolbar.Size = new System.Drawing.Size(612, 34);
            this.grpToolbar.TabIndex = 0;
            // 
            // btnSair
            // 
            this.btnSair.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.door_in_icon_16x16;
            this.btnSair.Location = new System.Drawing.Point(549, 6);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(55, 22);
            this.btnSair.TabIndex = 1;
            this.btnSair.Text = "Sai&r";
            this.btnSair.ToolTip = "Encerra a função atual e fecha";
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnGravar
            // 
            this.btnGravar.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.save_16x16;
            this.btnGravar.Location = new System.Drawing.Point(9, 6);
            this.btnGravar.Name = "btnGravar";
            this.btnGravar.Size = new System.Drawing.Size(71, 22);
            this.btnGravar.TabIndex = 0;
            this.btnGravar.Text = "&Gravar";
            this.btnGravar.ToolTip = "Atualiza o registro em edição";
            this.btnGravar.Click += new System.EventHandler(this.btnGravar_Click);
            // 
            // chkEnviarDadosReforma
            // 
            this.chkEnviarDadosReforma.Location = new System.Drawing.Point(201, 96);
            this.chkEnviarDadosReforma.Name = "chkEnviarDadosReforma";
            this.chkEnviarDadosReforma.Properties.Caption = "Enviar Impostos Retorma Tributaria";
            this.chkEnviarDadosReforma.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkEnviarDadosReforma.Size = new System.Drawing.Size(239, 19);
            this.chkEnviarDadosReforma.TabIndex = 10;
            // 
            // frmConfiguracaoGeral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 521);
            this.Controls.Add(this.grpToolbar);
            this.Controls.Add(this.panelControl1);
            this.LookAndFeel.SkinName = "DevExpress Style";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmConfiguracaoGeral";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuração Geral";
            this.Load += new System.EventHandler(this.frmEmpresa_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblItemFrete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSerieNotaFiscal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblItemServico.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblClientePdv.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemFrete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemServico.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdSerieNotaFiscal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdClientePdv.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdTipoContaPadrao.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPercentualMeiaPorcao.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoMeiaPorcao.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoImpressoraBebidas.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoImpressoraAlimentos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoImpressoraCaixa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkAtivoReformaTributaria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMovimentoEstoqueNoEncerramentoTurno.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUtilizarApi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPermiteTransferirComMesaAberta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInformarGarcom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkImprimirEmUmaLinha.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkImprimirEncerramento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkImprimirCancelamentoItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkImprimirCancelamentoConta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkImprimirItemUnitario.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAgrupaItemImpressao.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAgrupaFormaPagamento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpressoraCaixa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpressoraAlimentos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpressoraBebidas.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPastaArmazenamento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpToolbar)).EndInit();
            this.grpToolbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEnviarDadosReforma.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        public DevExpress.XtraEditors.PanelControl grpToolbar;
        public DevExpress.XtraEditors.SimpleButton btnSair;
        public DevExpress.XtraEditors.SimpleButton btnGravar;
        private DevExpress.XtraEditors.ButtonEdit txtImpressoraCaixa;
        private DevExpress.XtraEditors.CheckEdit chkAgrupaItemImpressao;
        private DevExpress.XtraEditors.CheckEdit chkAgrupaFormaPagamento;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ButtonEdit txtImpressoraBebidas;
        private DevExpress.XtraEditors.ButtonEdit txtImpressoraAlimentos;
        private DevExpress.XtraEditors.CheckEdit chkImprimirItemUnitario;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbTipoImpressoraCaixa;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbTipoImpressoraBebidas;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmbTipoImpressoraAlimentos;
        private DevExpress.XtraEditors.LabelControl lblVersao;
        private DevExpress.XtraEditors.CheckEdit chkImprimirEncerramento;
        private DevExpress.XtraEditors.CheckEdit chkImprimirCancelamentoItem;
        private DevExpress.XtraEditors.CheckEdit chkImprimirCancelamentoConta;
        private DevExpress.XtraEditors.TextEdit txtCodigoMeiaPorcao;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtPercentualMeiaPorcao;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtIdTipoContaPadrao;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.CheckEdit chkImprimirEmUmaLinha;
        private DevExpress.XtraEditors.TextEdit lblClientePdv;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.ButtonEdit txtIdClientePdv;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.ButtonEdit txtPastaArmazenamento;
        private DevExpress.XtraEditors.CheckEdit chkInformarGarcom;
        private DevExpress.XtraEditors.CheckEdit chkPermiteTransferirComMesaAberta;
        private DevExpress.XtraEditors.CheckEdit chkUtilizarApi;
        private DevExpress.XtraEditors.CheckEdit chkMovimentoEstoqueNoEncerramentoTurno;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit txtEndPoint;
        private DevExpress.XtraEditors.TextEdit lblSerieNotaFiscal;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.ButtonEdit txtIdSerieNotaFiscal;
        private DevExpress.XtraEditors.CheckEdit chkAtivoReformaTributaria;
        private DevExpress.XtraEditors.TextEdit lblItemFrete;
        private DevExpress.XtraEditors.TextEdit lblItemServico;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.ButtonEdit txtItemFrete;
        private DevExpress.XtraEditors.ButtonEdit txtItemServico;
        private DevExpress.XtraEditors.CheckEdit chkEnviarDadosReforma;
    }
}
