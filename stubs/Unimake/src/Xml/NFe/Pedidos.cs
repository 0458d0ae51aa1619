// Dublê do Unimake.DFe (o pacote não é servido): pedidos e respostas dos serviços da NF-e/NFC-e (autorização, eventos,
// inutilização, status, situação, cadastro, distribuição de DF-e) e os arquivos de distribuição (nfeProc,
// procEventoNFe, ProcInutNFe), com os nomes de elemento do leiaute. Só os membros que o código usa.
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Unimake.Business.DFe.Servicos;

namespace Unimake.Business.DFe.Xml.NFe
{
    // Lote de autorização e a resposta; a nota com o protocolo (nfeProc).
    [XmlRoot("enviNFe", Namespace = Ns.NFe)]
    [XmlType(Namespace = Ns.NFe)]
    public class EnviNFe : XMLBase
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlElement("idLote")] public string IdLote { get; set; }
        [XmlIgnore] public SimNao IndSinc { get; set; }
        [XmlElement("indSinc")] public string IndSincField { get => Fmt.E(IndSinc); set => IndSinc = Fmt.En<SimNao>(value); }
        [XmlElement("NFe")] public List<NFe> NFe { get; set; }
    }

    [XmlRoot("retEnviNFe", Namespace = Ns.NFe)]
    [XmlType(Namespace = Ns.NFe)]
    public class RetEnviNFe : XMLBase
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlIgnore] public TipoAmbiente TpAmb { get; set; }
        [XmlElement("tpAmb")] public string TpAmbField { get => Fmt.E(TpAmb); set => TpAmb = Fmt.En<TipoAmbiente>(value); }
        [XmlElement("verAplic")] public string VerAplic { get; set; }
        [XmlElement("cStat")] public int CStat { get; set; }
        [XmlElement("xMotivo")] public string XMotivo { get; set; }
        [XmlIgnore] public UFBrasil CUF { get; set; }
        [XmlElement("cUF")] public string CUFField { get => Fmt.E(CUF); set => CUF = Fmt.En<UFBrasil>(value); }
        [XmlIgnore] public DateTimeOffset DhRecbto { get; set; }
        [XmlElement("dhRecbto")] public string DhRecbtoField { get => Fmt.Dh(DhRecbto); set => DhRecbto = Fmt.Dh(value); }
        [XmlElement("protNFe")] public ProtNFe ProtNFe { get; set; }
    // Resposta da consulta a recibo (envio assíncrono). Este dublê responde todo lote na hora, então nunca a preenche.
    }

    [XmlRoot("retConsReciNFe", Namespace = Ns.NFe)]
    [XmlType(Namespace = Ns.NFe)]
    public class RetConsReciNFe : XMLBase
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlElement("protNFe")] public List<ProtNFe> ProtNFe { get; set; } = new List<ProtNFe>();
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ProtNFe
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlElement("infProt")] public InfProt InfProt { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class InfProt
    {
        [XmlAttribute("Id")] public string Id { get; set; }
        [XmlIgnore] public TipoAmbiente TpAmb { get; set; }
        [XmlElement("tpAmb")] public string TpAmbField { get => Fmt.E(TpAmb); set => TpAmb = Fmt.En<TipoAmbiente>(value); }
        [XmlElement("verAplic")] public string VerAplic { get; set; }
        [XmlElement("chNFe")] public string ChNFe { get; set; }
        [XmlIgnore] public DateTimeOffset DhRecbto { get; set; }
        [XmlElement("dhRecbto")] public string DhRecbtoField { get => Fmt.Dh(DhRecbto); set => DhRecbto = Fmt.Dh(value); }
        [XmlElement("nProt")] public string NProt { get; set; }
        [XmlElement("digVal")] public string DigVal { get; set; }
        [XmlElement("cStat")] public int CStat { get; set; }
        [XmlElement("xMotivo")] public string XMotivo { get; set; }
    }

    [XmlRoot("nfeProc", Namespace = Ns.NFe)]
    [XmlType(Namespace = Ns.NFe)]
    public class NfeProc : XMLBase
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlElement("NFe")] public NFe NFe { get; set; }
        [XmlElement("protNFe")] public ProtNFe ProtNFe { get; set; }
        /// <summary>Nome do arquivo de distribuição: chave-procNFe.xml.</summary>
        [XmlIgnore] public string NomeArquivoDistribuicao => (ProtNFe?.InfProt?.ChNFe ?? NFe.InfNFe[0].Chave) + "-procNFe.xml";
    // Status do serviço.
    }

    [XmlRoot("consStatServ", Namespace = Ns.NFe)]
    [XmlType(Namespace = Ns.NFe)]
    public class ConsStatServ : XMLBase
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlIgnore] public TipoAmbiente TpAmb { get; set; }
        [XmlElement("tpAmb")] public string TpAmbField { get => Fmt.E(TpAmb); set => TpAmb = Fmt.En<TipoAmbiente>(value); }
        [XmlIgnore] public UFBrasil CUF { get; set; }
        [XmlElement("cUF")] public string CUFField { get => Fmt.E(CUF); set => CUF = Fmt.En<UFBrasil>(value); }
        [XmlElement("xServ")] public string XServ { get; set; }
        public ConsStatServ() { XServ = "STATUS"; }
    }

    [XmlRoot("retConsStatServ", Namespace = Ns.NFe)]
    [XmlType(Namespace = Ns.NFe)]
    public class RetConsStatServ : XMLBase
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlIgnore] public TipoAmbiente TpAmb { get; set; }
        [XmlElement("tpAmb")] public string TpAmbField { get => Fmt.E(TpAmb); set => TpAmb = Fmt.En<TipoAmbiente>(value); }
        [XmlElement("verAplic")] public string VerAplic { get; set; }
        [XmlElement("cStat")] public int CStat { get; set; }
        [XmlElement("xMotivo")] public string XMotivo { get; set; }
        [XmlIgnore] public UFBrasil CUF { get; set; }
        [XmlElement("cUF")] public string CUFField { get => Fmt.E(CUF); set => CUF = Fmt.En<UFBrasil>(value); }
        [XmlIgnore] public DateTimeOffset DhRecbto { get; set; }
        [XmlElement("dhRecbto")] public string DhRecbtoField { get => Fmt.Dh(DhRecbto); set => DhRecbto = Fmt.Dh(value); }
        [XmlElement("tMed")] public int TMed { get; set; }
    // Consulta da situação de uma NF-e pela chave.
    }

    [XmlRoot("consSitNFe", Namespace = Ns.NFe)]
    [XmlType(Namespace = Ns.NFe)]
    public class ConsSitNFe : XMLBase
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlIgnore] public TipoAmbiente TpAmb { get; set; }
        [XmlElement("tpAmb")] public string TpAmbField { get => Fmt.E(TpAmb); set => TpAmb = Fmt.En<TipoAmbiente>(value); }
        [XmlElement("xServ")] public string XServ { get; set; }
        [XmlElement("chNFe")] public string ChNFe { get; set; }
        public ConsSitNFe() { XServ = "CONSULTAR"; }
    }

    [XmlRoot("retConsSitNFe", Namespace = Ns.NFe)]
    [XmlType(Namespace = Ns.NFe)]
    public class RetConsSitNFe : XMLBase
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlIgnore] public TipoAmbiente TpAmb { get; set; }
        [XmlElement("tpAmb")] public string TpAmbField { get => Fmt.E(TpAmb); set => TpAmb = Fmt.En<TipoAmbiente>(value); }
        [XmlElement("verAplic")] public string VerAplic { get; set; }
        [XmlElement("cStat")] public int CStat { get; set; }
        [XmlElement("xMotivo")] public string XMotivo { get; set; }
        [XmlIgnore] public UFBrasil CUF { get; set; }
        [XmlElement("cUF")] public string CUFField { get => Fmt.E(CUF); set => CUF = Fmt.En<UFBrasil>(value); }
        [XmlIgnore] public DateTimeOffset DhRecbto { get; set; }
        [XmlElement("dhRecbto")] public string DhRecbtoField { get => Fmt.Dh(DhRecbto); set => DhRecbto = Fmt.Dh(value); }
        [XmlElement("chNFe")] public string ChNFe { get; set; }
        [XmlElement("protNFe")] public ProtNFe ProtNFe { get; set; }
        [XmlElement("procEventoNFe")] public List<ProcEventoNFe> ProcEventoNFe { get; set; } = new List<ProcEventoNFe>();
    // Consulta cadastro de contribuinte.
    }

    [XmlRoot("ConsCad", Namespace = Ns.NFe)]
    [XmlType(Namespace = Ns.NFe)]
    public class ConsCad : XMLBase
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlElement("infCons")] public InfCons InfCons { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class InfCons
    {
        [XmlElement("xServ")] public string XServ { get; set; }
        [XmlIgnore] public UFBrasil UF { get; set; }
        [XmlElement("UF")] public string UFField { get => Fmt.Uf(UF); set => UF = Fmt.Uf(value); }
        [XmlElement("CNPJ")] public string CNPJ { get; set; }
        public InfCons() { XServ = "CONS-CAD"; }
    }

    [XmlRoot("retConsCad", Namespace = Ns.NFe)]
    [XmlType(Namespace = Ns.NFe)]
    public class RetConsCad : XMLBase
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlElement("infCons")] public InfConsRetorno InfCons { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class InfConsRetorno
    {
        [XmlElement("verAplic")] public string VerAplic { get; set; }
        [XmlElement("cStat")] public int CStat { get; set; }
        [XmlElement("xMotivo")] public string XMotivo { get; set; }
        [XmlIgnore] public UFBrasil UF { get; set; }
        [XmlElement("UF")] public string UFField { get => Fmt.Uf(UF); set => UF = Fmt.Uf(value); }
        [XmlElement("CNPJ")] public string CNPJ { get; set; }
        [XmlIgnore] public DateTimeOffset DhCons { get; set; }
        [XmlElement("dhCons")] public string DhConsField { get => Fmt.Dh(DhCons); set => DhCons = Fmt.Dh(value); }
        [XmlIgnore] public UFBrasil CUF { get; set; }
        [XmlElement("cUF")] public string CUFField { get => Fmt.E(CUF); set => CUF = Fmt.En<UFBrasil>(value); }
        [XmlElement("infCad")] public List<InfCad> InfCad { get; set; } = new List<InfCad>();
    }

    [XmlType(Namespace = Ns.NFe)]
    public class InfCad
    {
        [XmlElement("IE")] public string IE { get; set; }
        [XmlElement("CNPJ")] public string CNPJ { get; set; }
        [XmlElement("CPF")] public string CPF { get; set; }
        [XmlIgnore] public UFBrasil UF { get; set; }
        [XmlElement("UF")] public string UFField { get => Fmt.Uf(UF); set => UF = Fmt.Uf(value); }
        [XmlElement("cSit")] public int CSit { get; set; }
        [XmlElement("xNome")] public string XNome { get; set; }
        [XmlElement("xFant")] public string XFant { get; set; }
        [XmlElement("xRegApur")] public string XRegApur { get; set; }
        [XmlElement("ender")] public Ender Ender { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class Ender
    {
        [XmlElement("xLgr")] public string XLgr { get; set; }
        [XmlElement("nro")] public string Nro { get; set; }
        [XmlElement("xCpl")] public string XCpl { get; set; }
        [XmlElement("xBairro")] public string XBairro { get; set; }
        [XmlElement("cMun")] public int CMun { get; set; }
        [XmlElement("xMun")] public string XMun { get; set; }
        [XmlElement("CEP")] public string CEP { get; set; }
    // Distribuição de DF-e (Ambiente Nacional).
    }

    [XmlRoot("distDFeInt", Namespace = Ns.NFe)]
    [XmlType(Namespace = Ns.NFe)]
    public class DistDFeInt : XMLBase
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlIgnore] public TipoAmbiente TpAmb { get; set; }
        [XmlElement("tpAmb")] public string TpAmbField { get => Fmt.E(TpAmb); set => TpAmb = Fmt.En<TipoAmbiente>(value); }
        [XmlIgnore] public UFBrasil CUFAutor { get; set; }
        [XmlElement("cUFAutor")] public string CUFAutorField { get => Fmt.E(CUFAutor); set => CUFAutor = Fmt.En<UFBrasil>(value); }
        [XmlElement("CNPJ")] public string CNPJ { get; set; }
        [XmlElement("distNSU")] public DistNSU DistNSU { get; set; }
        [XmlElement("consChNFe")] public ConsChNFe ConsChNFe { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class DistNSU
    {
        [XmlElement("ultNSU")] public string UltNSU { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ConsChNFe
    {
        [XmlElement("chNFe")] public string ChNFe { get; set; }
    }

    [XmlRoot("retDistDFeInt", Namespace = Ns.NFe)]
    [XmlType(Namespace = Ns.NFe)]
    public class RetDistDFeInt : XMLBase
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlIgnore] public TipoAmbiente TpAmb { get; set; }
        [XmlElement("tpAmb")] public string TpAmbField { get => Fmt.E(TpAmb); set => TpAmb = Fmt.En<TipoAmbiente>(value); }
        [XmlElement("verAplic")] public string VerAplic { get; set; }
        [XmlElement("cStat")] public int CStat { get; set; }
        [XmlElement("xMotivo")] public string XMotivo { get; set; }
        [XmlIgnore] public DateTimeOffset DhResp { get; set; }
        [XmlElement("dhResp")] public string DhRespField { get => Fmt.Dh(DhResp); set => DhResp = Fmt.Dh(value); }
        [XmlElement("ultNSU")] public string UltNSU { get; set; }
        [XmlElement("maxNSU")] public string MaxNSU { get; set; }
        [XmlElement("loteDistDFeInt")] public LoteDistDFeInt LoteDistDFeInt { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class LoteDistDFeInt
    {
        [XmlElement("docZip")] public List<DocZip> DocZip { get; set; } = new List<DocZip>();
    // Um documento compactado (gzip) em base64.
    }

    [XmlType(Namespace = Ns.NFe)]
    public class DocZip
    {
        [XmlAttribute("NSU")] public string NSU { get; set; }
        [XmlAttribute("schema")] public string Schema { get; set; }
        [XmlText] public string Valor { get; set; }
    // Eventos (cancelamento, carta de correção, manifestação do destinatário).
    }

    [XmlRoot("envEvento", Namespace = Ns.NFe)]
    [XmlType(Namespace = Ns.NFe)]
    public class EnvEvento : XMLBase
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlElement("idLote")] public string IdLote { get; set; }
        [XmlElement("evento")] public List<Evento> Evento { get; set; }
    }

    [XmlRoot("evento", Namespace = Ns.NFe)]
    [XmlType(Namespace = Ns.NFe)]
    public class Evento : XMLBase
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlElement("infEvento")] public InfEvento InfEvento { get; set; }
        [XmlAnyElement("Signature", Namespace = Ns.DSig)] public XmlElement Signature { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class InfEvento
    {
        [XmlAttribute("Id")] public string Id { get; set; }
        [XmlIgnore] public UFBrasil COrgao { get; set; }
        [XmlElement("cOrgao")] public string COrgaoField { get => Fmt.E(COrgao); set => COrgao = Fmt.En<UFBrasil>(value); }
        [XmlIgnore] public TipoAmbiente TpAmb { get; set; }
        [XmlElement("tpAmb")] public string TpAmbField { get => Fmt.E(TpAmb); set => TpAmb = Fmt.En<TipoAmbiente>(value); }
        [XmlElement("CNPJ")] public string CNPJ { get; set; }
        [XmlElement("chNFe")] public string ChNFe { get; set; }
        [XmlIgnore] public DateTimeOffset DhEvento { get; set; }
        [XmlElement("dhEvento")] public string DhEventoField { get => Fmt.Dh(DhEvento); set => DhEvento = Fmt.Dh(value); }
        [XmlIgnore] public TipoEventoNFe TpEvento { get; set; }
        [XmlElement("tpEvento")] public string TpEventoField { get => Fmt.E(TpEvento); set => TpEvento = Fmt.En<TipoEventoNFe>(value); }
        [XmlElement("nSeqEvento")] public int NSeqEvento { get; set; }
        [XmlElement("verEvento")] public string VerEvento { get; set; }
        /// <summary>O detalhe do evento (DetEventoCanc, DetEventoCCE, DetEventoManif); vai ao XML como detEvento.</summary>
        [XmlIgnore] public EventoDetalhe DetEvento { get; set; }
        [XmlElement("detEvento")] public EventoDetalhe DetEventoField { get => DetEvento?.Copia(); set => DetEvento = value; }
        public InfEvento() { }
        public InfEvento(EventoDetalhe detEvento) { DetEvento = detEvento; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class EventoDetalhe
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlElement("descEvento")] public string DescEvento { get; set; }
        [XmlElement("nProt")] public string NProt { get; set; }
        [XmlElement("xJust")] public string XJust { get; set; }
        [XmlElement("xCorrecao")] public string XCorrecao { get; set; }
        [XmlElement("xCondUso")] public string XCondUso { get; set; }
        // O XmlSerializer só grava o tipo declarado; as subclasses vão ao XML como uma cópia desta classe.
        internal EventoDetalhe Copia() => new EventoDetalhe { Versao = Versao, DescEvento = DescEvento, NProt = NProt, XJust = XJust, XCorrecao = XCorrecao, XCondUso = XCondUso };
    }

    [XmlRoot("retEnvEvento", Namespace = Ns.NFe)]
    [XmlType(Namespace = Ns.NFe)]
    public class RetEnvEvento : XMLBase
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlElement("idLote")] public string IdLote { get; set; }
        [XmlIgnore] public TipoAmbiente TpAmb { get; set; }
        [XmlElement("tpAmb")] public string TpAmbField { get => Fmt.E(TpAmb); set => TpAmb = Fmt.En<TipoAmbiente>(value); }
        [XmlElement("verAplic")] public string VerAplic { get; set; }
        [XmlIgnore] public UFBrasil COrgao { get; set; }
        [XmlElement("cOrgao")] public string COrgaoField { get => Fmt.E(COrgao); set => COrgao = Fmt.En<UFBrasil>(value); }
        [XmlElement("cStat")] public int CStat { get; set; }
        [XmlElement("xMotivo")] public string XMotivo { get; set; }
        [XmlElement("retEvento")] public List<RetEvento> RetEvento { get; set; } = new List<RetEvento>();
    }

    [XmlRoot("retEvento", Namespace = Ns.NFe)]
    [XmlType(Namespace = Ns.NFe)]
    public class RetEvento : XMLBase
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlElement("infEvento")] public RetEventoInfEvento InfEvento { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class RetEventoInfEvento
    {
        [XmlAttribute("Id")] public string Id { get; set; }
        [XmlIgnore] public TipoAmbiente TpAmb { get; set; }
        [XmlElement("tpAmb")] public string TpAmbField { get => Fmt.E(TpAmb); set => TpAmb = Fmt.En<TipoAmbiente>(value); }
        [XmlElement("verAplic")] public string VerAplic { get; set; }
        [XmlIgnore] public UFBrasil COrgao { get; set; }
        [XmlElement("cOrgao")] public string COrgaoField { get => Fmt.E(COrgao); set => COrgao = Fmt.En<UFBrasil>(value); }
        [XmlElement("cStat")] public int CStat { get; set; }
        [XmlElement("xMotivo")] public string XMotivo { get; set; }
        [XmlElement("chNFe")] public string ChNFe { get; set; }
        [XmlIgnore] public TipoEventoNFe TpEvento { get; set; }
        [XmlElement("tpEvento")] public string TpEventoField { get => Fmt.E(TpEvento); set => TpEvento = Fmt.En<TipoEventoNFe>(value); }
        [XmlElement("xEvento")] public string XEvento { get; set; }
        [XmlElement("nSeqEvento")] public int NSeqEvento { get; set; }
        [XmlIgnore] public DateTimeOffset DhRegEvento { get; set; }
        [XmlElement("dhRegEvento")] public string DhRegEventoField { get => Fmt.Dh(DhRegEvento); set => DhRegEvento = Fmt.Dh(value); }
        [XmlElement("nProt")] public string NProt { get; set; }
    }

    [XmlRoot("procEventoNFe", Namespace = Ns.NFe)]
    [XmlType(Namespace = Ns.NFe)]
    public class ProcEventoNFe : XMLBase
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlElement("evento")] public Evento Evento { get; set; }
        [XmlElement("retEvento")] public RetEvento RetEvento { get; set; }
        /// <summary>Nome do arquivo de distribuição: chave_tpEvento_seq-procEventoNFe.xml.</summary>
        [XmlIgnore] public string NomeArquivoDistribuicao => Evento.InfEvento.ChNFe + "_" + Fmt.E(Evento.InfEvento.TpEvento) + "_" + Evento.InfEvento.NSeqEvento.ToString("00") + "-procEventoNFe.xml";
    // Inutilização de numeração.
    }

    [XmlRoot("inutNFe", Namespace = Ns.NFe)]
    [XmlType(Namespace = Ns.NFe)]
    public class InutNFe : XMLBase
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlElement("infInut")] public InutNFeInfInut InfInut { get; set; }
        [XmlAnyElement("Signature", Namespace = Ns.DSig)] public XmlElement Signature { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class InutNFeInfInut
    {
        [XmlAttribute("Id")] public string Id { get; set; }
        [XmlIgnore] public TipoAmbiente TpAmb { get; set; }
        [XmlElement("tpAmb")] public string TpAmbField { get => Fmt.E(TpAmb); set => TpAmb = Fmt.En<TipoAmbiente>(value); }
        [XmlElement("xServ")] public string XServ { get; set; }
        [XmlIgnore] public UFBrasil CUF { get; set; }
        [XmlElement("cUF")] public string CUFField { get => Fmt.E(CUF); set => CUF = Fmt.En<UFBrasil>(value); }
        [XmlElement("ano")] public string AnoField { get; set; }
        [XmlElement("CNPJ")] public string CNPJ { get; set; }
        [XmlIgnore] public ModeloDFe Mod { get; set; }
        [XmlElement("mod")] public string ModField { get => Fmt.E(Mod); set => Mod = Fmt.En<ModeloDFe>(value); }
        [XmlElement("serie")] public int Serie { get; set; }
        [XmlElement("nNFIni")] public int NNFIni { get; set; }
        [XmlElement("nNFFin")] public int NNFFin { get; set; }
        [XmlElement("xJust")] public string XJust { get; set; }
        public InutNFeInfInut() { XServ = "INUTILIZAR"; }
        /// <summary>Ano com dois dígitos; um ano de quatro dígitos fica com os dois últimos (2025 vira "25").</summary>
        [XmlIgnore] public string Ano { get => AnoField; set => AnoField = value != null && value.Length > 2 ? value.Substring(value.Length - 2) : value; }
    }

    [XmlRoot("retInutNFe", Namespace = Ns.NFe)]
    [XmlType(Namespace = Ns.NFe)]
    public class RetInutNFe : XMLBase
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlElement("infInut")] public RetInutNFeInfInut InfInut { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class RetInutNFeInfInut
    {
        [XmlAttribute("Id")] public string Id { get; set; }
        [XmlIgnore] public TipoAmbiente TpAmb { get; set; }
        [XmlElement("tpAmb")] public string TpAmbField { get => Fmt.E(TpAmb); set => TpAmb = Fmt.En<TipoAmbiente>(value); }
        [XmlElement("verAplic")] public string VerAplic { get; set; }
        [XmlElement("cStat")] public int CStat { get; set; }
        [XmlElement("xMotivo")] public string XMotivo { get; set; }
        [XmlIgnore] public UFBrasil CUF { get; set; }
        [XmlElement("cUF")] public string CUFField { get => Fmt.E(CUF); set => CUF = Fmt.En<UFBrasil>(value); }
        [XmlElement("ano")] public string Ano { get; set; }
        [XmlElement("CNPJ")] public string CNPJ { get; set; }
        [XmlIgnore] public ModeloDFe Mod { get; set; }
        [XmlElement("mod")] public string ModField { get => Fmt.E(Mod); set => Mod = Fmt.En<ModeloDFe>(value); }
        [XmlElement("serie")] public int Serie { get; set; }
        [XmlElement("nNFIni")] public int NNFIni { get; set; }
        [XmlElement("nNFFin")] public int NNFFin { get; set; }
        [XmlIgnore] public DateTimeOffset DhRecbto { get; set; }
        [XmlElement("dhRecbto")] public string DhRecbtoField { get => Fmt.Dh(DhRecbto); set => DhRecbto = Fmt.Dh(value); }
        [XmlElement("nProt")] public string NProt { get; set; }
    }

    [XmlRoot("ProcInutNFe", Namespace = Ns.NFe)]
    [XmlType(Namespace = Ns.NFe)]
    public class ProcInutNFe : XMLBase
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlElement("inutNFe")] public InutNFe InutNFe { get; set; }
        [XmlElement("retInutNFe")] public RetInutNFe RetInutNFe { get; set; }
        /// <summary>Nome do arquivo de distribuição: o Id sem "ID", seguido de -procInutNFe.xml.</summary>
        [XmlIgnore] public string NomeArquivoDistribuicao => InutNFe.InfInut.Id.Substring(2) + "-procInutNFe.xml";
    }
}
