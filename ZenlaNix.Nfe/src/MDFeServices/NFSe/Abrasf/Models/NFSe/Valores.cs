/*
 * Holds the monetary amounts of an ABRASF service: gross value, deductions, federal retentions,
 * ISS, rate and discounts, each a decimal element in the ABRASF namespace.
 */
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.MDFeServices.NFSe.Abrasf.Models.NFSe
{
    [XmlRoot(ElementName = "Valores", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
    public class Valores
    {

        /// <summary>
        /// Decimals are written with the invariant culture and keep their scale, so 1500.50m
        /// becomes "1500.50" on any machine and never "1500,50".
        /// </summary>
        [XmlElement(ElementName = "ValorServicos", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public decimal ValorServicos { get; set; }

        [XmlElement(ElementName = "ValorDeducoes", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public decimal ValorDeducoes { get; set; }

        [XmlElement(ElementName = "ValorPis", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public decimal ValorPis { get; set; }

        [XmlElement(ElementName = "ValorCofins", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public decimal ValorCofins { get; set; }

        [XmlElement(ElementName = "ValorInss", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public decimal ValorInss { get; set; }

        [XmlElement(ElementName = "ValorIr", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public decimal ValorIr { get; set; }

        [XmlElement(ElementName = "ValorCsll", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public decimal ValorCsll { get; set; }

        [XmlElement(ElementName = "OutrasRetencoes", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public decimal OutrasRetencoes { get; set; }

        /// <summary>
        /// Nothing here derives ValorIss from ValorServicos and Aliquota; each amount is stored
        /// exactly as it was set or read.
        /// </summary>
        [XmlElement(ElementName = "ValorIss", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public decimal ValorIss { get; set; }

        [XmlElement(ElementName = "Aliquota", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public decimal Aliquota { get; set; }

        /// <summary>
        /// Every field is a non-nullable decimal, so an unused discount is still written as 0, and
        /// a missing one reads back as 0.
        /// </summary>
        [XmlElement(ElementName = "DescontoIncondicionado", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public decimal DescontoIncondicionado { get; set; }

        [XmlElement(ElementName = "DescontoCondicionado", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public decimal DescontoCondicionado { get; set; }
    }
}
