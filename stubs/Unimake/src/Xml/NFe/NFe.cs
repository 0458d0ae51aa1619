// Dublê do Unimake.DFe (o pacote não é servido): classes XML do layout 4.00 da NF-e/NFC-e, com os nomes de elemento
// do leiaute público, para que XmlSerializer, GerarXML() e XMLUtility.Deserializar façam o caminho de ida e volta.
// Só os membros que o código (001 e 007) usa. Valores numéricos, datas e códigos passam por uma propriedade "...Field"
// em texto, que grava no formato do leiaute (ponto decimal, casas fixas, códigos numéricos) e omite o opcional vazio.
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Unimake.Business.DFe.Servicos;

namespace Unimake.Business.DFe.Xml.NFe
{
    // Nota fiscal (NF-e modelo 55 e NFC-e modelo 65), layout 4.00.
    [XmlRoot("NFe", Namespace = Ns.NFe)]
    [XmlType(Namespace = Ns.NFe)]
    public class NFe : XMLBase
    {
        [XmlElement("infNFe")] public List<InfNFe> InfNFe { get; set; }
        [XmlElement("infNFeSupl")] public InfNFeSupl InfNFeSupl { get; set; }
        [XmlAnyElement("Signature", Namespace = Ns.DSig)] public XmlElement Signature { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class InfNFe
    {
        [XmlAttribute("Id")] public string Id { get; set; }
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlElement("ide")] public Ide Ide { get; set; }
        [XmlElement("emit")] public Emit Emit { get; set; }
        [XmlElement("dest")] public Dest Dest { get; set; }
        [XmlElement("entrega")] public Entrega Entrega { get; set; }
        [XmlElement("autXML")] public List<AutXML> AutXML { get; set; }
        [XmlElement("det")] public List<Det> Det { get; set; }
        [XmlElement("total")] public Total Total { get; set; }
        [XmlElement("transp")] public Transp Transp { get; set; }
        [XmlElement("cobr")] public Cobr Cobr { get; set; }
        [XmlElement("pag")] public Pag Pag { get; set; }
        [XmlElement("infAdic")] public InfAdic InfAdic { get; set; }
        [XmlElement("infRespTec")] public InfRespTec InfRespTec { get; set; }
        /// <summary>Os 44 dígitos do Id; num Id ainda vazio, monta a chave com os campos de ide e emit (ver ChaveDeAcesso).</summary>
        [XmlIgnore] public string Chave { get { if (string.IsNullOrEmpty(Id)) ChaveDeAcesso.Montar(this); return Id.Substring(3); } }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class InfNFeSupl
    {
        [XmlElement("qrCode")] public string QrCode { get; set; }
        [XmlElement("urlChave")] public string UrlChave { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class Ide
    {
        [XmlIgnore] public UFBrasil CUF { get; set; }
        [XmlElement("cUF")] public string CUFField { get => Fmt.E(CUF); set => CUF = Fmt.En<UFBrasil>(value); }
        [XmlElement("cNF")] public string CNF { get; set; }
        [XmlElement("natOp")] public string NatOp { get; set; }
        [XmlIgnore] public ModeloDFe Mod { get; set; }
        [XmlElement("mod")] public string ModField { get => Fmt.E(Mod); set => Mod = Fmt.En<ModeloDFe>(value); }
        [XmlElement("serie")] public int Serie { get; set; }
        [XmlElement("nNF")] public int NNF { get; set; }
        [XmlIgnore] public DateTimeOffset DhEmi { get; set; }
        [XmlElement("dhEmi")] public string DhEmiField { get => Fmt.Dh(DhEmi); set => DhEmi = Fmt.Dh(value); }
        [XmlIgnore] public DateTimeOffset? DhSaiEnt { get; set; }
        [XmlElement("dhSaiEnt")] public string DhSaiEntField { get => Fmt.Dh(DhSaiEnt); set => DhSaiEnt = Fmt.DhN(value); }
        [XmlIgnore] public TipoOperacao TpNF { get; set; }
        [XmlElement("tpNF")] public string TpNFField { get => Fmt.E(TpNF); set => TpNF = Fmt.En<TipoOperacao>(value); }
        [XmlIgnore] public DestinoOperacao IdDest { get; set; }
        [XmlElement("idDest")] public string IdDestField { get => Fmt.E(IdDest); set => IdDest = Fmt.En<DestinoOperacao>(value); }
        [XmlElement("cMunFG")] public int CMunFG { get; set; }
        [XmlIgnore] public int? CMunFGIBS { get; set; }
        [XmlElement("cMunFGIBS")] public string CMunFGIBSField { get => Fmt.I(CMunFGIBS); set => CMunFGIBS = Fmt.IN(value); }
        [XmlIgnore] public FormatoImpressaoDANFE TpImp { get; set; }
        [XmlElement("tpImp")] public string TpImpField { get => Fmt.E(TpImp); set => TpImp = Fmt.En<FormatoImpressaoDANFE>(value); }
        [XmlIgnore] public TipoEmissao TpEmis { get; set; }
        [XmlElement("tpEmis")] public string TpEmisField { get => Fmt.E(TpEmis); set => TpEmis = Fmt.En<TipoEmissao>(value); }
        [XmlElement("cDV")] public int CDV { get; set; }
        [XmlIgnore] public TipoAmbiente TpAmb { get; set; }
        [XmlElement("tpAmb")] public string TpAmbField { get => Fmt.E(TpAmb); set => TpAmb = Fmt.En<TipoAmbiente>(value); }
        [XmlIgnore] public FinalidadeNFe FinNFe { get; set; }
        [XmlElement("finNFe")] public string FinNFeField { get => Fmt.E(FinNFe); set => FinNFe = Fmt.En<FinalidadeNFe>(value); }
        [XmlIgnore] public TipoNFDebito? TpNFDebito { get; set; }
        [XmlElement("tpNFDebito")] public string TpNFDebitoField { get => Fmt.E(TpNFDebito); set => TpNFDebito = Fmt.EnN<TipoNFDebito>(value); }
        [XmlIgnore] public TipoNFCredito? TpNFCredito { get; set; }
        [XmlElement("tpNFCredito")] public string TpNFCreditoField { get => Fmt.E(TpNFCredito); set => TpNFCredito = Fmt.EnN<TipoNFCredito>(value); }
        [XmlIgnore] public SimNao IndFinal { get; set; }
        [XmlElement("indFinal")] public string IndFinalField { get => Fmt.E(IndFinal); set => IndFinal = Fmt.En<SimNao>(value); }
        [XmlIgnore] public IndicadorPresenca IndPres { get; set; }
        [XmlElement("indPres")] public string IndPresField { get => Fmt.E(IndPres); set => IndPres = Fmt.En<IndicadorPresenca>(value); }
        [XmlIgnore] public ProcessoEmissao ProcEmi { get; set; }
        [XmlElement("procEmi")] public string ProcEmiField { get => Fmt.E(ProcEmi); set => ProcEmi = Fmt.En<ProcessoEmissao>(value); }
        [XmlElement("verProc")] public string VerProc { get; set; }
        [XmlElement("NFref")] public List<NFref> NFref { get; set; }
        [XmlElement("gCompraGov")] public GCompraGov GCompraGov { get; set; }
        [XmlElement("gPagAntecipado")] public GPagAntecipado GPagAntecipado { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class NFref
    {
        [XmlElement("refNFe")] public string RefNFe { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class GCompraGov
    {
        [XmlIgnore] public TipoEnteGovernamental TpEnteGov { get; set; }
        [XmlElement("tpEnteGov")] public string TpEnteGovField { get => Fmt.E(TpEnteGov); set => TpEnteGov = Fmt.En<TipoEnteGovernamental>(value); }
        [XmlIgnore] public double PRedutor { get; set; }
        [XmlElement("pRedutor")] public string PRedutorField { get => Fmt.N(PRedutor, Fmt.P); set => PRedutor = Fmt.D(value); }
        [XmlIgnore] public TipoOperacaoEnteGovernamental TpOperGov { get; set; }
        [XmlElement("tpOperGov")] public string TpOperGovField { get => Fmt.E(TpOperGov); set => TpOperGov = Fmt.En<TipoOperacaoEnteGovernamental>(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class GPagAntecipado
    {
        [XmlElement("refNFe")] public List<string> RefNFe { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class Emit
    {
        [XmlElement("CNPJ")] public string CNPJ { get; set; }
        [XmlElement("xNome")] public string XNome { get; set; }
        [XmlElement("xFant")] public string XFant { get; set; }
        [XmlElement("enderEmit")] public EnderEmit EnderEmit { get; set; }
        [XmlElement("IE")] public string IE { get; set; }
        [XmlElement("IM")] public string IM { get; set; }
        [XmlElement("CNAE")] public string CNAE { get; set; }
        [XmlIgnore] public CRT CRT { get; set; }
        [XmlElement("CRT")] public string CRTField { get => Fmt.E(CRT); set => CRT = Fmt.En<CRT>(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class EnderEmit
    {
        [XmlElement("xLgr")] public string XLgr { get; set; }
        [XmlElement("nro")] public string Nro { get; set; }
        [XmlElement("xCpl")] public string XCpl { get; set; }
        [XmlElement("xBairro")] public string XBairro { get; set; }
        [XmlElement("cMun")] public int CMun { get; set; }
        [XmlElement("xMun")] public string XMun { get; set; }
        [XmlIgnore] public UFBrasil UF { get; set; }
        [XmlElement("UF")] public string UFField { get => Fmt.Uf(UF); set => UF = Fmt.Uf(value); }
        [XmlElement("CEP")] public string CEP { get; set; }
        [XmlIgnore] public int CPais { get; set; }
        [XmlElement("cPais")] public string CPaisField { get => Fmt.Opc(CPais); set => CPais = Fmt.I(value); }
        [XmlElement("xPais")] public string XPais { get; set; }
        [XmlElement("fone")] public string Fone { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class Dest
    {
        [XmlElement("CNPJ")] public string CNPJ { get; set; }
        [XmlElement("CPF")] public string CPF { get; set; }
        [XmlElement("idEstrangeiro")] public string IdEstrangeiro { get; set; }
        [XmlElement("xNome")] public string XNome { get; set; }
        [XmlElement("enderDest")] public EnderDest EnderDest { get; set; }
        [XmlIgnore] public IndicadorIEDestinatario IndIEDest { get; set; }
        [XmlElement("indIEDest")] public string IndIEDestField { get => Fmt.E(IndIEDest); set => IndIEDest = Fmt.En<IndicadorIEDestinatario>(value); }
        [XmlElement("IE")] public string IE { get; set; }
        [XmlElement("ISUF")] public string ISUF { get; set; }
        [XmlElement("email")] public string Email { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class EnderDest
    {
        [XmlElement("xLgr")] public string XLgr { get; set; }
        [XmlElement("nro")] public string Nro { get; set; }
        [XmlElement("xCpl")] public string XCpl { get; set; }
        [XmlElement("xBairro")] public string XBairro { get; set; }
        [XmlElement("cMun")] public int CMun { get; set; }
        [XmlElement("xMun")] public string XMun { get; set; }
        [XmlIgnore] public UFBrasil UF { get; set; }
        [XmlElement("UF")] public string UFField { get => Fmt.Uf(UF); set => UF = Fmt.Uf(value); }
        [XmlElement("CEP")] public string CEP { get; set; }
        [XmlIgnore] public int CPais { get; set; }
        [XmlElement("cPais")] public string CPaisField { get => Fmt.Opc(CPais); set => CPais = Fmt.I(value); }
        [XmlElement("xPais")] public string XPais { get; set; }
        [XmlElement("fone")] public string Fone { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class Entrega
    {
        [XmlElement("CNPJ")] public string CNPJ { get; set; }
        [XmlElement("CPF")] public string CPF { get; set; }
        [XmlElement("xNome")] public string XNome { get; set; }
        [XmlElement("xLgr")] public string XLgr { get; set; }
        [XmlElement("nro")] public string Nro { get; set; }
        [XmlElement("xCpl")] public string XCpl { get; set; }
        [XmlElement("xBairro")] public string XBairro { get; set; }
        [XmlElement("cMun")] public int CMun { get; set; }
        [XmlElement("xMun")] public string XMun { get; set; }
        [XmlIgnore] public UFBrasil UF { get; set; }
        [XmlElement("UF")] public string UFField { get => Fmt.Uf(UF); set => UF = Fmt.Uf(value); }
        [XmlElement("CEP")] public string CEP { get; set; }
        [XmlIgnore] public int CPais { get; set; }
        [XmlElement("cPais")] public string CPaisField { get => Fmt.Opc(CPais); set => CPais = Fmt.I(value); }
        [XmlElement("xPais")] public string XPais { get; set; }
        [XmlElement("fone")] public string Fone { get; set; }
        [XmlElement("email")] public string Email { get; set; }
        [XmlElement("IE")] public string IE { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class AutXML
    {
        [XmlElement("CNPJ")] public string CNPJ { get; set; }
        [XmlElement("CPF")] public string CPF { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class Det
    {
        [XmlAttribute("nItem")] public int NItem { get; set; }
        [XmlElement("prod")] public Prod Prod { get; set; }
        [XmlElement("imposto")] public Imposto Imposto { get; set; }
        [XmlElement("impostoDevol")] public ImpostoDevol ImpostoDevol { get; set; }
        [XmlElement("infAdProd")] public string InfAdProd { get; set; }
        [XmlIgnore] public double VItem { get; set; }
        [XmlElement("vItem")] public string VItemField { get => Fmt.Opc(VItem); set => VItem = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class Prod
    {
        [XmlElement("cProd")] public string CProd { get; set; }
        [XmlElement("cEAN")] public string CEAN { get; set; }
        [XmlElement("xProd")] public string XProd { get; set; }
        [XmlElement("NCM")] public string NCM { get; set; }
        [XmlElement("CEST")] public string CEST { get; set; }
        [XmlElement("EXTIPI")] public string EXTIPI { get; set; }
        [XmlElement("CFOP")] public string CFOP { get; set; }
        [XmlElement("uCom")] public string UCom { get; set; }
        [XmlIgnore] public decimal QCom { get; set; }
        [XmlElement("qCom")] public string QComField { get => Fmt.N(QCom, Fmt.Q); set => QCom = Fmt.M(value); }
        [XmlIgnore] public decimal VUnCom { get; set; }
        [XmlElement("vUnCom")] public string VUnComField { get => Fmt.N(VUnCom, Fmt.U); set => VUnCom = Fmt.M(value); }
        [XmlIgnore] public double VProd { get; set; }
        [XmlElement("vProd")] public string VProdField { get => Fmt.N(VProd); set => VProd = Fmt.D(value); }
        [XmlElement("cEANTrib")] public string CEANTrib { get; set; }
        [XmlElement("uTrib")] public string UTrib { get; set; }
        [XmlIgnore] public decimal QTrib { get; set; }
        [XmlElement("qTrib")] public string QTribField { get => Fmt.N(QTrib, Fmt.Q); set => QTrib = Fmt.M(value); }
        [XmlIgnore] public decimal VUnTrib { get; set; }
        [XmlElement("vUnTrib")] public string VUnTribField { get => Fmt.N(VUnTrib, Fmt.U); set => VUnTrib = Fmt.M(value); }
        [XmlIgnore] public double VFrete { get; set; }
        [XmlElement("vFrete")] public string VFreteField { get => Fmt.Opc(VFrete); set => VFrete = Fmt.D(value); }
        [XmlIgnore] public double VSeg { get; set; }
        [XmlElement("vSeg")] public string VSegField { get => Fmt.Opc(VSeg); set => VSeg = Fmt.D(value); }
        [XmlIgnore] public double VDesc { get; set; }
        [XmlElement("vDesc")] public string VDescField { get => Fmt.Opc(VDesc); set => VDesc = Fmt.D(value); }
        [XmlIgnore] public double VOutro { get; set; }
        [XmlElement("vOutro")] public string VOutroField { get => Fmt.Opc(VOutro); set => VOutro = Fmt.D(value); }
        [XmlIgnore] public SimNao IndTot { get; set; }
        [XmlElement("indTot")] public string IndTotField { get => Fmt.E(IndTot); set => IndTot = Fmt.En<SimNao>(value); }
        [XmlElement("DI")] public List<DI> DI { get; set; }
        [XmlElement("xPed")] public string XPed { get; set; }
        [XmlElement("nItemPed")] public string NItemPed { get; set; }
        [XmlElement("comb")] public List<Comb> Comb { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class DI
    {
        [XmlElement("nDI")] public string NDI { get; set; }
        [XmlIgnore] public DateTime DDI { get; set; }
        [XmlElement("dDI")] public string DDIField { get => Fmt.Dt(DDI); set => DDI = Fmt.Dt(value); }
        [XmlElement("xLocDesemb")] public string XLocDesemb { get; set; }
        [XmlIgnore] public UFBrasil UFDesemb { get; set; }
        [XmlElement("UFDesemb")] public string UFDesembField { get => Fmt.Uf(UFDesemb); set => UFDesemb = Fmt.Uf(value); }
        [XmlIgnore] public DateTime DDesemb { get; set; }
        [XmlElement("dDesemb")] public string DDesembField { get => Fmt.Dt(DDesemb); set => DDesemb = Fmt.Dt(value); }
        [XmlIgnore] public ViaTransporteInternacional TpViaTransp { get; set; }
        [XmlElement("tpViaTransp")] public string TpViaTranspField { get => Fmt.E(TpViaTransp); set => TpViaTransp = Fmt.En<ViaTransporteInternacional>(value); }
        [XmlIgnore] public double VAFRMM { get; set; }
        [XmlElement("vAFRMM")] public string VAFRMMField { get => Fmt.Opc(VAFRMM); set => VAFRMM = Fmt.D(value); }
        [XmlIgnore] public FormaImportacaoIntermediacao TpIntermedio { get; set; }
        [XmlElement("tpIntermedio")] public string TpIntermedioField { get => Fmt.E(TpIntermedio); set => TpIntermedio = Fmt.En<FormaImportacaoIntermediacao>(value); }
        [XmlElement("CNPJ")] public string CNPJ { get; set; }
        [XmlIgnore] public UFBrasil UFTerceiro { get; set; }
        [XmlElement("UFTerceiro")] public string UFTerceiroField { get => Fmt.Uf(UFTerceiro); set => UFTerceiro = Fmt.Uf(value); }
        [XmlElement("cExportador")] public string CExportador { get; set; }
        [XmlElement("adi")] public List<Adi> Adi { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class Adi
    {
        [XmlElement("nAdicao")] public int NAdicao { get; set; }
        [XmlElement("nSeqAdic")] public int NSeqAdic { get; set; }
        [XmlElement("cFabricante")] public string CFabricante { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class Comb
    {
        [XmlElement("cProdANP")] public string CProdANP { get; set; }
        [XmlElement("descANP")] public string DescANP { get; set; }
        [XmlIgnore] public UFBrasil UFCons { get; set; }
        [XmlElement("UFCons")] public string UFConsField { get => Fmt.Uf(UFCons); set => UFCons = Fmt.Uf(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class Total
    {
        [XmlElement("ICMSTot")] public ICMSTot ICMSTot { get; set; }
        [XmlElement("ISTot")] public ISTot ISTot { get; set; }
        [XmlElement("IBSCBSTot")] public IBSCBSTot IBSCBSTot { get; set; }
        [XmlIgnore] public double VNFTot { get; set; }
        [XmlElement("vNFTot")] public string VNFTotField { get => Fmt.Opc(VNFTot); set => VNFTot = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMSTot
    {
        [XmlIgnore] public double VBC { get; set; }
        [XmlElement("vBC")] public string VBCField { get => Fmt.N(VBC); set => VBC = Fmt.D(value); }
        [XmlIgnore] public double VICMS { get; set; }
        [XmlElement("vICMS")] public string VICMSField { get => Fmt.N(VICMS); set => VICMS = Fmt.D(value); }
        [XmlIgnore] public double VICMSDeson { get; set; }
        [XmlElement("vICMSDeson")] public string VICMSDesonField { get => Fmt.N(VICMSDeson); set => VICMSDeson = Fmt.D(value); }
        [XmlIgnore] public double VFCPUFDest { get; set; }
        [XmlElement("vFCPUFDest")] public string VFCPUFDestField { get => Fmt.Opc(VFCPUFDest); set => VFCPUFDest = Fmt.D(value); }
        [XmlIgnore] public double VICMSUFDest { get; set; }
        [XmlElement("vICMSUFDest")] public string VICMSUFDestField { get => Fmt.Opc(VICMSUFDest); set => VICMSUFDest = Fmt.D(value); }
        [XmlIgnore] public double VICMSUFRemet { get; set; }
        [XmlElement("vICMSUFRemet")] public string VICMSUFRemetField { get => Fmt.Opc(VICMSUFRemet); set => VICMSUFRemet = Fmt.D(value); }
        [XmlIgnore] public double VFCP { get; set; }
        [XmlElement("vFCP")] public string VFCPField { get => Fmt.N(VFCP); set => VFCP = Fmt.D(value); }
        [XmlIgnore] public double VBCST { get; set; }
        [XmlElement("vBCST")] public string VBCSTField { get => Fmt.N(VBCST); set => VBCST = Fmt.D(value); }
        [XmlIgnore] public double VST { get; set; }
        [XmlElement("vST")] public string VSTField { get => Fmt.N(VST); set => VST = Fmt.D(value); }
        [XmlIgnore] public double VFCPST { get; set; }
        [XmlElement("vFCPST")] public string VFCPSTField { get => Fmt.N(VFCPST); set => VFCPST = Fmt.D(value); }
        [XmlIgnore] public double VFCPSTRet { get; set; }
        [XmlElement("vFCPSTRet")] public string VFCPSTRetField { get => Fmt.N(VFCPSTRet); set => VFCPSTRet = Fmt.D(value); }
        [XmlIgnore] public double VProd { get; set; }
        [XmlElement("vProd")] public string VProdField { get => Fmt.N(VProd); set => VProd = Fmt.D(value); }
        [XmlIgnore] public double VFrete { get; set; }
        [XmlElement("vFrete")] public string VFreteField { get => Fmt.N(VFrete); set => VFrete = Fmt.D(value); }
        [XmlIgnore] public double VSeg { get; set; }
        [XmlElement("vSeg")] public string VSegField { get => Fmt.N(VSeg); set => VSeg = Fmt.D(value); }
        [XmlIgnore] public double VDesc { get; set; }
        [XmlElement("vDesc")] public string VDescField { get => Fmt.N(VDesc); set => VDesc = Fmt.D(value); }
        [XmlIgnore] public double VII { get; set; }
        [XmlElement("vII")] public string VIIField { get => Fmt.N(VII); set => VII = Fmt.D(value); }
        [XmlIgnore] public double VIPI { get; set; }
        [XmlElement("vIPI")] public string VIPIField { get => Fmt.N(VIPI); set => VIPI = Fmt.D(value); }
        [XmlIgnore] public double VIPIDevol { get; set; }
        [XmlElement("vIPIDevol")] public string VIPIDevolField { get => Fmt.N(VIPIDevol); set => VIPIDevol = Fmt.D(value); }
        [XmlIgnore] public double VPIS { get; set; }
        [XmlElement("vPIS")] public string VPISField { get => Fmt.N(VPIS); set => VPIS = Fmt.D(value); }
        [XmlIgnore] public double VCOFINS { get; set; }
        [XmlElement("vCOFINS")] public string VCOFINSField { get => Fmt.N(VCOFINS); set => VCOFINS = Fmt.D(value); }
        [XmlIgnore] public double VOutro { get; set; }
        [XmlElement("vOutro")] public string VOutroField { get => Fmt.N(VOutro); set => VOutro = Fmt.D(value); }
        [XmlIgnore] public double VNF { get; set; }
        [XmlElement("vNF")] public string VNFField { get => Fmt.N(VNF); set => VNF = Fmt.D(value); }
        [XmlIgnore] public double VTotTrib { get; set; }
        [XmlElement("vTotTrib")] public string VTotTribField { get => Fmt.N(VTotTrib); set => VTotTrib = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ISTot
    {
        [XmlIgnore] public double VIS { get; set; }
        [XmlElement("vIS")] public string VISField { get => Fmt.N(VIS); set => VIS = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class IBSCBSTot
    {
        [XmlIgnore] public double VBCIBSCBS { get; set; }
        [XmlElement("vBCIBSCBS")] public string VBCIBSCBSField { get => Fmt.N(VBCIBSCBS); set => VBCIBSCBS = Fmt.D(value); }
        [XmlElement("gIBS")] public GIBSTot GIBS { get; set; }
        [XmlElement("gCBS")] public GCBSTot GCBS { get; set; }
        [XmlElement("gMono")] public GMono GMono { get; set; }
        [XmlElement("gEstornoCred")] public GEstornoCred GEstornoCred { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class GIBSTot
    {
        [XmlElement("gIBSUF")] public GIBSUFTot GIBSUF { get; set; }
        [XmlElement("gIBSMun")] public GIBSMunTot GIBSMun { get; set; }
        [XmlIgnore] public double VIBS { get; set; }
        [XmlElement("vIBS")] public string VIBSField { get => Fmt.N(VIBS); set => VIBS = Fmt.D(value); }
        [XmlIgnore] public double VCredPres { get; set; }
        [XmlElement("vCredPres")] public string VCredPresField { get => Fmt.N(VCredPres); set => VCredPres = Fmt.D(value); }
        [XmlIgnore] public double VCredPresCondSus { get; set; }
        [XmlElement("vCredPresCondSus")] public string VCredPresCondSusField { get => Fmt.N(VCredPresCondSus); set => VCredPresCondSus = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class GIBSUFTot
    {
        [XmlIgnore] public double VDif { get; set; }
        [XmlElement("vDif")] public string VDifField { get => Fmt.N(VDif); set => VDif = Fmt.D(value); }
        [XmlIgnore] public double VDevTrib { get; set; }
        [XmlElement("vDevTrib")] public string VDevTribField { get => Fmt.N(VDevTrib); set => VDevTrib = Fmt.D(value); }
        [XmlIgnore] public double VIBSUF { get; set; }
        [XmlElement("vIBSUF")] public string VIBSUFField { get => Fmt.N(VIBSUF); set => VIBSUF = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class GIBSMunTot
    {
        [XmlIgnore] public double VDif { get; set; }
        [XmlElement("vDif")] public string VDifField { get => Fmt.N(VDif); set => VDif = Fmt.D(value); }
        [XmlIgnore] public double VDevTrib { get; set; }
        [XmlElement("vDevTrib")] public string VDevTribField { get => Fmt.N(VDevTrib); set => VDevTrib = Fmt.D(value); }
        [XmlIgnore] public double VIBSMun { get; set; }
        [XmlElement("vIBSMun")] public string VIBSMunField { get => Fmt.N(VIBSMun); set => VIBSMun = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class GCBSTot
    {
        [XmlIgnore] public double VDif { get; set; }
        [XmlElement("vDif")] public string VDifField { get => Fmt.N(VDif); set => VDif = Fmt.D(value); }
        [XmlIgnore] public double VDevTrib { get; set; }
        [XmlElement("vDevTrib")] public string VDevTribField { get => Fmt.N(VDevTrib); set => VDevTrib = Fmt.D(value); }
        [XmlIgnore] public double VCBS { get; set; }
        [XmlElement("vCBS")] public string VCBSField { get => Fmt.N(VCBS); set => VCBS = Fmt.D(value); }
        [XmlIgnore] public double VCredPres { get; set; }
        [XmlElement("vCredPres")] public string VCredPresField { get => Fmt.N(VCredPres); set => VCredPres = Fmt.D(value); }
        [XmlIgnore] public double VCredPresCondSus { get; set; }
        [XmlElement("vCredPresCondSus")] public string VCredPresCondSusField { get => Fmt.N(VCredPresCondSus); set => VCredPresCondSus = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class GMono
    {
        [XmlIgnore] public double VIBSMono { get; set; }
        [XmlElement("vIBSMono")] public string VIBSMonoField { get => Fmt.N(VIBSMono); set => VIBSMono = Fmt.D(value); }
        [XmlIgnore] public double VCBSMono { get; set; }
        [XmlElement("vCBSMono")] public string VCBSMonoField { get => Fmt.N(VCBSMono); set => VCBSMono = Fmt.D(value); }
        [XmlIgnore] public double VIBSMonoReten { get; set; }
        [XmlElement("vIBSMonoReten")] public string VIBSMonoRetenField { get => Fmt.N(VIBSMonoReten); set => VIBSMonoReten = Fmt.D(value); }
        [XmlIgnore] public double VCBSMonoReten { get; set; }
        [XmlElement("vCBSMonoReten")] public string VCBSMonoRetenField { get => Fmt.N(VCBSMonoReten); set => VCBSMonoReten = Fmt.D(value); }
        [XmlIgnore] public double VIBSMonoRet { get; set; }
        [XmlElement("vIBSMonoRet")] public string VIBSMonoRetField { get => Fmt.N(VIBSMonoRet); set => VIBSMonoRet = Fmt.D(value); }
        [XmlIgnore] public double VCBSMonoRet { get; set; }
        [XmlElement("vCBSMonoRet")] public string VCBSMonoRetField { get => Fmt.N(VCBSMonoRet); set => VCBSMonoRet = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class GEstornoCred
    {
        [XmlIgnore] public double VIBSEstCred { get; set; }
        [XmlElement("vIBSEstCred")] public string VIBSEstCredField { get => Fmt.N(VIBSEstCred); set => VIBSEstCred = Fmt.D(value); }
        [XmlIgnore] public double VCBSEstCred { get; set; }
        [XmlElement("vCBSEstCred")] public string VCBSEstCredField { get => Fmt.N(VCBSEstCred); set => VCBSEstCred = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class Transp
    {
        [XmlIgnore] public ModalidadeFrete ModFrete { get; set; }
        [XmlElement("modFrete")] public string ModFreteField { get => Fmt.E(ModFrete); set => ModFrete = Fmt.En<ModalidadeFrete>(value); }
        [XmlElement("transporta")] public Transporta Transporta { get; set; }
        [XmlElement("veicTransp")] public VeicTransp VeicTransp { get; set; }
        [XmlElement("vol")] public List<Vol> Vol { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class Transporta
    {
        [XmlElement("CNPJ")] public string CNPJ { get; set; }
        [XmlElement("CPF")] public string CPF { get; set; }
        [XmlElement("xNome")] public string XNome { get; set; }
        [XmlElement("IE")] public string IE { get; set; }
        [XmlElement("xEnder")] public string XEnder { get; set; }
        [XmlElement("xMun")] public string XMun { get; set; }
        [XmlIgnore] public UFBrasil UF { get; set; }
        [XmlElement("UF")] public string UFField { get => Fmt.Uf(UF); set => UF = Fmt.Uf(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class VeicTransp
    {
        [XmlElement("placa")] public string Placa { get; set; }
        [XmlIgnore] public UFBrasil UF { get; set; }
        [XmlElement("UF")] public string UFField { get => Fmt.Uf(UF); set => UF = Fmt.Uf(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class Vol
    {
        [XmlIgnore] public double QVol { get; set; }
        [XmlElement("qVol")] public string QVolField { get => Fmt.N(QVol, Fmt.Inteiro); set => QVol = Fmt.D(value); }
        [XmlElement("esp")] public string Esp { get; set; }
        [XmlElement("marca")] public string Marca { get; set; }
        [XmlIgnore] public double PesoL { get; set; }
        [XmlElement("pesoL")] public string PesoLField { get => Fmt.N(PesoL, Fmt.Peso); set => PesoL = Fmt.D(value); }
        [XmlIgnore] public double PesoB { get; set; }
        [XmlElement("pesoB")] public string PesoBField { get => Fmt.N(PesoB, Fmt.Peso); set => PesoB = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class Cobr
    {
        [XmlElement("fat")] public Fat Fat { get; set; }
        [XmlElement("dup")] public List<Dup> Dup { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class Fat
    {
        [XmlElement("nFat")] public string NFat { get; set; }
        [XmlIgnore] public double VOrig { get; set; }
        [XmlElement("vOrig")] public string VOrigField { get => Fmt.N(VOrig); set => VOrig = Fmt.D(value); }
        [XmlIgnore] public double VDesc { get; set; }
        [XmlElement("vDesc")] public string VDescField { get => Fmt.N(VDesc); set => VDesc = Fmt.D(value); }
        [XmlIgnore] public double VLiq { get; set; }
        [XmlElement("vLiq")] public string VLiqField { get => Fmt.N(VLiq); set => VLiq = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class Dup
    {
        [XmlElement("nDup")] public string NDup { get; set; }
        [XmlIgnore] public DateTime DVenc { get; set; }
        [XmlElement("dVenc")] public string DVencField { get => Fmt.Dt(DVenc); set => DVenc = Fmt.Dt(value); }
        [XmlIgnore] public double VDup { get; set; }
        [XmlElement("vDup")] public string VDupField { get => Fmt.N(VDup); set => VDup = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class Pag
    {
        [XmlElement("detPag")] public List<DetPag> DetPag { get; set; }
        [XmlIgnore] public double? VTroco { get; set; }
        [XmlElement("vTroco")] public string VTrocoField { get => Fmt.N(VTroco); set => VTroco = Fmt.DN(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class DetPag
    {
        [XmlIgnore] public IndicadorPagamento? IndPag { get; set; }
        [XmlElement("indPag")] public string IndPagField { get => Fmt.E(IndPag); set => IndPag = Fmt.EnN<IndicadorPagamento>(value); }
        [XmlIgnore] public MeioPagamento TPag { get; set; }
        [XmlElement("tPag")] public string TPagField { get => Fmt.E(TPag, "00"); set => TPag = Fmt.En<MeioPagamento>(value); }
        [XmlIgnore] public double VPag { get; set; }
        [XmlElement("vPag")] public string VPagField { get => Fmt.N(VPag); set => VPag = Fmt.D(value); }
        [XmlElement("card")] public Card Card { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class Card
    {
        [XmlIgnore] public TipoIntegracaoPagamento TpIntegra { get; set; }
        [XmlElement("tpIntegra")] public string TpIntegraField { get => Fmt.E(TpIntegra); set => TpIntegra = Fmt.En<TipoIntegracaoPagamento>(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class InfAdic
    {
        [XmlElement("infCpl")] public string InfCpl { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class InfRespTec
    {
        [XmlElement("CNPJ")] public string CNPJ { get; set; }
        [XmlElement("xContato")] public string XContato { get; set; }
        [XmlElement("email")] public string Email { get; set; }
        [XmlElement("fone")] public string Fone { get; set; }
    }
}
