namespace DorsaTra.WeldeVan.Forms
{
    partial class frmMenuBar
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
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.barButtonItemEmpresa = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemGrupoFiscal = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemGrupoImpressao = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemGrupoProduto = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLocalizacao = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSerieNotaFiscal = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemTipoConta = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemConfiguracaoGeral = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemConfiguracaoEstacao = new DevExpress.XtraBars.BarButtonItem();
            this.barBackupSql = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemConfiguraDB = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSelecionarAmbiente = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLogin = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLogOff = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSair = new DevExpress.XtraBars.BarButtonItem();
            this.barServidor = new DevExpress.XtraBars.BarButtonItem();
            this.barAmbiente = new DevExpress.XtraBars.BarButtonItem();
            this.barUsuario = new DevExpress.XtraBars.BarButtonItem();
            this.barEmpresa = new DevExpress.XtraBars.BarButtonItem();
            this.barVersao = new DevExpress.XtraBars.BarStaticItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupCadastros = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupConfiguracoes = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupSistema = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemEmpresa,
            this.barButtonItemGrupoFiscal,
            this.barButtonItemGrupoImpressao,
            this.barButtonItemGrupoProduto,
            this.barButtonItemLocalizacao,
            this.barButtonItemSerieNotaFiscal,
            this.barButtonItemTipoConta,
            this.barButtonItemConfiguracaoGeral,
            this.barButtonItemConfiguracaoEstacao,
            this.barBackupSql,
            this.barButtonItemConfiguraDB,
            this.barButtonItemSelecionarAmbiente,
            this.barButtonItemLogin,
            this.barButtonItemLogOff,
            this.barButtonItemSair,
            this.barServidor,
            this.barAmbiente,
            this.barUsuario,
            this.barEmpresa,
            this.barVersao});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 21;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.Size = new System.Drawing.Size(1024, 116);
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.barServidor, true);
            this.ribbonStatusBar1.ItemLinks.Add(this.barAmbiente, true);
            this.ribbonStatusBar1.ItemLinks.Add(this.barUsuario, true);
            this.ribbonStatusBar1.ItemLinks.Add(this.barEmpresa, true);
            this.ribbonStatusBar1.ItemLinks.Add(this.barVersao, true);
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 541);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(1024, 27);
            // 
            // barButtonItemEmpresa
            // 
            this.barButtonItemEmpresa.Caption = "Empresa";
            this.barButtonItemEmpresa.Id = 1;
            this.barButtonItemEmpresa.Name = "barButtonItemEmpresa";
            this.barButtonItemEmpresa.Tag = "frmEmpresa";
            this.barButtonItemEmpresa.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItemGrupoFiscal
            // 
            this.barButtonItemGrupoFiscal.Caption = "Grupo Fiscal";
            this.barButtonItemGrupoFiscal.Id = 2;
            this.barButtonItemGrupoFiscal.Name = "barButtonItemGrupoFiscal";
            this.barButtonItemGrupoFiscal.Tag = "frmGrupoFiscal";
            this.barButtonItemGrupoFiscal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItemGrupoImpressao
            // 
            this.barButtonItemGrupoImpressao.Caption = "Grupo Impressão";
            this.barButtonItemGrupoImpressao.Id = 3;
            this.barButtonItemGrupoImpressao.Name = "barButtonItemGrupoImpressao";
            this.barButtonItemGrupoImpressao.Tag = "frmGrupoImpressao";
            this.barButtonItemGrupoImpressao.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItemGrupoProduto
            // 
            this.barButtonItemGrupoProduto.Caption = "Grupo Produto";
            this.barButtonItemGrupoProduto.Id = 4;
            this.barButtonItemGrupoProduto.Name = "barButtonItemGrupoProduto";
            this.barButtonItemGrupoProduto.Tag = "frmGrupoProduto";
            this.barButtonItemGrupoProduto.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItemLocalizacao
            // 
            this.barButtonItemLocalizacao.Caption = "Localizações";
            this.barButtonItemLocalizacao.Id = 5;
            this.barButtonItemLocalizacao.Name = "barButtonItemLocalizacao";
            this.barButtonItemLocalizacao.Tag = "frmLocalizacao";
            this.barButtonItemLocalizacao.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItemSerieNotaFiscal
            // 
            this.barButtonItemSerieNotaFiscal.Caption = "Série Nota Fiscal";
            this.barButtonItemSerieNotaFiscal.Id = 6;
            this.barButtonItemSerieNotaFiscal.Name = "barButtonItemSerieNotaFiscal";
            this.barButtonItemSerieNotaFiscal.Tag = "frmSerieNotaFiscal";
            this.barButtonItemSerieNotaFiscal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItemTipoConta
            // 
            this.barButtonItemTipoConta.Caption = "Tipo Conta";
            this.barButtonItemTipoConta.Id = 7;
            this.barButtonItemTipoConta.Name = "barButtonItemTipoConta";
            this.barButtonItemTipoConta.Tag = "frmTipoContaPesquisa";
            this.barButtonItemTipoConta.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItemConfiguracaoGeral
            // 
            this.barButtonItemConfiguracaoGeral.Caption = "Configuração Geral";
            this.barButtonItemConfiguracaoGeral.Id = 8;
            this.barButtonItemConfiguracaoGeral.Name = "barButtonItemConfiguracaoGeral";
            this.barButtonItemConfiguracaoGeral.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemConfiguracaoGeral_ItemClick);
            // 
            // barButtonItemConfiguracaoEstacao
            // 
            this.barButtonItemConfiguracaoEstacao.Caption = "Configuração Estação";
            this.barButtonItemConfiguracaoEstacao.Id = 9;
            this.barButtonItemConfiguracaoEstacao.Name = "barButtonItemConfiguracaoEstacao";
            this.barButtonItemConfiguracaoEstacao.Tag = "frmConfiguracaoEstacao";
            this.barButtonItemConfiguracaoEstacao.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barBackupSql
            // 
            this.barBackupSql.Caption = "Backup e Restauração";
            this.barBackupSql.Id = 10;
            this.barBackupSql.Name = "barBackupSql";
            this.barBackupSql.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBackupSql_ItemClick);
            // 
            // barButtonItemConfiguraDB
            // 
            this.barButtonItemConfiguraDB.Caption = "Configurar Conexão";
            this.barButtonItemConfiguraDB.Id = 11;
            this.barButtonItemConfiguraDB.Name = "barButtonItemConfiguraDB";
            this.barButtonItemConfiguraDB.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemConfiguraDB_ItemClick);
            // 
            // barButtonItemSelecionarAmbiente
            // 
            this.barButtonItemSelecionarAmbiente.Caption = "Selecionar Ambiente";
            this.barButtonItemSelecionarAmbiente.Id = 12;
            this.barButtonItemSelecionarAmbiente.Name = "barButtonItemSelecionarAmbiente";
            this.barButtonItemSelecionarAmbiente.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSelecionarAmbiente_ItemClick);
            // 
            // barButtonItemLogin
            // 
            this.barButtonItemLogin.Caption = "Login";
            this.barButtonItemLogin.Id = 13;
            this.barButtonItemLogin.Name = "barButtonItemLogin";
            this.barButtonItemLogin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Login_ItemClick);
            // 
            // barButtonItemLogOff
            // 
            this.barButtonItemLogOff.Caption = "LogOff";
            this.barButtonItemLogOff.Id = 14;
            this.barButtonItemLogOff.Name = "barButtonItemLogOff";
            this.barButtonItemLogOff.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemLogOff_ItemClick);
            // 
            // barButtonItemSair
            // 
            this.barButtonItemSair.Caption = "Sair";
            this.barButtonItemSair.Id = 15;
            this.barButtonItemSair.Name = "barButtonItemSair";
            this.barButtonItemSair.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSair_ItemClick);
            // 
            // barServidor
            // 
            this.barServidor.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barServidor.Id = 16;
            this.barServidor.Name = "barServidor";
            this.barServidor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSelecionarAmbiente_ItemClick);
            // 
            // barAmbiente
            // 
            this.barAmbiente.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barAmbiente.Id = 17;
            this.barAmbiente.Name = "barAmbiente";
            this.barAmbiente.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSelecionarAmbiente_ItemClick);
            // 
            // barUsuario
            // 
            this.barUsuario.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barUsuario.Id = 18;
            this.barUsuario.Name = "barUsuario";
            this.barUsuario.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Login_ItemClick);
            // 
            // barEmpresa
            // 
            this.barEmpresa.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barEmpresa.Id = 19;
            this.barEmpresa.Name = "barEmpresa";
            // 
            // barVersao
            // 
            this.barVersao.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barVersao.Caption = "VERSÃO";
            this.barVersao.Id = 20;
            this.barVersao.Name = "barVersao";
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupCadastros,
            this.ribbonPageGroupConfiguracoes,
            this.ribbonPageGroupSistema});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Retaguarda";
            // 
            // ribbonPageGroupCadastros
            // 
            this.ribbonPageGroupCadastros.ItemLinks.Add(this.barButtonItemEmpresa);
            this.ribbonPageGroupCadastros.ItemLinks.Add(this.barButtonItemGrupoFiscal);
            this.ribbonPageGroupCadastros.ItemLinks.Add(this.barButtonItemGrupoImpressao);
            this.ribbonPageGroupCadastros.ItemLinks.Add(this.barButtonItemGrupoProduto);
            this.ribbonPageGroupCadastros.ItemLinks.Add(this.barButtonItemLocalizacao);
            this.ribbonPageGroupCadastros.ItemLinks.Add(this.barButtonItemSerieNotaFiscal);
            this.ribbonPageGroupCadastros.ItemLinks.Add(this.barButtonItemTipoConta);
            this.ribbonPageGroupCadastros.Name = "ribbonPageGroupCadastros";
            this.ribbonPageGroupCadastros.ShowCaptionButton = false;
            this.ribbonPageGroupCadastros.Text = "Cadastros";
            // 
            // ribbonPageGroupConfiguracoes
            // 
            this.ribbonPageGroupConfiguracoes.ItemLinks.Add(this.barButtonItemConfiguracaoGeral);
            this.ribbonPageGroupConfiguracoes.ItemLinks.Add(this.barButtonItemConfiguracaoEstacao);
            this.ribbonPageGroupConfiguracoes.ItemLinks.Add(this.barBackupSql);
            this.ribbonPageGroupConfiguracoes.ItemLinks.Add(this.barButtonItemConfiguraDB);
            this.ribbonPageGroupConfiguracoes.ItemLinks.Add(this.barButtonItemSelecionarAmbiente);
            this.ribbonPageGroupConfiguracoes.Name = "ribbonPageGroupConfiguracoes";
            this.ribbonPageGroupConfiguracoes.ShowCaptionButton = false;
            this.ribbonPageGroupConfiguracoes.Text = "Configurações";
            // 
            // ribbonPageGroupSistema
            // 
            this.ribbonPageGroupSistema.ItemLinks.Add(this.barButtonItemLogin);
            this.ribbonPageGroupSistema.ItemLinks.Add(this.barButtonItemLogOff);
            this.ribbonPageGroupSistema.ItemLinks.Add(this.barButtonItemSair);
            this.ribbonPageGroupSistema.Name = "ribbonPageGroupSistema";
            this.ribbonPageGroupSistema.ShowCaptionButton = false;
            this.ribbonPageGroupSistema.Text = "Sistema";
            // 
            // frmMenuBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 568);
            this.Controls.Add(this.ribbonControl1);
            this.Controls.Add(this.ribbonStatusBar1);
            this.IsMdiContainer = true;
            this.Name = "frmMenuBar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WeldeVan - Retaguarda";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmMenuBar_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemEmpresa;
        private DevExpress.XtraBars.BarButtonItem barButtonItemGrupoFiscal;
        private DevExpress.XtraBars.BarButtonItem barButtonItemGrupoImpressao;
        private DevExpress.XtraBars.BarButtonItem barButtonItemGrupoProduto;
        private DevExpress.XtraBars.BarButtonItem barButtonItemLocalizacao;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSerieNotaFiscal;
        private DevExpress.XtraBars.BarButtonItem barButtonItemTipoConta;
        private DevExpress.XtraBars.BarButtonItem barButtonItemConfiguracaoGeral;
        private DevExpress.XtraBars.BarButtonItem barButtonItemConfiguracaoEstacao;
        private DevExpress.XtraBars.BarButtonItem barBackupSql;
        private DevExpress.XtraBars.BarButtonItem barButtonItemConfiguraDB;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSelecionarAmbiente;
        private DevExpress.XtraBars.BarButtonItem barButtonItemLogin;
        private DevExpress.XtraBars.BarButtonItem barButtonItemLogOff;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSair;
        private DevExpress.XtraBars.BarButtonItem barServidor;
        private DevExpress.XtraBars.BarButtonItem barAmbiente;
        private DevExpress.XtraBars.BarButtonItem barUsuario;
        private DevExpress.XtraBars.BarButtonItem barEmpresa;
        private DevExpress.XtraBars.BarStaticItem barVersao;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupCadastros;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupConfiguracoes;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupSistema;
    }
}
