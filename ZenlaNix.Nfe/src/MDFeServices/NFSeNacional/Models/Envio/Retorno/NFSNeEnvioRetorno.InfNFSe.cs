/*
 * XML shapes for the NFSe returned after a DPS is submitted. The NFSe root wraps infNFSe, which
 * carries fields such as nNFSe, cStat and dhProc, plus the emitter, the values, an IBS/CBS group
 * and a full copy of the submitted DPS with its infDPS. The tax subtree runs from trib to tribMun
 * for the ISSQN settings, totTrib with the federal, state and municipal totals in vTotTrib, and
 * gIBSCBS with CST and cClassTrib. Every element is bound to the sped NFSe namespace and every Id,
 * versao and xmlns attribute to none. XmlSerializer therefore accepts only input with those exact
 * names and qualifications.
 */
#pragma warning disable CS1591

namespace ZenlaNix.Nfe.MDFeServices.NFSeNacional.Models.Envio.Retorno
{
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "vServPrest", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class VServPrest
    {
        /// <summary>
        /// Decimal keeps the amount exact, and XmlSerializer reads it culture-invariantly, with a
        /// dot as the decimal separator.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "vServ", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public decimal VServ { get; set; }
    }

    [System.Xml.Serialization.XmlRootAttribute(ElementName = "tribMun", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class TribMun
    {
        /// <summary>
        /// Both codes stay strings, so they pass through unparsed and keep any leading zeros.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "tribISSQN", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string TribISSQN { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "tpRetISSQN", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string TpRetISSQN { get; set; }
    }

    [System.Xml.Serialization.XmlRootAttribute(ElementName = "vTotTrib", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class VTotTrib
    {
        /// <summary>
        /// The three totals are kept apart, and nothing here adds them, so a caller who needs the
        /// overall figure must sum the three.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "vTotTribFed", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public decimal VTotTribFed { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "vTotTribEst", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public decimal VTotTribEst { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "vTotTribMun", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public decimal VTotTribMun { get; set; }
    }

    [System.Xml.Serialization.XmlRootAttribute(ElementName = "totTrib", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class TotTrib
    {
        /// <summary>
        /// If vTotTrib is absent from the XML, this stays null, and readers must check it before
        /// reaching the three totals.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "vTotTrib", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public VTotTrib VTotTrib { get; set; }
    }

    [System.Xml.Serialization.XmlRootAttribute(ElementName = "trib", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class Trib
    {
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "tribMun", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public TribMun TribMun { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "totTrib", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public TotTrib TotTrib { get; set; }
        /// <summary>
        /// When serializing, XmlSerializer writes these children in declaration order: tribMun,
        /// then totTrib, then gIBSCBS.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "gIBSCBS", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public GIBSCBS GIBSCBS { get; set; }

    }

    [System.Xml.Serialization.XmlRootAttribute(ElementName = "gIBSCBS", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class GIBSCBS
    {
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "CST", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string CST { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "cClassTrib", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string CClassTrib { get; set; }
    }

    [System.Xml.Serialization.XmlRootAttribute(ElementName = "infDPS", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class InfDPS
    {
        /// <summary>
        /// In the echoed DPS, tpAmb is a string, while infNFSe reads ambGer and tpEmis as int, so
        /// the two are handled differently by callers.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "tpAmb", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string TpAmb { get; set; }
        /// <summary>
        /// dhEmi and dCompet are parsed as xs:dateTime, and text in another format makes the whole
        /// deserialization throw.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "dhEmi", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public System.DateTime DhEmi { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "verAplic", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string VerAplic { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "serie", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string Serie { get; set; }
        /// <summary>
        /// serie and nDPS remain strings, so the numbering is neither parsed nor padded here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "nDPS", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string NDPS { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "dCompet", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public System.DateTime DCompet { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "tpEmit", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string TpEmit { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "cLocEmi", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string CLocEmi { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "prest", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public Prest Prest { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "toma", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public Toma Toma { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "serv", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public Serv Serv { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "valores", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public Valores Valores { get; set; }
        /// <summary>
        /// Both infDPS and infNFSe carry an IBSCBS block of the same type, so the submitted and
        /// returned groups can be read side by side.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "IBSCBS", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public IBSCBS IBSCBS { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Id", Namespace = "")]
        public string Id { get; set; }
        /// <summary>
        /// Collects loose character content inside infDPS, and stays null when it has only child
        /// elements.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Text { get; set; }
    }

    [System.Xml.Serialization.XmlRootAttribute(ElementName = "DPS", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class DPS
    {
        /// <summary>
        /// Holds one infDPS, and the xmlns:xsi and xmlns:xsd declarations map to Xsi and Xsd as
        /// plain strings.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "infDPS", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public InfDPS InfDPS { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "xsi", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Xsi { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "xsd", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Xsd { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "xmlns", Namespace = "")]
        public string Xmlns { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "versao", Namespace = "")]
        public string Versao { get; set; }
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Text { get; set; }
    }

    [System.Xml.Serialization.XmlRootAttribute(ElementName = "infNFSe", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class InfNFSe
    {
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "xLocEmi", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string XLocEmi { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "xLocPrestacao", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string XLocPrestacao { get; set; }
        /// <summary>
        /// nNFSe, cLocIncid and nDFSe are ints. A value over 2147483647 makes deserialization
        /// throw, and any leading zeros are lost if the object is serialized back.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "nNFSe", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public int NNFSe { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "cLocIncid", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public int CLocIncid { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "xLocIncid", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string XLocIncid { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "xTribNac", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string XTribNac { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "xNBS", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string XNBS { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "verAplic", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string VerAplic { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "ambGer", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public int AmbGer { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "tpEmis", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public int TpEmis { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "procEmi", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public int ProcEmi { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "cStat", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public int CStat { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "dhProc", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public System.DateTime DhProc { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "nDFSe", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public int NDFSe { get; set; }
        /// <summary>
        /// emit, valores, IBSCBS and DPS are nested objects, and any one missing from the XML comes
        /// back null, so readers need null checks along each path.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "emit", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public Emit Emit { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "valores", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public Valores Valores { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "IBSCBS", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public IBSCBS IBSCBS { get; set; }
        /// <summary>
        /// The embedded DPS repeats the submitted declaration inside the returned note, so its
        /// infDPS can be compared with the values in this infNFSe.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "DPS", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public DPS DPS { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Id", Namespace = "")]
        public string Id { get; set; }
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Text { get; set; }
    }

    /// <summary>
    /// Use this as the root type when deserializing the submission reply. If the document's NFSe
    /// element has another namespace, XmlSerializer rejects it as not expected.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "NFSe", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class NFSNeEnvioRetorno
    {
        [System.Xml.Serialization.XmlElement(ElementName = "infNFSe", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public InfNFSe InfNFSe { get; set; }
        [System.Xml.Serialization.XmlAttribute(AttributeName = "xmlns", Namespace = "")]
        public string Xmlns { get; set; }
        [System.Xml.Serialization.XmlAttribute(AttributeName = "versao", Namespace = "")]
        public string Versao { get; set; }
        /// <summary>
        /// Collects any stray character content directly under NFSe, and is null when the element
        /// has only children.
        /// </summary>
        [System.Xml.Serialization.XmlText]
        public string Text { get; set; }
    }
}
