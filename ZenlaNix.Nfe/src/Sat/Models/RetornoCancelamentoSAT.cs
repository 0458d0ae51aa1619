/*
 * Outcome of a cancellation: success flag, result code and message, access key, signed XML, QR
 * signature, total, recipient document, protocol time and protocol. Its fields match RetornoSAT
 * except FileName.
 */
using System;

namespace ZenlaNix.Nfe.Sat.Models
{
    public class RetornoCancelamentoSAT
    {
        public bool EnviadoComSucesso { get; set; }

        public int CodigoRetorno { get; set; }

        public string MensagemRetorno { get; set; }

        public string ChaveAcesso { get; set; }

        public string DadosXmlAssinado { get; set; }

        public string AssinaturaQrCode { get; set; }

        public decimal ValorTotal { get; set; }

        public string DocumentoDestinatario { get; set; }

        public DateTime DataProtocolo { get; set; }

        public string Protocolo { get; set; }
    }
}
