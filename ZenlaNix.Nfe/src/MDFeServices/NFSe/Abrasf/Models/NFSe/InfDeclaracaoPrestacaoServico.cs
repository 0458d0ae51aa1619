/*
 * Holds the declared service data that XmlSerializer binds under InfDeclaracaoPrestacaoServico:
 * the competence date, the service, the provider, the recipient and three integer tax flags.
 */
using System;
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.MDFeServices.NFSe.Abrasf.Models.NFSe
{
    [XmlRoot(ElementName = "InfDeclaracaoPrestacaoServico", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
    public class InfDeclaracaoPrestacaoServico
    {

        /// <summary>
        /// DateTime uses XmlSerializer's default xs:dateTime form, so a time part is written even
        /// when only the date matters.
        /// </summary>
        [XmlElement(ElementName = "Competencia", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public DateTime Competencia { get; set; }

        [XmlElement(ElementName = "Servico", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public Servico Servico { get; set; }

        [XmlElement(ElementName = "Prestador", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public Prestador Prestador { get; set; }

        [XmlElement(ElementName = "Tomador", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public Tomador Tomador { get; set; }

        /// <summary>
        /// The three int fields are always written, as 0 when never set, and an absent element also
        /// reads back as 0, so absence and zero look the same.
        /// </summary>
        [XmlElement(ElementName = "RegimeEspecialTributacao", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public int RegimeEspecialTributacao { get; set; }

        [XmlElement(ElementName = "OptanteSimplesNacional", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public int OptanteSimplesNacional { get; set; }

        [XmlElement(ElementName = "IncentivoFiscal", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public int IncentivoFiscal { get; set; }
    }
}
