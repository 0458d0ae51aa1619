/*
 * Edits a product-group record made of an Id and a Nome. Each action loads a GrupoProduto through
 * Consulta, using the number typed in txtId, and then shows, saves or deletes it. Pesquisa is the
 * shared loader that copies the loaded Id and Nome into the two fields. Handlers show any
 * exception through TorlaLorError instead of rethrowing it.
 */
using System;
using DorsaTra.SydeLix;
using DorsaTra.WeldeVan.Model;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DorsaTra.TorlaLor;
using DorsaTra.WeldeVan.Services;

namespace DorsaTra.WeldeVan.Forms
{
    public partial class frmGrupoProduto : frmBase
    {
        public frmGrupoProduto()
        {
            InitializeComponent();
            FormataForm();
        }

        public frmGrupoProduto(long _Codigo)
        {
            InitializeComponent();
            // Set only after InitializeComponent has created txtId, and before Pesquisa, which
            // reads this value to load the record.
            txtId.EditValue = _Codigo;
            FormataForm();
            Pesquisa();
        }

        #region Funções do Formulario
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
            GrupoProduto objCons;
            try
            {
                objCons = new GrupoProduto().Consulta(txtId.EditValue.GetDBInt64());

                txtId.EditValue = objCons.Id;

                txtNome.EditValue = objCons.Nome;
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        #endregion

        #region Eventos do Form

        private void btnNovo_Click(object sender, EventArgs e)
        {
            this.panelControl1.LimpaControles();
            // Focus returns to the Id field, so leaving it raises Validated and runs a lookup.
            txtId.Focus();
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            GrupoProduto objCons;
            try
            {
                objCons = new GrupoProduto().Consulta(txtId.EditValue.GetDBInt64());
                // Deletes by the Id of the loaded object, not by the raw field value.
                objCons.Excluir(objCons.Id);

                TorlaLorError.Show("REGISTRO EXCLUIDO COM SUCESSO");
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void btnGravar_Click(object sender, EventArgs e)
        {
            GrupoProduto objCons;
            try
            {
                // Loads the record for the typed Id first, so Gravar works on it with only Nome
                // taken from the form.
                objCons = new GrupoProduto().Consulta(txtId.EditValue.GetDBInt64());

                objCons.Nome = txtNome.EditValue.GetDBString();

                objCons.Gravar();

                // Shows the Id the object holds after saving.
                txtId.EditValue = objCons.Id;

                TorlaLorError.Show("REGISTRO GRAVADO COM SUCESSO");
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void txtCodigo_Validated(object sender, EventArgs e)
        {
            Pesquisa();
        }

        private void btnLocalizar_Click(object sender, EventArgs e)
        {
            long _Pesquisa = 0;
            try
            {
                _Pesquisa = new GrupoProduto().Pesquisar();
                // A result of 0 means nothing was chosen, so the form is left unchanged.
                if (_Pesquisa == 0) return;
                txtId.EditValue = _Pesquisa;
                Pesquisa();
            }
            catch (Exception ex) { TorlaLorError.Show(ex); }
        }
        #endregion

    }
}
