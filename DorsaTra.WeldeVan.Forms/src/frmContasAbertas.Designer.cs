namespace DorsaTra.WeldeVan.Forms
{
    partial class frmContasAbertas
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
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCodigo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTipoConta = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCliente = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataAbertura = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalDesconto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalServico = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalRecebido = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSaldo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grpToolbar = new DevExpress.XtraEditors.PanelControl();
            this.btnLocalizar = new DevExpress.XtraEditors.SimpleButton();
            this.btnSair = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpToolbar)).BeginInit();
            this.grpToolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.gridControl1);
            this.panelControl2.Location = new System.Drawing.Point(6, 6);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(919, 400);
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
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colCodigo, this.colTipoConta, this.colCliente, this.colDataAbertura, this.colTotal, this.colTotalDesconto, this.colTotalServico, this.colTotalRecebido, this.colSaldo });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colCodigo
            // 
            this.colCodigo.Caption = "Conta";
            this.colCodigo.FieldName = "Codigo";
            this.colCodigo.Name = "colCodigo";
            this.colCodigo.VisibleIndex = 0;
            this.colCodigo.Width = 70;
            // 
            // colTipoConta
            // 
            this.colTipoConta.Caption = "Tipo";
            this.colTipoConta.FieldName = "TipoConta_Nome";
            this.colTipoConta.Name = "colTipoConta";
            this.colTipoConta.VisibleIndex = 1;
            this.colTipoConta.Width = 90;
            // 
            // colCliente
            // 
            this.colCliente.Caption = "Cliente";
            this.colCliente.FieldName = "Cliente_Nome";
            this.colCliente.Name = "colCliente";
            this.colCliente.VisibleIndex = 2;
            this.colCliente.Width = 150;
            // 
            // colDataAbertura
            // 
            this.colDataAbertura.Caption = "Abertura";
            this.colDataAbertura.FieldName = "DataAbertura";
            this.colDataAbertura.Name = "colDataAbertura";
            this.colDataAbertura.VisibleIndex = 3;
            this.colDataAbertura.Width = 120;
            // 
            // colTotal
            // 
            this.colTotal.Caption = "Consumo";
            this.colTotal.FieldName = "Total";
            this.colTotal.Name = "colTotal";
            this.colTotal.VisibleIndex = 4;
            this.colTotal.Width = 80;
            // 
            // colTotalDesconto
            // 
            this.colTotalDesconto.Caption = "Desconto";
            this.colTotalDesconto.FieldName = "TotalDesconto";
            this.colTotalDesconto.Name = "colTotalDesconto";
            this.colTotalDesconto.VisibleIndex = 5;
            this.colTotalDesconto.Width = 80;
            // 
            // colTotalServico
            // 
            this.colTotalServico.Caption = "Serviço";
            this.colTotalServico.FieldName = "TotalServico";
            this.colTotalServico.Name = "colTotalServico";
            this.colTotalServico.VisibleIndex = 6;
            this.colTotalServico.Width = 80;
            // 
            // colTotalRecebido
            // 
            this.colTotalRecebido.Caption = "Recebido";
            this.colTotalRecebido.FieldName = "TotalRecebido";
            this.colTotalRecebido.Name = "colTotalRecebido";
            this.colTotalRecebido.VisibleIndex = 7;
            this.colTotalRecebido.Width = 80;
            // 
            // colSaldo
            // 
            this.colSaldo.Caption = "Saldo";
            this.colSaldo.FieldName = "Saldo";
            this.colSaldo.Name = "colSaldo";
            this.colSaldo.VisibleIndex = 8;
            this.colSaldo.Width = 80;
            // 
            // grpToolbar
            // 
            this.grpToolbar.Controls.Add(this.btnLocalizar);
            this.grpToolbar.Controls.Add(this.btnSair);
            this.grpToolbar.Location = new System.Drawing.Point(931, 6);
            this.grpToolbar.Name = "grpToolbar";
            this.grpToolbar.Size = new System.Drawing.Size(123, 400);
            this.grpToolbar.TabIndex = 2;
            // 
            // btnLocalizar
            // 
            this.btnLocalizar.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.find_16x16;
            this.btnLocalizar.Location = new System.Drawing.Point(3, 6);
            this.btnLocalizar.Name = "btnLocalizar";
            this.btnLocalizar.Size = new System.Drawing.Size(117, 22);
            this.btnLocalizar.TabIndex = 0;
            this.btnLocalizar.Text = "&Atualizar";
            this.btnLocalizar.Click += new System.EventHandler(this.btnLocalizar_Click);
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
            // frmContasAbertas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1060, 412);
            this.Controls.Add(this.grpToolbar);
            this.Controls.Add(this.panelControl2);
            this.Name = "frmContasAbertas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Contas Abertas";
            this.Load += new System.EventHandler(this.frmContasAbertas_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpToolbar)).EndInit();
            this.grpToolbar.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colCodigo;
        private DevExpress.XtraGrid.Columns.GridColumn colTipoConta;
        private DevExpress.XtraGrid.Columns.GridColumn colCliente;
        private DevExpress.XtraGrid.Columns.GridColumn colDataAbertura;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalDesconto;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalServico;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalRecebido;
        private DevExpress.XtraGrid.Columns.GridColumn colSaldo;
        private DevExpress.XtraEditors.PanelControl grpToolbar;
        public DevExpress.XtraEditors.SimpleButton btnLocalizar;
        public DevExpress.XtraEditors.SimpleButton btnSair;
    }
}
