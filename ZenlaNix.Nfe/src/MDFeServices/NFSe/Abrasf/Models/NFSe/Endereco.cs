/*
 * Maps a postal address element of the nfse.xsd schema to a class that XmlSerializer can read and
 * write, with strings for the text parts and ints for the municipality and country codes.
 */
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.MDFeServices.NFSe.Abrasf.Models.NFSe
{
    [XmlRoot(ElementName = "Endereco", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
    public class Endereco
    {
        /// <summary>
        /// The street text lives in a child element also named Endereco, nested inside the Endereco
        /// element; renaming either side breaks reading of existing XML.
        /// </summary>
        [XmlElement(ElementName = "Endereco", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public string Logradouro { get; set; }
        [XmlElement(ElementName = "Numero", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public string Numero { get; set; }
        [XmlElement(ElementName = "Bairro", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public string Bairro { get; set; }
        /// <summary>
        /// As a non-nullable int this is always written, as 0 when unset, and stays 0 when the
        /// element is missing on read; the same holds for CodigoPais.
        /// </summary>
        [XmlElement(ElementName = "CodigoMunicipio", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public int CodigoMunicipio { get; set; }
        [XmlElement(ElementName = "Uf", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public string Uf { get; set; }
        [XmlElement(ElementName = "CodigoPais", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public int CodigoPais { get; set; }
        [XmlElement(ElementName = "Cep", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public string Cep { get; set; }
        [XmlElement(ElementName = "Complemento", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public string Complemento { get; set; }
    }
}
