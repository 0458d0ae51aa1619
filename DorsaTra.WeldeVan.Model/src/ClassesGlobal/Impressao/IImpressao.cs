/*
 * Declares the printing operations an implementation must supply for a bill: its items, payments,
 * voucher, cancellations and orders, plus shift, payment and item summary reports built from
 * DataTable rows.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DorsaTra.WeldeVan.Model.ClassesGlobal.Impressao
{
    internal interface IImpressao
    {
        void ImprimirConta(Conta conta, List<ContaItem_View> lstItens, bool simplesConferencia);
        void ImprimirRecebimento(Conta conta, List<ContaRecebimento_View> lstRecebimentos);
        void ImprimirVale(Conta conta);
        void ImprimirContaCancelada(Conta conta, List<ContaItem_View> lstItens);
        /// <summary>
        /// Takes the cancelled entries as plain ContaItem objects, unlike the other bill prints,
        /// which take ContaItem_View lists.
        /// </summary>
        void ImprimirItensCancelados(Conta conta, List<ContaItem> lstItensCancelados);
        void ImprimirPedido(Conta conta, Pedido pedido, IEnumerable<ContaItem_View> lstItens);
        void ImprimirResumoTurno(DataTable dtDados, DateTime dataTurno, int idTurno);
        void ImprimirResumoTurnoGarcom(DataTable dtDados, DateTime dataTurno, int idTurno);
        /// <summary>
        /// The summaries from here down take a date range instead of the single shift date used
        /// above.
        /// </summary>
        void ImprimirResumoRecebimento(DataTable dtDados, DateTime dataInicial, DateTime dataFinal, int idTurno);
        void ImprimirResumoItens(DataTable dtDados, DateTime dataInicial, DateTime dataFinal, int idTurno);
    }
}
