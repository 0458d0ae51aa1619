namespace ZenlaNix.Nfe.ClassesNfe.TProcEventoNfe110110
{
    using System.Xml.Serialization;

    // Evento de carta de correção autorizado (procEventoNFe, tpEvento 110110), campos que DanfeService lê.

    [XmlRoot("procEventoNFe", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class procEventoNFe
    {
        public TEvento evento { get; set; }
        public TRetEvento retEvento { get; set; }
    }

    public class TEvento
    {
        public TEventoInfEvento infEvento { get; set; }
    }

    public class TEventoInfEvento
    {
        public string CNPJ { get; set; }
        public string chNFe { get; set; }
        public string dhEvento { get; set; }
        public string nSeqEvento { get; set; }
        public TEventoInfEventoDetEvento detEvento { get; set; }
    }

    public class TEventoInfEventoDetEvento
    {
        public string xCorrecao { get; set; }
        public string xCondUso { get; set; }
    }

    public class TRetEvento
    {
        public TRetEventoInfEvento infEvento { get; set; }
    }

    public class TRetEventoInfEvento
    {
        public string cStat { get; set; }
        public string xMotivo { get; set; }
        public string CNPJDest { get; set; }
        public string dhRegEvento { get; set; }
        public string nProt { get; set; }
    }
}

namespace ZenlaNix.Nfe.ClassesNfe.TProcEventoNfe110111
{
    using System.Xml.Serialization;

    // Evento de cancelamento autorizado (procEventoNFe, tpEvento 110111), campos que DanfeService lê.

    [XmlRoot("procEventoNFe", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class procEventoNFe
    {
        public TEvento evento { get; set; }
        public TRetEvento retEvento { get; set; }
    }

    public class TEvento
    {
        public TEventoInfEvento infEvento { get; set; }
    }

    public class TEventoInfEvento
    {
        public string CNPJ { get; set; }
        public string chNFe { get; set; }
        public string nSeqEvento { get; set; }
        public TEventoInfEventoDetEvento detEvento { get; set; }
    }

    public class TEventoInfEventoDetEvento
    {
        public string nProt { get; set; }
        public string xJust { get; set; }
    }

    public class TRetEvento
    {
        public TRetEventoInfEvento infEvento { get; set; }
    }

    public class TRetEventoInfEvento
    {
        public string cStat { get; set; }
        public string xMotivo { get; set; }
        public string dhRegEvento { get; set; }
        public string nProt { get; set; }
    }
}
