/*
 * Holds the data for one transport manifest: emission data, issuer and recipient, cargo value and
 * weight, vehicle and driver, origin and destination, and the access keys of the carried invoices.
 * MFDeIntegracaoUniNfe.GerarXml reads this object to write the manifest XML.
 */
namespace ZenlaNix.Nfe.Model.MFDe
{
    using System;
    using System.Collections.Generic;

    public class MFDeDocumentoFiscal
    {
        public long IdRegistroIdentificacao { get; set; }
        public DateTime DataEmissao { get; set; }
        public long Serie { get; set; }
        public long NotaFiscal { get; set; }
        public long CodigoNotaFiscal { get; set; }
        public string DadosAdicionais { get; set; }
        public long Modelo { get; set; }
        public long DigitoChaveAcesso { get; set; }
        public long TipoEmissao { get; set; }
        public NfeEmitente Emitente { get; set; }
        public NfeDestinatario Destinatario { get; set; }
        public decimal ValorCarga { get; set; }
        public decimal PesoCarga { get; set; }
        public string UfPlaca { get; set; }
        public string Placa { get; set; }
        public decimal Tara { get; set; }
        public string NomeCondutor { get; set; }
        public string CpfCondutor { get; set; }
        public int TipoVeiculo { get; set; }
        public int TipoCarroceria { get; set; }
        public string UfOrigem { get; set; }
        public string UfDestino { get; set; }
        public long CodigoIbgeCidadeOrigem { get; set; }
        public string NomeCidadeOrigem { get; set; }
        public long CodigoIbgeCidadeDestino { get; set; }
        public string NomeCidadeDestino { get; set; }
        /// <summary>
        /// Each string becomes one chNFe element in the generated XML, and the list's Count becomes
        /// qNFe, so three keys give three chNFe elements and qNFe 3.
        /// </summary>
        public List<string> ChaveDeAcesso { get; set; }

        /// <summary>
        /// Creates the issuer, recipient and key list so they start non-null, letting GerarXml read
        /// Emitente and Destinatario and loop over an empty key list without null checks.
        /// </summary>
        public MFDeDocumentoFiscal()
        {
            Emitente = new NfeEmitente();
            Destinatario = new NfeDestinatario();
            ChaveDeAcesso = new List<string>();
        }
    }
}
