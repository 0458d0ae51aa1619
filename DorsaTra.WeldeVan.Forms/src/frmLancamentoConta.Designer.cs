namespace DorsaTra.WeldeVan.Forms
{
    partial class frmLancamentoConta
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
            this.grpConta = new DevExpress.XtraEditors.GroupControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.lblTipoConta = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.lblCodigoConta = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.lblStatus = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.lblQuantidadePessoas = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.lblGarcom = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.lblCliente = new DevExpress.XtraEditors.TextEdit();
            this.grpLancamento = new DevExpress.XtraEditors.GroupControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtCodigoProduto = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtQuantidade = new DevExpress.XtraEditors.TextEdit();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProduto_Codigo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNome = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantidade = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPreco = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grpTotais = new DevExpress.XtraEditors.GroupControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.lblTotal = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.lblTotalServico = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.lblTotalDesconto = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.lblTotalRecebido = new DevExpress.XtraEditors.TextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.lblSaldo = new DevExpress.XtraEditors.TextEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnConta = new DevExpress.XtraEditors.SimpleButton();
            this.btnAlterarDados = new DevExpress.XtraEditors.SimpleButton();
            this.btnCliente = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelarItens = new DevExpress.XtraEditors.SimpleButton();
            this.btnTransferirItens = new DevExpress.XtraEditors.SimpleButton();
            this.btnTransferirConta = new DevExpress.XtraEditors.SimpleButton();
            this.btnFechar = new DevExpress.XtraEditors.SimpleButton();
            this.btnReabrir = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelarConta = new DevExpress.XtraEditors.SimpleButton();
            this.btnReimprimir = new DevExpress.XtraEditors.SimpleButton();
            this.btnReceber = new DevExpress.XtraEditors.SimpleButton();
            this.btnCupomFiscal = new DevExpress.XtraEditors.SimpleButton();
            this.btnSair = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grpConta)).BeginInit();
            this.grpConta.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTipoConta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCodigoConta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblQuantidadePessoas.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGarcom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCliente.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLancamento)).BeginInit();
            this.grpLancamento.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoProduto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQuantidade.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpTotais)).BeginInit();
            this.grpTotais.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotalServico.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotalDesconto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotalRecebido.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSaldo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpConta
            // 
            this.grpConta.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpConta.AppearanceCaption.Options.UseFont = true;
            this.grpConta.Controls.Add(this.labelControl3);
            this.grpConta.Controls.Add(this.lblTipoConta);
            this.grpConta.Controls.Add(this.labelControl4);
            this.grpConta.Controls.Add(this.lblCodigoConta);
            this.grpConta.Controls.Add(this.labelControl5);
            this.grpConta.Controls.Add(this.lblStatus);
            this.grpConta.Controls.Add(this.labelControl6);
            this.grpConta.Controls.Add(this.lblQuantidadePessoas);
            this.grpConta.Controls.Add(this.labelControl7);
            this.grpConta.Controls.Add(this.lblGarcom);
            this.grpConta.Controls.Add(this.labelControl8);
            this.grpConta.Controls.Add(this.lblCliente);
            this.grpConta.Location = new System.Drawing.Point(6, 6);
            this.grpConta.Name = "grpConta";
            this.grpConta.Size = new System.Drawing.Size(782, 72);
            this.grpConta.TabIndex = 0;
            this.grpConta.Text = "CONTA";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(6, 23);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Text = "TIPO";
            // 
            // lblTipoConta
            // 
            this.lblTipoConta.Location = new System.Drawing.Point(6, 39);
            this.lblTipoConta.Name = "lblTipoConta";
            this.lblTipoConta.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblTipoConta.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblTipoConta.Properties.Appearance.Options.UseBackColor = true;
            this.lblTipoConta.Properties.Appearance.Options.UseFont = true;
            this.lblTipoConta.Properties.ReadOnly = true;
            this.lblTipoConta.Size = new System.Drawing.Size(150, 26);
            this.lblTipoConta.TabIndex = 0;
            this.lblTipoConta.TabStop = false;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(160, 23);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Text = "CONTA";
            // 
            // lblCodigoConta
            // 
            this.lblCodigoConta.Location = new System.Drawing.Point(160, 39);
            this.lblCodigoConta.Name = "lblCodigoConta";
            this.lblCodigoConta.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblCodigoConta.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblCodigoConta.Properties.Appearance.Options.UseBackColor = true;
            this.lblCodigoConta.Properties.Appearance.Options.UseFont = true;
            this.lblCodigoConta.Properties.ReadOnly = true;
            this.lblCodigoConta.Size = new System.Drawing.Size(90, 26);
            this.lblCodigoConta.TabIndex = 1;
            this.lblCodigoConta.TabStop = false;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(254, 23);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Text = "STATUS";
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(254, 39);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblStatus.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblStatus.Properties.Appearance.Options.UseBackColor = true;
            this.lblStatus.Properties.Appearance.Options.UseFont = true;
            this.lblStatus.Properties.ReadOnly = true;
            this.lblStatus.Size = new System.Drawing.Size(110, 26);
            this.lblStatus.TabIndex = 2;
            this.lblStatus.TabStop = false;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(368, 23);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Text = "PESSOAS";
            // 
            // lblQuantidadePessoas
            // 
            this.lblQuantidadePessoas.Location = new System.Drawing.Point(368, 39);
            this.lblQuantidadePessoas.Name = "lblQuantidadePessoas";
            this.lblQuantidadePessoas.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblQuantidadePessoas.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblQuantidadePessoas.Properties.Appearance.Options.UseBackColor = true;
            this.lblQuantidadePessoas.Properties.Appearance.Options.UseFont = true;
            this.lblQuantidadePessoas.Properties.ReadOnly = true;
            this.lblQuantidadePessoas.Size = new System.Drawing.Size(70, 26);
            this.lblQuantidadePessoas.TabIndex = 3;
            this.lblQuantidadePessoas.TabStop = false;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(442, 23);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Text = "GARÇOM";
            // 
            // lblGarcom
            // 
            this.lblGarcom.Location = new System.Drawing.Point(442, 39);
            this.lblGarcom.Name = "lblGarcom";
            this.lblGarcom.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblGarcom.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblGarcom.Properties.Appearance.Options.UseBackColor = true;
            this.lblGarcom.Properties.Appearance.Options.UseFont = true;
            this.lblGarcom.Properties.ReadOnly = true;
            this.lblGarcom.Size = new System.Drawing.Size(150, 26);
            this.lblGarcom.TabIndex = 4;
            this.lblGarcom.TabStop = false;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(596, 23);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Text = "CLIENTE";
            // 
            // lblCliente
            // 
            this.lblCliente.Location = new System.Drawing.Point(596, 39);
            this.lblCliente.Name = "lblCliente";
            this.lblCliente.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblCliente.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblCliente.Properties.Appearance.Options.UseBackColor = true;
            this.lblCliente.Properties.Appearance.Options.UseFont = true;
            this.lblCliente.Properties.ReadOnly = true;
            this.lblCliente.Size = new System.Drawing.Size(180, 26);
            this.lblCliente.TabIndex = 5;
            this.lblCliente.TabStop = false;
            // 
            // grpLancamento
            // 
            this.grpLancamento.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpLancamento.AppearanceCaption.Options.UseFont = true;
            this.grpLancamento.Controls.Add(this.labelControl1);
            this.grpLancamento.Controls.Add(this.txtCodigoProduto);
            this.grpLancamento.Controls.Add(this.labelControl2);
            this.grpLancamento.Controls.Add(this.txtQuantidade);
            this.grpLancamento.Location = new System.Drawing.Point(6, 82);
            this.grpLancamento.Name = "grpLancamento";
            this.grpLancamento.Size = new System.Drawing.Size(782, 56);
            this.grpLancamento.TabIndex = 1;
            this.grpLancamento.Text = "LANÇAMENTO";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(6, 30);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "Produto";
            // 
            // txtCodigoProduto
            // 
            this.txtCodigoProduto.Location = new System.Drawing.Point(50, 24);
            this.txtCodigoProduto.Name = "txtCodigoProduto";
            this.txtCodigoProduto.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.txtCodigoProduto.Properties.Appearance.Options.UseFont = true;
            this.txtCodigoProduto.Size = new System.Drawing.Size(150, 26);
            this.txtCodigoProduto.TabIndex = 0;
            this.txtCodigoProduto.Enter += new System.EventHandler(this.campos_Enter);
            this.txtCodigoProduto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.campos_KeyDown);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(214, 30);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Text = "Qtde";
            // 
            // txtQuantidade
            // 
            this.txtQuantidade.Location = new System.Drawing.Point(244, 24);
            this.txtQuantidade.Name = "txtQuantidade";
            this.txtQuantidade.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.txtQuantidade.Properties.Appearance.Options.UseFont = true;
            this.txtQuantidade.Size = new System.Drawing.Size(100, 26);
            this.txtQuantidade.TabIndex = 1;
            this.txtQuantidade.Enter += new System.EventHandler(this.campos_Enter);
            this.txtQuantidade.KeyDown += new System.Windows.Forms.KeyEventHandler(this.campos_KeyDown);
            // 
            // gridControl1
            // 
            this.gridControl1.Location = new System.Drawing.Point(6, 142);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(640, 300);
            this.gridControl1.TabIndex = 2;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colItem, this.colProduto_Codigo, this.colNome, this.colQuantidade, this.colPreco, this.colTotal });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colItem
            // 
            this.colItem.Caption = "Item";
            this.colItem.FieldName = "Item";
            this.colItem.Name = "colItem";
            this.colItem.Visible = true;
            this.colItem.VisibleIndex = 0;
            this.colItem.Width = 50;
            // 
            // colProduto_Codigo
            // 
            this.colProduto_Codigo.Caption = "Código";
            this.colProduto_Codigo.FieldName = "Produto_Codigo";
            this.colProduto_Codigo.Name = "colProduto_Codigo";
            this.colProduto_Codigo.Visible = true;
            this.colProduto_Codigo.VisibleIndex = 1;
            this.colProduto_Codigo.Width = 70;
            // 
            // colNome
            // 
            this.colNome.Caption = "Descrição";
            this.colNome.FieldName = "Nome";
            this.colNome.Name = "colNome";
            this.colNome.Visible = true;
            this.colNome.VisibleIndex = 2;
            this.colNome.Width = 250;
            // 
            // colQuantidade
            // 
            this.colQuantidade.Caption = "Qtde";
            this.colQuantidade.DisplayFormat.FormatString = "n3";
            this.colQuantidade.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colQuantidade.FieldName = "Quantidade";
            this.colQuantidade.Name = "colQuantidade";
            this.colQuantidade.Visible = true;
            this.colQuantidade.VisibleIndex = 3;
            this.colQuantidade.Width = 70;
            // 
            // colPreco
            // 
            this.colPreco.Caption = "Preço";
            this.colPreco.DisplayFormat.FormatString = "n2";
            this.colPreco.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPreco.FieldName = "Preco";
            this.colPreco.Name = "colPreco";
            this.colPreco.Visible = true;
            this.colPreco.VisibleIndex = 4;
            this.colPreco.Width = 80;
            // 
            // colTotal
            // 
            this.colTotal.Caption = "Total";
            this.colTotal.DisplayFormat.FormatString = "n2";
            this.colTotal.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colTotal.FieldName = "Total";
            this.colTotal.Name = "colTotal";
            this.colTotal.Visible = true;
            this.colTotal.VisibleIndex = 5;
            this.colTotal.Width = 80;
            // 
            // grpTotais
            // 
            this.grpTotais.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpTotais.AppearanceCaption.Options.UseFont = true;
            this.grpTotais.Controls.Add(this.labelControl9);
            this.grpTotais.Controls.Add(this.lblTotal);
            this.grpTotais.Controls.Add(this.labelControl10);
            this.grpTotais.Controls.Add(this.lblTotalServico);
            this.grpTotais.Controls.Add(this.labelControl11);
            this.grpTotais.Controls.Add(this.lblTotalDesconto);
            this.grpTotais.Controls.Add(this.labelControl12);
            this.grpTotais.Controls.Add(this.lblTotalRecebido);
            this.grpTotais.Controls.Add(this.labelControl13);
            this.grpTotais.Controls.Add(this.lblSaldo);
            this.grpTotais.Location = new System.Drawing.Point(6, 446);
            this.grpTotais.Name = "grpTotais";
            this.grpTotais.Size = new System.Drawing.Size(640, 72);
            this.grpTotais.TabIndex = 3;
            this.grpTotais.Text = "TOTAIS";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(6, 23);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Text = "TOTAL";
            // 
            // lblTotal
            // 
            this.lblTotal.Location = new System.Drawing.Point(6, 39);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblTotal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblTotal.Properties.Appearance.Options.UseBackColor = true;
            this.lblTotal.Properties.Appearance.Options.UseFont = true;
            this.lblTotal.Properties.ReadOnly = true;
            this.lblTotal.Size = new System.Drawing.Size(118, 26);
            this.lblTotal.TabIndex = 0;
            this.lblTotal.TabStop = false;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(130, 23);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Text = "SERVIÇO";
            // 
            // lblTotalServico
            // 
            this.lblTotalServico.Location = new System.Drawing.Point(130, 39);
            this.lblTotalServico.Name = "lblTotalServico";
            this.lblTotalServico.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblTotalServico.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblTotalServico.Properties.Appearance.Options.UseBackColor = true;
            this.lblTotalServico.Properties.Appearance.Options.UseFont = true;
            this.lblTotalServico.Properties.ReadOnly = true;
            this.lblTotalServico.Size = new System.Drawing.Size(118, 26);
            this.lblTotalServico.TabIndex = 1;
            this.lblTotalServico.TabStop = false;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(254, 23);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Text = "DESCONTO";
            // 
            // lblTotalDesconto
            // 
            this.lblTotalDesconto.Location = new System.Drawing.Point(254, 39);
            this.lblTotalDesconto.Name = "lblTotalDesconto";
            this.lblTotalDesconto.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblTotalDesconto.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblTotalDesconto.Properties.Appearance.Options.UseBackColor = true;
            this.lblTotalDesconto.Properties.Appearance.Options.UseFont = true;
            this.lblTotalDesconto.Properties.ReadOnly = true;
            this.lblTotalDesconto.Size = new System.Drawing.Size(118, 26);
            this.lblTotalDesconto.TabIndex = 2;
            this.lblTotalDesconto.TabStop = false;
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(378, 23);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Text = "RECEBIDO";
            // 
            // lblTotalRecebido
            // 
            this.lblTotalRecebido.Location = new System.Drawing.Point(378, 39);
            this.lblTotalRecebido.Name = "lblTotalRecebido";
            this.lblTotalRecebido.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblTotalRecebido.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblTotalRecebido.Properties.Appearance.Options.UseBackColor = true;
            this.lblTotalRecebido.Properties.Appearance.Options.UseFont = true;
            this.lblTotalRecebido.Properties.ReadOnly = true;
            this.lblTotalRecebido.Size = new System.Drawing.Size(118, 26);
            this.lblTotalRecebido.TabIndex = 3;
            this.lblTotalRecebido.TabStop = false;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(502, 23);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Text = "SALDO";
            // 
            // lblSaldo
            // 
            this.lblSaldo.Location = new System.Drawing.Point(502, 39);
            this.lblSaldo.Name = "lblSaldo";
            this.lblSaldo.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblSaldo.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblSaldo.Properties.Appearance.Options.UseBackColor = true;
            this.lblSaldo.Properties.Appearance.Options.UseFont = true;
            this.lblSaldo.Properties.ReadOnly = true;
            this.lblSaldo.Size = new System.Drawing.Size(118, 26);
            this.lblSaldo.TabIndex = 4;
            this.lblSaldo.TabStop = false;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnConta);
            this.panelControl1.Controls.Add(this.btnAlterarDados);
            this.panelControl1.Controls.Add(this.btnCliente);
            this.panelControl1.Controls.Add(this.btnCancelarItens);
            this.panelControl1.Controls.Add(this.btnTransferirItens);
            this.panelControl1.Controls.Add(this.btnTransferirConta);
            this.panelControl1.Controls.Add(this.btnFechar);
            this.panelControl1.Controls.Add(this.btnReabrir);
            this.panelControl1.Controls.Add(this.btnCancelarConta);
            this.panelControl1.Controls.Add(this.btnReimprimir);
            this.panelControl1.Controls.Add(this.btnReceber);
            this.panelControl1.Controls.Add(this.btnCupomFiscal);
            this.panelControl1.Controls.Add(this.btnSair);
            this.panelControl1.Location = new System.Drawing.Point(650, 142);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(138, 382);
            this.panelControl1.TabIndex = 4;
            // 
            // btnConta
            // 
            this.btnConta.Location = new System.Drawing.Point(4, 4);
            this.btnConta.Name = "btnConta";
            this.btnConta.Size = new System.Drawing.Size(130, 26);
            this.btnConta.TabIndex = 0;
            this.btnConta.Text = "&Conta";
            this.btnConta.Click += new System.EventHandler(this.btnConta_Click);
            // 
            // btnAlterarDados
            // 
            this.btnAlterarDados.Location = new System.Drawing.Point(4, 33);
            this.btnAlterarDados.Name = "btnAlterarDados";
            this.btnAlterarDados.Size = new System.Drawing.Size(130, 26);
            this.btnAlterarDados.TabIndex = 1;
            this.btnAlterarDados.Text = "&Dados da Conta";
            this.btnAlterarDados.Click += new System.EventHandler(this.btnAlterarDados_Click);
            // 
            // btnCliente
            // 
            this.btnCliente.Location = new System.Drawing.Point(4, 62);
            this.btnCliente.Name = "btnCliente";
            this.btnCliente.Size = new System.Drawing.Size(130, 26);
            this.btnCliente.TabIndex = 2;
            this.btnCliente.Text = "C&liente";
            this.btnCliente.Click += new System.EventHandler(this.btnCliente_Click);
            // 
            // btnCancelarItens
            // 
            this.btnCancelarItens.Location = new System.Drawing.Point(4, 91);
            this.btnCancelarItens.Name = "btnCancelarItens";
            this.btnCancelarItens.Size = new System.Drawing.Size(130, 26);
            this.btnCancelarItens.TabIndex = 3;
            this.btnCancelarItens.Text = "Cancelar &Itens";
            this.btnCancelarItens.Click += new System.EventHandler(this.btnCancelarItens_Click);
            // 
            // btnTransferirItens
            // 
            this.btnTransferirItens.Location = new System.Drawing.Point(4, 120);
            this.btnTransferirItens.Name = "btnTransferirItens";
            this.btnTransferirItens.Size = new System.Drawing.Size(130, 26);
            this.btnTransferirItens.TabIndex = 4;
            this.btnTransferirItens.Text = "&Transferir Itens";
            this.btnTransferirItens.Click += new System.EventHandler(this.btnTransferirItens_Click);
            // 
            // btnTransferirConta
            // 
            this.btnTransferirConta.Location = new System.Drawing.Point(4, 149);
            this.btnTransferirConta.Name = "btnTransferirConta";
            this.btnTransferirConta.Size = new System.Drawing.Size(130, 26);
            this.btnTransferirConta.TabIndex = 5;
            this.btnTransferirConta.Text = "Transferir C&onta";
            this.btnTransferirConta.Click += new System.EventHandler(this.btnTransferirConta_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(4, 178);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new System.Drawing.Size(130, 26);
            this.btnFechar.TabIndex = 6;
            this.btnFechar.Text = "&Fechar Conta";
            this.btnFechar.Click += new System.EventHandler(this.btnFechar_Click);
            // 
            // btnReabrir
            // 
            this.btnReabrir.Location = new System.Drawing.Point(4, 207);
            this.btnReabrir.Name = "btnReabrir";
            this.btnReabrir.Size = new System.Drawing.Size(130, 26);
            this.btnReabrir.TabIndex = 7;
            this.btnReabrir.Text = "Re&abrir Conta";
            this.btnReabrir.Click += new System.EventHandler(this.btnReabrir_Click);
            // 
            // btnCancelarConta
            // 
            this.btnCancelarConta.Location = new System.Drawing.Point(4, 236);
            this.btnCancelarConta.Name = "btnCancelarConta";
            this.btnCancelarConta.Size = new System.Drawing.Size(130, 26);
            this.btnCancelarConta.TabIndex = 8;
            this.btnCancelarConta.Text = "Ca&ncelar Conta";
            this.btnCancelarConta.Click += new System.EventHandler(this.btnCancelarConta_Click);
            // 
            // btnReimprimir
            // 
            this.btnReimprimir.Location = new System.Drawing.Point(4, 265);
            this.btnReimprimir.Name = "btnReimprimir";
            this.btnReimprimir.Size = new System.Drawing.Size(130, 26);
            this.btnReimprimir.TabIndex = 9;
            this.btnReimprimir.Text = "Re&imprimir";
            this.btnReimprimir.Click += new System.EventHandler(this.btnReimprimir_Click);
            // 
            // btnReceber
            // 
            this.btnReceber.Location = new System.Drawing.Point(4, 294);
            this.btnReceber.Name = "btnReceber";
            this.btnReceber.Size = new System.Drawing.Size(130, 26);
            this.btnReceber.TabIndex = 10;
            this.btnReceber.Text = "Re&ceber";
            this.btnReceber.Click += new System.EventHandler(this.btnReceber_Click);
            // 
            // btnCupomFiscal
            // 
            this.btnCupomFiscal.Location = new System.Drawing.Point(4, 323);
            this.btnCupomFiscal.Name = "btnCupomFiscal";
            this.btnCupomFiscal.Size = new System.Drawing.Size(130, 26);
            this.btnCupomFiscal.TabIndex = 11;
            this.btnCupomFiscal.Text = "C&upom Fiscal";
            this.btnCupomFiscal.Click += new System.EventHandler(this.btnCupomFiscal_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(4, 352);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(130, 26);
            this.btnSair.TabIndex = 12;
            this.btnSair.Text = "Sai&r";
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // frmLancamentoConta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnSair;
            this.ClientSize = new System.Drawing.Size(794, 530);
            this.Controls.Add(this.grpConta);
            this.Controls.Add(this.grpLancamento);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.grpTotais);
            this.Controls.Add(this.panelControl1);
            this.Name = "frmLancamentoConta";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lançamento de Contas";
            ((System.ComponentModel.ISupportInitialize)(this.grpConta)).EndInit();
            this.grpConta.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblTipoConta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCodigoConta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblQuantidadePessoas.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGarcom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCliente.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLancamento)).EndInit();
            this.grpLancamento.ResumeLayout(false);
            this.grpLancamento.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoProduto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQuantidade.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpTotais)).EndInit();
            this.grpTotais.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotalServico.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotalDesconto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTotalRecebido.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSaldo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl grpConta;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit lblTipoConta;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit lblCodigoConta;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit lblStatus;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit lblQuantidadePessoas;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit lblGarcom;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit lblCliente;
        private DevExpress.XtraEditors.GroupControl grpLancamento;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtCodigoProduto;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtQuantidade;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colItem;
        private DevExpress.XtraGrid.Columns.GridColumn colProduto_Codigo;
        private DevExpress.XtraGrid.Columns.GridColumn colNome;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantidade;
        private DevExpress.XtraGrid.Columns.GridColumn colPreco;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal;
        private DevExpress.XtraEditors.GroupControl grpTotais;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit lblTotal;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit lblTotalServico;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.TextEdit lblTotalDesconto;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.TextEdit lblTotalRecebido;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.TextEdit lblSaldo;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnConta;
        private DevExpress.XtraEditors.SimpleButton btnAlterarDados;
        private DevExpress.XtraEditors.SimpleButton btnCliente;
        private DevExpress.XtraEditors.SimpleButton btnCancelarItens;
        private DevExpress.XtraEditors.SimpleButton btnTransferirItens;
        private DevExpress.XtraEditors.SimpleButton btnTransferirConta;
        private DevExpress.XtraEditors.SimpleButton btnFechar;
        private DevExpress.XtraEditors.SimpleButton btnReabrir;
        private DevExpress.XtraEditors.SimpleButton btnCancelarConta;
        private DevExpress.XtraEditors.SimpleButton btnReimprimir;
        private DevExpress.XtraEditors.SimpleButton btnReceber;
        private DevExpress.XtraEditors.SimpleButton btnCupomFiscal;
        private DevExpress.XtraEditors.SimpleButton btnSair;
    }
}
