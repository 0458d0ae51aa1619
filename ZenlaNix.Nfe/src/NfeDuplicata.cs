/*
 * Plain data holder for one payment or instalment of a fiscal document: number, value, due date,
 * value type, payment form and an integer Bandeira.
 */
using System;

namespace ZenlaNix.Nfe
{
    public class NfeDuplicata
    {
        public string NumeroDuplicata { get; set; }
        public decimal Valor { get; set; }
        public DateTime DataVencimento { get; set; }
        public Ambiente.TipoValorDuplicata TipoValor { get; set; }
        public Ambiente.FormaPagamentoNfe FormaPagamento { get; set; }
        public Int32 Bandeira { get; set; }

        public NfeDuplicata()
        {
        }
    }
}
