/*
 * One payment of a sale: how it was paid and the amount.
 */
using DorsaTra.ObdaLin.Ambiente;

namespace DorsaTra.ObdaLin.Model
{
    public class DuplicataSAT
    {
        public FormaPagamentoSat FormaPagamento { get; set; }
        public decimal Valor { get; set; }
    }
}
