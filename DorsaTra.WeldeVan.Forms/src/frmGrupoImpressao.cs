/*
 * Edits one print-group record on a form. The value in txtId drives every operation: Pesquisa
 * loads the record with that id and copies its fields into the editors, while save and delete each
 * query by that id first and then act on the object returned. Errors from lookup, save, delete and
 * search are caught and shown in a message instead of propagating.
 */
using DorsaTra.TorlaLor;
using DorsaTra.WeldeVan.Model;
using DorsaTra.SydeLix;
using System;
using System.Windows.Forms;

namespace DorsaTra.WeldeVan.Forms
{
    public partial class frmGrupoImpressao : DorsaTra.WeldeVan.Forms.frmBase
    {
        public frmGrupoImpressao()
        {
            InitializeComponent();
            FormataForm();
        }

        /// <summary>
        /// Opens the form on a given record, so the id has to be placed in txtId before Pesquisa
        /// reads it.
        /// </summary>
        public frmGrupoImpressao(Int64 _Codigo)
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
            this.Close();
        }

        private void Pesquisa()
        {
            try
            {
                GrupoImpressao objModel = new GrupoImpressao();
                // The returned object's values overwrite every editor, txtId included, so the form
                // always shows what Consulta returned.
                objModel = objModel.Consulta(txtId.EditValue.GetDBInt64());
                txtId.EditValue = objModel.Id;
                txtNome.EditValue = objModel.Nome;
                txtImpressora.EditValue = objModel.Impressora;
                chkAgruparImpressao.Checked = objModel.AgruparImpressao;
                chkImpressoraGrafica.Checked = objModel.ImpressoraGrafica;
            }
            catch (Exception erro)
            {
                TorlaLorError.Show(erro);
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UtilitariosDevExpress.LimpaControles(panelControl1);
            // Focus goes back to the id field, so leaving it later fires Validated and runs a
            // lookup for whatever code was typed.
            txtId.Focus();
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            try
            {
                GrupoImpressao objModel = new GrupoImpressao();
                objModel = objModel.Consulta(txtId.EditValue.GetDBInt64());
                // Deletes by the id on the queried object rather than the raw field value; the
                // editors keep their contents afterward.
                objModel.Excluir(objModel.Id);
                TorlaLorError.Show("REGISTRO EXCLUIDO COM SUCESSO");
            }
            catch (Exception erro)
            {
                TorlaLorError.Show(erro);
            }

        }

        private void btnGravar_Click(object sender, EventArgs e)
        {
            try
            {
                GrupoImpressao objModel = new GrupoImpressao();

                // Loads the record first so properties not edited here keep their stored values,
                // then overwrites the four edited fields before Gravar.
                objModel = objModel.Consulta(txtId.EditValue.GetDBInt64());
                objModel.Nome = txtNome.EditValue.GetDBString();
                objModel.Impressora = txtImpressora.EditValue.GetDBString();
                objModel.AgruparImpressao = chkAgruparImpressao.Checked;
                objModel.ImpressoraGrafica = chkImpressoraGrafica.Checked;
                objModel.Gravar();
                // Copies the model's id back after Gravar so the field matches the saved object.
                txtId.EditValue = objModel.Id;

                TorlaLorError.Show("REGISTRO GRAVADO COM SUCESSO");

            }
            catch (Exception erro)
            {
                TorlaLorError.Show(erro);
            }

        }

        private void txtCodigo_Validated(object sender, EventArgs e)
        {
            // Validated runs when focus leaves txtId, or on Enter because ValidateOnEnterKey is
            // set, so each change of code reloads the form.
            Pesquisa();
        }

        private void btnLocalizar_Click(object sender, EventArgs e)
        {
            try
            {

                Int64 Cod = 0;
                Cod = new GrupoImpressao().Pesquisar();
                // A zero result means no record was picked, and the form is left as it was.
                if (Cod == 0) return;

                txtId.EditValue = Cod;
                Pesquisa();

            }
            catch (Exception erro)
            {
                TorlaLorError.Show(erro);
            }
        }
    }
}
