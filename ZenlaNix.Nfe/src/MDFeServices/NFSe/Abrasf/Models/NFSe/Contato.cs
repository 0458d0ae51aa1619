/*
 * Maps a contact block, holding a phone string and an email string, to XML elements in the shared
 * nfse.xsd namespace; null strings are left out when written.
 */
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.MDFeServices.NFSe.Abrasf.Models.NFSe
{
    [XmlRoot(ElementName = "Contato", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
    public class Contato
    {
        [XmlElement(ElementName = "Telefone", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public string Telefone { get; set; }
        [XmlElement(ElementName = "Email", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public string Email { get; set; }
    }
}
