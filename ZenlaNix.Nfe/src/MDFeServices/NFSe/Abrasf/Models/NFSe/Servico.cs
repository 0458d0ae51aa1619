/*
 * Binds the Servico element of the declaration: the monetary Valores, retention and tax fields,
 * service codes, a free-text description and municipality codes, all matched by name in the ABRASF
 * namespace.
 */
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.MDFeServices.NFSe.Abrasf.Models.NFSe
{
    [XmlRoot(ElementName = "Servico", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
    public class Servico
    {

        [XmlElement(ElementName = "Valores", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public Valores Valores { get; set; }

        /// <summary>
        /// IssRetido, ResponsavelRetencao, ExigibilidadeISS and the municipality codes are ints, so
        /// each is always serialized, is 0 when unset, and cannot be left out.
        /// </summary>
        [XmlElement(ElementName = "IssRetido", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public int IssRetido { get; set; }

        [XmlElement(ElementName = "ResponsavelRetencao", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public int ResponsavelRetencao { get; set; }

        /// <summary>
        /// The service codes are strings, not numbers, so formatting such as dots or leading zeros
        /// is kept exactly as given.
        /// </summary>
        [XmlElement(ElementName = "ItemListaServico", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public string ItemListaServico { get; set; }

        [XmlElement(ElementName = "CodigoCnae", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public string CodigoCnae { get; set; }

        [XmlElement(ElementName = "CodigoTributacaoMunicipio", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public string CodigoTributacaoMunicipio { get; set; }

        [XmlElement(ElementName = "Discriminacao", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public string Discriminacao { get; set; }

        [XmlElement(ElementName = "CodigoMunicipio", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public int CodigoMunicipio { get; set; }

        [XmlElement(ElementName = "ExigibilidadeISS", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public int ExigibilidadeISS { get; set; }

        [XmlElement(ElementName = "MunicipioIncidencia", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public int MunicipioIncidencia { get; set; }
    }
}
