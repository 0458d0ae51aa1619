/*
 * XML shapes for an error reply to an NFSe cancellation. The temp root holds the environment type,
 * application version and processing time, plus one nested erro element with a code, a description
 * and a complement. No namespace is set, so XmlSerializer matches these element names only when
 * they are unqualified.
 */
#pragma warning disable CS1591

namespace ZenlaNix.Nfe.MDFeServices.NFSeNacional.Models.Cancelamento.Erro
{
    [System.Xml.Serialization.XmlRoot(ElementName = "erro")]
    public class Erro
    {
        [System.Xml.Serialization.XmlElement(ElementName = "codigo")]
        public string Codigo { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "descricao")]
        public string Descricao { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "complemento")]
        public string Complemento { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "temp")]
    public class NFSNeCancelamentoErro
    {
        [System.Xml.Serialization.XmlElement(ElementName = "tipoAmbiente")]
        public int TipoAmbiente { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "versaoAplicativo")]
        public string VersaoAplicativo { get; set; }
        /// <summary>
        /// Parsed as xs:dateTime, so text in another format makes the whole deserialization throw.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "dataHoraProcessamento")]
        public System.DateTime DataHoraProcessamento { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "erro")]
        public Erro Erro { get; set; }
    }
}
