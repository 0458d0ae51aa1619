namespace ZenlaNix.Nfe.ClassesNfe
{
    using System.Xml.Serialization;

    // Inutilização de numeração autorizada (raiz ProcInutNFe, com P maiúsculo no leiaute), campos que DanfeService lê.

    [XmlRoot("ProcInutNFe", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class TProcInutNFe
    {
        public TInutNFe inutNFe { get; set; }
        public TRetInutNFe retInutNFe { get; set; }
    }

    public class TInutNFe
    {
        public TInutNFeInfInut infInut { get; set; }
    }

    public class TInutNFeInfInut
    {
        public TAmb tpAmb { get; set; }
        public string ano { get; set; }
        public string CNPJ { get; set; }
        public TMod mod { get; set; }
        public string serie { get; set; }
        public string nNFIni { get; set; }
        public string nNFFin { get; set; }
        public string xJust { get; set; }
    }

    [XmlType(Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public enum TMod
    {
        [XmlEnum("55")]
        Item55,

        [XmlEnum("65")]
        Item65,
    }

    public class TRetInutNFe
    {
        public TRetInutNFeInfInut infInut { get; set; }
    }

    public class TRetInutNFeInfInut
    {
        public string cStat { get; set; }
        public string xMotivo { get; set; }
        public string dhRecbto { get; set; }
        public string nProt { get; set; }
    }
}
