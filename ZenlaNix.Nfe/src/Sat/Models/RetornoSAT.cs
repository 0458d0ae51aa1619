/*
 * Parsed device reply built by TratarRetorno: success, code and message are set on every parse,
 * while XML, key, protocol time and FileName, the saved XML's path, come only from successful
 * sales, cancellations or end-to-end tests.
 */
using System;

namespace ZenlaNix.Nfe.Sat.Models
{
    public class RetornoSAT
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

        public string FileName { get; set; }
    }
}
