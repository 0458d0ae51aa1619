/*
 * Groups the provider data of an nfse.xsd document: identification, company name, address and
 * contact, each a nested element mapped by its own class in this namespace. Reading fills the
 * nested objects from matching child elements, and any missing child leaves its property null.
 */
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.MDFeServices.NFSe.Abrasf.Models.NFSe
{
    [XmlRoot(ElementName = "PrestadorServico", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
    public class PrestadorServico
    {
        [XmlElement(ElementName = "IdentificacaoPrestador", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public IdentificacaoPrestador IdentificacaoPrestador { get; set; }
        [XmlElement(ElementName = "RazaoSocial", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public string RazaoSocial { get; set; }
        [XmlElement(ElementName = "Endereco", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public Endereco Endereco { get; set; }
        [XmlElement(ElementName = "Contato", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public Contato Contato { get; set; }
    }
}
