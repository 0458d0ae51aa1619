/*
 * Models the service recipient: Tomador groups IdentificacaoTomador, which holds only the CpfCnpj,
 * with the corporate name, the address and the contact.
 */
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.MDFeServices.NFSe.Abrasf.Models.NFSe
{
    /// <summary>
    /// The XmlRoot name applies only when IdentificacaoTomador is serialized on its own; when it is
    /// nested under Tomador, the element name comes from the XmlElement attribute on the Tomador
    /// property.
    /// </summary>
    [XmlRoot(ElementName = "IdentificacaoTomador", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
    public class IdentificacaoTomador
    {

        [XmlElement(ElementName = "CpfCnpj", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public CpfCnpj CpfCnpj { get; set; }
    }

    [XmlRoot(ElementName = "Tomador", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
    public class Tomador
    {

        [XmlElement(ElementName = "IdentificacaoTomador", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public IdentificacaoTomador IdentificacaoTomador { get; set; }

        /// <summary>
        /// RazaoSocial is a reference type, so XmlSerializer leaves the element out when it is
        /// null.
        /// </summary>
        [XmlElement(ElementName = "RazaoSocial", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public string RazaoSocial { get; set; }

        [XmlElement(ElementName = "Endereco", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public Endereco Endereco { get; set; }

        [XmlElement(ElementName = "Contato", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public Contato Contato { get; set; }
    }
}
