/*
 * Flat record of an issued fiscal document: identifiers, amount, access key, authorization and
 * cancellation times, QR code and terminal serial. Documento is numeric while DocumentoEmpresa is
 * text, and unset dates hold DateTime.MinValue.
 */
using System;

namespace DorsaTra.ObdaLin
{
    public class NotaFiscal
    {
        public long Id { get; set; }
        public string TipoDocumento { get; set; }
        public long Documento { get; set; }
        public string TipoDocumentoEmpresa { get; set; }
        public string DocumentoEmpresa { get; set; }
        public decimal Valor { get; set; }
        public string ChaveAcesso { get; set; }
        public DateTime DataAutorizacao { get; set; }
        public DateTime DataCancelamento { get; set; }
        public string QrCode { get; set; }
        public string IdentificacaoRegistro { get; set; }
        public string NumeroSerieTerminal { get; set; }
    }
}
