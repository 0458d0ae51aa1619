/*
 * A mutable property bag for a parsed SAT reply. EmissorSAT checks EnviadoComSucesso and, when it
 * is true, saves DadosXmlAssinado under the name ChaveAcesso in the storage folder.
 */
namespace DorsaTra.ObdaLin.Sat
{
    using System;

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
