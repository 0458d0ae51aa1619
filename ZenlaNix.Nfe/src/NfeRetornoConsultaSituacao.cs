/*
 * Plain data holder for the result of a status query on a fiscal document by access key. It holds
 * authorization and cancellation codes, reasons, dates and protocols, the current situation and
 * the list of events.
 */
using System;
using System.Collections.Generic;

namespace ZenlaNix.Nfe
{
    public class NfeRetornoConsultaSituacao
    {
        #region Properties

        public string ChaveDeAcesso { get; set; }

        public bool Autorizada { get; set; }

        public int CodigoSituacaoAtual { get; set; }

        public string MotivoSituacaoAtual { get; set; }

        /// <summary>
        /// The dates are non-nullable DateTime, so a document never cancelled leaves
        /// DataCancelamento at DateTime.MinValue.
        /// </summary>
        public DateTime DataSituacaoAtual { get; set; }

        public DateTime DataAutorizacao { get; set; }

        public string ProtocoloAutorizacao { get; set; }

        public int CodigoAutorizacao { get; set; }

        public string MotivoAutorizacao { get; set; }

        public int CodigoCancelamento { get; set; }

        public string MotivoCancelamento { get; set; }

        public DateTime DataCancelamento { get; set; }

        public string ProtocoloCancelamento { get; set; }

        /// <summary>
        /// Null on a new instance; readers must check it before iterating.
        /// </summary>
        public List<NfeRetornoEvento> Eventos { get; set; }

        #endregion Properties
        public NfeRetornoConsultaSituacao()
        {
        }
    }

}
