/*
 * Picks a concrete printing implementation from the station's print type and printer name, then
 * forwards every print request to it unchanged. Graphic print types go to ImpressaoGrafica, while
 * ESC/POS and dot-matrix types go to 58 mm or 78 mm text printers. This lets callers depend only
 * on IImpressao, whatever printer the station is set up with.
 */
using DorsaTra.TorlaLor;
using System;
using System.Collections.Generic;
using System.Data;
using static DorsaTra.WeldeVan.Model.Ambiente;

namespace DorsaTra.WeldeVan.Model.ClassesGlobal.Impressao
{
    public class Impressao : IImpressao
    {
        private readonly IImpressao _impressao;

        /// <summary>
        /// Validation runs before the switch. For example, TipoImpressao.Nenhum, or an empty
        /// printer name with any type, throws before any implementation is built. Both graphic
        /// widths share ImpressaoGrafica, which is built without the printer name. Text types
        /// receive the name, and both 80 mm variants map to ImpressaoTexto78mm.
        /// </summary>
        public Impressao(TipoImpressao tipoImpressao, string nomeImpressora)
        {
            if (tipoImpressao == TipoImpressao.Nenhum || string.IsNullOrEmpty(nomeImpressora))
                throw new Exception("CONFIGURAÇÃO DA IMPRESSORA INVALIDA, REALIZE CONFIGURAÇÃO DA ESTAÇÃO");
            switch (tipoImpressao)
            {
                case TipoImpressao.Grafica58mm:
                    _impressao = new ImpressaoGrafica();
                    break;
                case TipoImpressao.Grafica80mm:
                    _impressao = new ImpressaoGrafica();
                    break;
                case TipoImpressao.ESCPOS58mm:
                    _impressao = new ImpressaoTexto58mm(nomeImpressora);
                    break;
                case TipoImpressao.ESCPOS80mm:
                    _impressao = new ImpressaoTexto78mm(nomeImpressora); ;
                    break;
                case TipoImpressao.Matricial58mm:
                    _impressao = new ImpressaoTexto58mm(nomeImpressora);
                    break;
                case TipoImpressao.Matricial80mm:
                    _impressao = new ImpressaoTexto78mm(nomeImpressora);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Each method below passes its arguments straight to the implementation chosen in the
        /// constructor. Formatting and printer I/O belong entirely to that implementation.
        /// </summary>
        public void ImprimirConta(Conta conta, List<ContaItem_View> lstItens, bool simplesConferencia)
        {
            _impressao.ImprimirConta(conta, lstItens, simplesConferencia);
        }

        public void ImprimirContaCancelada(Conta conta, List<ContaItem_View> lstItens)
        {
            _impressao.ImprimirContaCancelada(conta, lstItens);
        }

        public void ImprimirItensCancelados(Conta conta, List<ContaItem> lstItensCancelados)
        {
            _impressao.ImprimirItensCancelados(conta, lstItensCancelados);
        }

        public void ImprimirPedido(Conta conta, Pedido pedido, IEnumerable<ContaItem_View> lstItens)
        {
            _impressao.ImprimirPedido(conta, pedido, lstItens);
        }

        public void ImprimirRecebimento(Conta conta, List<ContaRecebimento_View> lstRecebimentos)
        {
            _impressao.ImprimirRecebimento(conta, lstRecebimentos);
        }

        public void ImprimirResumoItens(DataTable dtDados, DateTime dataInicial, DateTime dataFinal, int idTurno)
        {
            _impressao.ImprimirResumoItens(dtDados, dataInicial, dataFinal, idTurno);
        }

        public void ImprimirResumoRecebimento(DataTable dtDados, DateTime dataInicial, DateTime dataFinal, int idTurno)
        {
            _impressao.ImprimirResumoRecebimento(dtDados, dataInicial, dataFinal, idTurno);
        }

        public void ImprimirResumoTurno(DataTable dtDados, DateTime dataTurno, int idTurno)
        {
            _impressao.ImprimirResumoTurno(dtDados, dataTurno, idTurno);
        }
        public void ImprimirResumoTurnoGarcom(DataTable dtDados, DateTime dataTurno, int idTurno)
        {
            _impressao.ImprimirResumoTurnoGarcom(dtDados, dataTurno, idTurno);
        }

        public void ImprimirVale(Conta conta)
        {
            _impressao.ImprimirVale(conta);
        }
    }
}
