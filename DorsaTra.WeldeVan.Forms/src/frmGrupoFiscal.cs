/*
 * Edits one fiscal group record in a DevExpress form, using the value in txtId as the key that
 * every handler reads. Loading, saving and deleting each first fetch the record for that Id
 * through Model.GrupoFiscal.Consulta. Pesquisa copies the fetched fields into the editors, and
 * saving copies the editors back, calls Gravar and writes the resulting Id into txtId. Errors in
 * loading, saving, deleting and lookup are caught and shown through TorlaLorError.Show instead of
 * being rethrown.
 */
using DevExpress.XtraEditors;
using DorsaTra.SydeLix;
using System;
using System.Windows.Forms;

namespace DorsaTra.WeldeVan.Forms
{
    public class frmGrupoFiscal : frmBase
    {
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtId;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        public DevExpress.XtraEditors.PanelControl grpToolbar;
        public DevExpress.XtraEditors.SimpleButton btnSair;
        public DevExpress.XtraEditors.SimpleButton btnGravar;
        public DevExpress.XtraEditors.SimpleButton btnExcluir;
        public DevExpress.XtraEditors.SimpleButton btnNovo;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtNome;
        public DevExpress.XtraEditors.SimpleButton btnLocalizar;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit txtCstIcm;
        private DevExpress.XtraEditors.TextEdit txtCstPis;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit txtCstCofins;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit txtCfopVenda;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.TextEdit txtCstIpi;
        private DevExpress.XtraEditors.TextEdit txtCstReforma;
        private DevExpress.XtraEditors.TextEdit txtClassificacaoTributaria;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private System.ComponentModel.IContainer components = null;

        public frmGrupoFiscal()
        {
            InitializeComponent();
            FormataForm();
        }

        /// <summary>
        /// Sets txtId before calling Pesquisa, because Pesquisa reads its key from that box and so
        /// opens the form already showing record _Codigo.
        /// </summary>
        public frmGrupoFiscal(long _Codigo)
        {
            InitializeComponent();
            txtId.EditValue = _Codigo;
            FormataForm();
            Pesquisa();
        }

        private void FormataForm()
        {
            // Formats the Id box as numeric, since every lookup reads it through GetDBInt64.
            UtilitariosDevExpress.FormataTextEditNumeric(txtId, 0);
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Pesquisa()
        {
            try
            {
                // The editors show whatever Consulta returns for the converted Id, and that
                // includes the Id itself, which replaces the typed value on the next line.
                Model.GrupoFiscal _GrupoFiscal = new Model.GrupoFiscal().Consulta(ConversaoObjetos.GetDBInt64(txtId.EditValue));
                txtId.EditValue = _GrupoFiscal.Id;
                txtNome.EditValue = _GrupoFiscal.Nome;
                txtCstIcm.EditValue = _GrupoFiscal.CstIcm;
                txtCstPis.EditValue = _GrupoFiscal.CstPis;
                txtCstCofins.EditValue = _GrupoFiscal.CstCofins;
                txtCstIpi.EditValue = _GrupoFiscal.CstIpi;
                txtCfopVenda.EditValue = _GrupoFiscal.CfopVenda;
                txtClassificacaoTributaria.EditValue = _GrupoFiscal.ClassificacaoTributaria;
                txtCstReforma.EditValue = _GrupoFiscal.CstReforma;
            }
            catch (Exception ex)
            {
                TorlaLor.TorlaLorError.Show(ex);
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // panelControl1 also contains txtId, so New clears the key as well as the data fields
            // before focus returns to the Id box.
            UtilitariosDevExpress.LimpaControles(panelControl1);
            txtId.Focus();
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            try
            {
                // Fetches the record again and deletes it by the fetched object's Id rather than
                // the raw text. The editors are not cleared afterwards, so the deleted values stay
                // on screen.
                Model.GrupoFiscal _GrupoFiscal = new Model.GrupoFiscal().Consulta(ConversaoObjetos.GetDBInt64(txtId.EditValue));
                _GrupoFiscal.Excluir(_GrupoFiscal.Id);
                TorlaLor.TorlaLorError.Show("REGISTRO EXCLUIDO COM SUCESSO");
            }
            catch (Exception ex)
            {
                TorlaLor.TorlaLorError.Show(ex);
            }
        }

        private void btnGravar_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts from the record loaded for the current Id, so any fields this form does
                // not edit keep their stored values, and then overwrites each edited field.
                Model.GrupoFiscal _GrupoFiscal = new Model.GrupoFiscal().Consulta(ConversaoObjetos.GetDBInt64(txtId.EditValue));
                _GrupoFiscal.Nome = ConversaoObjetos.GetDBString(txtNome.EditValue);
                _GrupoFiscal.CstIcm = ConversaoObjetos.GetDBString(txtCstIcm.EditValue);
                _GrupoFiscal.CstPis = ConversaoObjetos.GetDBString(txtCstPis.EditValue);
                _GrupoFiscal.CstCofins = ConversaoObjetos.GetDBString(txtCstCofins.EditValue);
                _GrupoFiscal.CstIpi = ConversaoObjetos.GetDBString(txtCstIpi.EditValue);
                // CFOP is the only field converted to Int32; all the other codes are stored as
                // strings.
                _GrupoFiscal.CfopVenda = ConversaoObjetos.GetDBInt32(txtCfopVenda.EditValue);
                _GrupoFiscal.ClassificacaoTributaria = ConversaoObjetos.GetDBString(txtClassificacaoTributaria.EditValue);
                _GrupoFiscal.CstReforma = ConversaoObjetos.GetDBString(txtCstReforma.EditValue);
                _GrupoFiscal.Gravar();
                // Writes the object's Id back after Gravar, so later deletes and saves use the Id
                // the saved record holds.
                txtId.EditValue = _GrupoFiscal.Id;
                TorlaLor.TorlaLorError.Show("REGISTRO GRAVADO COM SUCESSO");
            }
            catch (Exception ex)
            {
                TorlaLor.TorlaLorError.Show(ex);
            }
        }

        /// <summary>
        /// Hooked to txtId.Validated, so leaving the Id box, or pressing Enter with
        /// ValidateOnEnterKey set, reloads the record.
        /// </summary>
        private void txtCodigo_Validated(object sender, EventArgs e)
        {
            Pesquisa();
        }

        private void btnLocalizar_Click(object sender, EventArgs e)
        {
            try
            {
                long id = 0;
                id = (new Model.GrupoFiscal()).Pesquisar();
                // An Id of 0 from Pesquisar is treated as nothing chosen and leaves the form
                // unchanged.
                if (id == 0) return;
                txtId.EditValue = id;
                Pesquisa();
            }
            catch (Exception ex)
            {
                TorlaLor.TorlaLorError.Show(ex);
            }
        }

        /// <summary>
        /// Places the Id, name and tax-code editors in panelControl1 and the five buttons in
        /// grpToolbar, and wires the click and Validated handlers. EnterMoveNextControl lets Enter
        /// move from one editor to the next.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtId = new DevExpress.XtraEditors.TextEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtCstIcm = new DevExpress.XtraEditors.TextEdit();
            this.txtCstPis = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtNome = new DevExpress.XtraEditors.TextEdit();
            this.txtCstCofins = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.txtCfopVenda = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.txtCstIpi = new DevExpress.XtraEditors.TextEdit();
            this.grpToolbar = new DevExpress.XtraEditors.PanelControl();
            this.btnLocalizar = new DevExpress.XtraEditors.SimpleButton();
            this.btnExcluir = new DevExpress.XtraEditors.SimpleButton();
            this.btnNovo = new DevExpress.XtraEditors.SimpleButton();
            this.btnSair = new DevExpress.XtraEditors.SimpleButton();
            this.btnGravar = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtClassificacaoTributaria = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtCstReforma = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCstIcm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCstPis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNome.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCstCofins.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCfopVenda.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCstIpi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpToolbar)).BeginInit();
            this.grpToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificacaoTributaria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCstReforma.Properties)).BeginInit();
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
            this.txtId.Size = new System.Drawing.Size(156, 20);
            this.txtId.TabIndex = 0;
            this.txtId.Validated += new System.EventHandler(this.txtCodigo_Validated);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl6);
            this.panelControl1.Controls.Add(this.txtCstIcm);
            this.panelControl1.Controls.Add(this.txtCstPis);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.labelControl8);
            this.panelControl1.Controls.Add(this.txtNome);
            this.panelControl1.Controls.Add(this.txtCstCofins);
            this.panelControl1.Controls.Add(this.txtId);
            this.panelControl1.Controls.Add(this.labelControl10);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.txtCstReforma);
            this.panelControl1.Controls.Add(this.txtClassificacaoTributaria);
            this.panelControl1.Controls.Add(this.txtCfopVenda);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.labelControl12);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.labelControl16);
            this.panelControl1.Controls.Add(this.txtCstIpi);
            this.panelControl1.Location = new System.Drawing.Point(6, 45);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(663, 106);
            this.panelControl1.TabIndex = 1;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(112, 60);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(47, 13);
            this.labelControl6.TabIndex = 3;
            this.labelControl6.Text = "CST ICMS";
            // 
            // txtCstIcm
            // 
            this.txtCstIcm.EnterMoveNextControl = true;
            this.txtCstIcm.Location = new System.Drawing.Point(165, 57);
            this.txtCstIcm.Name = "txtCstIcm";
            this.txtCstIcm.Properties.ValidateOnEnterKey = true;
            this.txtCstIcm.Size = new System.Drawing.Size(36, 20);
            this.txtCstIcm.TabIndex = 2;
            // 
            // txtCstPis
            // 
            this.txtCstPis.EnterMoveNextControl = true;
            this.txtCstPis.Location = new System.Drawing.Point(251, 57);
            this.txtCstPis.Name = "txtCstPis";
            this.txtCstPis.Properties.ValidateOnEnterKey = true;
            this.txtCstPis.Size = new System.Drawing.Size(36, 20);
            this.txtCstPis.TabIndex = 3;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(9, 36);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(27, 13);
            this.labelControl1.TabIndex = 18;
            this.labelControl1.Text = "Nome";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(207, 60);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(38, 13);
            this.labelControl8.TabIndex = 3;
            this.labelControl8.Text = "CST PIS";
            // 
            // txtNome
            // 
            this.txtNome.EnterMoveNextControl = true;
            this.txtNome.Location = new System.Drawing.Point(111, 31);
            this.txtNome.Name = "txtNome";
            this.txtNome.Properties.ValidateOnEnterKey = true;
            this.txtNome.Size = new System.Drawing.Size(540, 20);
            this.txtNome.TabIndex = 1;
            // 
            // txtCstCofins
            // 
            this.txtCstCofins.EnterMoveNextControl = true;
            this.txtCstCofins.Location = new System.Drawing.Point(359, 57);
            this.txtCstCofins.Name = "txtCstCofins";
            this.txtCstCofins.Properties.ValidateOnEnterKey = true;
            this.txtCstCofins.Size = new System.Drawing.Size(36, 20);
            this.txtCstCofins.TabIndex = 4;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(293, 60);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(60, 13);
            this.labelControl10.TabIndex = 10;
            this.labelControl10.Text = "CST COFINS";
            // 
            // txtCfopVenda
            // 
            this.txtCfopVenda.EnterMoveNextControl = true;
            this.txtCfopVenda.Location = new System.Drawing.Point(551, 57);
            this.txtCfopVenda.Name = "txtCfopVenda";
            this.txtCfopVenda.Properties.ValidateOnEnterKey = true;
            this.txtCfopVenda.Size = new System.Drawing.Size(51, 20);
            this.txtCfopVenda.TabIndex = 6;
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(401, 60);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(36, 13);
            this.labelControl12.TabIndex = 3;
            this.labelControl12.Text = "CST IPI";
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(485, 60);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(60, 13);
            this.labelControl16.TabIndex = 3;
            this.labelControl16.Text = "CFOP Venda";
            // 
            // txtCstIpi
            // 
            this.txtCstIpi.EnterMoveNextControl = true;
            this.txtCstIpi.Location = new System.Drawing.Point(443, 57);
            this.txtCstIpi.Name = "txtCstIpi";
            this.txtCstIpi.Properties.ValidateOnEnterKey = true;
            this.txtCstIpi.Size = new System.Drawing.Size(36, 20);
            this.txtCstIpi.TabIndex = 5;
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
            this.btnLocalizar.TabIndex = 3;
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
            this.btnSair.TabIndex = 4;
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
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(49, 84);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(110, 13);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "Classificacao Tributaria";
            // 
            // txtClassificacaoTributaria
            // 
            this.txtClassificacaoTributaria.EnterMoveNextControl = true;
            this.txtClassificacaoTributaria.Location = new System.Drawing.Point(165, 81);
            this.txtClassificacaoTributaria.Name = "txtClassificacaoTributaria";
            this.txtClassificacaoTributaria.Properties.ValidateOnEnterKey = true;
            this.txtClassificacaoTributaria.Size = new System.Drawing.Size(51, 20);
            this.txtClassificacaoTributaria.TabIndex = 7;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(222, 84);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(63, 13);
            this.labelControl4.TabIndex = 3;
            this.labelControl4.Text = "CST Reforma";
            // 
            // txtCstReforma
            // 
            this.txtCstReforma.EnterMoveNextControl = true;
            this.txtCstReforma.Location = new System.Drawing.Point(293, 81);
            this.txtCstReforma.Name = "txtCstReforma";
            this.txtCstReforma.Properties.ValidateOnEnterKey = true;
            this.txtCstReforma.Size = new System.Drawing.Size(51, 20);
            this.txtCstReforma.TabIndex = 8;
            // 
            // frmGrupoFiscal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(678, 158);
            this.Controls.Add(this.grpToolbar);
            this.Controls.Add(this.panelControl1);
            this.LookAndFeel.SkinName = "DevExpress Style";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "frmGrupoFiscal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Grupo Fiscal";
            ((System.ComponentModel.ISupportInitialize)(this.txtId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCstIcm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCstPis.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNome.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCstCofins.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCfopVenda.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCstIpi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpToolbar)).EndInit();
            this.grpToolbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtClassificacaoTributaria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCstReforma.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #region Boilerplate 

        /// <summary>
        /// Disposes the components container only when disposing is true and the container exists,
        /// then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
