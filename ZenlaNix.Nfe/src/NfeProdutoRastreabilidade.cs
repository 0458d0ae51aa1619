/*
 * Plain data holder for one traceability batch of an item: batch number, quantity, manufacture and
 * expiry dates, and aggregation code.
 */
using System;

namespace ZenlaNix.Nfe
{
    public class NfeProdutoRastreabilidade
    {
        #region Properties

        public string NumeroLote { get; set; }

        public decimal QuantidadeLote { get; set; }

        /// <summary>
        /// Both dates are non-nullable, so an unset one reads as DateTime.MinValue.
        /// </summary>
        public DateTime DataFabricacao { get; set; }

        public DateTime DataValidade { get; set; }

        public string CodigoAgregacao { get; set; }

        #endregion Properties
        public NfeProdutoRastreabilidade()
        {
        }
    }

}
