using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DorsaTra.TorlaLor;
using DorsaTra.WeldeVan.Model;

namespace DorsaTra.WeldeVan.Forms
{
    /// <summary>
    /// Data import and clean-up: imports product groups or products from a chosen file (Produto.ImportarGrupoProduto /
    /// ImportarProduto) and, after a confirmation, empties the bill, product, fiscal note or product group tables
    /// (Produto.LimpaTabelas*).
    /// </summary>
    public partial class frmImportacaoDados : frmBase
    {
        public frmImportacaoDados()
        {
            InitializeComponent();
        }

        private void Importar(Action<string> importacao)
        {
            try
            {
                OpenFileDialog dialogo = new OpenFileDialog();
                if (dialogo.ShowDialog() != DialogResult.OK)
                    return;

                importacao(dialogo.FileName);
                TorlaLorError.Show("IMPORTAÇÃO REALIZADA COM SUCESSO");
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void Limpar(string descricao, Action limpeza)
        {
            try
            {
                var result = XtraMessageBox.Show("CONFIRMA A EXCLUSÃO DE " + descricao + "?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result != DialogResult.Yes)
                    return;

                limpeza();
                TorlaLorError.Show("REGISTROS EXCLUIDOS COM SUCESSO");
            }
            catch (Exception ex)
            {
                TorlaLorError.Show(ex);
            }
        }

        private void btnImportarGrupoProduto_Click(object sender, EventArgs e)
        {
            Importar(new Produto().ImportarGrupoProduto);
        }

        private void btnImportarProduto_Click(object sender, EventArgs e)
        {
            Importar(new Produto().ImportarProduto);
        }

        private void btnLimparContas_Click(object sender, EventArgs e)
        {
            Limpar("TODAS AS CONTAS", new Produto().LimpaTabelasContas);
        }

        private void btnLimparProdutos_Click(object sender, EventArgs e)
        {
            Limpar("TODOS OS PRODUTOS", new Produto().LimpaTabelasProdutos);
        }

        private void btnLimparNotasFiscais_Click(object sender, EventArgs e)
        {
            Limpar("TODAS AS NOTAS FISCAIS", new Produto().LimpaTabelasNotasFiscais);
        }

        private void btnLimparGrupoProdutos_Click(object sender, EventArgs e)
        {
            Limpar("TODOS OS GRUPOS DE PRODUTO", new Produto().LimpaTabelasGrupoProdutos);
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
