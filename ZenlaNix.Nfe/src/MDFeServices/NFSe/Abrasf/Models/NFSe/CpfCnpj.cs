/*
 * Holds the provider tax id for XML; only the Cnpj child is mapped, so any other child is skipped
 * when read.
 */
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.MDFeServices.NFSe.Abrasf.Models.NFSe
{
    [XmlRoot(ElementName = "CpfCnpj", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
    public class CpfCnpj
    {
        [XmlElement(ElementName = "Cnpj", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public string Cnpj { get; set; }
    }
}
