/*
 * Holds the data of one fiscal document, covering header, parties, items, transport, payment,
 * retentions and service codes, as settable properties, and derives totals from the Produtos list.
 * The constructor creates every list and the Emitente, Destinatario and Transportadora objects, so
 * callers can add to them at once. The total methods call Produtos.Sum directly, so setting
 * Produtos to null after construction makes them throw. GetTotalItens, GetTotalDocumento and
 * GetTotalLiquidoItens pass their sum through UtilitariosConversao.ArredondarValor, while
 * GetTotalRetencoes and GetValorIss return raw sums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenlaNix.Util;

namespace ZenlaNix.Nfe
{
    public class NfeDocumentoFiscal
    {
        public long IdRegistroIdentificacao { get; set; }

        public long IdEmpresa { get; set; }

        public long IdUsuarioSolicitante { get; set; }

        public DateTime DataEmissao { get; set; }

        public string Serie { get; set; }

        public long NotaFiscal { get; set; }

        public int NumeroRps { get; set; }

        public int TipoEmissao { get; set; }

        public int TipoImpressao { get; set; }

        public int Modelo { get; set; }

        public int DigitoChaveAcesso { get; set; }

        public long CodigoNotaFiscal { get; set; }

        public string NaturezaOperacao { get; set; }

        public bool ConsumidorFinal { get; set; }

        public string QrCode { get; set; }

        public Ambiente.TipoOperacaoNfe TipoOperacao { get; set; }

        public Ambiente.FinalidadeEmissaoNfe FinalidadeEmissao { get; set; }

        public Ambiente.TipoPresencaConsumidorNfe TipoPresencaoConsumidor { get; set; }

        public string DadosAdicionais { get; set; }

        public string DadosServico { get; set; }        

        public List<string> ChavesAcessoReferencia { get; set; }

        public NfeEmitente Emitente { get; set; }

        public NfeDestinatario Destinatario { get; set; }

        public bool EnviarDadosReformaTributaria { get; set; }

        public List<NfeProduto> Produtos { get; set; }

        public DateTime DataAutorizacao { get; set; }

        public string ProtocoloAutorizacao { get; set; }

        public DateTime DataCancelamento { get; set; }

        public string ProtocoloCancelamento { get; set; }

        public string ChaveAcesso { get; set; }

        public string ConteudoXML { get; set; }

        public Ambiente.ModalidadeFreteNfe ModalidadeFrete { get; set; }

        /// <summary>
        /// Reuses the NfeDestinatario type, so the carrier shares the recipient's shape.
        /// </summary>
        public NfeDestinatario Transportadora { get; set; }

        public string Placa { get; set; }

        public string PlacaUf { get; set; }

        public decimal VolumeQtde { get; set; }

        public string VolumeEspecie { get; set; }

        public string VolumeMarca { get; set; }

        public decimal PesoLiquido { get; set; }

        public decimal PesoBruto { get; set; }

        public Ambiente.FormaPagamentoNfe FormaPagamento { get; set; }

        public Ambiente.IndicadorPagamentoNfe IndicadorPagamento { get; set; }

        public string NumeroFatura { get; set; }

        public decimal ValorFatura { get; set; }

        public List<NfeDuplicata> Duplicatas { get; set; }

        public List<NfeDuplicata> Recebimentos { get; set; }

        public List<NfeDestinatario> EmpresasDownloadAutorizado { get; set; }

        public decimal RetencaoPis { get; set; }

        public decimal RetencaoCofins { get; set; }

        public decimal RetencaoCsll { get; set; }

        public decimal BaseRetencaoIrrf { get; set; }

        public decimal RetencaoIrrf { get; set; }

        public decimal BaseRetencaoInss { get; set; }

        public decimal RetencaoInss { get; set; }

        public decimal PercentualPartilha { get; set; }

        public decimal AliquotaFcp { get; set; }

        public bool IssRetido { get; set; }

        public Ambiente.ResponsavelRetencaoIss ResponsavelRetencao { get; set; }

        public string CodigoNBS { get; set; }

        public string CodigoServico { get; set; }

        public string CodigoIndicadorOperacao { get; set; }

        public string CodigoTributacaoMunicipio { get; set; }

        public string CodigoTributacaoNacional { get; set; }

        public Ambiente.ExigibilidadeIss ExigibilidadeIss { get; set; }

        public bool IncentivoFiscal { get; set; }

        public string UfEmbarqueExportacao { get; set; }

        public string LocalEmbraqueExportacao { get; set; }

        public string LocalDespachoExportacao { get; set; }

        public decimal GetTotalItens()
        {
            // Sums ValorTotal of every product, before discounts or extras are applied.
            return UtilitariosConversao.ArredondarValor(Produtos.Sum(s => s.ValorTotal));
        }

        public decimal GetTotalDocumento(bool incluirIBSCBS) 
        {
            // Each item starts from ValorTotal, subtracts ValorDesconto and adds other expenses,
            // insurance, freight, IPI and ICMS ST. For example, an item with ValorTotal 100,
            // ValorDesconto 10 and ValorFrete 5, other fields zero, contributes 95.
            decimal total = Produtos.Sum(s => s.ValorTotal - s.ValorDesconto + s.ValorOutrasDespesas + s.ValorSeguro + s.ValorFrete + s.ValorIpi + s.ValorIcmSt);

            // IBS and CBS amounts are added only when the caller asks, so the same items yield two
            // totals. With ValorIbsTotal 2 and ValorCbs 1, the item above adds 3, giving 98.
            // Rounding runs once on the full sum, not per item.
            if (incluirIBSCBS)
                total += Produtos.Sum(s => s.ValorIbsTotal + s.ValorCbs);

            return UtilitariosConversao.ArredondarValor(total);
        }

        public decimal GetTotalLiquidoItens()
        {
            // Recomputes each line as Quantidade times ValorUnitario instead of reading
            // ValorTotal, then subtracts ValorDesconto. For example, 3 units at 10.50 with 1.50
            // discount give 30.00. The result differs from GetTotalItens whenever an item's
            // ValorTotal is not quantity times unit price.
            return UtilitariosConversao.ArredondarValor(Produtos.Sum(s => (s.Quantidade * s.ValorUnitario) - s.ValorDesconto));
        }

        public decimal GetTotalRetencoes()
        {
            // Adds only the five retention amounts, without rounding. BaseRetencaoIrrf and
            // BaseRetencaoInss are not part of the sum.
            return RetencaoCofins + RetencaoCsll + RetencaoInss + RetencaoIrrf + RetencaoPis;
        }

        public decimal GetValorIss()
        {
            // Unlike the other item-based totals, this sum is not passed through ArredondarValor.
            return Produtos.Sum(s => s.ValorIss);
        }

        /// <summary>
        /// Every collection and nested object starts empty rather than null, which lets the total
        /// methods work on a fresh instance.
        /// </summary>
        public NfeDocumentoFiscal()
        {
            ChavesAcessoReferencia = new List<string>();
            Emitente = new NfeEmitente();
            Destinatario = new NfeDestinatario();
            Transportadora = new NfeDestinatario();
            Produtos = new List<NfeProduto>();
            Duplicatas = new List<NfeDuplicata>();
            Recebimentos = new List<NfeDuplicata>();
            EmpresasDownloadAutorizado = new List<NfeDestinatario>();
        }
    }
}
