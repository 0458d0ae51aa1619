/*
 * XmlSerializer models for an ABRASF-style RPS lot: LoteRps holds ListaRps, which holds one
 * RpsItem in the abrasf namespace; the RpsItem wraps InfDeclaracaoPrestacaoServico, which carries
 * Rps, Servico, Prestador, Tomador and the tax flags. No constructor creates nested objects, so
 * callers must assign each child before serializing, and XmlSerializer leaves out any child left
 * null.
 */
using System.Xml;
using ZenlaNix.Nfe.NFSe.Abrasf.Models.Request;
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.NFSe.Models.Fiorili
{
    [XmlRoot(ElementName = "Endereco")]
    public class Endereco
    {
        /// <summary>
        /// The street is written as an element named Endereco, nested inside the Endereco element
        /// itself.
        /// </summary>
        [XmlElement(ElementName = "Endereco")]
        public string Logradouro { get; set; }

        [XmlElement(ElementName = "Numero")]
        public string Numero { get; set; }

        [XmlElement(ElementName = "Complemento")]
        public string Complemento { get; set; }

        [XmlElement(ElementName = "Bairro")]
        public string Bairro { get; set; }

        /// <summary>
        /// Serialized as a number, so a city code with leading zeros loses them.
        /// </summary>
        [XmlElement(ElementName = "CodigoMunicipio")]
        public long CodigoMunicipio { get; set; }

        [XmlElement(ElementName = "Uf")]
        public string Uf { get; set; }

        [XmlElement(ElementName = "Cep")]
        public string Cep { get; set; }
    }

    [XmlRoot(ElementName = "Contato")]
    public class Contato
    {
        [XmlElement(ElementName = "Telefone")]
        public string Telefone { get; set; }

        [XmlElement(ElementName = "Email")]
        public string Email { get; set; }
    }

    [XmlRoot(ElementName = "Tomador")]
    public class Tomador
    {
        [XmlElement(ElementName = "IdentificacaoTomador")]
        public IdentificacaoTomador IdentificacaoTomador { get; set; }

        [XmlElement(ElementName = "RazaoSocial")]
        public string RazaoSocial { get; set; }

        [XmlElement(ElementName = "Endereco")]
        public Endereco Endereco { get; set; }

        [XmlElement(ElementName = "Contato")]
        public Contato Contato { get; set; }
    }

    [XmlRoot(ElementName = "InfDeclaracaoPrestacaoServico")]
    public class InfDeclaracaoPrestacaoServico
    {
        [XmlElement(ElementName = "Rps")]
        public Rps Rps { get; set; }

        /// <summary>
        /// A string written verbatim, so the caller decides the date format; the same goes for
        /// DataEmissao.
        /// </summary>
        [XmlElement(ElementName = "Competencia")]
        public string Competencia { get; set; }

        [XmlElement(ElementName = "Servico")]
        public Servico Servico { get; set; }

        [XmlElement(ElementName = "Prestador")]
        public Prestador Prestador { get; set; }

        [XmlElement(ElementName = "Tomador")]
        public Tomador Tomador { get; set; }

        /// <summary>
        /// These three int codes are always written, as 0 when unset, because value types are never
        /// omitted.
        /// </summary>
        [XmlElement(ElementName = "RegimeEspecialTributacao")]
        public int RegimeEspecialTributacao { get; set; }

        [XmlElement(ElementName = "OptanteSimplesNacional")]
        public int OptanteSimplesNacional { get; set; }

        [XmlElement(ElementName = "IncentivoFiscal")]
        public int IncentivoFiscal { get; set; }

        /// <summary>
        /// A null Id leaves the attribute out.
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]
        public string Id { get; set; }
    }

    [XmlRoot(ElementName = "Rps")]
    public class Rps
    {
        [XmlElement(ElementName = "IdentificacaoRps")]
        public IdentificacaoRps IdentificacaoRps { get; set; }

        [XmlElement(ElementName = "DataEmissao")]
        public string DataEmissao { get; set; }

        [XmlElement(ElementName = "Status")]
        public int Status { get; set; }
    }

    /// <summary>
    /// Also rooted as "Rps": RpsItem is the outer Rps element that wraps the declaration, and Rps
    /// is the inner one that holds the identification. The path is
    /// ListaRps/Rps/InfDeclaracaoPrestacaoServico/Rps.
    /// </summary>
    [XmlRoot(ElementName = "Rps")]
    public class RpsItem
    {
        [XmlElement(ElementName = "InfDeclaracaoPrestacaoServico")]
        public InfDeclaracaoPrestacaoServico InfDeclaracaoPrestacaoServico { get; set; }
    }

    [XmlRoot(ElementName = "ListaRps")]
    public class ListaRps
    {
        /// <summary>
        /// Puts this Rps element in the abrasf namespace, whatever namespace surrounds ListaRps. A
        /// single property, so one lot holds at most one RPS.
        /// </summary>
        [XmlElement(ElementName = "Rps", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public RpsItem DocumentoRps { get; set; }
    }

    [XmlRoot(ElementName = "LoteRps")]
    public class LoteRps
    {
        /// <summary>
        /// A string here, so the lot number is written exactly as the caller sets it.
        /// </summary>
        [XmlElement(ElementName = "NumeroLote")]
        public string NumeroLote { get; set; }

        [XmlElement(ElementName = "CpfCnpj")]
        public CpfCnpj CpfCnpj { get; set; }

        [XmlElement(ElementName = "InscricaoMunicipal")]
        public string InscricaoMunicipal { get; set; }

        /// <summary>
        /// An int the caller sets; it is not derived from ListaRps, so it must be kept at 1 by hand
        /// to match the single RPS.
        /// </summary>
        [XmlElement(ElementName = "QuantidadeRps")]
        public int QuantidadeRps { get; set; }

        [XmlElement(ElementName = "ListaRps")]
        public ListaRps ListaRps { get; set; }

        /// <summary>
        /// Written as the versao attribute of LoteRps; null omits it.
        /// </summary>
        [XmlAttribute(AttributeName = "versao")]
        public string Versao { get; set; }

        [XmlAttribute(AttributeName = "Id")]
        public string Id { get; set; }
    }
}
