/*
 * Maps the provider identification inside the declaration: a CpfCnpj element and the municipal
 * registration, which is kept as a string so its leading zeros survive a round trip.
 */
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.MDFeServices.NFSe.Abrasf.Models.NFSe
{
    [XmlRoot(ElementName = "Prestador", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
    public class Prestador
    {

        [XmlElement(ElementName = "CpfCnpj", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public CpfCnpj CpfCnpj { get; set; }

        [XmlElement(ElementName = "InscricaoMunicipal", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public string InscricaoMunicipal { get; set; }
    }
}
