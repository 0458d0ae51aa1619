using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DorsaTra.SydeLix;
using DorsaTra.WeldeVan.Model.ClassesGlobal.Impressao;

namespace DorsaTra.WeldeVan.Forms
{
    /// <summary>
    /// Resumo Turno: the figures of the shift's bills (closed: count, consumption, discounts, service, change; cancelled:
    /// count and consumption) and the payments per method (ContaRecebimento.ResumoRecebimento). Imprimir prints them
    /// with Impressao.ImprimirResumoTurno and the sales per waiter (ContaItem.ResumoVendaItemGarcom) with
    /// ImprimirResumoTurnoGarcom.
    /// </summary>
    public class frmResumoTurno : frmResumo
    {
        public frmResumoTurno()
        {
            this.Text = "Resumo Turno";
            AdicionarColuna("Nome", "Descrição");
            AdicionarColuna("Quantidade", "Quantidade");
            AdicionarColuna("Total", "Total");
        }

        /// <summary>
        /// The table the shift printers read: Nome (empty prints a blank line), Formatacao ("N" prints bold),
        /// Quantidade (null when the line has none) and Total.
        /// </summary>
        private static DataTable NovaTabela()
        {
            DataTable dados = new DataTable();
            dados.Columns.Add("Nome", typeof(string));
            dados.Columns.Add("Formatacao", typeof(string));
            dados.Columns.Add("Quantidade", typeof(int));
            dados.Columns.Add("Total", typeof(decimal));
            return dados;
        }

        private static decimal Soma(IEnumerable<DataRow> linhas, string campo)
        {
            return linhas.Sum(l => l[campo].GetDBDecimal());
        }

        protected override DataTable Consultar(long idTurno)
        {
            DataTable dados = NovaTabela();
            var encerradas = new Model.Conta().ConsultaContasEncerradas(idTurno).Rows.Cast<DataRow>().ToList();
            var canceladas = new Model.Conta().ConsultaContasCanceladas(idTurno).Rows.Cast<DataRow>().ToList();
            var filtro = new Model.ContaRecebimento_Filtro { ContaIdTurno = idTurno, ListarCanceladas = false };
            var recebimentos = new Model.ContaRecebimento().ResumoRecebimento(filtro).Rows.Cast<DataRow>().ToList();

            dados.Rows.Add("CONTAS ENCERRADAS", "N", encerradas.Count, Soma(encerradas, "TotalConta"));
            dados.Rows.Add("CONSUMO", "", null, Soma(encerradas, "Total"));
            dados.Rows.Add("DESCONTOS", "", null, Soma(encerradas, "TotalDesconto"));
            dados.Rows.Add("SERVIÇO", "", null, Soma(encerradas, "TotalServico"));
            dados.Rows.Add("TROCO", "", null, Soma(encerradas, "ValorTroco"));
            dados.Rows.Add("CONTAS CANCELADAS", "N", canceladas.Count, Soma(canceladas, "Total"));
            dados.Rows.Add("", "", null, null);
            dados.Rows.Add("RECEBIMENTOS", "N", null, Soma(recebimentos, "Total"));
            foreach (DataRow linha in recebimentos)
                dados.Rows.Add((linha["FormaPagamento_Nome"].GetDBString() + " " + linha["FormaPagamentoItem_Nome"].GetDBString()).Trim(), "", null, linha["Total"].GetDBDecimal());
            return dados;
        }

        protected override void Imprimir(Impressao impressao, DataTable dados, int idTurno)
        {
            DateTime dataTurno = new Model.Turno().Consulta(idTurno).DataAbertura;
            impressao.ImprimirResumoTurno(dados, dataTurno, idTurno);

            DataTable garcons = NovaTabela();
            var filtro = new Model.ContaItem_Filtro { ContaIdTurno = idTurno, ListarContasCanceladas = false, ListarItensCancelados = false };
            foreach (var garcom in new Model.ContaItem().ResumoVendaItemGarcom(filtro).Rows.Cast<DataRow>().GroupBy(l => l["Garcom_Nome"].GetDBString()))
                garcons.Rows.Add(garcom.Key == "" ? "SEM GARÇOM" : garcom.Key, "", null, Soma(garcom, "Total"));
            impressao.ImprimirResumoTurnoGarcom(garcons, dataTurno, idTurno);
        }
    }
}
