using System;
using System.Data;
using DorsaTra.WeldeVan.Model.ClassesGlobal.Impressao;

namespace DorsaTra.WeldeVan.Forms
{
    /// <summary>
    /// Resumo Venda Produtos: quantity and total sold per product in the shift (ContaItem.ResumoVendaItem), without
    /// cancelled bills or cancelled items; printed by Impressao.ImprimirResumoItens.
    /// </summary>
    public class frmResumoVendaItens : frmResumo
    {
        public frmResumoVendaItens()
        {
            this.Text = "Resumo Venda Produtos";
            AdicionarColuna("Produto_Codigo", "Código");
            AdicionarColuna("Produto_Nome", "Produto");
            AdicionarColuna("GrupoProduto_Nome", "Grupo");
            AdicionarColuna("Quantidade", "Quantidade");
            AdicionarColuna("Total", "Total");
        }

        protected override DataTable Consultar(long idTurno)
        {
            var filtro = new Model.ContaItem_Filtro { ContaIdTurno = idTurno, ListarContasCanceladas = false, ListarItensCancelados = false };
            return new Model.ContaItem().ResumoVendaItem(filtro);
        }

        protected override void Imprimir(Impressao impressao, DataTable dados, int idTurno)
        {
            impressao.ImprimirResumoItens(dados, DateTime.MinValue, DateTime.MinValue, idTurno);
        }
    }
}
