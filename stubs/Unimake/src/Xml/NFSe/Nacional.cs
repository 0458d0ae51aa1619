// Dublê do Unimake.DFe (o pacote não é servido): classes XML da NFS-e Nacional (DPS 1.01, pedido de evento e pedido do
// PDF) que NFSNeService monta, com os nomes de elemento do leiaute público. Só os membros que o código usa.
using System;
using System.Xml;
using System.Xml.Serialization;
using Unimake.Business.DFe.Servicos;

namespace Unimake.Business.DFe.Xml.NFSe.NACIONAL
{
    // Declaração de Prestação de Serviço (DPS), versão 1.01.
    [XmlRoot("DPS", Namespace = Ns.NFSe)]
    [XmlType(Namespace = Ns.NFSe)]
    public class DPS : XMLBase
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlElement("infDPS")] public InfDPS InfDPS { get; set; }
        [XmlAnyElement("Signature", Namespace = Ns.DSig)] public XmlElement Signature { get; set; }
    }

    [XmlType(Namespace = Ns.NFSe)]
    public class InfDPS
    {
        [XmlAttribute("Id")] public string Id { get; set; }
        [XmlIgnore] public TipoAmbiente TpAmb { get; set; }
        [XmlElement("tpAmb")] public string TpAmbField { get => Fmt.E(TpAmb); set => TpAmb = Fmt.En<TipoAmbiente>(value); }
        [XmlIgnore] public DateTimeOffset DhEmi { get; set; }
        [XmlElement("dhEmi")] public string DhEmiField { get => Fmt.Dh(DhEmi); set => DhEmi = Fmt.Dh(value); }
        [XmlElement("verAplic")] public string VerAplic { get; set; }
        [XmlElement("serie")] public string Serie { get; set; }
        [XmlElement("nDPS")] public string NDPS { get; set; }
        [XmlIgnore] public DateTime DCompet { get; set; }
        [XmlElement("dCompet")] public string DCompetField { get => Fmt.Dt(DCompet); set => DCompet = Fmt.Dt(value); }
        [XmlIgnore] public TipoEmitenteNFSe TpEmit { get; set; }
        [XmlElement("tpEmit")] public string TpEmitField { get => Fmt.E(TpEmit); set => TpEmit = Fmt.En<TipoEmitenteNFSe>(value); }
        [XmlElement("cLocEmi")] public int CLocEmi { get; set; }
        [XmlElement("prest")] public Prest Prest { get; set; }
        [XmlElement("toma")] public Toma Toma { get; set; }
        [XmlElement("serv")] public Serv Serv { get; set; }
        [XmlElement("valores")] public Valores Valores { get; set; }
        [XmlElement("IBSCBS")] public IBSCBS IBSCBS { get; set; }
    }

    [XmlType(Namespace = Ns.NFSe)]
    public class Prest
    {
        [XmlElement("CNPJ")] public string CNPJ { get; set; }
        [XmlElement("IM")] public string IM { get; set; }
        [XmlElement("regTrib")] public RegTrib RegTrib { get; set; }
    }

    [XmlType(Namespace = Ns.NFSe)]
    public class RegTrib
    {
        [XmlIgnore] public OptSimplesNacional OpSimpNac { get; set; }
        [XmlElement("opSimpNac")] public string OpSimpNacField { get => Fmt.E(OpSimpNac); set => OpSimpNac = Fmt.En<OptSimplesNacional>(value); }
        [XmlIgnore] public RegApTribSN RegApTribSN { get; set; }
        [XmlElement("regApTribSN")] public string RegApTribSNField { get => Fmt.E(RegApTribSN); set => RegApTribSN = Fmt.En<RegApTribSN>(value); }
        [XmlIgnore] public RegEspTrib RegEspTrib { get; set; }
        [XmlElement("regEspTrib")] public string RegEspTribField { get => Fmt.E(RegEspTrib); set => RegEspTrib = Fmt.En<RegEspTrib>(value); }
    }

    [XmlType(Namespace = Ns.NFSe)]
    public class Toma
    {
        [XmlElement("CNPJ")] public string CNPJ { get; set; }
        [XmlElement("CPF")] public string CPF { get; set; }
        [XmlElement("xNome")] public string XNome { get; set; }
        [XmlElement("end")] public End End { get; set; }
    }

    [XmlType(Namespace = Ns.NFSe)]
    public class End
    {
        [XmlElement("endNac")] public EndNac EndNac { get; set; }
        [XmlElement("endExt")] public EndExt EndExt { get; set; }
        [XmlElement("xLgr")] public string XLgr { get; set; }
        [XmlElement("nro")] public string Nro { get; set; }
        [XmlElement("xCpl")] public string XCpl { get; set; }
        [XmlElement("xBairro")] public string XBairro { get; set; }
    }

    [XmlType(Namespace = Ns.NFSe)]
    public class EndNac
    {
        [XmlElement("cMun")] public int CMun { get; set; }
        [XmlElement("CEP")] public string CEP { get; set; }
    // Endereço no exterior: o código só o deixa vazio.
    }

    [XmlType(Namespace = Ns.NFSe)]
    public class EndExt
    {
    }

    [XmlType(Namespace = Ns.NFSe)]
    public class Serv
    {
        [XmlElement("locPrest")] public LocPrest LocPrest { get; set; }
        [XmlElement("cServ")] public CServ CServ { get; set; }
    }

    [XmlType(Namespace = Ns.NFSe)]
    public class LocPrest
    {
        [XmlElement("cLocPrestacao")] public int CLocPrestacao { get; set; }
    }

    [XmlType(Namespace = Ns.NFSe)]
    public class CServ
    {
        [XmlElement("cTribNac")] public string CTribNac { get; set; }
        [XmlElement("xDescServ")] public string XDescServ { get; set; }
        [XmlElement("cNBS")] public string CNBS { get; set; }
    }

    [XmlType(Namespace = Ns.NFSe)]
    public class Valores
    {
        [XmlElement("vServPrest")] public VServPrest VServPrest { get; set; }
        [XmlElement("trib")] public Trib Trib { get; set; }
    }

    [XmlType(Namespace = Ns.NFSe)]
    public class VServPrest
    {
        [XmlIgnore] public double VServ { get; set; }
        [XmlElement("vServ")] public string VServField { get => Fmt.N(VServ); set => VServ = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFSe)]
    public class Trib
    {
        [XmlElement("tribMun")] public TribMun TribMun { get; set; }
        [XmlElement("tribFed")] public TribFed TribFed { get; set; }
        [XmlElement("totTrib")] public TotTrib TotTrib { get; set; }
    }

    [XmlType(Namespace = Ns.NFSe)]
    public class TribMun
    {
        [XmlIgnore] public TribISSQN TribISSQN { get; set; }
        [XmlElement("tribISSQN")] public string TribISSQNField { get => Fmt.E(TribISSQN); set => TribISSQN = Fmt.En<TribISSQN>(value); }
        [XmlIgnore] public TipoRetencaoISSQN TpRetISSQN { get; set; }
        [XmlElement("tpRetISSQN")] public string TpRetISSQNField { get => Fmt.E(TpRetISSQN); set => TpRetISSQN = Fmt.En<TipoRetencaoISSQN>(value); }
    // Tributos federais: o código só o deixa vazio.
    }

    [XmlType(Namespace = Ns.NFSe)]
    public class TribFed
    {
    }

    [XmlType(Namespace = Ns.NFSe)]
    public class TotTrib
    {
        [XmlElement("vTotTrib")] public VTotTrib VTotTrib { get; set; }
    }

    [XmlType(Namespace = Ns.NFSe)]
    public class VTotTrib
    {
        [XmlIgnore] public double VTotTribFed { get; set; }
        [XmlElement("vTotTribFed")] public string VTotTribFedField { get => Fmt.N(VTotTribFed); set => VTotTribFed = Fmt.D(value); }
        [XmlIgnore] public double VTotTribEst { get; set; }
        [XmlElement("vTotTribEst")] public string VTotTribEstField { get => Fmt.N(VTotTribEst); set => VTotTribEst = Fmt.D(value); }
        [XmlIgnore] public double VTotTribMun { get; set; }
        [XmlElement("vTotTribMun")] public string VTotTribMunField { get => Fmt.N(VTotTribMun); set => VTotTribMun = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFSe)]
    public class IBSCBS
    {
        [XmlIgnore] public TipoFinalidadeNFSe FinNFSe { get; set; }
        [XmlElement("finNFSe")] public string FinNFSeField { get => Fmt.E(FinNFSe); set => FinNFSe = Fmt.En<TipoFinalidadeNFSe>(value); }
        [XmlElement("cIndOp")] public string CIndOp { get; set; }
        [XmlIgnore] public TipoIndicadorDestino IndDest { get; set; }
        [XmlElement("indDest")] public string IndDestField { get => Fmt.E(IndDest); set => IndDest = Fmt.En<TipoIndicadorDestino>(value); }
        [XmlElement("valores")] public ValoresValores Valores { get; set; }
    }

    [XmlType(Namespace = Ns.NFSe)]
    public class ValoresValores
    {
        [XmlElement("trib")] public ValoresValoresTrib Trib { get; set; }
    }

    [XmlType(Namespace = Ns.NFSe)]
    public class ValoresValoresTrib
    {
        [XmlElement("gIBSCBS")] public GIBSCBS GIBSCBS { get; set; }
    }

    [XmlType(Namespace = Ns.NFSe)]
    public class GIBSCBS
    {
        [XmlElement("CST")] public string CST { get; set; }
        [XmlElement("cClassTrib")] public string CClassTrib { get; set; }
    // Pedido de registro de evento (cancelamento, e101101).
    }

    [XmlRoot("pedRegEvento", Namespace = Ns.NFSe)]
    [XmlType(Namespace = Ns.NFSe)]
    public class PedRegEvento : XMLBase
    {
        [XmlAttribute("versao")] public string Versao { get; set; }
        [XmlElement("infPedReg")] public InfPedReg InfPedReg { get; set; }
        [XmlAnyElement("Signature", Namespace = Ns.DSig)] public XmlElement Signature { get; set; }
    }

    [XmlType(Namespace = Ns.NFSe)]
    public class InfPedReg
    {
        [XmlAttribute("Id")] public string Id { get; set; }
        [XmlIgnore] public TipoAmbiente TpAmb { get; set; }
        [XmlElement("tpAmb")] public string TpAmbField { get => Fmt.E(TpAmb); set => TpAmb = Fmt.En<TipoAmbiente>(value); }
        [XmlElement("verAplic")] public string VerAplic { get; set; }
        [XmlIgnore] public DateTimeOffset DhEvento { get; set; }
        [XmlElement("dhEvento")] public string DhEventoField { get => Fmt.Dh(DhEvento); set => DhEvento = Fmt.Dh(value); }
        [XmlElement("CNPJAutor")] public string CNPJAutor { get; set; }
        [XmlElement("chNFSe")] public string ChNFSe { get; set; }
        [XmlElement("e101101")] public Eventos.E101101 E101101 { get; set; }
    // Pedido do DANFSe (PDF) de uma NFS-e.
    }

    [XmlRoot("ConsultarNfsePDFEnvio", Namespace = Ns.NFSe)]
    [XmlType(Namespace = Ns.NFSe)]
    public class ConsultarNfsePDFEnvio : XMLBase
    {
        [XmlElement("infNFSe")] public InfNFSeConsulta InfNFSe { get; set; }
    }

    [XmlType(Namespace = Ns.NFSe)]
    public class InfNFSeConsulta
    {
        [XmlAttribute("Id")] public string Id { get; set; }
    }
}
