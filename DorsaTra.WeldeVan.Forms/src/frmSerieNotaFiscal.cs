/*
 * Edits one record of SerieNotaFiscal. Every action reads the code in txtId: Pesquisa loads the
 * record by that code and copies its properties into the editors, Gravar loads it, overwrites its
 * fields from the editors and saves it, and Excluir loads it and deletes it by its Id. Leaving
 * txtId (or pressing Enter in it) and picking a record from the search both end in Pesquisa. Any
 * exception in these actions is caught and shown through TorlaLorError.Show instead of being
 * propagated.
 */
using System;
using DorsaTra.TorlaLor;
using DorsaTra.SydeLix;
using DorsaTra.WeldeVan.Model;

namespace DorsaTra.WeldeVan.Forms
{
    public partial class frmSerieNotaFiscal : frmBase
    {

        public frmSerieNotaFiscal()
        {
            InitializeComponent();
            FormataForm();
        }

        /// <summary>
        /// InitializeComponent must run first because it creates txtId; the code is set before
        /// Pesquisa, which reads it back from txtId.
        /// </summary>
        public frmSerieNotaFiscal(Int64 _Codigo)
        {
            InitializeComponent();
            txtId.EditValue = _Codigo;
            FormataForm();
            Pesquisa();
        }

        private void FormataForm()
        {
            UtilitariosDevExpress.FormataTextEditNumeric(txtId, 0);
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Pesquisa()
        {
            try
            {
                // The code in txtId is converted to Int64 before the lookup.
                SerieNotaFiscal SerieNotaFiscal = new SerieNotaFiscal().Consulta(ConversaoObjetos.GetDBInt64(txtId.EditValue));

                txtNome.EditValue = SerieNotaFiscal.Nome;
                txtTipo.EditValue = SerieNotaFiscal.Tipo;
                txtSerie.EditValue = SerieNotaFiscal.Serie;
                txtModelo.EditValue = SerieNotaFiscal.Modelo;
                txtUltimaNotaFiscal.EditValue = SerieNotaFiscal.UltimaNotaFiscal;
                txtFormatoUnidanfe.EditValue = SerieNotaFiscal.FormatoUnidanfe;

            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // panelControl1 holds txtId and every data editor, but not the toolbar, so this call
            // covers the whole record.
            UtilitariosDevExpress.LimpaControles(panelControl1);
            txtId.Focus();
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            try
            {
                // The record is reloaded by the on-screen code before deletion; the editors keep
                // their values afterwards.
                SerieNotaFiscal SerieNotaFiscal = new SerieNotaFiscal().Consulta(ConversaoObjetos.GetDBInt64(txtId.EditValue));
                SerieNotaFiscal.Excluir(SerieNotaFiscal.Id);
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
                // Saving starts from whatever Consulta returns for the current code. Every field
                // is then overwritten: Modelo is converted to Int32 and UltimaNotaFiscal to Int64.
                SerieNotaFiscal SerieNotaFiscal = new SerieNotaFiscal().Consulta(ConversaoObjetos.GetDBInt64(txtId.EditValue));

                SerieNotaFiscal.Nome = ConversaoObjetos.GetDBString(txtNome.EditValue);
                SerieNotaFiscal.Tipo = ConversaoObjetos.GetDBString(txtTipo.EditValue);
                SerieNotaFiscal.Serie = ConversaoObjetos.GetDBString(txtSerie.EditValue);
                SerieNotaFiscal.Modelo = ConversaoObjetos.GetDBInt32(txtModelo.EditValue);
                SerieNotaFiscal.UltimaNotaFiscal = ConversaoObjetos.GetDBInt64(txtUltimaNotaFiscal.EditValue);
                SerieNotaFiscal.FormatoUnidanfe = ConversaoObjetos.GetDBString(txtFormatoUnidanfe.EditValue);
                SerieNotaFiscal.Gravar();
                // Keeps the saved record's Id on screen, so a second Gravar updates it.
                txtId.EditValue = SerieNotaFiscal.Id;
                TorlaLorError.Show("REGISTRO GRAVADO COM SUCESSO");
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        /// <summary>
        /// Wired to txtId.Validated in the designer. ValidateOnEnterKey is set, so Enter also
        /// triggers this lookup.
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
                _Codigo = new SerieNotaFiscal().Pesquisar();
                // A result of 0 means no record was chosen, and the form is left unchanged.
                if (_Codigo == 0)
                    return;
                SerieNotaFiscal SerieNotaFiscal = new SerieNotaFiscal().Consulta(_Codigo);
                txtId.EditValue = SerieNotaFiscal.Id;
                Pesquisa();
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }
    }
}
