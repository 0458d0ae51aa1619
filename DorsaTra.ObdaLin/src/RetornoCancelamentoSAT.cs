/*
 * A mutable property bag for a parsed cancellation reply, with the same members as RetornoSAT
 * except FileName; nothing in these files creates or reads it.
 */
namespace DorsaTra.ObdaLin.Sat
{
    using System;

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
