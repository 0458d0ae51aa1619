namespace DorsaTra.WeldeVan.Forms
{
    public class frmTipoContaPesquisa : frmBase
    {
        private System.ComponentModel.IContainer components = null;

        public frmTipoContaPesquisa()
        {
            this.InitializeComponent();
            grid1 = new DorsaTra.SydeLix.EventosGrid(gridControl1, gridView1, this);
        }

        private void btnSair_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnNovo_Click(object sender, System.EventArgs e)
        {
            try
            {
                var f = new frmTipoConta();
                f.MdiParent = this.MdiParent;
                f.Show();
            }
            catch (System.Exception erro)
            {
                DorsaTra.TorlaLor.TorlaLorError.Show(erro);
            }
        }

        private void btnExcluir_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.gridView1.SelectedRowsCount == 0) return;
                var result = DevExpress.XtraEditors.XtraMessageBox.Show("CONFIRMA A EXCLUSÃO DO REGISTRO SELECIONADO?", "",
                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question,
                    System.Windows.Forms.MessageBoxDefaultButton.Button2);
                if (result != System.Windows.Forms.DialogResult.Yes) return;

                var id = DorsaTra.SydeLix.ConversaoObjetos.GetDBInt64(this.gridView1.GetFocusedRowCellValue("Id"));
                new Model.TipoConta().Excluir(id);
                this.gridView1.DeleteSelectedRows();
            }
            catch (System.Exception erro)
            {
                DorsaTra.TorlaLor.TorlaLorError.Show(erro);
            }
        }

        private void btnAlterar_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.gridView1.SelectedRowsCount == 0) return;
                var id = DorsaTra.SydeLix.ConversaoObjetos.GetDBInt64(this.gridView1.GetFocusedRowCellValue("Codigo"));
                var f = new frmTipoConta(id);
                f.MdiParent = this.MdiParent;
                f.Show();
            }
            catch (System.Exception erro)
            {
                DorsaTra.TorlaLor.TorlaLorError.Show(erro);
            }
        }

        private void btnLocalizar_Click(object sender, System.EventArgs e)
        {
            try
            {
                var filtro = new Model.TipoConta();
                filtro.Nome = DorsaTra.SydeLix.ConversaoObjetos.GetDBString(txtNome.EditValue);
                filtro.Codigo = DorsaTra.SydeLix.ConversaoObjetos.GetDBInt64(txtCodigo.EditValue);
                this.gridControl1.DataSource = new Model.TipoConta().Pesquisa(filtro);
            }
            catch (System.Exception erro)
            {
                DorsaTra.TorlaLor.TorlaLorError.Show(erro);
            }
        }

        private void gridView1_DoubleClick(object sender, System.EventArgs e)
        {
            this.btnAlterar.PerformClick();
        }

        private void gridView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
                this.btnAlterar.PerformClick();
        }

        private void btnLimpar_Click(object sender, System.EventArgs e)
        {
            SydeLix.UtilitariosDevExpress.LimpaControles(panelControl1);
            SydeLix.UtilitariosDevExpress.LimpaControles(panelControl2);
        }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTipoContaPesquisa));
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            txtCodigo = new DevExpress.XtraEditors.TextEdit();
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            btnLocalizar = new DevExpress.XtraEditors.SimpleButton();
            txtNome = new DevExpress.XtraEditors.TextEdit();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            grpToolbar = new DevExpress.XtraEditors.PanelControl();
            btnAlterar = new DevExpress.XtraEditors.SimpleButton();
            btnExcluir = new DevExpress.XtraEditors.SimpleButton();
            btnNovo = new DevExpress.XtraEditors.SimpleButton();
            btnSair = new DevExpress.XtraEditors.SimpleButton();
            panelControl2 = new DevExpress.XtraEditors.PanelControl();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            colId = new DevExpress.XtraGrid.Columns.GridColumn();
            colCodigo = new DevExpress.XtraGrid.Columns.GridColumn();
            colNome = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(txtCodigo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtNome.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grpToolbar)).BeginInit();
            grpToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl2)).BeginInit();
            panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
            SuspendLayout();
            // 
            // labelControl2
            // 
            labelControl2.Location = new System.Drawing.Point(9, 12);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(33, 13);
            labelControl2.TabIndex = 3;
            labelControl2.Text = "Codigo";
            // 
            // txtCodigo
            // 
            txtCodigo.EnterMoveNextControl = true;
            txtCodigo.Location = new System.Drawing.Point(48, 8);
            txtCodigo.Name = "txtCodigo";
            txtCodigo.Properties.ValidateOnEnterKey = true;
            txtCodigo.Size = new System.Drawing.Size(156, 20);
            txtCodigo.TabIndex = 0;
            // 
            // panelControl1
            // 
            panelControl1.Controls.Add(simpleButton1);
            panelControl1.Controls.Add(btnLocalizar);
            panelControl1.Controls.Add(txtNome);
            panelControl1.Controls.Add(txtCodigo);
            panelControl1.Controls.Add(labelControl5);
            panelControl1.Controls.Add(labelControl2);
            panelControl1.Location = new System.Drawing.Point(6, 6);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(774, 36);
            panelControl1.TabIndex = 0;
            // 
            // simpleButton1
            // 
            simpleButton1.Image = (System.Drawing.Image)resources.GetObject("simpleButton1.Image");
            simpleButton1.Location = new System.Drawing.Point(690, 6);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new System.Drawing.Size(78, 22);
            simpleButton1.TabIndex = 4;
            simpleButton1.Text = "&Limpar";
            simpleButton1.ToolTip = "Pesquisa registros";
            simpleButton1.Click += new System.EventHandler(btnLimpar_Click);
            // 
            // btnLocalizar
            // 
            btnLocalizar.Image = Properties.Resources.find_16x16;
            btnLocalizar.Location = new System.Drawing.Point(609, 6);
            btnLocalizar.Name = "btnLocalizar";
            btnLocalizar.Size = new System.Drawing.Size(78, 22);
            btnLocalizar.TabIndex = 2;
            btnLocalizar.Text = "&Pesquisa";
            btnLocalizar.ToolTip = "Pesquisa registros";
            btnLocalizar.Click += new System.EventHandler(btnLocalizar_Click);
            // 
            // txtNome
            // 
            txtNome.EnterMoveNextControl = true;
            txtNome.Location = new System.Drawing.Point(243, 8);
            txtNome.Name = "txtNome";
            txtNome.Properties.ValidateOnEnterKey = true;
            txtNome.Size = new System.Drawing.Size(354, 20);
            txtNome.TabIndex = 1;
            // 
            // labelControl5
            // 
            labelControl5.Location = new System.Drawing.Point(210, 12);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new System.Drawing.Size(27, 13);
            labelControl5.TabIndex = 3;
            labelControl5.Text = "Nome";
            // 
            // grpToolbar
            // 
            grpToolbar.Controls.Add(btnAlterar);
            grpToolbar.Controls.Add(btnExcluir);
            grpToolbar.Controls.Add(btnNovo);
            grpToolbar.Controls.Add(btnSair);
            grpToolbar.Location = new System.Drawing.Point(786, 6);
            grpToolbar.Name = "grpToolbar";
            grpToolbar.Size = new System.Drawing.Size(129, 450);
            grpToolbar.TabIndex = 1;
            // 
            // btnAlterar
            // 
            btnAlterar.Image = Properties.Resources.edit_16x16;
            btnAlterar.Location = new System.Drawing.Point(6, 30);
            btnAlterar.Name = "btnAlterar";
            btnAlterar.Size = new System.Drawing.Size(117, 22);
            btnAlterar.TabIndex = 1;
            btnAlterar.Text = "&Editar";
            btnAlterar.ToolTip = "Edita o registro selecionado";
            btnAlterar.Click += new System.EventHandler(btnAlterar_Click);
            // 
            // btnExcluir
            // 
            btnExcluir.Image = Properties.Resources.cancel_16x16;
            btnExcluir.Location = new System.Drawing.Point(6, 54);
            btnExcluir.Name = "btnExcluir";
            btnExcluir.Size = new System.Drawing.Size(117, 22);
            btnExcluir.TabIndex = 2;
            btnExcluir.Text = "&Excluir";
            btnExcluir.ToolTip = "Exclui o registro selecionado";
            btnExcluir.Click += new System.EventHandler(btnExcluir_Click);
            // 
            // btnNovo
            // 
            btnNovo.Image = Properties.Resources.new_16x16;
            btnNovo.Location = new System.Drawing.Point(5, 6);
            btnNovo.Name = "btnNovo";
            btnNovo.Size = new System.Drawing.Size(117, 22);
            btnNovo.TabIndex = 0;
            btnNovo.Text = "&Novo";
            btnNovo.ToolTip = "Inseri um registro novo";
            btnNovo.Click += new System.EventHandler(btnNovo_Click);
            // 
            // btnSair
            // 
            btnSair.Image = Properties.Resources.door_in_icon_16x16;
            btnSair.Location = new System.Drawing.Point(6, 87);
            btnSair.Name = "btnSair";
            btnSair.Size = new System.Drawing.Size(117, 22);
            btnSair.TabIndex = 3;
            btnSair.Text = "Sai&r";
            btnSair.ToolTip = "Encerra a função atual e fecha";
            btnSair.Click += new System.EventHandler(btnSair_Click);
            // 
            // panelControl2
            // 
            panelControl2.Controls.Add(gridControl1);
            panelControl2.Location = new System.Drawing.Point(6, 48);
            panelControl2.Name = "panelControl2";
            panelControl2.Size = new System.Drawing.Size(774, 408);
            panelControl2.TabIndex = 2;
            // 
            // gridControl1
            // 
            gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControl1.Location = new System.Drawing.Point(2, 2);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new System.Drawing.Size(770, 404);
            gridControl1.TabIndex = 0;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            // 
            // gridView1
            // 
            gridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colId, colCodigo, colNome });
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView1.OptionsView.ShowFooter = true;
            gridView1.KeyDown += gridView1_KeyDown;
            gridView1.DoubleClick += gridView1_DoubleClick;
            // 
            // colId
            // 
            colId.FieldName = "Id";
            colId.Name = "colId";
            colId.OptionsColumn.ReadOnly = true;
            // 
            // colCodigo
            // 
            colCodigo.AppearanceCell.Options.UseTextOptions = true;
            colCodigo.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            colCodigo.AppearanceHeader.Options.UseTextOptions = true;
            colCodigo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            colCodigo.FieldName = "Codigo";
            colCodigo.Name = "colCodigo";
            colCodigo.Visible = true;
            colCodigo.VisibleIndex = 0;
            colCodigo.Width = 155;
            // 
            // colNome
            // 
            colNome.FieldName = "Nome";
            colNome.Name = "colNome";
            colNome.Visible = true;
            colNome.VisibleIndex = 1;
            colNome.Width = 344;
            // 
            // frmTipoContaPesquisa
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode =  System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(919, 461);
            Controls.Add(grpToolbar);
            Controls.Add(panelControl2);
            Controls.Add(panelControl1);
            MaximizeBox = false;
            Name = "frmTipoContaPesquisa";
            StartPosition =  System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Tipo de Conta";
            ((System.ComponentModel.ISupportInitialize)(txtCodigo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
            panelControl1.ResumeLayout(false);
            panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(txtNome.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grpToolbar)).EndInit();
            grpToolbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelControl2)).EndInit();
            panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DorsaTra.SydeLix.EventosGrid grid1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtCodigo;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.TextEdit txtNome;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        public DevExpress.XtraEditors.PanelControl grpToolbar;
        public DevExpress.XtraEditors.SimpleButton btnSair;
        public DevExpress.XtraEditors.SimpleButton btnExcluir;
        public DevExpress.XtraEditors.SimpleButton btnNovo;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        public DevExpress.XtraEditors.SimpleButton btnAlterar;
        public DevExpress.XtraEditors.SimpleButton btnLocalizar;
        public DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraGrid.Columns.GridColumn colId;
        private DevExpress.XtraGrid.Columns.GridColumn colCodigo;
        private DevExpress.XtraGrid.Columns.GridColumn colNome;
    }
}
