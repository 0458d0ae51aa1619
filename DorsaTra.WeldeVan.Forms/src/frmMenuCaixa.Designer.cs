namespace DorsaTra.WeldeVan.Forms
{
    partial class frmMenuCaixa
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMenuCaixa));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.barMensagem = new DevExpress.XtraBars.BarStaticItem();
            this.barServidor = new DevExpress.XtraBars.BarButtonItem();
            this.barAmbiente = new DevExpress.XtraBars.BarButtonItem();
            this.barUsuario = new DevExpress.XtraBars.BarButtonItem();
            this.barEmpresa = new DevExpress.XtraBars.BarButtonItem();
            this.barVersao = new DevExpress.XtraBars.BarStaticItem();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem15 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem16 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem17 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem18 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem20 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem21 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem22 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem23 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem37 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem35 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonGroup1 = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem13 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem14 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem19 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem24 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem25 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem26 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem27 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem28 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem29 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem30 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem31 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem32 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem33 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem36 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem38 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem40 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem41 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem42 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem43 = new DevExpress.XtraBars.BarButtonItem();
            this.barComandoSql = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem44 = new DevExpress.XtraBars.BarButtonItem();
            this.barBackupSql = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem46 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem47 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem48 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem49 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem50 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem51 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem52 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem54 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem55 = new DevExpress.XtraBars.BarButtonItem();
            this.barImportacao = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem58 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem59 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem45 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem60 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup12 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup13 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup14 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup16 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage4 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup11 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage3 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup8 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemImageComboBox_StatusConexao = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageGroup15 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonItem34 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup9 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup10 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonItem39 = new DevExpress.XtraBars.BarButtonItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.resumoVendaProdutosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resumoRecebimentosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resumoContasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.barButtonItem53 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem56 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem57 = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox_StatusConexao)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Status-user-busy-icon_16x16.png");
            this.imageList1.Images.SetKeyName(1, "Status-user-online-icon_16x16.png");
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.barMensagem);
            this.ribbonStatusBar1.ItemLinks.Add(this.barServidor);
            this.ribbonStatusBar1.ItemLinks.Add(this.barAmbiente, true);
            this.ribbonStatusBar1.ItemLinks.Add(this.barUsuario, true);
            this.ribbonStatusBar1.ItemLinks.Add(this.barEmpresa, true);
            this.ribbonStatusBar1.ItemLinks.Add(this.barVersao, true);
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 543);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(1246, 27);
            // 
            // barMensagem
            // 
            this.barMensagem.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.barMensagem.Id = 2;
            this.barMensagem.Name = "barMensagem";
            this.barMensagem.Width = 32;
            // 
            // barServidor
            // 
            this.barServidor.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barServidor.Id = 41;
            this.barServidor.Name = "barServidor";
            this.barServidor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barServidor_ItemClick);
            // 
            // barAmbiente
            // 
            this.barAmbiente.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barAmbiente.Id = 39;
            this.barAmbiente.Name = "barAmbiente";
            this.barAmbiente.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barAmbiente_ItemClick);
            // 
            // barUsuario
            // 
            this.barUsuario.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barUsuario.Id = 40;
            this.barUsuario.Name = "barUsuario";
            this.barUsuario.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barUsuario_ItemClick);
            // 
            // barEmpresa
            // 
            this.barEmpresa.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barEmpresa.Id = 45;
            this.barEmpresa.Name = "barEmpresa";
            // 
            // barVersao
            // 
            this.barVersao.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barVersao.Caption = "VERSÃO";
            this.barVersao.Id = 31;
            this.barVersao.Name = "barVersao";
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.barMensagem,
            this.barButtonItem3,
            this.barButtonItem6,
            this.barButtonItem7,
            this.barButtonItem4,
            this.barButtonItem2,
            this.barButtonItem15,
            this.barButtonItem16,
            this.barButtonItem17,
            this.barButtonItem18,
            this.barButtonItem20,
            this.barButtonItem21,
            this.barButtonItem22,
            this.barButtonItem23,
            this.barButtonItem8,
            this.barButtonItem37,
            this.barButtonItem35,
            this.barButtonGroup1,
            this.barButtonItem9,
            this.barButtonItem10,
            this.barButtonItem11,
            this.barButtonItem12,
            this.barButtonItem13,
            this.barButtonItem14,
            this.barButtonItem19,
            this.barButtonItem24,
            this.barButtonItem25,
            this.barButtonItem26,
            this.barButtonItem27,
            this.barButtonItem28,
            this.barButtonItem29,
            this.barButtonItem30,
            this.barButtonItem31,
            this.barButtonItem32,
            this.barButtonItem33,
            this.barButtonItem36,
            this.barButtonItem38,
            this.barButtonItem40,
            this.barButtonItem41,
            this.barButtonItem42,
            this.barButtonItem43,
            this.barVersao,
            this.barComandoSql,
            this.barButtonItem44,
            this.barBackupSql,
            this.barAmbiente,
            this.barServidor,
            this.barButtonItem46,
            this.barButtonItem47,
            this.barButtonItem48,
            this.barUsuario,
            this.barEmpresa,
            this.barButtonItem49,
            this.barButtonItem50,
            this.barButtonItem51,
            this.barButtonItem52,
            this.barButtonItem54,
            this.barButtonItem55,
            this.barImportacao,
            this.barButtonItem58,
            this.barButtonItem59,
            this.barButtonItem45,
            this.barButtonItem60});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 60;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1,
            this.ribbonPage4,
            this.ribbonPage3});
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox_StatusConexao,
            this.repositoryItemButtonEdit1});
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(1246, 116);
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Empresas";
            this.barButtonItem3.Id = 2;
            this.barButtonItem3.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem3.ImageOptions.Image")));
            this.barButtonItem3.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem3.ImageOptions.LargeImage")));
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.Tag = "frmEmpresa";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "Usuarios";
            this.barButtonItem6.Id = 5;
            this.barButtonItem6.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem6.ImageOptions.Image")));
            this.barButtonItem6.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem6.ImageOptions.LargeImage")));
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.Tag = "frmUsuario";
            this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = "Caixas";
            this.barButtonItem7.Id = 6;
            this.barButtonItem7.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem7.ImageOptions.Image")));
            this.barButtonItem7.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem7.ImageOptions.LargeImage")));
            this.barButtonItem7.Name = "barButtonItem7";
            this.barButtonItem7.Tag = "frmCaixa";
            this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Consulta Empresas";
            this.barButtonItem4.Id = 7;
            this.barButtonItem4.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem4.ImageOptions.Image")));
            this.barButtonItem4.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem4.ImageOptions.LargeImage")));
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.Tag = "frmPesquisaAssociacao";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Sair";
            this.barButtonItem2.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barButtonItem2.Id = 16;
            this.barButtonItem2.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.ImageOptions.Image")));
            this.barButtonItem2.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.ImageOptions.LargeImage")));
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barButtonItem15
            // 
            this.barButtonItem15.Caption = "Fechar Todas";
            this.barButtonItem15.Id = 1;
            this.barButtonItem15.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem15.ImageOptions.Image")));
            this.barButtonItem15.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem15.ImageOptions.LargeImage")));
            this.barButtonItem15.Name = "barButtonItem15";
            this.barButtonItem15.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem15_ItemClick);
            // 
            // barButtonItem16
            // 
            this.barButtonItem16.Caption = "Minimizar Todas";
            this.barButtonItem16.Id = 2;
            this.barButtonItem16.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem16.ImageOptions.Image")));
            this.barButtonItem16.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem16.ImageOptions.LargeImage")));
            this.barButtonItem16.Name = "barButtonItem16";
            this.barButtonItem16.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem16_ItemClick);
            // 
            // barButtonItem17
            // 
            this.barButtonItem17.Caption = "Restaurar Todas";
            this.barButtonItem17.Id = 3;
            this.barButtonItem17.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem17.ImageOptions.Image")));
            this.barButtonItem17.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem17.ImageOptions.LargeImage")));
            this.barButtonItem17.Name = "barButtonItem17";
            this.barButtonItem17.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem17_ItemClick);
            // 
            // barButtonItem18
            // 
            this.barButtonItem18.Caption = "LogOff";
            this.barButtonItem18.Id = 5;
            this.barButtonItem18.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem18.ImageOptions.Image")));
            this.barButtonItem18.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem18.ImageOptions.LargeImage")));
            this.barButtonItem18.Name = "barButtonItem18";
            this.barButtonItem18.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemLogOff_ItemClick);
            // 
            // barButtonItem20
            // 
            this.barButtonItem20.Caption = "Organizar em Cascata";
            this.barButtonItem20.Id = 8;
            this.barButtonItem20.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem20.ImageOptions.Image")));
            this.barButtonItem20.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem20.ImageOptions.LargeImage")));
            this.barButtonItem20.Name = "barButtonItem20";
            this.barButtonItem20.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem20_ItemClick);
            // 
            // barButtonItem21
            // 
            this.barButtonItem21.Caption = "Configurar Conexão";
            this.barButtonItem21.Id = 9;
            this.barButtonItem21.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem21.ImageOptions.Image")));
            this.barButtonItem21.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem21.ImageOptions.LargeImage")));
            this.barButtonItem21.Name = "barButtonItem21";
            // 
            // barButtonItem22
            // 
            this.barButtonItem22.Caption = "Ativar Empresa";
            this.barButtonItem22.Id = 11;
            this.barButtonItem22.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem22.ImageOptions.Image")));
            this.barButtonItem22.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem22.ImageOptions.LargeImage")));
            this.barButtonItem22.Name = "barButtonItem22";
            this.barButtonItem22.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItem22.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem23
            // 
            this.barButtonItem23.Caption = "Login";
            this.barButtonItem23.Id = 12;
            this.barButtonItem23.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem23.ImageOptions.Image")));
            this.barButtonItem23.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem23.ImageOptions.LargeImage")));
            this.barButtonItem23.Name = "barButtonItem23";
            this.barButtonItem23.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Login_ItemClick);
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = "Consulta Usuarios";
            this.barButtonItem8.Id = 24;
            this.barButtonItem8.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem8.ImageOptions.Image")));
            this.barButtonItem8.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem8.ImageOptions.LargeImage")));
            this.barButtonItem8.Name = "barButtonItem8";
            this.barButtonItem8.Tag = "frmPesquisaAtleta";
            this.barButtonItem8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem37
            // 
            this.barButtonItem37.Caption = "Contas";
            this.barButtonItem37.Id = 28;
            this.barButtonItem37.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem37.ImageOptions.Image")));
            this.barButtonItem37.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem37.ImageOptions.LargeImage")));
            this.barButtonItem37.Name = "barButtonItem37";
            this.barButtonItem37.Tag = "frmConta";
            this.barButtonItem37.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem35
            // 
            this.barButtonItem35.Caption = "Lançamentos";
            this.barButtonItem35.Id = 29;
            this.barButtonItem35.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem35.ImageOptions.Image")));
            this.barButtonItem35.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem35.ImageOptions.LargeImage")));
            this.barButtonItem35.Name = "barButtonItem35";
            this.barButtonItem35.Tag = "frmLancamentoCaixa";
            this.barButtonItem35.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonGroup1
            // 
            this.barButtonGroup1.Caption = "barButtonGroup1";
            this.barButtonGroup1.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barButtonGroup1.Id = 1;
            this.barButtonGroup1.Name = "barButtonGroup1";
            // 
            // barButtonItem9
            // 
            this.barButtonItem9.Caption = "Recibos";
            this.barButtonItem9.Id = 2;
            this.barButtonItem9.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem9.ImageOptions.Image")));
            this.barButtonItem9.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem9.ImageOptions.LargeImage")));
            this.barButtonItem9.Name = "barButtonItem9";
            this.barButtonItem9.Tag = "frmRecibo";
            this.barButtonItem9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem10
            // 
            this.barButtonItem10.Caption = "Listagem Caixa";
            this.barButtonItem10.Id = 4;
            this.barButtonItem10.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem10.ImageOptions.Image")));
            this.barButtonItem10.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem10.ImageOptions.LargeImage")));
            this.barButtonItem10.Name = "barButtonItem10";
            this.barButtonItem10.Tag = "frmListagemCaixa";
            this.barButtonItem10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem11
            // 
            this.barButtonItem11.Caption = "Clientes";
            this.barButtonItem11.Id = 5;
            this.barButtonItem11.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem11.ImageOptions.Image")));
            this.barButtonItem11.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem11.ImageOptions.LargeImage")));
            this.barButtonItem11.Name = "barButtonItem11";
            this.barButtonItem11.Tag = "frmClientePesquisa";
            this.barButtonItem11.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem12
            // 
            this.barButtonItem12.Caption = "Cadastro";
            this.barButtonItem12.Id = 6;
            this.barButtonItem12.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.compras_32x32;
            this.barButtonItem12.Name = "barButtonItem12";
            // 
            // barButtonItem13
            // 
            this.barButtonItem13.Caption = "Produtos";
            this.barButtonItem13.Id = 7;
            this.barButtonItem13.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem13.ImageOptions.Image")));
            this.barButtonItem13.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem13.ImageOptions.LargeImage")));
            this.barButtonItem13.Name = "barButtonItem13";
            this.barButtonItem13.Tag = "frmProdutoPesquisa";
            this.barButtonItem13.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem14
            // 
            this.barButtonItem14.Caption = "Contas";
            this.barButtonItem14.Id = 8;
            this.barButtonItem14.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem14.ImageOptions.Image")));
            this.barButtonItem14.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem14.ImageOptions.LargeImage")));
            this.barButtonItem14.Name = "barButtonItem14";
            this.barButtonItem14.Tag = "frmLancamentoConta";
            this.barButtonItem14.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSemMdiParent_ItemClick);
            // 
            // barButtonItem19
            // 
            this.barButtonItem19.Caption = "Consulta";
            this.barButtonItem19.Id = 9;
            this.barButtonItem19.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem19.ImageOptions.Image")));
            this.barButtonItem19.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem19.ImageOptions.LargeImage")));
            this.barButtonItem19.Name = "barButtonItem19";
            // 
            // barButtonItem24
            // 
            this.barButtonItem24.Caption = "Recebimento";
            this.barButtonItem24.Id = 10;
            this.barButtonItem24.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem24.ImageOptions.Image")));
            this.barButtonItem24.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem24.ImageOptions.LargeImage")));
            this.barButtonItem24.Name = "barButtonItem24";
            // 
            // barButtonItem25
            // 
            this.barButtonItem25.Caption = "Abertura e Encerramento";
            this.barButtonItem25.Id = 11;
            this.barButtonItem25.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem25.ImageOptions.Image")));
            this.barButtonItem25.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem25.ImageOptions.LargeImage")));
            this.barButtonItem25.Name = "barButtonItem25";
            this.barButtonItem25.Tag = "frmTurno";
            this.barButtonItem25.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem26
            // 
            this.barButtonItem26.Caption = "Contas Abertas";
            this.barButtonItem26.Id = 13;
            this.barButtonItem26.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem26.ImageOptions.Image")));
            this.barButtonItem26.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem26.ImageOptions.LargeImage")));
            this.barButtonItem26.Name = "barButtonItem26";
            this.barButtonItem26.Tag = "frmContasAbertas";
            this.barButtonItem26.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem27
            // 
            this.barButtonItem27.Caption = "Contas Encerradas";
            this.barButtonItem27.Id = 14;
            this.barButtonItem27.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem27.ImageOptions.Image")));
            this.barButtonItem27.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem27.ImageOptions.LargeImage")));
            this.barButtonItem27.Name = "barButtonItem27";
            this.barButtonItem27.Tag = "frmContasEncerradas";
            this.barButtonItem27.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem28
            // 
            this.barButtonItem28.Caption = "Contas Canceladas";
            this.barButtonItem28.Id = 15;
            this.barButtonItem28.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem28.ImageOptions.Image")));
            this.barButtonItem28.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem28.ImageOptions.LargeImage")));
            this.barButtonItem28.Name = "barButtonItem28";
            this.barButtonItem28.Tag = "frmContasCanceladas";
            this.barButtonItem28.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem29
            // 
            this.barButtonItem29.Caption = "Grupo Impressão";
            this.barButtonItem29.Id = 18;
            this.barButtonItem29.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem29.ImageOptions.Image")));
            this.barButtonItem29.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem29.ImageOptions.LargeImage")));
            this.barButtonItem29.Name = "barButtonItem29";
            this.barButtonItem29.Tag = "frmGrupoImpressaoPesquisa";
            this.barButtonItem29.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem30
            // 
            this.barButtonItem30.Caption = "Grupo Produto";
            this.barButtonItem30.Id = 19;
            this.barButtonItem30.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem30.ImageOptions.Image")));
            this.barButtonItem30.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem30.ImageOptions.LargeImage")));
            this.barButtonItem30.Name = "barButtonItem30";
            this.barButtonItem30.Tag = "frmGrupoProdutoPesquisa";
            this.barButtonItem30.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem31
            // 
            this.barButtonItem31.Caption = "Tipo Conta";
            this.barButtonItem31.Id = 20;
            this.barButtonItem31.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem31.ImageOptions.Image")));
            this.barButtonItem31.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem31.ImageOptions.LargeImage")));
            this.barButtonItem31.Name = "barButtonItem31";
            this.barButtonItem31.Tag = "frmTipoContaPesquisa";
            this.barButtonItem31.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem32
            // 
            this.barButtonItem32.Caption = "Dados Empresa";
            this.barButtonItem32.Id = 21;
            this.barButtonItem32.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem32.ImageOptions.Image")));
            this.barButtonItem32.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem32.ImageOptions.LargeImage")));
            this.barButtonItem32.Name = "barButtonItem32";
            this.barButtonItem32.Tag = "frmEmpresa";
            this.barButtonItem32.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem33
            // 
            this.barButtonItem33.Caption = "Registro Licença";
            this.barButtonItem33.Id = 23;
            this.barButtonItem33.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.licence_icon_48x48;
            this.barButtonItem33.ImageOptions.LargeImage = global::DorsaTra.WeldeVan.Forms.Properties.Resources.licence_icon_48x48;
            this.barButtonItem33.Name = "barButtonItem33";
            this.barButtonItem33.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRegistroEstacao_ItemClick);
            // 
            // barButtonItem36
            // 
            this.barButtonItem36.Caption = "Autenticar Sistema";
            this.barButtonItem36.Id = 25;
            this.barButtonItem36.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem36.ImageOptions.Image")));
            this.barButtonItem36.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem36.ImageOptions.LargeImage")));
            this.barButtonItem36.Name = "barButtonItem36";
            this.barButtonItem36.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemValidadeSistema_ItemClick);
            // 
            // barButtonItem38
            // 
            this.barButtonItem38.Caption = "Configuração Geral";
            this.barButtonItem38.Id = 26;
            this.barButtonItem38.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem38.ImageOptions.Image")));
            this.barButtonItem38.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem38.ImageOptions.LargeImage")));
            this.barButtonItem38.Name = "barButtonItem38";
            this.barButtonItem38.Tag = "frmConfiguracaoGeral";
            this.barButtonItem38.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemConfiguracaoGeral_ItemClick);
            // 
            // barButtonItem40
            // 
            this.barButtonItem40.Caption = "Selecionar Ambiente";
            this.barButtonItem40.Id = 27;
            this.barButtonItem40.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem40.ImageOptions.Image")));
            this.barButtonItem40.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem40.ImageOptions.LargeImage")));
            this.barButtonItem40.Name = "barButtonItem40";
            this.barButtonItem40.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItem40.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSelecionarAmbiente_ItemClick);
            // 
            // barButtonItem41
            // 
            this.barButtonItem41.Caption = "Configurar Conexão";
            this.barButtonItem41.Id = 28;
            this.barButtonItem41.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem41.ImageOptions.Image")));
            this.barButtonItem41.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem41.ImageOptions.LargeImage")));
            this.barButtonItem41.Name = "barButtonItem41";
            this.barButtonItem41.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemConfiguraDB_ItemClick);
            // 
            // barButtonItem42
            // 
            this.barButtonItem42.Caption = "Produtos Promoção";
            this.barButtonItem42.Id = 29;
            this.barButtonItem42.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.US_dollar_icon_48x48;
            this.barButtonItem42.ImageOptions.LargeImage = global::DorsaTra.WeldeVan.Forms.Properties.Resources.US_dollar_icon_48x48;
            this.barButtonItem42.Name = "barButtonItem42";
            this.barButtonItem42.Tag = "frmProdutoPromocao";
            this.barButtonItem42.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem43
            // 
            this.barButtonItem43.Caption = "Usuarios";
            this.barButtonItem43.Id = 30;
            this.barButtonItem43.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem43.ImageOptions.Image")));
            this.barButtonItem43.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem43.ImageOptions.LargeImage")));
            this.barButtonItem43.Name = "barButtonItem43";
            this.barButtonItem43.Tag = "frmUsuarioPesquisa";
            this.barButtonItem43.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barComandoSql
            // 
            this.barComandoSql.Caption = "Comandos SQL";
            this.barComandoSql.Id = 32;
            this.barComandoSql.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barComandoSql.ImageOptions.Image")));
            this.barComandoSql.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barComandoSql.ImageOptions.LargeImage")));
            this.barComandoSql.Name = "barComandoSql";
            this.barComandoSql.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barComandoSql_ItemClick);
            // 
            // barButtonItem44
            // 
            this.barButtonItem44.Caption = "barButtonItem44";
            this.barButtonItem44.Id = 35;
            this.barButtonItem44.Name = "barButtonItem44";
            // 
            // barBackupSql
            // 
            this.barBackupSql.Caption = "Backup e\r\nRestauração";
            this.barBackupSql.Id = 38;
            this.barBackupSql.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barBackupSql.ImageOptions.Image")));
            this.barBackupSql.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barBackupSql.ImageOptions.LargeImage")));
            this.barBackupSql.Name = "barBackupSql";
            this.barBackupSql.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBackupSql_ItemClick);
            // 
            // barButtonItem46
            // 
            this.barButtonItem46.Caption = "Grupo Fiscal";
            this.barButtonItem46.Id = 42;
            this.barButtonItem46.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.info_16x16;
            this.barButtonItem46.ImageOptions.LargeImage = global::DorsaTra.WeldeVan.Forms.Properties.Resources.info_32x32;
            this.barButtonItem46.Name = "barButtonItem46";
            this.barButtonItem46.Tag = "frmGrupoFiscalPesquisa";
            this.barButtonItem46.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem47
            // 
            this.barButtonItem47.Caption = "Consulta Estoque";
            this.barButtonItem47.Id = 43;
            this.barButtonItem47.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem47.ImageOptions.Image")));
            this.barButtonItem47.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem47.ImageOptions.LargeImage")));
            this.barButtonItem47.Name = "barButtonItem47";
            this.barButtonItem47.Tag = "frmConsultaEstoque";
            this.barButtonItem47.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem48
            // 
            this.barButtonItem48.Caption = "Movimentação";
            this.barButtonItem48.Id = 44;
            this.barButtonItem48.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem48.ImageOptions.Image")));
            this.barButtonItem48.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem48.ImageOptions.LargeImage")));
            this.barButtonItem48.Name = "barButtonItem48";
            this.barButtonItem48.Tag = "frmMovimentacaoEstoque";
            this.barButtonItem48.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem49
            // 
            this.barButtonItem49.Caption = "Localizações";
            this.barButtonItem49.Id = 46;
            this.barButtonItem49.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.info_32x32;
            this.barButtonItem49.ImageOptions.LargeImage = global::DorsaTra.WeldeVan.Forms.Properties.Resources.info_32x32;
            this.barButtonItem49.Name = "barButtonItem49";
            this.barButtonItem49.Tag = "frmLocalizacaoPesquisa";
            this.barButtonItem49.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem50
            // 
            this.barButtonItem50.Caption = "Consulta Movimentações";
            this.barButtonItem50.Id = 47;
            this.barButtonItem50.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.botask_16x16;
            this.barButtonItem50.ImageOptions.LargeImage = global::DorsaTra.WeldeVan.Forms.Properties.Resources.botask_32x321;
            this.barButtonItem50.Name = "barButtonItem50";
            this.barButtonItem50.Tag = "frmConsultaMovimentacao";
            this.barButtonItem50.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem51
            // 
            this.barButtonItem51.Caption = "Notas Fiscais";
            this.barButtonItem51.Id = 48;
            this.barButtonItem51.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem51.ImageOptions.Image")));
            this.barButtonItem51.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem51.ImageOptions.LargeImage")));
            this.barButtonItem51.Name = "barButtonItem51";
            this.barButtonItem51.Tag = "frmConsultaNotasFiscais";
            this.barButtonItem51.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem52
            // 
            this.barButtonItem52.Caption = "Imprimir Cupom SAT";
            this.barButtonItem52.Id = 49;
            this.barButtonItem52.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem52.ImageOptions.Image")));
            this.barButtonItem52.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem52.ImageOptions.LargeImage")));
            this.barButtonItem52.Name = "barButtonItem52";
            this.barButtonItem52.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem52_ItemClick);
            // 
            // barButtonItem54
            // 
            this.barButtonItem54.Caption = "Testes SAT";
            this.barButtonItem54.Id = 52;
            this.barButtonItem54.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem54.ImageOptions.Image")));
            this.barButtonItem54.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem54.ImageOptions.LargeImage")));
            this.barButtonItem54.Name = "barButtonItem54";
            this.barButtonItem54.Tag = "frmTesteSat";
            this.barButtonItem54.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem55
            // 
            this.barButtonItem55.Caption = "Configuração Estação";
            this.barButtonItem55.Id = 54;
            this.barButtonItem55.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.initialstate_16x16;
            this.barButtonItem55.ImageOptions.LargeImage = global::DorsaTra.WeldeVan.Forms.Properties.Resources.initialstate_32x32;
            this.barButtonItem55.Name = "barButtonItem55";
            this.barButtonItem55.Tag = "frmConfiguracaoEstacao";
            this.barButtonItem55.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barImportacao
            // 
            this.barImportacao.Caption = "Importação de Dados";
            this.barImportacao.Id = 55;
            this.barImportacao.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barImportacao.ImageOptions.Image")));
            this.barImportacao.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barImportacao.ImageOptions.LargeImage")));
            this.barImportacao.Name = "barImportacao";
            this.barImportacao.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barImportacao_ItemClick);
            // 
            // barButtonItem58
            // 
            this.barButtonItem58.Caption = "Turno";
            this.barButtonItem58.Id = 56;
            this.barButtonItem58.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.formatnumbercurrency_16x16;
            this.barButtonItem58.ImageOptions.LargeImage = global::DorsaTra.WeldeVan.Forms.Properties.Resources.formatnumbercurrency_32x32;
            this.barButtonItem58.Name = "barButtonItem58";
            this.barButtonItem58.Tag = "frmResumoTurno";
            this.barButtonItem58.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem59
            // 
            this.barButtonItem59.Caption = "Produtos";
            this.barButtonItem59.Id = 57;
            this.barButtonItem59.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.formatnumbercurrency_16x161;
            this.barButtonItem59.ImageOptions.LargeImage = global::DorsaTra.WeldeVan.Forms.Properties.Resources.formatnumbercurrency_32x321;
            this.barButtonItem59.Name = "barButtonItem59";
            this.barButtonItem59.Tag = "frmResumoVendaItens";
            this.barButtonItem59.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem45
            // 
            this.barButtonItem45.Caption = "Recebimentos";
            this.barButtonItem45.Id = 58;
            this.barButtonItem45.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.formatnumbercurrency_16x162;
            this.barButtonItem45.ImageOptions.LargeImage = global::DorsaTra.WeldeVan.Forms.Properties.Resources.formatnumbercurrency_32x323;
            this.barButtonItem45.Name = "barButtonItem45";
            this.barButtonItem45.Tag = "frmResumoRecebimentos";
            this.barButtonItem45.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // barButtonItem60
            // 
            this.barButtonItem60.Caption = "Emitir SAT (Avulso)";
            this.barButtonItem60.Id = 59;
            this.barButtonItem60.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem60.ImageOptions.Image")));
            this.barButtonItem60.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem60.ImageOptions.LargeImage")));
            this.barButtonItem60.Name = "barButtonItem60";
            this.barButtonItem60.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCupomSatAvulso_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup4,
            this.ribbonPageGroup12,
            this.ribbonPageGroup13,
            this.ribbonPageGroup14,
            this.ribbonPageGroup16,
            this.ribbonPageGroup7});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Frente de Loja";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.ItemLinks.Add(this.barButtonItem11);
            this.ribbonPageGroup4.ItemLinks.Add(this.barButtonItem13);
            this.ribbonPageGroup4.ItemLinks.Add(this.barButtonItem42);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.ShowCaptionButton = false;
            this.ribbonPageGroup4.Text = "Cadastros";
            this.ribbonPageGroup4.Visible = false;
            // 
            // ribbonPageGroup12
            // 
            this.ribbonPageGroup12.ItemLinks.Add(this.barButtonItem14);
            this.ribbonPageGroup12.ItemLinks.Add(this.barButtonItem25);
            this.ribbonPageGroup12.ItemLinks.Add(this.barButtonItem26);
            this.ribbonPageGroup12.ItemLinks.Add(this.barButtonItem27);
            this.ribbonPageGroup12.ItemLinks.Add(this.barButtonItem28);
            this.ribbonPageGroup12.Name = "ribbonPageGroup12";
            this.ribbonPageGroup12.ShowCaptionButton = false;
            this.ribbonPageGroup12.Text = "Caixa";
            // 
            // ribbonPageGroup13
            // 
            this.ribbonPageGroup13.ItemLinks.Add(this.barButtonItem19);
            this.ribbonPageGroup13.ItemLinks.Add(this.barButtonItem24);
            this.ribbonPageGroup13.Name = "ribbonPageGroup13";
            this.ribbonPageGroup13.ShowCaptionButton = false;
            this.ribbonPageGroup13.Text = "Contas Clientes";
            this.ribbonPageGroup13.Visible = false;
            // 
            // ribbonPageGroup14
            // 
            this.ribbonPageGroup14.ItemLinks.Add(this.barButtonItem47);
            this.ribbonPageGroup14.ItemLinks.Add(this.barButtonItem48);
            this.ribbonPageGroup14.ItemLinks.Add(this.barButtonItem50);
            this.ribbonPageGroup14.Name = "ribbonPageGroup14";
            this.ribbonPageGroup14.Text = "Estoque";
            this.ribbonPageGroup14.Visible = false;
            // 
            // ribbonPageGroup16
            // 
            this.ribbonPageGroup16.AllowTextClipping = false;
            this.ribbonPageGroup16.ItemLinks.Add(this.barButtonItem51);
            this.ribbonPageGroup16.ItemLinks.Add(this.barButtonItem52);
            this.ribbonPageGroup16.ItemLinks.Add(this.barButtonItem54);
            this.ribbonPageGroup16.ItemLinks.Add(this.barButtonItem60);
            this.ribbonPageGroup16.Name = "ribbonPageGroup16";
            this.ribbonPageGroup16.ShowCaptionButton = false;
            this.ribbonPageGroup16.Text = "Fiscal";
            // 
            // ribbonPageGroup7
            // 
            this.ribbonPageGroup7.AllowTextClipping = false;
            this.ribbonPageGroup7.ItemLinks.Add(this.barButtonItem22);
            this.ribbonPageGroup7.ItemLinks.Add(this.barButtonItem40);
            this.ribbonPageGroup7.ItemLinks.Add(this.barButtonItem23);
            this.ribbonPageGroup7.ItemLinks.Add(this.barButtonItem18);
            this.ribbonPageGroup7.ItemLinks.Add(this.barButtonItem2);
            this.ribbonPageGroup7.Name = "ribbonPageGroup7";
            this.ribbonPageGroup7.ShowCaptionButton = false;
            this.ribbonPageGroup7.Text = "Sistema";
            // 
            // ribbonPage4
            // 
            this.ribbonPage4.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup11});
            this.ribbonPage4.Name = "ribbonPage4";
            this.ribbonPage4.Text = "Resumos";
            // 
            // ribbonPageGroup11
            // 
            this.ribbonPageGroup11.AllowTextClipping = false;
            this.ribbonPageGroup11.ItemLinks.Add(this.barButtonItem58);
            this.ribbonPageGroup11.ItemLinks.Add(this.barButtonItem59);
            this.ribbonPageGroup11.ItemLinks.Add(this.barButtonItem45);
            this.ribbonPageGroup11.Name = "ribbonPageGroup11";
            this.ribbonPageGroup11.ShowCaptionButton = false;
            this.ribbonPageGroup11.Text = "Resumos";
            // 
            // ribbonPage3
            // 
            this.ribbonPage3.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup2,
            this.ribbonPageGroup5,
            this.ribbonPageGroup6,
            this.ribbonPageGroup8});
            this.ribbonPage3.Name = "ribbonPage3";
            this.ribbonPage3.Text = "Configurações";
            this.ribbonPage3.Visible = false;
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.AllowTextClipping = false;
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem32);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem43);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem29);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem30);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem31);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem46);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem49);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem38);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem55);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.ShowCaptionButton = false;
            this.ribbonPageGroup2.Text = "Parametros";
            // 
            // ribbonPageGroup5
            // 
            this.ribbonPageGroup5.AllowTextClipping = false;
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem15);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem16);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem17);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonItem20);
            this.ribbonPageGroup5.Name = "ribbonPageGroup5";
            this.ribbonPageGroup5.ShowCaptionButton = false;
            this.ribbonPageGroup5.Text = "Janelas";
            // 
            // ribbonPageGroup6
            // 
            this.ribbonPageGroup6.ItemLinks.Add(this.barButtonItem33);
            this.ribbonPageGroup6.ItemLinks.Add(this.barButtonItem36);
            this.ribbonPageGroup6.Name = "ribbonPageGroup6";
            this.ribbonPageGroup6.ShowCaptionButton = false;
            this.ribbonPageGroup6.Text = "Licença";
            this.ribbonPageGroup6.Visible = false;
            // 
            // ribbonPageGroup8
            // 
            this.ribbonPageGroup8.AllowTextClipping = false;
            this.ribbonPageGroup8.ItemLinks.Add(this.barButtonItem41);
            this.ribbonPageGroup8.ItemLinks.Add(this.barComandoSql);
            this.ribbonPageGroup8.ItemLinks.Add(this.barBackupSql);
            this.ribbonPageGroup8.ItemLinks.Add(this.barImportacao);
            this.ribbonPageGroup8.Name = "ribbonPageGroup8";
            this.ribbonPageGroup8.ShowCaptionButton = false;
            this.ribbonPageGroup8.Text = "Sistema";
            // 
            // repositoryItemImageComboBox_StatusConexao
            // 
            this.repositoryItemImageComboBox_StatusConexao.AutoHeight = false;
            this.repositoryItemImageComboBox_StatusConexao.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemImageComboBox_StatusConexao.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("OffLine", false, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("OnLine", true, 1)});
            this.repositoryItemImageComboBox_StatusConexao.Name = "repositoryItemImageComboBox_StatusConexao";
            this.repositoryItemImageComboBox_StatusConexao.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.repositoryItemImageComboBox_StatusConexao.SmallImages = this.imageList1;
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(default(DevExpress.XtraEditors.Controls.ButtonPredefines))});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "Visita";
            this.barButtonItem5.Id = 7;
            this.barButtonItem5.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem5.ImageOptions.Image")));
            this.barButtonItem5.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem5.ImageOptions.LargeImage")));
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Sai&r";
            this.barButtonItem1.Id = 6;
            this.barButtonItem1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem1.ImageOptions.Image")));
            this.barButtonItem1.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem1.ImageOptions.LargeImage")));
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // ribbonPageGroup15
            // 
            this.ribbonPageGroup15.AllowTextClipping = false;
            this.ribbonPageGroup15.Name = "ribbonPageGroup15";
            this.ribbonPageGroup15.Text = "Relatorios";
            // 
            // barButtonItem34
            // 
            this.barButtonItem34.Caption = "Chaves";
            this.barButtonItem34.Id = 23;
            this.barButtonItem34.Name = "barButtonItem34";
            this.barButtonItem34.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMdiParent_ItemClick);
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.AllowTextClipping = false;
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.AllowTextClipping = false;
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.ShowCaptionButton = false;
            this.ribbonPageGroup3.Text = "Conexão";
            // 
            // ribbonPageGroup9
            // 
            this.ribbonPageGroup9.AllowTextClipping = false;
            this.ribbonPageGroup9.Name = "ribbonPageGroup9";
            this.ribbonPageGroup9.ShowCaptionButton = false;
            this.ribbonPageGroup9.Text = "Empresa";
            // 
            // ribbonPageGroup10
            // 
            this.ribbonPageGroup10.AllowTextClipping = false;
            this.ribbonPageGroup10.Name = "ribbonPageGroup10";
            this.ribbonPageGroup10.ShowCaptionButton = false;
            this.ribbonPageGroup10.Text = "Usuario";
            // 
            // barButtonItem39
            // 
            this.barButtonItem39.Caption = "Selecionar Ambiente";
            this.barButtonItem39.Id = 7;
            this.barButtonItem39.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem39.ImageOptions.Image")));
            this.barButtonItem39.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem39.ImageOptions.LargeImage")));
            this.barButtonItem39.Name = "barButtonItem39";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resumoVendaProdutosToolStripMenuItem,
            this.resumoRecebimentosToolStripMenuItem,
            this.resumoContasToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(204, 70);
            // 
            // resumoVendaProdutosToolStripMenuItem
            // 
            this.resumoVendaProdutosToolStripMenuItem.Name = "resumoVendaProdutosToolStripMenuItem";
            this.resumoVendaProdutosToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.resumoVendaProdutosToolStripMenuItem.Tag = "frmResumoVendaItens";
            this.resumoVendaProdutosToolStripMenuItem.Text = "Resumo Venda Produtos";
            this.resumoVendaProdutosToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem_Click);
            // 
            // resumoRecebimentosToolStripMenuItem
            // 
            this.resumoRecebimentosToolStripMenuItem.Name = "resumoRecebimentosToolStripMenuItem";
            this.resumoRecebimentosToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.resumoRecebimentosToolStripMenuItem.Tag = "frmResumoRecebimentos";
            this.resumoRecebimentosToolStripMenuItem.Text = "Resumo Recebimentos";
            this.resumoRecebimentosToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem_Click);
            // 
            // resumoContasToolStripMenuItem
            // 
            this.resumoContasToolStripMenuItem.Name = "resumoContasToolStripMenuItem";
            this.resumoContasToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.resumoContasToolStripMenuItem.Tag = "frmResumoTurno";
            this.resumoContasToolStripMenuItem.Text = "Resumo Turno";
            this.resumoContasToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem_Click);
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "Retaguarda";
            // 
            // barButtonItem53
            // 
            this.barButtonItem53.Id = -1;
            this.barButtonItem53.Name = "barButtonItem53";
            // 
            // barButtonItem56
            // 
            this.barButtonItem56.ActAsDropDown = true;
            this.barButtonItem56.Caption = "Recebimentos";
            this.barButtonItem56.Id = 37;
            this.barButtonItem56.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem56.ImageOptions.Image")));
            this.barButtonItem56.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem56.ImageOptions.LargeImage")));
            this.barButtonItem56.Name = "barButtonItem56";
            this.barButtonItem56.Tag = "frmResumoRecebimentos";
            // 
            // barButtonItem57
            // 
            this.barButtonItem57.ActAsDropDown = true;
            this.barButtonItem57.Caption = "Recebimentos";
            this.barButtonItem57.Id = 37;
            this.barButtonItem57.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem57.ImageOptions.Image")));
            this.barButtonItem57.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem57.ImageOptions.LargeImage")));
            this.barButtonItem57.Name = "barButtonItem57";
            this.barButtonItem57.Tag = "frmResumoRecebimentos";
            // 
            // frmMenuCaixa
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1246, 570);
            this.Controls.Add(this.ribbonControl1);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.LookAndFeel.SkinName = "DevExpress Dark Style";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmMenuCaixa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WeldeVan - Caixa";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmMenuBar_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox_StatusConexao)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup15;
        private DevExpress.XtraBars.BarButtonItem barButtonItem34;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup9;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup10;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem39;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem resumoVendaProdutosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resumoContasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resumoRecebimentosToolStripMenuItem;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarStaticItem barMensagem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem15;
        private DevExpress.XtraBars.BarButtonItem barButtonItem16;
        private DevExpress.XtraBars.BarButtonItem barButtonItem17;
        private DevExpress.XtraBars.BarButtonItem barButtonItem18;
        private DevExpress.XtraBars.BarButtonItem barButtonItem20;
        private DevExpress.XtraBars.BarButtonItem barButtonItem21;
        private DevExpress.XtraBars.BarButtonItem barButtonItem22;
        private DevExpress.XtraBars.BarButtonItem barButtonItem23;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarButtonItem barButtonItem37;
        private DevExpress.XtraBars.BarButtonItem barButtonItem35;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraBars.BarButtonItem barButtonItem12;
        private DevExpress.XtraBars.BarButtonItem barButtonItem13;
        private DevExpress.XtraBars.BarButtonItem barButtonItem14;
        private DevExpress.XtraBars.BarButtonItem barButtonItem19;
        private DevExpress.XtraBars.BarButtonItem barButtonItem24;
        private DevExpress.XtraBars.BarButtonItem barButtonItem25;
        private DevExpress.XtraBars.BarButtonItem barButtonItem26;
        private DevExpress.XtraBars.BarButtonItem barButtonItem27;
        private DevExpress.XtraBars.BarButtonItem barButtonItem28;
        private DevExpress.XtraBars.BarButtonItem barButtonItem29;
        private DevExpress.XtraBars.BarButtonItem barButtonItem30;
        private DevExpress.XtraBars.BarButtonItem barButtonItem31;
        private DevExpress.XtraBars.BarButtonItem barButtonItem32;
        private DevExpress.XtraBars.BarButtonItem barButtonItem33;
        private DevExpress.XtraBars.BarButtonItem barButtonItem36;
        private DevExpress.XtraBars.BarButtonItem barButtonItem38;
        private DevExpress.XtraBars.BarButtonItem barButtonItem40;
        private DevExpress.XtraBars.BarButtonItem barButtonItem41;
        private DevExpress.XtraBars.BarButtonItem barButtonItem42;
        private DevExpress.XtraBars.BarButtonItem barButtonItem43;
        private DevExpress.XtraBars.BarStaticItem barVersao;
        private DevExpress.XtraBars.BarButtonItem barComandoSql;
        private DevExpress.XtraBars.BarButtonItem barButtonItem44;
        private DevExpress.XtraBars.BarButtonItem barBackupSql;
        private DevExpress.XtraBars.BarButtonItem barAmbiente;
        private DevExpress.XtraBars.BarButtonItem barServidor;
        private DevExpress.XtraBars.BarButtonItem barButtonItem46;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup12;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup13;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup7;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup11;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup8;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox_StatusConexao;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraBars.BarButtonItem barUsuario;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem47;
        private DevExpress.XtraBars.BarButtonItem barButtonItem48;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup14;
        private DevExpress.XtraBars.BarButtonItem barEmpresa;
        private DevExpress.XtraBars.BarButtonItem barButtonItem49;
        private DevExpress.XtraBars.BarButtonItem barButtonItem50;
        private DevExpress.XtraBars.BarButtonItem barButtonItem51;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup16;
        private DevExpress.XtraBars.BarButtonItem barButtonItem52;
        private DevExpress.XtraBars.BarButtonItem barButtonItem54;
        private DevExpress.XtraBars.BarButtonItem barButtonItem53;
        private DevExpress.XtraBars.BarButtonItem barButtonItem55;
        private DevExpress.XtraBars.BarButtonItem barImportacao;
        private DevExpress.XtraBars.BarButtonItem barButtonItem58;
        private DevExpress.XtraBars.BarButtonItem barButtonItem59;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem56;
        private DevExpress.XtraBars.BarButtonItem barButtonItem57;
        private DevExpress.XtraBars.BarButtonItem barButtonItem45;
        private DevExpress.XtraBars.BarButtonItem barButtonItem60;
    }
}
