// Dublê do Unimake.DFe (o pacote não é servido): grupos de tributos do item da NF-e/NFC-e 4.00 (ICMS, IPI, II, PIS,
// COFINS, partilha do ICMS, IS e IBS/CBS), com os nomes de elemento do leiaute. Só os membros que o código usa; os
// valores vão ao XML pelas propriedades "...Field" (ver Fmt).
using System.Xml.Serialization;
using Unimake.Business.DFe.Servicos;

namespace Unimake.Business.DFe.Xml.NFe
{
    // Tributos do item (det/imposto) e imposto devolvido.
    [XmlType(Namespace = Ns.NFe)]
    public class Imposto
    {
        [XmlIgnore] public double VTotTrib { get; set; }
        [XmlElement("vTotTrib")] public string VTotTribField { get => Fmt.N(VTotTrib); set => VTotTrib = Fmt.D(value); }
        [XmlElement("ICMS")] public ICMS ICMS { get; set; }
        [XmlElement("IPI")] public IPI IPI { get; set; }
        [XmlElement("II")] public II II { get; set; }
        [XmlElement("PIS")] public PIS PIS { get; set; }
        [XmlElement("COFINS")] public COFINS COFINS { get; set; }
        [XmlElement("ICMSUFDest")] public ICMSUFDest ICMSUFDest { get; set; }
        [XmlElement("IS")] public IS IS { get; set; }
        [XmlElement("IBSCBS")] public IBSCBS IBSCBS { get; set; }
    // Um só dos grupos vem preenchido, conforme o CST/CSOSN.
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMS
    {
        [XmlElement("ICMS00")] public ICMS00 ICMS00 { get; set; }
        [XmlElement("ICMS02")] public ICMS02 ICMS02 { get; set; }
        [XmlElement("ICMS10")] public ICMS10 ICMS10 { get; set; }
        [XmlElement("ICMS15")] public ICMS15 ICMS15 { get; set; }
        [XmlElement("ICMS20")] public ICMS20 ICMS20 { get; set; }
        [XmlElement("ICMS30")] public ICMS30 ICMS30 { get; set; }
        [XmlElement("ICMS40")] public ICMS40 ICMS40 { get; set; }
        [XmlElement("ICMS51")] public ICMS51 ICMS51 { get; set; }
        [XmlElement("ICMS53")] public ICMS53 ICMS53 { get; set; }
        [XmlElement("ICMS60")] public ICMS60 ICMS60 { get; set; }
        [XmlElement("ICMS61")] public ICMS61 ICMS61 { get; set; }
        [XmlElement("ICMS70")] public ICMS70 ICMS70 { get; set; }
        [XmlElement("ICMS90")] public ICMS90 ICMS90 { get; set; }
        [XmlElement("ICMSPart")] public ICMSPart ICMSPart { get; set; }
        [XmlElement("ICMSST")] public ICMSST ICMSST { get; set; }
        [XmlElement("ICMSSN101")] public ICMSSN101 ICMSSN101 { get; set; }
        [XmlElement("ICMSSN102")] public ICMSSN102 ICMSSN102 { get; set; }
        [XmlElement("ICMSSN201")] public ICMSSN201 ICMSSN201 { get; set; }
        [XmlElement("ICMSSN202")] public ICMSSN202 ICMSSN202 { get; set; }
        [XmlElement("ICMSSN500")] public ICMSSN500 ICMSSN500 { get; set; }
        [XmlElement("ICMSSN900")] public ICMSSN900 ICMSSN900 { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMS00
    {
        [XmlIgnore] public OrigemMercadoria Orig { get; set; }
        [XmlElement("orig")] public string OrigField { get => Fmt.E(Orig); set => Orig = Fmt.En<OrigemMercadoria>(value); }
        [XmlElement("CST")] public string CST { get; set; }
        [XmlIgnore] public ModalidadeBaseCalculoICMS ModBC { get; set; }
        [XmlElement("modBC")] public string ModBCField { get => Fmt.E(ModBC); set => ModBC = Fmt.En<ModalidadeBaseCalculoICMS>(value); }
        [XmlIgnore] public double VBC { get; set; }
        [XmlElement("vBC")] public string VBCField { get => Fmt.N(VBC); set => VBC = Fmt.D(value); }
        [XmlIgnore] public double PICMS { get; set; }
        [XmlElement("pICMS")] public string PICMSField { get => Fmt.N(PICMS, Fmt.P); set => PICMS = Fmt.D(value); }
        [XmlIgnore] public double VICMS { get; set; }
        [XmlElement("vICMS")] public string VICMSField { get => Fmt.N(VICMS); set => VICMS = Fmt.D(value); }
        [XmlIgnore] public double PFCP { get; set; }
        [XmlElement("pFCP")] public string PFCPField { get => Fmt.Opc(PFCP, Fmt.P); set => PFCP = Fmt.D(value); }
        [XmlIgnore] public double VFCP { get; set; }
        [XmlElement("vFCP")] public string VFCPField { get => Fmt.Opc(VFCP); set => VFCP = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMS02
    {
        [XmlIgnore] public OrigemMercadoria Orig { get; set; }
        [XmlElement("orig")] public string OrigField { get => Fmt.E(Orig); set => Orig = Fmt.En<OrigemMercadoria>(value); }
        [XmlElement("CST")] public string CST { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMS10
    {
        [XmlIgnore] public OrigemMercadoria Orig { get; set; }
        [XmlElement("orig")] public string OrigField { get => Fmt.E(Orig); set => Orig = Fmt.En<OrigemMercadoria>(value); }
        [XmlElement("CST")] public string CST { get; set; }
        [XmlIgnore] public ModalidadeBaseCalculoICMS ModBC { get; set; }
        [XmlElement("modBC")] public string ModBCField { get => Fmt.E(ModBC); set => ModBC = Fmt.En<ModalidadeBaseCalculoICMS>(value); }
        [XmlIgnore] public double VBC { get; set; }
        [XmlElement("vBC")] public string VBCField { get => Fmt.N(VBC); set => VBC = Fmt.D(value); }
        [XmlIgnore] public double PICMS { get; set; }
        [XmlElement("pICMS")] public string PICMSField { get => Fmt.N(PICMS, Fmt.P); set => PICMS = Fmt.D(value); }
        [XmlIgnore] public double VICMS { get; set; }
        [XmlElement("vICMS")] public string VICMSField { get => Fmt.N(VICMS); set => VICMS = Fmt.D(value); }
        [XmlIgnore] public double VBCFCP { get; set; }
        [XmlElement("vBCFCP")] public string VBCFCPField { get => Fmt.Opc(VBCFCP); set => VBCFCP = Fmt.D(value); }
        [XmlIgnore] public double PFCP { get; set; }
        [XmlElement("pFCP")] public string PFCPField { get => Fmt.Opc(PFCP, Fmt.P); set => PFCP = Fmt.D(value); }
        [XmlIgnore] public double VFCP { get; set; }
        [XmlElement("vFCP")] public string VFCPField { get => Fmt.Opc(VFCP); set => VFCP = Fmt.D(value); }
        [XmlIgnore] public ModalidadeBaseCalculoICMSST ModBCST { get; set; }
        [XmlElement("modBCST")] public string ModBCSTField { get => Fmt.E(ModBCST); set => ModBCST = Fmt.En<ModalidadeBaseCalculoICMSST>(value); }
        [XmlIgnore] public double? PMVAST { get; set; }
        [XmlElement("pMVAST")] public string PMVASTField { get => Fmt.N(PMVAST, Fmt.P); set => PMVAST = Fmt.DN(value); }
        [XmlIgnore] public double? PRedBCST { get; set; }
        [XmlElement("pRedBCST")] public string PRedBCSTField { get => Fmt.N(PRedBCST, Fmt.P); set => PRedBCST = Fmt.DN(value); }
        [XmlIgnore] public double VBCST { get; set; }
        [XmlElement("vBCST")] public string VBCSTField { get => Fmt.N(VBCST); set => VBCST = Fmt.D(value); }
        [XmlIgnore] public double PICMSST { get; set; }
        [XmlElement("pICMSST")] public string PICMSSTField { get => Fmt.N(PICMSST, Fmt.P); set => PICMSST = Fmt.D(value); }
        [XmlIgnore] public double VICMSST { get; set; }
        [XmlElement("vICMSST")] public string VICMSSTField { get => Fmt.N(VICMSST); set => VICMSST = Fmt.D(value); }
        [XmlIgnore] public double VBCFCPST { get; set; }
        [XmlElement("vBCFCPST")] public string VBCFCPSTField { get => Fmt.Opc(VBCFCPST); set => VBCFCPST = Fmt.D(value); }
        [XmlIgnore] public double PFCPST { get; set; }
        [XmlElement("pFCPST")] public string PFCPSTField { get => Fmt.Opc(PFCPST, Fmt.P); set => PFCPST = Fmt.D(value); }
        [XmlIgnore] public double VFCPST { get; set; }
        [XmlElement("vFCPST")] public string VFCPSTField { get => Fmt.Opc(VFCPST); set => VFCPST = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMS15
    {
        [XmlIgnore] public OrigemMercadoria Orig { get; set; }
        [XmlElement("orig")] public string OrigField { get => Fmt.E(Orig); set => Orig = Fmt.En<OrigemMercadoria>(value); }
        [XmlElement("CST")] public string CST { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMS20
    {
        [XmlIgnore] public OrigemMercadoria Orig { get; set; }
        [XmlElement("orig")] public string OrigField { get => Fmt.E(Orig); set => Orig = Fmt.En<OrigemMercadoria>(value); }
        [XmlElement("CST")] public string CST { get; set; }
        [XmlIgnore] public ModalidadeBaseCalculoICMS ModBC { get; set; }
        [XmlElement("modBC")] public string ModBCField { get => Fmt.E(ModBC); set => ModBC = Fmt.En<ModalidadeBaseCalculoICMS>(value); }
        [XmlIgnore] public double VBC { get; set; }
        [XmlElement("vBC")] public string VBCField { get => Fmt.N(VBC); set => VBC = Fmt.D(value); }
        [XmlIgnore] public double PICMS { get; set; }
        [XmlElement("pICMS")] public string PICMSField { get => Fmt.N(PICMS, Fmt.P); set => PICMS = Fmt.D(value); }
        [XmlIgnore] public double VICMS { get; set; }
        [XmlElement("vICMS")] public string VICMSField { get => Fmt.N(VICMS); set => VICMS = Fmt.D(value); }
        [XmlIgnore] public double VBCFCP { get; set; }
        [XmlElement("vBCFCP")] public string VBCFCPField { get => Fmt.Opc(VBCFCP); set => VBCFCP = Fmt.D(value); }
        [XmlIgnore] public double PFCP { get; set; }
        [XmlElement("pFCP")] public string PFCPField { get => Fmt.Opc(PFCP, Fmt.P); set => PFCP = Fmt.D(value); }
        [XmlIgnore] public double VFCP { get; set; }
        [XmlElement("vFCP")] public string VFCPField { get => Fmt.Opc(VFCP); set => VFCP = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMS30
    {
        [XmlIgnore] public OrigemMercadoria Orig { get; set; }
        [XmlElement("orig")] public string OrigField { get => Fmt.E(Orig); set => Orig = Fmt.En<OrigemMercadoria>(value); }
        [XmlElement("CST")] public string CST { get; set; }
        [XmlIgnore] public ModalidadeBaseCalculoICMSST ModBCST { get; set; }
        [XmlElement("modBCST")] public string ModBCSTField { get => Fmt.E(ModBCST); set => ModBCST = Fmt.En<ModalidadeBaseCalculoICMSST>(value); }
        [XmlIgnore] public double? PMVAST { get; set; }
        [XmlElement("pMVAST")] public string PMVASTField { get => Fmt.N(PMVAST, Fmt.P); set => PMVAST = Fmt.DN(value); }
        [XmlIgnore] public double? PRedBCST { get; set; }
        [XmlElement("pRedBCST")] public string PRedBCSTField { get => Fmt.N(PRedBCST, Fmt.P); set => PRedBCST = Fmt.DN(value); }
        [XmlIgnore] public double VBCST { get; set; }
        [XmlElement("vBCST")] public string VBCSTField { get => Fmt.N(VBCST); set => VBCST = Fmt.D(value); }
        [XmlIgnore] public double PICMSST { get; set; }
        [XmlElement("pICMSST")] public string PICMSSTField { get => Fmt.N(PICMSST, Fmt.P); set => PICMSST = Fmt.D(value); }
        [XmlIgnore] public double VICMSST { get; set; }
        [XmlElement("vICMSST")] public string VICMSSTField { get => Fmt.N(VICMSST); set => VICMSST = Fmt.D(value); }
        [XmlIgnore] public double VBCFCPST { get; set; }
        [XmlElement("vBCFCPST")] public string VBCFCPSTField { get => Fmt.Opc(VBCFCPST); set => VBCFCPST = Fmt.D(value); }
        [XmlIgnore] public double PFCPST { get; set; }
        [XmlElement("pFCPST")] public string PFCPSTField { get => Fmt.Opc(PFCPST, Fmt.P); set => PFCPST = Fmt.D(value); }
        [XmlIgnore] public double VFCPST { get; set; }
        [XmlElement("vFCPST")] public string VFCPSTField { get => Fmt.Opc(VFCPST); set => VFCPST = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMS40
    {
        [XmlIgnore] public OrigemMercadoria Orig { get; set; }
        [XmlElement("orig")] public string OrigField { get => Fmt.E(Orig); set => Orig = Fmt.En<OrigemMercadoria>(value); }
        [XmlElement("CST")] public string CST { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMS51
    {
        [XmlIgnore] public OrigemMercadoria Orig { get; set; }
        [XmlElement("orig")] public string OrigField { get => Fmt.E(Orig); set => Orig = Fmt.En<OrigemMercadoria>(value); }
        [XmlElement("CST")] public string CST { get; set; }
        [XmlIgnore] public ModalidadeBaseCalculoICMS? ModBC { get; set; }
        [XmlElement("modBC")] public string ModBCField { get => Fmt.E(ModBC); set => ModBC = Fmt.EnN<ModalidadeBaseCalculoICMS>(value); }
        [XmlIgnore] public double? VBC { get; set; }
        [XmlElement("vBC")] public string VBCField { get => Fmt.N(VBC); set => VBC = Fmt.DN(value); }
        [XmlIgnore] public double? PICMS { get; set; }
        [XmlElement("pICMS")] public string PICMSField { get => Fmt.N(PICMS, Fmt.P); set => PICMS = Fmt.DN(value); }
        [XmlIgnore] public double? VICMS { get; set; }
        [XmlElement("vICMS")] public string VICMSField { get => Fmt.N(VICMS); set => VICMS = Fmt.DN(value); }
        [XmlIgnore] public double VBCFCP { get; set; }
        [XmlElement("vBCFCP")] public string VBCFCPField { get => Fmt.Opc(VBCFCP); set => VBCFCP = Fmt.D(value); }
        [XmlIgnore] public double PFCP { get; set; }
        [XmlElement("pFCP")] public string PFCPField { get => Fmt.Opc(PFCP, Fmt.P); set => PFCP = Fmt.D(value); }
        [XmlIgnore] public double VFCP { get; set; }
        [XmlElement("vFCP")] public string VFCPField { get => Fmt.Opc(VFCP); set => VFCP = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMS53
    {
        [XmlIgnore] public OrigemMercadoria Orig { get; set; }
        [XmlElement("orig")] public string OrigField { get => Fmt.E(Orig); set => Orig = Fmt.En<OrigemMercadoria>(value); }
        [XmlElement("CST")] public string CST { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMS60
    {
        [XmlIgnore] public OrigemMercadoria Orig { get; set; }
        [XmlElement("orig")] public string OrigField { get => Fmt.E(Orig); set => Orig = Fmt.En<OrigemMercadoria>(value); }
        [XmlElement("CST")] public string CST { get; set; }
        [XmlIgnore] public double? VBCSTRet { get; set; }
        [XmlElement("vBCSTRet")] public string VBCSTRetField { get => Fmt.N(VBCSTRet); set => VBCSTRet = Fmt.DN(value); }
        [XmlIgnore] public double? PST { get; set; }
        [XmlElement("pST")] public string PSTField { get => Fmt.N(PST, Fmt.P); set => PST = Fmt.DN(value); }
        [XmlIgnore] public double? VICMSSubstituto { get; set; }
        [XmlElement("vICMSSubstituto")] public string VICMSSubstitutoField { get => Fmt.N(VICMSSubstituto); set => VICMSSubstituto = Fmt.DN(value); }
        [XmlIgnore] public double? VICMSSTRet { get; set; }
        [XmlElement("vICMSSTRet")] public string VICMSSTRetField { get => Fmt.N(VICMSSTRet); set => VICMSSTRet = Fmt.DN(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMS61
    {
        [XmlIgnore] public OrigemMercadoria Orig { get; set; }
        [XmlElement("orig")] public string OrigField { get => Fmt.E(Orig); set => Orig = Fmt.En<OrigemMercadoria>(value); }
        [XmlElement("CST")] public string CST { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMS70
    {
        [XmlIgnore] public OrigemMercadoria Orig { get; set; }
        [XmlElement("orig")] public string OrigField { get => Fmt.E(Orig); set => Orig = Fmt.En<OrigemMercadoria>(value); }
        [XmlElement("CST")] public string CST { get; set; }
        [XmlIgnore] public ModalidadeBaseCalculoICMS? ModBC { get; set; }
        [XmlElement("modBC")] public string ModBCField { get => Fmt.E(ModBC); set => ModBC = Fmt.EnN<ModalidadeBaseCalculoICMS>(value); }
        [XmlIgnore] public double VBC { get; set; }
        [XmlElement("vBC")] public string VBCField { get => Fmt.N(VBC); set => VBC = Fmt.D(value); }
        [XmlIgnore] public double PICMS { get; set; }
        [XmlElement("pICMS")] public string PICMSField { get => Fmt.N(PICMS, Fmt.P); set => PICMS = Fmt.D(value); }
        [XmlIgnore] public double VICMS { get; set; }
        [XmlElement("vICMS")] public string VICMSField { get => Fmt.N(VICMS); set => VICMS = Fmt.D(value); }
        [XmlIgnore] public double VBCFCP { get; set; }
        [XmlElement("vBCFCP")] public string VBCFCPField { get => Fmt.Opc(VBCFCP); set => VBCFCP = Fmt.D(value); }
        [XmlIgnore] public double PFCP { get; set; }
        [XmlElement("pFCP")] public string PFCPField { get => Fmt.Opc(PFCP, Fmt.P); set => PFCP = Fmt.D(value); }
        [XmlIgnore] public double VFCP { get; set; }
        [XmlElement("vFCP")] public string VFCPField { get => Fmt.Opc(VFCP); set => VFCP = Fmt.D(value); }
        [XmlIgnore] public ModalidadeBaseCalculoICMSST? ModBCST { get; set; }
        [XmlElement("modBCST")] public string ModBCSTField { get => Fmt.E(ModBCST); set => ModBCST = Fmt.EnN<ModalidadeBaseCalculoICMSST>(value); }
        [XmlIgnore] public double? PMVAST { get; set; }
        [XmlElement("pMVAST")] public string PMVASTField { get => Fmt.N(PMVAST, Fmt.P); set => PMVAST = Fmt.DN(value); }
        [XmlIgnore] public double? PRedBCST { get; set; }
        [XmlElement("pRedBCST")] public string PRedBCSTField { get => Fmt.N(PRedBCST, Fmt.P); set => PRedBCST = Fmt.DN(value); }
        [XmlIgnore] public double VBCST { get; set; }
        [XmlElement("vBCST")] public string VBCSTField { get => Fmt.N(VBCST); set => VBCST = Fmt.D(value); }
        [XmlIgnore] public double PICMSST { get; set; }
        [XmlElement("pICMSST")] public string PICMSSTField { get => Fmt.N(PICMSST, Fmt.P); set => PICMSST = Fmt.D(value); }
        [XmlIgnore] public double VICMSST { get; set; }
        [XmlElement("vICMSST")] public string VICMSSTField { get => Fmt.N(VICMSST); set => VICMSST = Fmt.D(value); }
        [XmlIgnore] public double VBCFCPST { get; set; }
        [XmlElement("vBCFCPST")] public string VBCFCPSTField { get => Fmt.Opc(VBCFCPST); set => VBCFCPST = Fmt.D(value); }
        [XmlIgnore] public double PFCPST { get; set; }
        [XmlElement("pFCPST")] public string PFCPSTField { get => Fmt.Opc(PFCPST, Fmt.P); set => PFCPST = Fmt.D(value); }
        [XmlIgnore] public double VFCPST { get; set; }
        [XmlElement("vFCPST")] public string VFCPSTField { get => Fmt.Opc(VFCPST); set => VFCPST = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMS90
    {
        [XmlIgnore] public OrigemMercadoria Orig { get; set; }
        [XmlElement("orig")] public string OrigField { get => Fmt.E(Orig); set => Orig = Fmt.En<OrigemMercadoria>(value); }
        [XmlElement("CST")] public string CST { get; set; }
        [XmlIgnore] public ModalidadeBaseCalculoICMS? ModBC { get; set; }
        [XmlElement("modBC")] public string ModBCField { get => Fmt.E(ModBC); set => ModBC = Fmt.EnN<ModalidadeBaseCalculoICMS>(value); }
        [XmlIgnore] public double VBC { get; set; }
        [XmlElement("vBC")] public string VBCField { get => Fmt.N(VBC); set => VBC = Fmt.D(value); }
        [XmlIgnore] public double PICMS { get; set; }
        [XmlElement("pICMS")] public string PICMSField { get => Fmt.N(PICMS, Fmt.P); set => PICMS = Fmt.D(value); }
        [XmlIgnore] public double VICMS { get; set; }
        [XmlElement("vICMS")] public string VICMSField { get => Fmt.N(VICMS); set => VICMS = Fmt.D(value); }
        [XmlIgnore] public double VBCFCP { get; set; }
        [XmlElement("vBCFCP")] public string VBCFCPField { get => Fmt.Opc(VBCFCP); set => VBCFCP = Fmt.D(value); }
        [XmlIgnore] public double PFCP { get; set; }
        [XmlElement("pFCP")] public string PFCPField { get => Fmt.Opc(PFCP, Fmt.P); set => PFCP = Fmt.D(value); }
        [XmlIgnore] public double VFCP { get; set; }
        [XmlElement("vFCP")] public string VFCPField { get => Fmt.Opc(VFCP); set => VFCP = Fmt.D(value); }
        [XmlIgnore] public ModalidadeBaseCalculoICMSST? ModBCST { get; set; }
        [XmlElement("modBCST")] public string ModBCSTField { get => Fmt.E(ModBCST); set => ModBCST = Fmt.EnN<ModalidadeBaseCalculoICMSST>(value); }
        [XmlIgnore] public double? PMVAST { get; set; }
        [XmlElement("pMVAST")] public string PMVASTField { get => Fmt.N(PMVAST, Fmt.P); set => PMVAST = Fmt.DN(value); }
        [XmlIgnore] public double? PRedBCST { get; set; }
        [XmlElement("pRedBCST")] public string PRedBCSTField { get => Fmt.N(PRedBCST, Fmt.P); set => PRedBCST = Fmt.DN(value); }
        [XmlIgnore] public double VBCST { get; set; }
        [XmlElement("vBCST")] public string VBCSTField { get => Fmt.N(VBCST); set => VBCST = Fmt.D(value); }
        [XmlIgnore] public double PICMSST { get; set; }
        [XmlElement("pICMSST")] public string PICMSSTField { get => Fmt.N(PICMSST, Fmt.P); set => PICMSST = Fmt.D(value); }
        [XmlIgnore] public double VICMSST { get; set; }
        [XmlElement("vICMSST")] public string VICMSSTField { get => Fmt.N(VICMSST); set => VICMSST = Fmt.D(value); }
        [XmlIgnore] public double VBCFCPST { get; set; }
        [XmlElement("vBCFCPST")] public string VBCFCPSTField { get => Fmt.Opc(VBCFCPST); set => VBCFCPST = Fmt.D(value); }
        [XmlIgnore] public double PFCPST { get; set; }
        [XmlElement("pFCPST")] public string PFCPSTField { get => Fmt.Opc(PFCPST, Fmt.P); set => PFCPST = Fmt.D(value); }
        [XmlIgnore] public double VFCPST { get; set; }
        [XmlElement("vFCPST")] public string VFCPSTField { get => Fmt.Opc(VFCPST); set => VFCPST = Fmt.D(value); }
    // Partilha do ICMS e ICMS-ST retido: só lidos (UniNfeUtilitarios), nenhum código os preenche.
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMSPart
    {
        [XmlIgnore] public OrigemMercadoria Orig { get; set; }
        [XmlElement("orig")] public string OrigField { get => Fmt.E(Orig); set => Orig = Fmt.En<OrigemMercadoria>(value); }
        [XmlElement("CST")] public string CST { get; set; }
        [XmlIgnore] public double VBC { get; set; }
        [XmlElement("vBC")] public string VBCField { get => Fmt.N(VBC); set => VBC = Fmt.D(value); }
        [XmlIgnore] public double PICMS { get; set; }
        [XmlElement("pICMS")] public string PICMSField { get => Fmt.N(PICMS, Fmt.P); set => PICMS = Fmt.D(value); }
        [XmlIgnore] public double VICMS { get; set; }
        [XmlElement("vICMS")] public string VICMSField { get => Fmt.N(VICMS); set => VICMS = Fmt.D(value); }
        [XmlIgnore] public double VICMSST { get; set; }
        [XmlElement("vICMSST")] public string VICMSSTField { get => Fmt.N(VICMSST); set => VICMSST = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMSST
    {
        [XmlIgnore] public OrigemMercadoria Orig { get; set; }
        [XmlElement("orig")] public string OrigField { get => Fmt.E(Orig); set => Orig = Fmt.En<OrigemMercadoria>(value); }
        [XmlElement("CST")] public string CST { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMSSN101
    {
        [XmlIgnore] public OrigemMercadoria Orig { get; set; }
        [XmlElement("orig")] public string OrigField { get => Fmt.E(Orig); set => Orig = Fmt.En<OrigemMercadoria>(value); }
        [XmlElement("CSOSN")] public string CSOSN { get; set; }
        [XmlIgnore] public double PCredSN { get; set; }
        [XmlElement("pCredSN")] public string PCredSNField { get => Fmt.N(PCredSN, Fmt.P); set => PCredSN = Fmt.D(value); }
        [XmlIgnore] public double VCredICMSSN { get; set; }
        [XmlElement("vCredICMSSN")] public string VCredICMSSNField { get => Fmt.N(VCredICMSSN); set => VCredICMSSN = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMSSN102
    {
        [XmlIgnore] public OrigemMercadoria Orig { get; set; }
        [XmlElement("orig")] public string OrigField { get => Fmt.E(Orig); set => Orig = Fmt.En<OrigemMercadoria>(value); }
        [XmlElement("CSOSN")] public string CSOSN { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMSSN201
    {
        [XmlIgnore] public OrigemMercadoria Orig { get; set; }
        [XmlElement("orig")] public string OrigField { get => Fmt.E(Orig); set => Orig = Fmt.En<OrigemMercadoria>(value); }
        [XmlElement("CSOSN")] public string CSOSN { get; set; }
        [XmlIgnore] public ModalidadeBaseCalculoICMSST ModBCST { get; set; }
        [XmlElement("modBCST")] public string ModBCSTField { get => Fmt.E(ModBCST); set => ModBCST = Fmt.En<ModalidadeBaseCalculoICMSST>(value); }
        [XmlIgnore] public double? PMVAST { get; set; }
        [XmlElement("pMVAST")] public string PMVASTField { get => Fmt.N(PMVAST, Fmt.P); set => PMVAST = Fmt.DN(value); }
        [XmlIgnore] public double? PRedBCST { get; set; }
        [XmlElement("pRedBCST")] public string PRedBCSTField { get => Fmt.N(PRedBCST, Fmt.P); set => PRedBCST = Fmt.DN(value); }
        [XmlIgnore] public double VBCST { get; set; }
        [XmlElement("vBCST")] public string VBCSTField { get => Fmt.N(VBCST); set => VBCST = Fmt.D(value); }
        [XmlIgnore] public double PICMSST { get; set; }
        [XmlElement("pICMSST")] public string PICMSSTField { get => Fmt.N(PICMSST, Fmt.P); set => PICMSST = Fmt.D(value); }
        [XmlIgnore] public double VICMSST { get; set; }
        [XmlElement("vICMSST")] public string VICMSSTField { get => Fmt.N(VICMSST); set => VICMSST = Fmt.D(value); }
        [XmlIgnore] public double? PCredSN { get; set; }
        [XmlElement("pCredSN")] public string PCredSNField { get => Fmt.N(PCredSN, Fmt.P); set => PCredSN = Fmt.DN(value); }
        [XmlIgnore] public double? VCredICMSSN { get; set; }
        [XmlElement("vCredICMSSN")] public string VCredICMSSNField { get => Fmt.N(VCredICMSSN); set => VCredICMSSN = Fmt.DN(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMSSN202
    {
        [XmlIgnore] public OrigemMercadoria Orig { get; set; }
        [XmlElement("orig")] public string OrigField { get => Fmt.E(Orig); set => Orig = Fmt.En<OrigemMercadoria>(value); }
        [XmlElement("CSOSN")] public string CSOSN { get; set; }
        [XmlIgnore] public ModalidadeBaseCalculoICMSST ModBCST { get; set; }
        [XmlElement("modBCST")] public string ModBCSTField { get => Fmt.E(ModBCST); set => ModBCST = Fmt.En<ModalidadeBaseCalculoICMSST>(value); }
        [XmlIgnore] public double? PMVAST { get; set; }
        [XmlElement("pMVAST")] public string PMVASTField { get => Fmt.N(PMVAST, Fmt.P); set => PMVAST = Fmt.DN(value); }
        [XmlIgnore] public double? PRedBCST { get; set; }
        [XmlElement("pRedBCST")] public string PRedBCSTField { get => Fmt.N(PRedBCST, Fmt.P); set => PRedBCST = Fmt.DN(value); }
        [XmlIgnore] public double VBCST { get; set; }
        [XmlElement("vBCST")] public string VBCSTField { get => Fmt.N(VBCST); set => VBCST = Fmt.D(value); }
        [XmlIgnore] public double PICMSST { get; set; }
        [XmlElement("pICMSST")] public string PICMSSTField { get => Fmt.N(PICMSST, Fmt.P); set => PICMSST = Fmt.D(value); }
        [XmlIgnore] public double VICMSST { get; set; }
        [XmlElement("vICMSST")] public string VICMSSTField { get => Fmt.N(VICMSST); set => VICMSST = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMSSN500
    {
        [XmlIgnore] public OrigemMercadoria Orig { get; set; }
        [XmlElement("orig")] public string OrigField { get => Fmt.E(Orig); set => Orig = Fmt.En<OrigemMercadoria>(value); }
        [XmlElement("CSOSN")] public string CSOSN { get; set; }
        [XmlIgnore] public double? VBCSTRet { get; set; }
        [XmlElement("vBCSTRet")] public string VBCSTRetField { get => Fmt.N(VBCSTRet); set => VBCSTRet = Fmt.DN(value); }
        [XmlIgnore] public double? PST { get; set; }
        [XmlElement("pST")] public string PSTField { get => Fmt.N(PST, Fmt.P); set => PST = Fmt.DN(value); }
        [XmlIgnore] public double? VICMSSubstituto { get; set; }
        [XmlElement("vICMSSubstituto")] public string VICMSSubstitutoField { get => Fmt.N(VICMSSubstituto); set => VICMSSubstituto = Fmt.DN(value); }
        [XmlIgnore] public double? VICMSSTRet { get; set; }
        [XmlElement("vICMSSTRet")] public string VICMSSTRetField { get => Fmt.N(VICMSSTRet); set => VICMSSTRet = Fmt.DN(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMSSN900
    {
        [XmlIgnore] public OrigemMercadoria Orig { get; set; }
        [XmlElement("orig")] public string OrigField { get => Fmt.E(Orig); set => Orig = Fmt.En<OrigemMercadoria>(value); }
        [XmlElement("CSOSN")] public string CSOSN { get; set; }
        [XmlIgnore] public ModalidadeBaseCalculoICMS? ModBC { get; set; }
        [XmlElement("modBC")] public string ModBCField { get => Fmt.E(ModBC); set => ModBC = Fmt.EnN<ModalidadeBaseCalculoICMS>(value); }
        [XmlIgnore] public double VBC { get; set; }
        [XmlElement("vBC")] public string VBCField { get => Fmt.N(VBC); set => VBC = Fmt.D(value); }
        [XmlIgnore] public double? PRedBC { get; set; }
        [XmlElement("pRedBC")] public string PRedBCField { get => Fmt.N(PRedBC, Fmt.P); set => PRedBC = Fmt.DN(value); }
        [XmlIgnore] public double PICMS { get; set; }
        [XmlElement("pICMS")] public string PICMSField { get => Fmt.N(PICMS, Fmt.P); set => PICMS = Fmt.D(value); }
        [XmlIgnore] public double VICMS { get; set; }
        [XmlElement("vICMS")] public string VICMSField { get => Fmt.N(VICMS); set => VICMS = Fmt.D(value); }
        [XmlIgnore] public ModalidadeBaseCalculoICMSST? ModBCST { get; set; }
        [XmlElement("modBCST")] public string ModBCSTField { get => Fmt.E(ModBCST); set => ModBCST = Fmt.EnN<ModalidadeBaseCalculoICMSST>(value); }
        [XmlIgnore] public double? PMVAST { get; set; }
        [XmlElement("pMVAST")] public string PMVASTField { get => Fmt.N(PMVAST, Fmt.P); set => PMVAST = Fmt.DN(value); }
        [XmlIgnore] public double? PRedBCST { get; set; }
        [XmlElement("pRedBCST")] public string PRedBCSTField { get => Fmt.N(PRedBCST, Fmt.P); set => PRedBCST = Fmt.DN(value); }
        [XmlIgnore] public double VBCST { get; set; }
        [XmlElement("vBCST")] public string VBCSTField { get => Fmt.N(VBCST); set => VBCST = Fmt.D(value); }
        [XmlIgnore] public double PICMSST { get; set; }
        [XmlElement("pICMSST")] public string PICMSSTField { get => Fmt.N(PICMSST, Fmt.P); set => PICMSST = Fmt.D(value); }
        [XmlIgnore] public double VICMSST { get; set; }
        [XmlElement("vICMSST")] public string VICMSSTField { get => Fmt.N(VICMSST); set => VICMSST = Fmt.D(value); }
        [XmlIgnore] public double? PCredSN { get; set; }
        [XmlElement("pCredSN")] public string PCredSNField { get => Fmt.N(PCredSN, Fmt.P); set => PCredSN = Fmt.DN(value); }
        [XmlIgnore] public double? VCredICMSSN { get; set; }
        [XmlElement("vCredICMSSN")] public string VCredICMSSNField { get => Fmt.N(VCredICMSSN); set => VCredICMSSN = Fmt.DN(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ICMSUFDest
    {
        [XmlIgnore] public double VBCUFDest { get; set; }
        [XmlElement("vBCUFDest")] public string VBCUFDestField { get => Fmt.N(VBCUFDest); set => VBCUFDest = Fmt.D(value); }
        [XmlIgnore] public double VBCFCPUFDest { get; set; }
        [XmlElement("vBCFCPUFDest")] public string VBCFCPUFDestField { get => Fmt.N(VBCFCPUFDest); set => VBCFCPUFDest = Fmt.D(value); }
        [XmlIgnore] public double PFCPUFDest { get; set; }
        [XmlElement("pFCPUFDest")] public string PFCPUFDestField { get => Fmt.N(PFCPUFDest, Fmt.P); set => PFCPUFDest = Fmt.D(value); }
        [XmlIgnore] public double PICMSUFDest { get; set; }
        [XmlElement("pICMSUFDest")] public string PICMSUFDestField { get => Fmt.N(PICMSUFDest, Fmt.P); set => PICMSUFDest = Fmt.D(value); }
        [XmlIgnore] public double PICMSInter { get; set; }
        [XmlElement("pICMSInter")] public string PICMSInterField { get => Fmt.N(PICMSInter, Fmt.P); set => PICMSInter = Fmt.D(value); }
        [XmlIgnore] public double PICMSInterPart { get; set; }
        [XmlElement("pICMSInterPart")] public string PICMSInterPartField { get => Fmt.N(PICMSInterPart, Fmt.P); set => PICMSInterPart = Fmt.D(value); }
        [XmlIgnore] public double VFCPUFDest { get; set; }
        [XmlElement("vFCPUFDest")] public string VFCPUFDestField { get => Fmt.N(VFCPUFDest); set => VFCPUFDest = Fmt.D(value); }
        [XmlIgnore] public double VICMSUFDest { get; set; }
        [XmlElement("vICMSUFDest")] public string VICMSUFDestField { get => Fmt.N(VICMSUFDest); set => VICMSUFDest = Fmt.D(value); }
        [XmlIgnore] public double VICMSUFRemet { get; set; }
        [XmlElement("vICMSUFRemet")] public string VICMSUFRemetField { get => Fmt.N(VICMSUFRemet); set => VICMSUFRemet = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class PIS
    {
        [XmlElement("PISAliq")] public PISAliq PISAliq { get; set; }
        [XmlElement("PISQtde")] public PISQtde PISQtde { get; set; }
        [XmlElement("PISNT")] public PISNT PISNT { get; set; }
        [XmlElement("PISOutr")] public PISOutr PISOutr { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class PISAliq
    {
        [XmlElement("CST")] public string CST { get; set; }
        [XmlIgnore] public double VBC { get; set; }
        [XmlElement("vBC")] public string VBCField { get => Fmt.N(VBC); set => VBC = Fmt.D(value); }
        [XmlIgnore] public double PPIS { get; set; }
        [XmlElement("pPIS")] public string PPISField { get => Fmt.N(PPIS, Fmt.P); set => PPIS = Fmt.D(value); }
        [XmlIgnore] public double VPIS { get; set; }
        [XmlElement("vPIS")] public string VPISField { get => Fmt.N(VPIS); set => VPIS = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class PISQtde
    {
        [XmlElement("CST")] public string CST { get; set; }
        [XmlIgnore] public double QBCProd { get; set; }
        [XmlElement("qBCProd")] public string QBCProdField { get => Fmt.N(QBCProd, Fmt.Q); set => QBCProd = Fmt.D(value); }
        [XmlIgnore] public double VAliqProd { get; set; }
        [XmlElement("vAliqProd")] public string VAliqProdField { get => Fmt.N(VAliqProd, Fmt.Q); set => VAliqProd = Fmt.D(value); }
        [XmlIgnore] public double VPIS { get; set; }
        [XmlElement("vPIS")] public string VPISField { get => Fmt.N(VPIS); set => VPIS = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class PISNT
    {
        [XmlElement("CST")] public string CST { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class PISOutr
    {
        [XmlElement("CST")] public string CST { get; set; }
        [XmlIgnore] public double? VBC { get; set; }
        [XmlElement("vBC")] public string VBCField { get => Fmt.N(VBC); set => VBC = Fmt.DN(value); }
        [XmlIgnore] public double? PPIS { get; set; }
        [XmlElement("pPIS")] public string PPISField { get => Fmt.N(PPIS, Fmt.P); set => PPIS = Fmt.DN(value); }
        [XmlIgnore] public double? VPIS { get; set; }
        [XmlElement("vPIS")] public string VPISField { get => Fmt.N(VPIS); set => VPIS = Fmt.DN(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class COFINS
    {
        [XmlElement("COFINSAliq")] public COFINSAliq COFINSAliq { get; set; }
        [XmlElement("COFINSQtde")] public COFINSQtde COFINSQtde { get; set; }
        [XmlElement("COFINSNT")] public COFINSNT COFINSNT { get; set; }
        [XmlElement("COFINSOutr")] public COFINSOutr COFINSOutr { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class COFINSAliq
    {
        [XmlElement("CST")] public string CST { get; set; }
        [XmlIgnore] public double VBC { get; set; }
        [XmlElement("vBC")] public string VBCField { get => Fmt.N(VBC); set => VBC = Fmt.D(value); }
        [XmlIgnore] public double PCOFINS { get; set; }
        [XmlElement("pCOFINS")] public string PCOFINSField { get => Fmt.N(PCOFINS, Fmt.P); set => PCOFINS = Fmt.D(value); }
        [XmlIgnore] public double VCOFINS { get; set; }
        [XmlElement("vCOFINS")] public string VCOFINSField { get => Fmt.N(VCOFINS); set => VCOFINS = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class COFINSQtde
    {
        [XmlElement("CST")] public string CST { get; set; }
        [XmlIgnore] public double QBCProd { get; set; }
        [XmlElement("qBCProd")] public string QBCProdField { get => Fmt.N(QBCProd, Fmt.Q); set => QBCProd = Fmt.D(value); }
        [XmlIgnore] public double VAliqProd { get; set; }
        [XmlElement("vAliqProd")] public string VAliqProdField { get => Fmt.N(VAliqProd, Fmt.Q); set => VAliqProd = Fmt.D(value); }
        [XmlIgnore] public double VCOFINS { get; set; }
        [XmlElement("vCOFINS")] public string VCOFINSField { get => Fmt.N(VCOFINS); set => VCOFINS = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class COFINSNT
    {
        [XmlElement("CST")] public string CST { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class COFINSOutr
    {
        [XmlElement("CST")] public string CST { get; set; }
        [XmlIgnore] public double? VBC { get; set; }
        [XmlElement("vBC")] public string VBCField { get => Fmt.N(VBC); set => VBC = Fmt.DN(value); }
        [XmlIgnore] public double? PCOFINS { get; set; }
        [XmlElement("pCOFINS")] public string PCOFINSField { get => Fmt.N(PCOFINS, Fmt.P); set => PCOFINS = Fmt.DN(value); }
        [XmlIgnore] public double? VCOFINS { get; set; }
        [XmlElement("vCOFINS")] public string VCOFINSField { get => Fmt.N(VCOFINS); set => VCOFINS = Fmt.DN(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class IPI
    {
        [XmlElement("cEnq")] public string CEnq { get; set; }
        [XmlElement("IPITrib")] public IPITrib IPITrib { get; set; }
        [XmlElement("IPINT")] public IPINT IPINT { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class IPITrib
    {
        [XmlElement("CST")] public string CST { get; set; }
        [XmlIgnore] public double VBC { get; set; }
        [XmlElement("vBC")] public string VBCField { get => Fmt.N(VBC); set => VBC = Fmt.D(value); }
        [XmlIgnore] public double PIPI { get; set; }
        [XmlElement("pIPI")] public string PIPIField { get => Fmt.N(PIPI, Fmt.P); set => PIPI = Fmt.D(value); }
        [XmlIgnore] public double VIPI { get; set; }
        [XmlElement("vIPI")] public string VIPIField { get => Fmt.N(VIPI); set => VIPI = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class IPINT
    {
        [XmlElement("CST")] public string CST { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class II
    {
        [XmlIgnore] public double VBC { get; set; }
        [XmlElement("vBC")] public string VBCField { get => Fmt.N(VBC); set => VBC = Fmt.D(value); }
        [XmlIgnore] public double VDespAdu { get; set; }
        [XmlElement("vDespAdu")] public string VDespAduField { get => Fmt.N(VDespAdu); set => VDespAdu = Fmt.D(value); }
        [XmlIgnore] public double VII { get; set; }
        [XmlElement("vII")] public string VIIField { get => Fmt.N(VII); set => VII = Fmt.D(value); }
        [XmlIgnore] public double VIOF { get; set; }
        [XmlElement("vIOF")] public string VIOFField { get => Fmt.N(VIOF); set => VIOF = Fmt.D(value); }
    // Reforma tributária: imposto seletivo e IBS/CBS.
    }

    [XmlType(Namespace = Ns.NFe)]
    public class IS
    {
        [XmlElement("CSTIS")] public string CSTIS { get; set; }
        [XmlElement("cClassTribIS")] public string CClassTribIS { get; set; }
        [XmlIgnore] public double VBCIS { get; set; }
        [XmlElement("vBCIS")] public string VBCISField { get => Fmt.N(VBCIS); set => VBCIS = Fmt.D(value); }
        [XmlIgnore] public double PIS { get; set; }
        [XmlElement("pIS")] public string PISField { get => Fmt.N(PIS, Fmt.P); set => PIS = Fmt.D(value); }
        [XmlIgnore] public double VIS { get; set; }
        [XmlElement("vIS")] public string VISField { get => Fmt.N(VIS); set => VIS = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class IBSCBS
    {
        [XmlElement("CST")] public string CST { get; set; }
        [XmlElement("cClassTrib")] public string CClassTrib { get; set; }
        [XmlElement("gIBSCBS")] public GIBSCBS GIBSCBS { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class GIBSCBS
    {
        [XmlIgnore] public double VBC { get; set; }
        [XmlElement("vBC")] public string VBCField { get => Fmt.N(VBC); set => VBC = Fmt.D(value); }
        [XmlElement("gIBSUF")] public GIBSUF GIBSUF { get; set; }
        [XmlElement("gIBSMun")] public GIBSMun GIBSMun { get; set; }
        [XmlIgnore] public double VIBS { get; set; }
        [XmlElement("vIBS")] public string VIBSField { get => Fmt.N(VIBS); set => VIBS = Fmt.D(value); }
        [XmlElement("gCBS")] public GCBS GCBS { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class GIBSUF
    {
        [XmlIgnore] public double PIBSUF { get; set; }
        [XmlElement("pIBSUF")] public string PIBSUFField { get => Fmt.N(PIBSUF, Fmt.P); set => PIBSUF = Fmt.D(value); }
        [XmlElement("gDif")] public GDif GDif { get; set; }
        [XmlElement("gDevTrib")] public GDevTrib GDevTrib { get; set; }
        [XmlElement("gRed")] public GRed GRed { get; set; }
        [XmlIgnore] public double VIBSUF { get; set; }
        [XmlElement("vIBSUF")] public string VIBSUFField { get => Fmt.N(VIBSUF); set => VIBSUF = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class GIBSMun
    {
        [XmlIgnore] public double PIBSMun { get; set; }
        [XmlElement("pIBSMun")] public string PIBSMunField { get => Fmt.N(PIBSMun, Fmt.P); set => PIBSMun = Fmt.D(value); }
        [XmlElement("gDif")] public GDif GDif { get; set; }
        [XmlElement("gDevTrib")] public GDevTrib GDevTrib { get; set; }
        [XmlElement("gRed")] public GRed GRed { get; set; }
        [XmlIgnore] public double VIBSMun { get; set; }
        [XmlElement("vIBSMun")] public string VIBSMunField { get => Fmt.N(VIBSMun); set => VIBSMun = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class GCBS
    {
        [XmlIgnore] public double PCBS { get; set; }
        [XmlElement("pCBS")] public string PCBSField { get => Fmt.N(PCBS, Fmt.P); set => PCBS = Fmt.D(value); }
        [XmlElement("gDif")] public GDif GDif { get; set; }
        [XmlElement("gDevTrib")] public GDevTrib GDevTrib { get; set; }
        [XmlElement("gRed")] public GRed GRed { get; set; }
        [XmlIgnore] public double VCBS { get; set; }
        [XmlElement("vCBS")] public string VCBSField { get => Fmt.N(VCBS); set => VCBS = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class GDif
    {
        [XmlIgnore] public double PDif { get; set; }
        [XmlElement("pDif")] public string PDifField { get => Fmt.N(PDif, Fmt.P); set => PDif = Fmt.D(value); }
        [XmlIgnore] public double VDif { get; set; }
        [XmlElement("vDif")] public string VDifField { get => Fmt.N(VDif); set => VDif = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class GDevTrib
    {
        [XmlIgnore] public double VDevTrib { get; set; }
        [XmlElement("vDevTrib")] public string VDevTribField { get => Fmt.N(VDevTrib); set => VDevTrib = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class GRed
    {
        [XmlIgnore] public double PRedAliq { get; set; }
        [XmlElement("pRedAliq")] public string PRedAliqField { get => Fmt.N(PRedAliq, Fmt.P); set => PRedAliq = Fmt.D(value); }
        [XmlIgnore] public double PAliqEfet { get; set; }
        [XmlElement("pAliqEfet")] public string PAliqEfetField { get => Fmt.N(PAliqEfet, Fmt.P); set => PAliqEfet = Fmt.D(value); }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class ImpostoDevol
    {
        [XmlIgnore] public double PDevol { get; set; }
        [XmlElement("pDevol")] public string PDevolField { get => Fmt.N(PDevol, Fmt.V); set => PDevol = Fmt.D(value); }
        [XmlElement("IPI")] public IPIDevol IPI { get; set; }
    }

    [XmlType(Namespace = Ns.NFe)]
    public class IPIDevol
    {
        [XmlIgnore] public double VIPIDevol { get; set; }
        [XmlElement("vIPIDevol")] public string VIPIDevolField { get => Fmt.N(VIPIDevol); set => VIPIDevol = Fmt.D(value); }
    }
}
