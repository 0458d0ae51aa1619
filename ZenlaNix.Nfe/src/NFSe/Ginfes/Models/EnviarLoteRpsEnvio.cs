/*
 * XmlSerializer model classes for a Ginfes RPS lot. NumeroLote, Cnpj, InscricaoMunicipal and
 * QuantidadeRps each write one value as element text, with an optional attribute named xmlns
 * beside it. IdentificacaoRps, Valores, Servico and Prestador map their properties to plain child
 * elements. Servico creates its Valores in the constructor, so callers can set amounts through it
 * straight away.
 */
using System.Xml;
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.NFSe.Ginfes.Models
{
    /// <summary>
    /// The number is the element's text content; a null Xmlns is left out of the output because
    /// XmlSerializer skips null attributes.
    /// </summary>
    [XmlRoot(ElementName = "NumeroLote")]
    public class NumeroLote
    {
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }

        /// <summary>
        /// An int is always written, so a lot number that is never set appears as 0.
        /// </summary>
        [XmlText]
        public int Text { get; set; }
    }

    /// <summary>
    /// Same text-plus-xmlns pattern as NumeroLote, but the value is a string that is written as
    /// given, with no formatting or digit check.
    /// </summary>
    [XmlRoot(ElementName = "Cnpj")]
    public class Cnpj
    {
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }

        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "InscricaoMunicipal")]
    public class InscricaoMunicipal
    {
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }

        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "QuantidadeRps")]
    public class QuantidadeRps
    {
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }

        [XmlText]
        public int Text { get; set; }
    }

    [XmlRoot(ElementName = "IdentificacaoRps")]
    public class IdentificacaoRps
    {
        /// <summary>
        /// Numero is a long, so RPS numbers above the int range still serialize.
        /// </summary>
        [XmlElement(ElementName = "Numero")]
        public long Numero { get; set; }

        [XmlElement(ElementName = "Serie")]
        public string Serie { get; set; }

        [XmlElement(ElementName = "Tipo")]
        public int Tipo { get; set; }
    }

    [XmlRoot(ElementName = "Valores")]
    public class Valores
    {
        /// <summary>
        /// XmlSerializer writes decimals in invariant format, so 1000.5 becomes "1000.5" whatever
        /// the machine culture is.
        /// </summary>
        [XmlElement(ElementName = "ValorServicos")]
        public decimal ValorServicos { get; set; }

        [XmlElement(ElementName = "ValorDeducoes")]
        public decimal ValorDeducoes { get; set; }

        [XmlElement(ElementName = "ValorPis")]
        public decimal ValorPis { get; set; }

        [XmlElement(ElementName = "ValorCofins")]
        public decimal ValorCofins { get; set; }

        [XmlElement(ElementName = "ValorInss")]
        public decimal ValorInss { get; set; }

        [XmlElement(ElementName = "ValorIr")]
        public decimal ValorIr { get; set; }

        [XmlElement(ElementName = "ValorCsll")]
        public decimal ValorCsll { get; set; }

        [XmlElement(ElementName = "ValorIss")]
        public decimal ValorIss { get; set; }

        /// <summary>
        /// A numeric code rather than a bool, so the caller picks the code values.
        /// </summary>
        [XmlElement(ElementName = "IssRetido")]
        public int IssRetido { get; set; }

        [XmlElement(ElementName = "ValorIssRetido")]
        public decimal ValorIssRetido { get; set; }

        /// <summary>
        /// Unlike the other amounts, this is an int, so fractional withholdings cannot be stored
        /// here.
        /// </summary>
        [XmlElement(ElementName = "OutrasRetencoes")]
        public int OutrasRetencoes { get; set; }

        [XmlElement(ElementName = "BaseCalculo")]
        public decimal BaseCalculo { get; set; }

        [XmlElement(ElementName = "Aliquota")]
        public decimal Aliquota { get; set; }

        [XmlElement(ElementName = "ValorLiquidoNfse")]
        public decimal ValorLiquidoNfse { get; set; }

        [XmlElement(ElementName = "DescontoIncondicionado")]
        public decimal DescontoIncondicionado { get; set; }

        [XmlElement(ElementName = "DescontoCondicionado")]
        public decimal DescontoCondicionado { get; set; }
    }
    [XmlRoot(ElementName = "Servico")]
    public class Servico
    {
        /// <summary>
        /// Without this, Valores would be null and writes such as Servico.Valores.ValorIss would
        /// throw; a null Valores would also be left out of the XML.
        /// </summary>
        public Servico()
        {
            Valores = new Valores();
        }

        [XmlElement(ElementName = "Valores")]
        public Valores Valores { get; set; }

        [XmlElement(ElementName = "ItemListaServico")]
        public string ItemListaServico { get; set; }

        [XmlElement(ElementName = "CodigoTributacaoMunicipio")]
        public string CodigoTributacaoMunicipio { get; set; }

        [XmlElement(ElementName = "Discriminacao")]
        public string Discriminacao { get; set; }

        [XmlElement(ElementName = "CodigoMunicipio")]
        public string CodigoMunicipio { get; set; }
    }

    /// <summary>
    /// Cnpj and InscricaoMunicipal are plain strings here, not the wrapper classes above, so no
    /// xmlns attribute is written for them.
    /// </summary>
    [XmlRoot(ElementName = "Prestador")]
    public class Prestador
    {
        [XmlElement(ElementName = "Cnpj")]
        public string Cnpj { get; set; }

        [XmlElement(ElementName = "InscricaoMunicipal")]
        public string InscricaoMunicipal { get; set; }
    }
}
