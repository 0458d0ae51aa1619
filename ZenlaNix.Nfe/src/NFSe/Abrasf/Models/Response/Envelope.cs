/*
 * Maps a SOAP 1.1 response for XmlSerializer, where the Body carries either a Fault or the result
 * of a generate or cancel call in the service namespace.
 */
using System.Xml.Serialization;
using System.Xml;

namespace ZenlaNix.Nfe.NFSe.Abrasf.Models.Response
{
    [XmlRoot(ElementName = "Envelope", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class Envelope
    {
        [XmlElement(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public Body Body { get; set; }

        /// <summary>
        /// Because the attribute namespace is the reserved xmlns one, this captures the xmlns:soap
        /// prefix declaration and its URI.
        /// </summary>
        [XmlAttribute(AttributeName = "soap", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Soap { get; set; }
    }

    [XmlRoot(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class Body
    {

        /// <summary>
        /// XmlSerializer leaves properties with no matching child element null, so callers check
        /// Fault and the response they expect.
        /// </summary>
        [XmlElement(ElementName = "Fault", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public Fault Fault { get; set; }

        [XmlElement(ElementName = "gerarNfseResponse", Namespace = "http://ws.issweb.fiorilli.com.br/")]
        public GerarNfseResponse GerarNfseResponse { get; set; }

        [XmlElement(ElementName = "cancelarNfseResponse", Namespace = "http://ws.issweb.fiorilli.com.br/")]
        public CancelarNfseResponse CancelarNfseResponse { get; set; }
    }

    [XmlRoot(ElementName = "Fault", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class Fault
    {

        /// <summary>
        /// The empty namespace matches the unqualified faultcode and faultstring children that SOAP
        /// 1.1 uses.
        /// </summary>
        [XmlElement(ElementName = "faultcode", Namespace = "")]
        public string Faultcode { get; set; }

        [XmlElement(ElementName = "faultstring", Namespace = "")]
        public string Faultstring { get; set; }
    }

}
