/*
 * Maps the issuing body block of an NFS-e: an integer municipality code and a string state code,
 * both elements in the ABRASF namespace.
 */
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.MDFeServices.NFSe.Abrasf.Models.NFSe
{
    [XmlRoot(ElementName = "OrgaoGerador", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
    public class OrgaoGerador
    {

        [XmlElement(ElementName = "CodigoMunicipio", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public int CodigoMunicipio { get; set; }

        [XmlElement(ElementName = "Uf", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public string Uf { get; set; }
    }
}
