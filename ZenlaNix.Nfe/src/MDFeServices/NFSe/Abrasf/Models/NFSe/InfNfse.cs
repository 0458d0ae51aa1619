/*
 * Models the stored NFS-e envelope for XmlSerializer: CompNfse wraps Nfse, which carries a versao
 * attribute and wraps InfNfse. InfNfse holds the issued note's number, verification code, issue
 * date, values, provider, issuing body and the declaration it came from. Each element is matched
 * by name in the ABRASF namespace, while the Id and versao attributes are unqualified.
 */
using System;
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.MDFeServices.NFSe.Abrasf.Models.NFSe
{
    [XmlRoot(ElementName = "InfNfse", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
    public class InfNfse
    {

        /// <summary>
        /// Numero is an int, so a non-numeric value makes deserialization fail, and a value such as
        /// 00123 reads back as 123 and is written as 123.
        /// </summary>
        [XmlElement(ElementName = "Numero", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public int Numero { get; set; }

        [XmlElement(ElementName = "CodigoVerificacao", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public string CodigoVerificacao { get; set; }

        [XmlElement(ElementName = "DataEmissao", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public DateTime DataEmissao { get; set; }

        [XmlElement(ElementName = "OutrasInformacoes", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public string OutrasInformacoes { get; set; }

        [XmlElement(ElementName = "ValoresNfse", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public ValoresNfse ValoresNfse { get; set; }

        [XmlElement(ElementName = "PrestadorServico", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public PrestadorServico PrestadorServico { get; set; }

        [XmlElement(ElementName = "OrgaoGerador", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public OrgaoGerador OrgaoGerador { get; set; }

        [XmlElement(ElementName = "DeclaracaoPrestacaoServico", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public DeclaracaoPrestacaoServico DeclaracaoPrestacaoServico { get; set; }

        [XmlAttribute(AttributeName = "Id", Namespace = "")]
        public string Id { get; set; }

        /// <summary>
        /// XmlText collects character data that sits directly inside InfNfse beside its child
        /// elements; Nfse and CompNfse use the same pattern.
        /// </summary>
        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "Nfse", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
    public class Nfse
    {

        [XmlElement(ElementName = "InfNfse", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public InfNfse InfNfse { get; set; }

        /// <summary>
        /// versao is kept as a plain string; no value is checked or defaulted here.
        /// </summary>
        [XmlAttribute(AttributeName = "versao", Namespace = "")]
        public string Versao { get; set; }

        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "CompNfse", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
    public class CompNfse
    {

        [XmlElement(ElementName = "Nfse", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public Nfse Nfse { get; set; }

        [XmlAttribute(AttributeName = "xmlns", Namespace = "")]
        public string Xmlns { get; set; }

        /// <summary>
        /// Ns2 is bound to the reserved namespace for namespace declarations, so it corresponds to
        /// an xmlns:ns2 declaration on the root and not to a data attribute.
        /// </summary>
        [XmlAttribute(AttributeName = "ns2", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Ns2 { get; set; }

        [XmlText]
        public string Text { get; set; }
    }

}
