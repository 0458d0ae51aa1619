/*
 * Carries everything for one SAT sale: station settings such as activation code, certificate and
 * register number, the sale's own figures, its authorization and cancellation results, and the
 * issuer, recipient, product lines and payments. Every member is a settable property with no
 * checks.
 */
using System;
using System.Collections.Generic;

namespace DorsaTra.ObdaLin.Model
{
    public class DadosVendaSAT
    {
        /// <summary>
        /// The issuer, recipient and both lists start as empty objects, so callers can fill them in
        /// place without null checks, though the setters can still replace them with null.
        /// </summary>
        public DadosVendaSAT()
        {
            this.Emitente = new EmpresaEmitenteSAT();
            this.Destinatario = new EmpresaDestinatarioSAT();
            this.Produtos = new List<ProdutoSAT>();
            this.Duplicatas = new List<DuplicataSAT>();
        }

        #region Informação Controle no Sistema

        public string CodigoAtivacao { get; set; }
        public string Certificado { get; set; }
        public string CnpjResponsavelTecnico { get; set; }
        public int NumeroCaixa { get; set; }

        #endregion

        #region Informação Venda SAT

        public long NotaFiscal { get; set; }
        public DateTime DataEmissao { get; set; }
        public decimal ValorTotal { get; set; }
        public string Documento { get; set; }
        /// <summary>
        /// DataAutorizacao and DataCancelamento hold DateTime.MinValue until assigned.
        /// </summary>
        public DateTime DataAutorizacao { get; set; }
        public string AutenticacaoAutorizacao { get; set; }
        public DateTime DataCancelamento { get; set; }
        public string AutenticacaoCancelamento { get; set; }
        public string ChaveAcesso { get; set; }
        public string CodigoQRCode { get; set; }
        public string ConteudoXML { get; set; }
        public int CodigoIdentificacao { get; set; }
        public long NumeroSerieSat { get; set; }
        public string TipoEquipamentoSat { get; set; }
        public string Mensagem { get; set; }

        #endregion

        #region Empresa

        public EmpresaEmitenteSAT Emitente { get; set; }

        public EmpresaDestinatarioSAT Destinatario { get; set; }

        public List<ProdutoSAT> Produtos { get; set; }

        public List<DuplicataSAT> Duplicatas { get; set; }
        #endregion
    }
}
