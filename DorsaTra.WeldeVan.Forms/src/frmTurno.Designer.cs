namespace DorsaTra.WeldeVan.Forms
{
    partial class frmTurno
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
            this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataAbertura = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUsuarioAbertura = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDataEncerramento = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUsuarioEncerramento = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grpToolbar = new DevExpress.XtraEditors.PanelControl();
            this.btnAbrirEncerrar = new DevExpress.XtraEditors.SimpleButton();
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
            this.panelControl2.Size = new System.Drawing.Size(674, 120);
            this.panelControl2.TabIndex = 0;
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
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colId, this.colDataAbertura, this.colUsuarioAbertura, this.colDataEncerramento, this.colUsuarioEncerramento });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colId
            // 
            this.colId.Caption = "Turno";
            this.colId.FieldName = "Id";
            this.colId.Name = "colId";
            this.colId.VisibleIndex = 0;
            this.colId.Width = 60;
            // 
            // colDataAbertura
            // 
            this.colDataAbertura.Caption = "Abertura";
            this.colDataAbertura.FieldName = "DataAbertura";
            this.colDataAbertura.Name = "colDataAbertura";
            this.colDataAbertura.VisibleIndex = 1;
            this.colDataAbertura.Width = 130;
            // 
            // colUsuarioAbertura
            // 
            this.colUsuarioAbertura.Caption = "Usuário Abertura";
            this.colUsuarioAbertura.FieldName = "UsuarioAbertura_Nome";
            this.colUsuarioAbertura.Name = "colUsuarioAbertura";
            this.colUsuarioAbertura.VisibleIndex = 2;
            this.colUsuarioAbertura.Width = 160;
            // 
            // colDataEncerramento
            // 
            this.colDataEncerramento.Caption = "Encerramento";
            this.colDataEncerramento.FieldName = "DataEncerramento";
            this.colDataEncerramento.Name = "colDataEncerramento";
            this.colDataEncerramento.VisibleIndex = 3;
            this.colDataEncerramento.Width = 130;
            // 
            // colUsuarioEncerramento
            // 
            this.colUsuarioEncerramento.Caption = "Usuário Encerramento";
            this.colUsuarioEncerramento.FieldName = "UsuarioEncerramento_Nome";
            this.colUsuarioEncerramento.Name = "colUsuarioEncerramento";
            this.colUsuarioEncerramento.VisibleIndex = 4;
            this.colUsuarioEncerramento.Width = 160;
            // 
            // grpToolbar
            // 
            this.grpToolbar.Controls.Add(this.btnAbrirEncerrar);
            this.grpToolbar.Controls.Add(this.btnSair);
            this.grpToolbar.Location = new System.Drawing.Point(686, 6);
            this.grpToolbar.Name = "grpToolbar";
            this.grpToolbar.Size = new System.Drawing.Size(129, 120);
            this.grpToolbar.TabIndex = 1;
            // 
            // btnAbrirEncerrar
            // 
            this.btnAbrirEncerrar.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.convert_16x16;
            this.btnAbrirEncerrar.Location = new System.Drawing.Point(6, 6);
            this.btnAbrirEncerrar.Name = "btnAbrirEncerrar";
            this.btnAbrirEncerrar.Size = new System.Drawing.Size(117, 22);
            this.btnAbrirEncerrar.TabIndex = 0;
            this.btnAbrirEncerrar.Text = "&Abrir Turno";
            this.btnAbrirEncerrar.Click += new System.EventHandler(this.btnAbrirEncerrar_Click);
            // 
            // btnSair
            // 
            this.btnSair.ImageOptions.Image = global::DorsaTra.WeldeVan.Forms.Properties.Resources.door_in_icon_16x16;
            this.btnSair.Location = new System.Drawing.Point(6, 39);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(117, 22);
            this.btnSair.TabIndex = 1;
            this.btnSair.Text = "Sai&r";
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // frmTurno
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(821, 132);
            this.Controls.Add(this.grpToolbar);
            this.Controls.Add(this.panelControl2);
            this.MaximizeBox = false;
            this.Name = "frmTurno";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Abertura e Encerramento";
            this.Load += new System.EventHandler(this.frmTurno_Load);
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
        private DevExpress.XtraGrid.Columns.GridColumn colId;
        private DevExpress.XtraGrid.Columns.GridColumn colDataAbertura;
        private DevExpress.XtraGrid.Columns.GridColumn colUsuarioAbertura;
        private DevExpress.XtraGrid.Columns.GridColumn colDataEncerramento;
        private DevExpress.XtraGrid.Columns.GridColumn colUsuarioEncerramento;
        private DevExpress.XtraEditors.PanelControl grpToolbar;
        public DevExpress.XtraEditors.SimpleButton btnAbrirEncerrar;
        public DevExpress.XtraEditors.SimpleButton btnSair;
    }
}
