/*
 * Carries the monetary totals of an NFS-e as decimals mapped to XML elements. XmlSerializer writes
 * decimals in invariant culture with a dot separator, and a missing element reads back as 0, so
 * zero and absent look the same here.
 */
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.MDFeServices.NFSe.Abrasf.Models.NFSe
{
    [XmlRoot(ElementName = "ValoresNfse", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
    public class ValoresNfse
    {
        [XmlElement(ElementName = "BaseCalculo", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public decimal BaseCalculo { get; set; }
        [XmlElement(ElementName = "Aliquota", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public decimal Aliquota { get; set; }
        [XmlElement(ElementName = "ValorIss", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public decimal ValorIss { get; set; }
        [XmlElement(ElementName = "ValorLiquidoNfse", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public decimal ValorLiquidoNfse { get; set; }
    }
}
