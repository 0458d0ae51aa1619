/*
 * Wraps one InfDeclaracaoPrestacaoServico element in the ABRASF namespace so XmlSerializer can
 * read or write the declaration nested inside an NFS-e.
 */
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.MDFeServices.NFSe.Abrasf.Models.NFSe
{
    [XmlRoot(ElementName = "DeclaracaoPrestacaoServico", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
    public class DeclaracaoPrestacaoServico
    {

        [XmlElement(ElementName = "InfDeclaracaoPrestacaoServico", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public InfDeclaracaoPrestacaoServico InfDeclaracaoPrestacaoServico { get; set; }
    }
}
