namespace DorsaTra.WeldeVan.Forms
{
    partial class frmConsultaNotasFiscais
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
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtDataInicial = new DevExpress.XtraEditors.DateEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtDataFinal = new DevExpress.XtraEditors.DateEdit();
            this.btnLocalizar = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocumento = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTipoDocumento = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataAutorizacao = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChaveAcesso = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProtocoloAutorizacao = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataCancelamento = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grpToolbar = new DevExpress.XtraEditors.PanelControl();
            this.btnImprimir = new DevExpress.XtraEditors.SimpleButton();
            this.btnSair = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDataInicial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDataFinal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpToolbar)).BeginInit();
            this.grpToolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.txtDataInicial);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.txtDataFinal);
            this.panelControl1.Controls.Add(this.btnLocalizar);
            this.panelControl1.Location = new System.Drawing.Point(6, 6);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(939, 36);
            this.panelControl1.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(9, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "Período";
            // 
            // txtDataInicial
            // 
            this.txtDataInicial.EnterMoveNextControl = true;
            this.txtDataInicial.Location = new System.Drawing.Point(60, 8);
            this.txtDataInicial.Name = "txtDataInicial";
            this.txtDataInicial.Size = new System.Drawing.Size(100, 20);
            this.txtDataInicial.TabIndex = 0;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(166, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Text = "até";
            // 
            // txtDataFinal
            // 
            this.txtDataFinal.EnterMoveNextControl = true;
            this.txtDataFinal.Location = new System.Drawing.Point(190, 8);
            this.txtDataFinal.Name = "txtDataFinal";
            this.txtDataFinal.Size = new System.Drawing.Size(100, 20);
            this.txtDataFinal.TabIndex = 1;
            // 
            // btnLocalizar
            // 
            this.btnLocalizar.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.find_16x16;
            this.btnLocalizar.Location = new System.Drawing.Point(300, 6);
            this.btnLocalizar.Name = "btnLocalizar";
            this.btnLocalizar.Size = new System.Drawing.Size(78, 22);
            this.btnLocalizar.TabIndex = 2;
            this.btnLocalizar.Text = "&Pesquisa";
            this.btnLocalizar.Click += new System.EventHandler(this.btnLocalizar_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.gridControl1);
            this.panelControl2.Location = new System.Drawing.Point(6, 48);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(939, 400);
            this.panelControl2.TabIndex = 1;
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colDocumento, this.colTipoDocumento, this.colDataAutorizacao, this.colValor, this.colChaveAcesso, this.colProtocoloAutorizacao, this.colDataCancelamento });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colDocumento
            // 
            this.colDocumento.Caption = "Número";
            this.colDocumento.FieldName = "Documento";
            this.colDocumento.Name = "colDocumento";
            this.colDocumento.VisibleIndex = 0;
            this.colDocumento.Width = 70;
            // 
            // colTipoDocumento
            // 
            this.colTipoDocumento.Caption = "Tipo";
            this.colTipoDocumento.FieldName = "TipoDocumento";
            this.colTipoDocumento.Name = "colTipoDocumento";
            this.colTipoDocumento.VisibleIndex = 1;
            this.colTipoDocumento.Width = 50;
            // 
            // colDataAutorizacao
            // 
            this.colDataAutorizacao.Caption = "Autorização";
            this.colDataAutorizacao.FieldName = "DataAutorizacao";
            this.colDataAutorizacao.Name = "colDataAutorizacao";
            this.colDataAutorizacao.VisibleIndex = 2;
            this.colDataAutorizacao.Width = 120;
            // 
            // colValor
            // 
            this.colValor.Caption = "Valor";
            this.colValor.FieldName = "Valor";
            this.colValor.Name = "colValor";
            this.colValor.VisibleIndex = 3;
            this.colValor.Width = 80;
            // 
            // colChaveAcesso
            // 
            this.colChaveAcesso.Caption = "Chave de Acesso";
            this.colChaveAcesso.FieldName = "ChaveAcesso";
            this.colChaveAcesso.Name = "colChaveAcesso";
            this.colChaveAcesso.VisibleIndex = 4;
            this.colChaveAcesso.Width = 290;
            // 
            // colProtocoloAutorizacao
            // 
            this.colProtocoloAutorizacao.Caption = "Protocolo";
            this.colProtocoloAutorizacao.FieldName = "ProtocoloAutorizacao";
            this.colProtocoloAutorizacao.Name = "colProtocoloAutorizacao";
            this.colProtocoloAutorizacao.VisibleIndex = 5;
            this.colProtocoloAutorizacao.Width = 110;
            // 
            // colDataCancelamento
            // 
            this.colDataCancelamento.Caption = "Cancelamento";
            this.colDataCancelamento.FieldName = "DataCancelamento";
            this.colDataCancelamento.Name = "colDataCancelamento";
            this.colDataCancelamento.VisibleIndex = 6;
            this.colDataCancelamento.Width = 120;
            // 
            // grpToolbar
            // 
            this.grpToolbar.Controls.Add(this.btnImprimir);
            this.grpToolbar.Controls.Add(this.btnSair);
            this.grpToolbar.Location = new System.Drawing.Point(951, 6);
            this.grpToolbar.Name = "grpToolbar";
            this.grpToolbar.Size = new System.Drawing.Size(123, 442);
            this.grpToolbar.TabIndex = 2;
            // 
            // btnImprimir
            // 
            this.btnImprimir.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.print_16x16;
            this.btnImprimir.Location = new System.Drawing.Point(3, 6);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(117, 22);
            this.btnImprimir.TabIndex = 0;
            this.btnImprimir.Text = "&Imprimir";
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnSair
            // 
            this.btnSair.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.door_in_icon_16x16;
            this.btnSair.Location = new System.Drawing.Point(3, 30);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(117, 22);
            this.btnSair.TabIndex = 1;
            this.btnSair.Text = "Sai&r";
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // frmConsultaNotasFiscais
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1080, 454);
            this.Controls.Add(this.grpToolbar);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Name = "frmConsultaNotasFiscais";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Notas Fiscais";
            this.Load += new System.EventHandler(this.frmConsultaNotasFiscais_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDataInicial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDataFinal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpToolbar)).EndInit();
            this.grpToolbar.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.DateEdit txtDataInicial;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.DateEdit txtDataFinal;
        public DevExpress.XtraEditors.SimpleButton btnLocalizar;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocumento;
        private DevExpress.XtraGrid.Columns.GridColumn colTipoDocumento;
        private DevExpress.XtraGrid.Columns.GridColumn colDataAutorizacao;
        private DevExpress.XtraGrid.Columns.GridColumn colValor;
        private DevExpress.XtraGrid.Columns.GridColumn colChaveAcesso;
        private DevExpress.XtraGrid.Columns.GridColumn colProtocoloAutorizacao;
        private DevExpress.XtraGrid.Columns.GridColumn colDataCancelamento;
        private DevExpress.XtraEditors.PanelControl grpToolbar;
        public DevExpress.XtraEditors.SimpleButton btnImprimir;
        public DevExpress.XtraEditors.SimpleButton btnSair;
    }
}
