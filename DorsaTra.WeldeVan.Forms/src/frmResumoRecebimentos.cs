using System;
using System.Data;
using DorsaTra.WeldeVan.Model.ClassesGlobal.Impressao;

namespace DorsaTra.WeldeVan.Forms
{
    /// <summary>
    /// Resumo Recebimentos: total received per payment method and option in the shift (ContaRecebimento.ResumoRecebimento),
    /// without cancelled bills; printed by Impressao.ImprimirResumoRecebimento.
    /// </summary>
    public class frmResumoRecebimentos : frmResumo
    {
        public frmResumoRecebimentos()
        {
            this.Text = "Resumo Recebimentos";
            AdicionarColuna("FormaPagamento_Nome", "Forma de Pagamento");
            AdicionarColuna("FormaPagamentoItem_Nome", "Opção");
            AdicionarColuna("Total", "Total");
        }

        protected override DataTable Consultar(long idTurno)
        {
            var filtro = new Model.ContaRecebimento_Filtro { ContaIdTurno = idTurno, ListarCanceladas = false };
            return new Model.ContaRecebimento().ResumoRecebimento(filtro);
        }

        protected override void Imprimir(Impressao impressao, DataTable dados, int idTurno)
        {
            impressao.ImprimirResumoRecebimento(dados, DateTime.MinValue, DateTime.MinValue, idTurno);
        }
    }
}
