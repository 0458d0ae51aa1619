// Retornos da SEFAZ que o UniNFe devolve na pasta de retorno, lidos por NotaFiscalEletroniaNFE (só os campos lidos).

namespace ZenlaNix.Nfe.UniNfeComunicacao.EnvioNfe
{
    using System.Xml.Serialization;

    /// <summary>
    /// "-rec.xml" (retEnviNFe do envio assíncrono): o recibo do lote.
    /// </summary>
    [XmlRoot("retEnviNFe", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class TRetEnviNFe
    {
        [XmlElement("infRec", typeof(TRetEnviNFeInfRec))]
        public object Item { get; set; }
    }

    public class TRetEnviNFeInfRec
    {
        public string nRec { get; set; }
    }
}

namespace ZenlaNix.Nfe.UniNfeComunicacao.RetEnviNFe
{
    using System.Xml.Serialization;

    /// <summary>
    /// "-pro-rec.xml" do envio síncrono: retEnviNFe com o protocolo da nota.
    /// </summary>
    [XmlRoot("retEnviNFe", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class RetEnviNFe
    {
        [XmlElement("cStat")]
        public int CStat { get; set; }

        [XmlElement("xMotivo")]
        public string XMotivo { get; set; }

        [XmlElement("dhRecbto")]
        public string DhRecbto { get; set; }

        [XmlElement("protNFe")]
        public ProtNFe ProtNFe { get; set; }
    }

    public class ProtNFe
    {
        [XmlElement("infProt")]
        public InfProt InfProt { get; set; }
    }

    public class InfProt
    {
        [XmlElement("chNFe")]
        public string ChNFe { get; set; }

        [XmlElement("dhRecbto")]
        public string DhRecbto { get; set; }

        [XmlElement("nProt")]
        public string NProt { get; set; }

        [XmlElement("cStat")]
        public int CStat { get; set; }

        [XmlElement("xMotivo")]
        public string XMotivo { get; set; }
    }
}

namespace ZenlaNix.Nfe.UniNfeComunicacao.Recibo
{
    using System.Xml.Serialization;

    /// <summary>
    /// "-pro-rec.xml" do envio assíncrono: retConsReciNFe com os protocolos do lote.
    /// </summary>
    [XmlRoot("retConsReciNFe", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class TRetConsReciNFe
    {
        public string cStat { get; set; }
        public string xMotivo { get; set; }
        public string dhRecbto { get; set; }

        [XmlElement("protNFe")]
        public TProtNFe[] protNFe { get; set; }
    }

    public class TProtNFe
    {
        public TProtNFeInfProt infProt { get; set; }
    }

    public class TProtNFeInfProt
    {
        public string chNFe { get; set; }
        public string dhRecbto { get; set; }
        public string nProt { get; set; }
        public string cStat { get; set; }
        public string xMotivo { get; set; }
    }
}

namespace ZenlaNix.Nfe.UniNfeComunicacao.SituacaoNfe
{
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// "-sit.xml": retConsSitNFe com o protocolo, o cancelamento antigo e os eventos da nota.
    /// </summary>
    [XmlRoot("retConsSitNFe", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class TRetConsSitNFe
    {
        public string cStat { get; set; }
        public string xMotivo { get; set; }
        public string dhRecbto { get; set; }
        public string chNFe { get; set; }
        public TProtNFe protNFe { get; set; }
        public TRetCancNFe retCancNFe { get; set; }

        [XmlElement("procEventoNFe")]
        public TProcEvento[] procEventoNFe { get; set; }
    }

    public class TProtNFe
    {
        public TProtNFeInfProt infProt { get; set; }
    }

    public class TProtNFeInfProt
    {
        public string dhRecbto { get; set; }
        public string nProt { get; set; }
        public string cStat { get; set; }
        public string xMotivo { get; set; }
    }

    public class TRetCancNFe
    {
        public TRetCancNFeInfCanc infCanc { get; set; }
    }

    public class TRetCancNFeInfCanc
    {
        public string cStat { get; set; }
        public string xMotivo { get; set; }
        public string dhRecbto { get; set; }
        public string nProt { get; set; }
    }

    public class TProcEvento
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
        public string dhEvento { get; set; }
        public string tpEvento { get; set; }
        public TEventoInfEventoDetEvento detEvento { get; set; }
    }

    public class TEventoInfEventoDetEvento
    {
        [XmlAnyElement]
        public XmlElement[] Any { get; set; }
    }

    public class TRetEvento
    {
        public TRetEventoInfEvento infEvento { get; set; }
    }

    public class TRetEventoInfEvento
    {
        public string cStat { get; set; }
        public string xMotivo { get; set; }
        public string nSeqEvento { get; set; }
        public string dhRegEvento { get; set; }
        public string nProt { get; set; }
    }
}

namespace ZenlaNix.Nfe.UniNfeComunicacao.CartaCorrecao
{
    using System.Xml.Serialization;

    /// <summary>
    /// "-eve.xml" (retEnvEvento) do cancelamento e da carta de correção.
    /// </summary>
    [XmlRoot("retEnvEvento", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class TRetEnvEvento
    {
        public string cStat { get; set; }
        public string xMotivo { get; set; }

        [XmlElement("retEvento")]
        public TRetEvento[] retEvento { get; set; }
    }

    public class TRetEvento
    {
        public TRetEventoInfEvento infEvento { get; set; }
    }

    public class TRetEventoInfEvento
    {
        public string cStat { get; set; }
        public string xMotivo { get; set; }
        public string tpEvento { get; set; }
        public string xEvento { get; set; }
        public string nSeqEvento { get; set; }
        public string dhRegEvento { get; set; }
        public string nProt { get; set; }
    }
}

namespace ZenlaNix.Nfe.UniNfeComunicacao.ConsultaCadastro
{
    using System.Xml.Serialization;

    /// <summary>
    /// "-ret-cons-cad.xml" (retConsCad): a situação cadastral do contribuinte.
    /// </summary>
    [XmlRoot("retConsCad", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class TRetConsCad
    {
        public TRetConsCadInfCons infCons { get; set; }
    }

    public class TRetConsCadInfCons
    {
        public string cStat { get; set; }
        public string xMotivo { get; set; }

        [XmlElement("CNPJ")]
        [XmlElement("CPF")]
        [XmlElement("IE")]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }

        [XmlIgnore]
        public ItemChoiceType1 ItemElementName { get; set; }

        public string dhCons { get; set; }

        [XmlElement("infCad")]
        public TRetConsCadInfConsInfCad[] infCad { get; set; }
    }

    public class TRetConsCadInfConsInfCad
    {
        public string IE { get; set; }

        [XmlElement("CNPJ")]
        [XmlElement("CPF")]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }

        [XmlIgnore]
        public ItemChoiceType1 ItemElementName { get; set; }

        public string UF { get; set; }
        public string cSit { get; set; }
        public string xNome { get; set; }
        public string CNAE { get; set; }
        public string dIniAtiv { get; set; }
        public string dUltSit { get; set; }
        public TEndereco ender { get; set; }
    }

    [XmlType(IncludeInSchema = false)]
    public enum ItemChoiceType1
    {
        CNPJ,
        CPF,
        IE,
    }

    public class TEndereco
    {
        public string xLgr { get; set; }
        public string nro { get; set; }
        public string xCpl { get; set; }
        public string xBairro { get; set; }
        public string cMun { get; set; }
        public string xMun { get; set; }
        public string CEP { get; set; }
    }
}

namespace ZenlaNix.Nfe.UniNfeComunicacao.Inutilizacao
{
    using System.Xml.Serialization;

    /// <summary>
    /// "-inu.xml" (retInutNFe): o resultado da inutilização.
    /// </summary>
    [XmlRoot("retInutNFe", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class TRetInutNFe
    {
        public TRetInutNFeInfInut infInut { get; set; }
    }

    public class TRetInutNFeInfInut
    {
        public string cStat { get; set; }
        public string xMotivo { get; set; }
        public string dhRecbto { get; set; }
        public string nNFIni { get; set; }
        public string nNFFin { get; set; }
        public string nProt { get; set; }
    }
}
