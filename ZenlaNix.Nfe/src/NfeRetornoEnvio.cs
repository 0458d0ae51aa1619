/*
 * Plain data holder for the result of sending a fiscal document. It holds batch data, note and RPS
 * numbers, authorization and denial flags, response code and reason, and the authorization and
 * cancellation details. It also carries the returned XML file name and content and any events.
 */
using System;
using System.Collections.Generic;

namespace ZenlaNix.Nfe
{
    public class NfeRetornoEnvio
    {
        #region Properties

        public string ChaveDeAcesso { get; set; }

        public long Lote { get; set; }

        public DateTime DataLote { get; set; }

        public string ProtocoloLote { get; set; }

        public int NumeroRps { get; set; }

        public long NumeroNotaFiscal { get; set; }

        public bool Autorizada { get; set; }

        public bool Denegada { get; set; }

        /// <summary>
        /// Data, Codigo and Motivo are the general response; the fields after them hold the
        /// authorization and cancellation parts separately.
        /// </summary>
        public DateTime Data { get; set; }

        /// <summary>
        /// Codigo is a string here, while CodigoAutorizacao and CodigoCancelamento are ints.
        /// </summary>
        public string Codigo { get; set; }

        public string Motivo { get; set; }

        public string Correcao { get; set; }

        public DateTime DataAutorizacao { get; set; }

        public int CodigoAutorizacao { get; set; }

        public string MotivoAutorizacao { get; set; }

        public string ProtocoloAutorizacao { get; set; }

        public int CodigoCancelamento { get; set; }

        public string MotivoCancelamento { get; set; }

        public string ProtocoloCancelamento { get; set; }

        /// <summary>
        /// File name and XML text are separate fields; setting one does not fill the other.
        /// </summary>
        public string FileNameXml { get; set; }

        public string ConteudoXml { get; set; }

        /// <summary>
        /// Null unless the code building the result assigns a list.
        /// </summary>
        public List<NfeRetornoEvento> Eventos { get; set; }

        #endregion Properties

        public NfeRetornoEnvio()
        {
        }
    }
}
