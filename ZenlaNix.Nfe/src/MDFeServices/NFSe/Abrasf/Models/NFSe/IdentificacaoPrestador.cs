/*
 * Identifies the service provider in XML by nesting a CpfCnpj element next to a municipal
 * registration string; PrestadorServico embeds it, and a null CpfCnpj is omitted on write.
 */
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.MDFeServices.NFSe.Abrasf.Models.NFSe
{
    [XmlRoot(ElementName = "IdentificacaoPrestador", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
    public class IdentificacaoPrestador
    {
        [XmlElement(ElementName = "CpfCnpj", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public CpfCnpj CpfCnpj { get; set; }
        [XmlElement(ElementName = "InscricaoMunicipal", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public string InscricaoMunicipal { get; set; }
    }
}
