/*
 * Plain data holder for one line item of a fiscal document. It carries identification, quantities
 * and values, then groups of fields per tax: ISS, approximate tax burden, ICMS with ST and FCP,
 * IPI, PIS, COFINS, import duties with their additions, interstate sharing, traceability batches,
 * IS and IBS/CBS. Nothing here calculates or checks values. Every total, base and rate is stored
 * exactly as the caller sets it, so keeping them consistent is the caller's job.
 */
using System;
using System.Collections.Generic;

namespace ZenlaNix.Nfe
{
    /// <summary>
    /// A new instance has every decimal at 0, strings and lists at null, bools at false and dates
    /// at DateTime.MinValue.
    /// </summary>
    public class NfeProduto
    {
        #region Properties

        public string Codigo { get; set; }

        public string Nome { get; set; }

        public string ClassificacaoFiscal { get; set; }

        public string ClassificacaoTributaria { get; set; }

        /// <summary>
        /// ExTipi and Cest are longs, so "not informed" reads as 0.
        /// </summary>
        public long ExTipi { get; set; }

        public long Cest { get; set; }

        public string Cfop { get; set; }

        public string Unidade { get; set; }

        /// <summary>
        /// Quantity, unit value and the charges below are independent of ValorTotal; nothing
        /// multiplies or sums them. For example, CriaXMl sets Quantidade 1.00 and ValorUnitario
        /// 0.01 but leaves ValorTotal at 0.
        /// </summary>
        public decimal Quantidade { get; set; }

        public decimal ValorUnitario { get; set; }

        public decimal ValorSeguro { get; set; }

        public decimal ValorDesconto { get; set; }

        public decimal ValorFrete { get; set; }

        public decimal ValorOutrasDespesas { get; set; }

        public decimal ValorTotal { get; set; }

        public decimal ValorTotalTributos { get; set; }

        public long PedidoCliente { get; set; }

        public long ItemPedidoCliente { get; set; }

        public string DadosAdicionais { get; set; }

        /// <summary>
        /// Defaults to false; CriaXMl never sets it, so its sample item carries false.
        /// </summary>
        public bool ValorIncideNoTotal { get; set; }

        public string CodigoProdutoEspecifico { get; set; }

        /// <summary>
        /// ISS base, rate and value are independent fields; ValorIss is not derived from BaseIss
        /// times AliquotaIss here.
        /// </summary>
        public decimal BaseIss { get; set; }

        public decimal AliquotaIss { get; set; }

        public decimal ValorIss { get; set; }

        public string CodigoServico { get; set; }

        /// <summary>
        /// Rates and resulting values for the federal, state and municipal tax burden are stored
        /// separately, with no link between them in this class.
        /// </summary>
        public decimal AliquotaSimplesNacional { get; set; }

        public decimal AliquotaTributoFederal { get; set; }

        public decimal AliquotaTributoEstadual { get; set; }

        public decimal AliquotaTributoMunicipal { get; set; }

        public decimal ValorTributoFederal { get; set; }

        public decimal ValorTributoEstadual { get; set; }

        public decimal ValorTributoMunicipal { get; set; }

        /// <summary>
        /// Origin and the tax situation codes are held as numbers. CriaXMl, for example, sets
        /// CstIcm to 400 and OrigemMercadoria to 0.
        /// </summary>
        public long OrigemMercadoria { get; set; }

        public long CstIcm { get; set; }

        /// <summary>
        /// The ICMS group keeps own and ST reductions, MVA, bases, rates and values, plus FCP
        /// variants. Each field is independent.
        /// </summary>
        public decimal PercentualReducaoBaseIcm { get; set; }

        public decimal PercentualReducaoBaseIcmSt { get; set; }

        public decimal PercentualMva { get; set; }

        public decimal ValorBaseIcm { get; set; }

        public decimal AliquotaIcm { get; set; }

        public decimal ValorIcm { get; set; }

        public decimal ValorBaseIcmFcp { get; set; }

        public decimal AliquotaIcmFcp { get; set; }

        public decimal ValorIcmFcp { get; set; }

        public decimal AliquotaIcmSt { get; set; }

        public decimal ValorBaseIcmSt { get; set; }

        public decimal ValorIcmSt { get; set; }

        public decimal ValorBaseIcmStFcp { get; set; }

        public decimal AliquotaIcmStFcp { get; set; }

        public decimal ValorIcmStFcp { get; set; }

        public decimal ValorCreditoSimplesNacional { get; set; }

        /// <summary>
        /// Values for ICMS retained earlier and for the substitute are separate inputs, not
        /// computed from the ICMS fields above.
        /// </summary>
        public decimal BaseCalculoIcmsStRetidoAnteriormente { get; set; }

        public decimal AliquotaIcmsConsumidorFinal { get; set; }

        public decimal ValorIcmsSubstituto { get; set; }

        public decimal ValorIcmsStSubstituto { get; set; }

        /// <summary>
        /// IPI situation is a number while the framing code is text. Base, rate and value are
        /// independent.
        /// </summary>
        public long CstIpi { get; set; }

        public string CodigoEnquadramentoIpi { get; set; }

        public decimal ValorBaseIpi { get; set; }

        public decimal AliquotaIpi { get; set; }

        public decimal ValorIpi { get; set; }

        /// <summary>
        /// PIS and COFINS each keep a numeric situation code plus base, rate and value. CriaXMl
        /// sets only the codes, to 4, and leaves the amounts at 0.
        /// </summary>
        public long CstPis { get; set; }

        public decimal ValorBasePis { get; set; }

        public decimal AliquotaPis { get; set; }

        public decimal ValorPis { get; set; }

        public long CstCofins { get; set; }

        public decimal ValorBaseCofins { get; set; }

        public decimal AliquotaCofins { get; set; }

        public decimal ValorCofins { get; set; }

        /// <summary>
        /// Import fields: II base and value, customs expenses, IOF, import declaration number and
        /// date, exporter, transport route, import type, AFRMM and clearance place and date.
        /// </summary>
        public decimal BaseCalculoII { get; set; }

        public decimal ValorDespesasAduaneiras { get; set; }

        public decimal ValorIof { get; set; }

        public decimal ValorII { get; set; }

        public string NumeroDI { get; set; }

        /// <summary>
        /// DataDI and DataDesembaraco are non-nullable, so an item without import data carries
        /// DateTime.MinValue.
        /// </summary>
        public DateTime DataDI { get; set; }

        public string CodigoExportador { get; set; }

        public Ambiente.ViaTransporteImportacaoNfe ViaTransporte { get; set; }

        public Ambiente.TipoImportacaoNfe TipoImportacao { get; set; }

        public decimal ValorAfrmm { get; set; }

        public string UfDesembaraco { get; set; }

        public string LocalDesembaraco { get; set; }

        public DateTime DataDesembaraco { get; set; }

        /// <summary>
        /// Not created by the constructor. It stays null until a caller assigns a list, so calling
        /// Adicoes.Add on a fresh item throws.
        /// </summary>
        public List<NfeProdutoImportacaoAdicao> Adicoes { get; set; }

        /// <summary>
        /// Interstate sharing group: destination FCP, bases, internal and interstate rates, the
        /// sharing percentage and the amounts for destination and sender.
        /// </summary>
        public decimal PercentualFcpDestino { get; set; }

        public decimal ValorBaseCalculoIcmDestino { get; set; }

        public decimal ValorBaseCalculoFcpDestino { get; set; }

        public decimal AliquotaInternaDestinatario { get; set; }

        public decimal AliquotaInterestadual { get; set; }

        public decimal PercentualPartilha { get; set; }

        public decimal ValorIcmPartilhaDestino { get; set; }

        public decimal ValorIcmPartilhaRemetente { get; set; }

        public decimal ValorIcmsFcpDestino { get; set; }

        /// <summary>
        /// Like Adicoes, this list is null on a new instance and must be assigned before batches
        /// are added.
        /// </summary>
        public List<NfeProdutoRastreabilidade> Rastreabilidades { get; set; }

        /// <summary>
        /// Returned IPI percentage and value are stored as given.
        /// </summary>
        public decimal PercentualIpiDevolvido { get; set; }

        public decimal ValorIpiDevolvido { get; set; }

        /// <summary>
        /// IS and IBS/CBS codes and classifications are strings, unlike the numeric CST fields
        /// above.
        /// </summary>
        public string CstIs { get; set; }
        public string ClassificacaoTributariaIs { get; set; }
        public decimal ValorBaseIs { get; set; }
        public decimal AliquotaIs { get; set; }
        public decimal AliquotaEspecificaIs { get; set; }
        public decimal ValorIs { get; set; }

        public string CstIbsCbs { get; set; }
        public string ClassificacaoTributariaIbsCbs { get; set; }
        public string NaturezaDoacao { get; set; }

        /// <summary>
        /// One IBS/CBS base feeds three parallel groups: IBS for the state, IBS for the
        /// municipality, and CBS. Each group stores a rate, deferral percentage and value, returned
        /// value, reduction percentage, effective rate and final value, none of them derived here.
        /// </summary>
        public decimal ValorBaseIbsCbs { get; set; }
        public decimal AliquotaIbsUf { get; set; }
        public decimal PercentualDiferimentoIbsUf { get; set; }
        public decimal ValorDiferimentoIbsUf { get; set; }
        public decimal ValorTributoDevolvidoIbsUf { get; set; }
        public decimal PercentualReducaoAliquotaIbsUf { get; set; }
        public decimal AliquotaEfetivaIbsUf { get; set; }
        public decimal ValorIbsUf { get; set; }

        public decimal AliquotaIbsMunicipio { get; set; }
        public decimal PercentualDiferimentoIbsMunicipio { get; set; }
        public decimal ValorDiferimentoIbsMunicipio { get; set; }
        public decimal ValorTributoDevolvidoIbsMunicipio { get; set; }
        public decimal PercentualReducaoAliquotaIbsMunicipio { get; set; }
        public decimal AliquotaEfetivaIbsMunicipio { get; set; }
        public decimal ValorIbsMunicipio { get; set; }

        /// <summary>
        /// Stored on its own; it is not the sum of ValorIbsUf and ValorIbsMunicipio unless the
        /// caller makes it so.
        /// </summary>
        public decimal ValorIbsTotal { get; set; }

        public decimal AliquotaCbs { get; set; }
        public decimal PercentualDiferimentoCbs { get; set; }
        public decimal ValorDiferimentoCbs { get; set; }
        public decimal ValorTributoDevolvidoCbs { get; set; }
        public decimal PercentualReducaoAliquotaCbs { get; set; }
        public decimal AliquotaEfetivaCbs { get; set; }
        public decimal ValorCbs { get; set; }

        /// <summary>
        /// Transferred IBS and CBS amounts are stored separately from the values above.
        /// </summary>
        public decimal ValorIbsTransferido { get; set; }
        public decimal ValorCbsTransferido { get; set; }

        #endregion Properties
        public NfeProduto()
        {
        }
    }
}
