/*
 * Edits one TipoConta record, keyed by the code typed into txtId. Pesquisa loads the record for
 * that code with ConsultaPorCodigo and copies its fields into the editors. It runs when the form
 * is built with a code, after txtId validates, and after a search pick. Saving and deleting also
 * reload the record by code first, then write the editors back or delete by its Id. Each handler
 * catches exceptions and shows them through TorlaLorError.Show.
 */
using System;
using DorsaTra.TorlaLor;
using DorsaTra.WeldeVan.Model;
using DorsaTra.SydeLix;

namespace DorsaTra.WeldeVan.Forms
{
    public partial class frmTipoConta : frmBase
    {
        public frmTipoConta()
        {
            InitializeComponent();
            FormataForm();
        }

        /// <summary>
        /// InitializeComponent must run first because it creates txtId, and the code is set before
        /// Pesquisa so the closing load finds that record.
        /// </summary>
        public frmTipoConta(long _Codigo)
        {
            InitializeComponent();

            this.txtId.EditValue = _Codigo;

            FormataForm();

            Pesquisa();
        }

        private void FormataForm()
        {
            UtilitariosDevExpress.FormataTextEditNumeric(txtId, 0);
            UtilitariosDevExpress.FormataTextEditNumeric(txtTaxaServico, 2);
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Pesquisa()
        {
            try
            {
                TipoConta _oClasse = new TipoConta().ConsultaPorCodigo(ConversaoObjetos.GetDBInt64(txtId.EditValue));

                this.txtNome.EditValue = _oClasse.Nome;
                this.txtTaxaServico.EditValue = _oClasse.TaxaServico;
                this.chkIdentificaCliente.Checked = _oClasse.IdentificaCliente;
                this.cmbTipoTaxa.EditValue = _oClasse.TipoTaxa;
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // The panel also holds txtId, so the code is cleared along with the other fields
            // before focus returns to it.
            UtilitariosDevExpress.LimpaControles(panelControl1);
            txtId.Focus();
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            try
            {
                TipoConta _oClasse = new TipoConta().ConsultaPorCodigo(ConversaoObjetos.GetDBInt64(txtId.EditValue));

                _oClasse.Excluir(_oClasse.Id);

                TorlaLorError.Show("REGISTRO EXCLUIDO COM SUCESSO");
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void btnGravar_Click(object sender, EventArgs e)
        {
            try
            {
                // The record is looked up by code first so Gravar works on the loaded object, with
                // the editor values then written over its fields.
                TipoConta _oClasse = new TipoConta().ConsultaPorCodigo(ConversaoObjetos.GetDBInt64(txtId.EditValue));

                _oClasse.Codigo = ConversaoObjetos.GetDBInt64(this.txtId.EditValue);
                _oClasse.Nome = ConversaoObjetos.GetDBString(this.txtNome.EditValue);
                _oClasse.TaxaServico = ConversaoObjetos.GetDBDecimal(this.txtTaxaServico.EditValue);
                _oClasse.IdentificaCliente = this.chkIdentificaCliente.Checked ? true : false;
                // cmbTipoTaxa's items carry the values "P" and "V", so one of those strings is
                // stored for a chosen item.
                _oClasse.TipoTaxa = ConversaoObjetos.GetDBString(this.cmbTipoTaxa.EditValue);

                _oClasse.Gravar();

                TorlaLorError.Show("REGISTRO GRAVADO COM SUCESSO");
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        /// <summary>
        /// Wired to txtId.Validated, and because ValidateOnEnterKey is set, pressing Enter in the
        /// code box also reloads the record.
        /// </summary>
        private void txtCodigo_Validated(object sender, EventArgs e)
        {
            Pesquisa();
        }

        private void btnLocalizar_Click(object sender, EventArgs e)
        {
            try
            {
                Int64 _Codigo = 0;
                TipoConta _oClasse = new TipoConta();

                _Codigo = _oClasse.Pesquisar();

                // A result of 0 ends the search without touching the form.
                if (_Codigo == 0) return;

                _oClasse = new TipoConta().Consulta(_Codigo);

                // Putting the found Codigo into txtId lets Pesquisa reload the record through the
                // same by-code path.
                txtId.EditValue = _oClasse.Codigo;

                Pesquisa();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }
    }
}
