/*
 * XML shapes for the processed cancellation event returned by the NFSe service. The evento root
 * wraps infEvento, which carries processing data and echoes the pedRegEvento request. Within that
 * request, infPedReg holds the author CNPJ, the NFSe key and the e101101 block with a description,
 * a reason code and reason text. Every element is bound to the sped NFSe namespace, while the Id,
 * versao and xmlns attributes sit in no namespace, so XmlSerializer matches only input with those
 * exact qualifications. Each level also has a Text property for stray character content.
 */
#pragma warning disable CS1591

using System;
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.MDFeServices.NFSeNacional.Models.Cancelamento.Retorno
{
    [XmlRoot(ElementName = "e101101", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class E101101
    {
        [XmlElement(ElementName = "xDesc", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string XDesc { get; set; }
        /// <summary>
        /// Read as int, so a non-numeric reason code makes deserialization throw.
        /// </summary>
        [XmlElement(ElementName = "cMotivo", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public int CMotivo { get; set; }
        [XmlElement(ElementName = "xMotivo", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string XMotivo { get; set; }
    }

    [XmlRoot(ElementName = "infPedReg", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class InfPedReg
    {
        [XmlElement(ElementName = "tpAmb", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public int TpAmb { get; set; }
        [XmlElement(ElementName = "verAplic", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string VerAplic { get; set; }
        [XmlElement(ElementName = "dhEvento", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public DateTime DhEvento { get; set; }
        [XmlElement(ElementName = "CNPJAutor", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string CNPJAutor { get; set; }
        [XmlElement(ElementName = "chNFSe", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string ChNFSe { get; set; }
        [XmlElement(ElementName = "e101101", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public E101101 E101101 { get; set; }
        /// <summary>
        /// Unqualified attribute: it is matched only when written without a prefix.
        /// </summary>
        [XmlAttribute(AttributeName = "Id", Namespace = "")]
        public string Id { get; set; }
        /// <summary>
        /// Collects any loose text directly inside infPedReg beside its child elements, and stays
        /// null when there is none.
        /// </summary>
        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "pedRegEvento", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class PedRegEvento
    {
        [XmlElement(ElementName = "infPedReg", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public InfPedReg InfPedReg { get; set; }
        /// <summary>
        /// These map the xmlns:xsi and xmlns:xsd declarations as ordinary string attributes.
        /// </summary>
        [XmlAttribute(AttributeName = "xsi", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Xsi { get; set; }
        [XmlAttribute(AttributeName = "xsd", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Xsd { get; set; }
        [XmlAttribute(AttributeName = "xmlns", Namespace = "")]
        public string Xmlns { get; set; }
        [XmlAttribute(AttributeName = "versao", Namespace = "")]
        public string Versao { get; set; }
        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "infEvento", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class InfEvento
    {
        [XmlElement(ElementName = "verAplic", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string VerAplic { get; set; }
        [XmlElement(ElementName = "ambGer", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public int AmbGer { get; set; }
        [XmlElement(ElementName = "nSeqEvento", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public int NSeqEvento { get; set; }
        [XmlElement(ElementName = "dhProc", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public DateTime DhProc { get; set; }
        /// <summary>
        /// Read as int, so a value beyond Int32 range throws during deserialization.
        /// </summary>
        [XmlElement(ElementName = "nDFe", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public int NDFe { get; set; }
        /// <summary>
        /// Nesting the echoed request here lets callers read the cancellation reason and NFSe key
        /// from the same object as the processing time and sequence number.
        /// </summary>
        [XmlElement(ElementName = "pedRegEvento", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public PedRegEvento PedRegEvento { get; set; }
        [XmlAttribute(AttributeName = "Id", Namespace = "")]
        public string Id { get; set; }
        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "evento", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class NFSNeCancelamentoRetorno
    {
        [XmlElement(ElementName = "infEvento", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public InfEvento InfEvento { get; set; }
        [XmlAttribute(AttributeName = "xmlns", Namespace = "")]
        public string Xmlns { get; set; }
        [XmlAttribute(AttributeName = "versao", Namespace = "")]
        public string Versao { get; set; }
        [XmlText]
        public string Text { get; set; }

    }
}
