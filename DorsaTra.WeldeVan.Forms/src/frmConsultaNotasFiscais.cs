using System;
using DorsaTra.SydeLix;
using DorsaTra.TorlaLor;

namespace DorsaTra.WeldeVan.Forms
{
    /// <summary>
    /// Notas Fiscais: the fiscal documents of NotaFiscal.ConsultarDataTable authorised in a date range (today when the
    /// form opens; an empty date is no bound). Imprimir sends the stored XML of the focused note to the cashier printer
    /// through UniDANFE, as the cupom avulso of frmMenuCaixa prints it.
    /// </summary>
    public partial class frmConsultaNotasFiscais : frmBase
    {
        public frmConsultaNotasFiscais()
        {
            InitializeComponent();
        }

        private void frmConsultaNotasFiscais_Load(object sender, EventArgs e)
        {
            txtDataInicial.EditValue = DateTime.Today;
            txtDataFinal.EditValue = DateTime.Today;
            Pesquisa();
        }

        private void Pesquisa()
        {
            try
            {
                var filtro = new Model.NotaFiscal_Filtro();
                filtro.DataInicial = txtDataInicial.EditValue.GetDBDateTime();
                filtro.DataFinal = txtDataFinal.EditValue.GetDBDateTime();
                gridControl1.DataSource = new Model.NotaFiscal().ConsultarDataTable(filtro);
            }
            catch (Exception erro)
            {
                TorlaLorError.Show(erro);
            }
        }

        private void btnLocalizar_Click(object sender, EventArgs e)
        {
            Pesquisa();
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.gridView1.SelectedRowsCount == 0) return;

                ObdaLin.Sat.UtilitariosSAT.ImprimirCupomUnidanfe(gridView1.GetFocusedRowCellValue("XmlNotaFiscal").GetDBString(),
                    Model.Ambiente.configuracaoEstacao.ImpressoraCaixa, Model.Ambiente.empresaLogado.Logotipo, "");
            }
            catch (Exception erro)
            {
                TorlaLorError.Show(erro);
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
