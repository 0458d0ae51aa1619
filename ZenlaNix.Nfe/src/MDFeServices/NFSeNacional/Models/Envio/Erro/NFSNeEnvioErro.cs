/*
 * Reads an error reply from the national NFS-e send: a root named temp with the environment type,
 * application version, processing time, DPS id and one erros block that holds a code and a
 * description.
 */
using System;
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.MDFeServices.NFSeNacional.Models.Envio.Erro
{

    /// <summary>
    /// These element names carry no namespace, so they match only unqualified elements in the
    /// reply.
    /// </summary>
    [XmlRoot(ElementName = "erros")]
    public class Erros
    {
        [XmlElement(ElementName = "Codigo")]
        public string Codigo { get; set; }

        [XmlElement(ElementName = "Descricao")]
        public string Descricao { get; set; }
    }

    [XmlRoot(ElementName = "temp")]
    public class NFSNeEnvioErro
    {
        [XmlElement(ElementName = "tipoAmbiente")]
        public int TipoAmbiente { get; set; }

        [XmlElement(ElementName = "versaoAplicativo")]
        public string VersaoAplicativo { get; set; }

        [XmlElement(ElementName = "dataHoraProcessamento")]
        public DateTime DataHoraProcessamento { get; set; }

        [XmlElement(ElementName = "idDPS")]
        public string IdDPS { get; set; }

        [XmlElement(ElementName = "erros")]
        public Erros Erros { get; set; }
    }

}
