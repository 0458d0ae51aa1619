/*
 * Converts between the application's own values and the Unimake DFe types used for NF-e, and reads
 * ICMS and IPI figures from a deserialized Imposto. The environment and regime helpers map a flag
 * or enum to the matching library enum. The UF helpers convert two-letter state codes in both
 * directions; when nothing matches they return the enum's default or an empty string.
 * DeserializaXml loads a processed NF-e from disk. The Get* extractors then read one item's
 * Imposto by checking its ICMS group properties in a fixed order and taking the field from the
 * first non-null group, except GetSTPorIcm, where the last non-null group wins. Missing groups or
 * fields give 0, false or an empty string, but a null imposto argument throws.
 */
using ZenlaNix.Util;

namespace ZenlaNix.Nfe.UniNfe.Utilitarios
{
    /// <summary>
    /// Holds only static methods and keeps no state, so calls need no set-up and can come in any
    /// order.
    /// </summary>
    public class UniNfeUtilitarios
    {
        /// <summary>
        /// true gives Producao and false gives Homologacao; no other result is possible.
        /// </summary>
        public static Unimake.Business.DFe.Servicos.TipoAmbiente GetTipoAmbiente(bool producao)
        {
            return producao ? Unimake.Business.DFe.Servicos.TipoAmbiente.Producao : Unimake.Business.DFe.Servicos.TipoAmbiente.Homologacao;
        }
        /// <summary>
        /// Checks the three named regimes in turn; any other RegimeTributarioNfe value falls
        /// through to SimplesNacionalExcessoSublimite instead of throwing.
        /// </summary>
        public static Unimake.Business.DFe.Servicos.CRT GetCTRByTipoTributacaoNFe(Ambiente.RegimeTributarioNfe regime)
        {
            if (regime == Ambiente.RegimeTributarioNfe.SimplesNacional)
                return Unimake.Business.DFe.Servicos.CRT.SimplesNacional;
            else if (regime == Ambiente.RegimeTributarioNfe.RegimeNormal)
                return Unimake.Business.DFe.Servicos.CRT.RegimeNormal;
            else if (regime == Ambiente.RegimeTributarioNfe.SimplesNacionalMei)
                return Unimake.Business.DFe.Servicos.CRT.SimplesNacionalMEI;
            return Unimake.Business.DFe.Servicos.CRT.SimplesNacionalExcessoSublimite;
        }

        public static Unimake.Business.DFe.Servicos.UFBrasil GetUfByString(string uf)
        {
            // The input goes through GetDBString and is lowercased before any comparison, so "SP",
            // "sp" and "Sp" all reach the "sp" branch.
            uf = UtilitariosConversao.GetDBString(uf).ToLower();

            if (uf == "ac")
                return Unimake.Business.DFe.Servicos.UFBrasil.AC;

            if (uf == "al")
                return Unimake.Business.DFe.Servicos.UFBrasil.AL;

            if (uf == "am")
                return Unimake.Business.DFe.Servicos.UFBrasil.AM;

            // "an" maps to UFBrasil.AN here, but GetEstado in UtilitariosUniNfeService does not
            // list it.
            if (uf == "an")
                return Unimake.Business.DFe.Servicos.UFBrasil.AN;

            if (uf == "ap")
                return Unimake.Business.DFe.Servicos.UFBrasil.AP;

            if (uf == "ba")
                return Unimake.Business.DFe.Servicos.UFBrasil.BA;

            if (uf == "ce")
                return Unimake.Business.DFe.Servicos.UFBrasil.CE;

            if (uf == "df")
                return Unimake.Business.DFe.Servicos.UFBrasil.DF;

            if (uf == "es")
                return Unimake.Business.DFe.Servicos.UFBrasil.ES;

            if (uf == "ex")
                return Unimake.Business.DFe.Servicos.UFBrasil.EX;

            if (uf == "go")
                return Unimake.Business.DFe.Servicos.UFBrasil.GO;

            if (uf == "ma")
                return Unimake.Business.DFe.Servicos.UFBrasil.MA;

            if (uf == "mg")
                return Unimake.Business.DFe.Servicos.UFBrasil.MG;

            if (uf == "ms")
                return Unimake.Business.DFe.Servicos.UFBrasil.MS;

            if (uf == "mt")
                return Unimake.Business.DFe.Servicos.UFBrasil.MT;

            if (uf == "pa")
                return Unimake.Business.DFe.Servicos.UFBrasil.PA;

            if (uf == "pb")
                return Unimake.Business.DFe.Servicos.UFBrasil.PB;

            if (uf == "pe")
                return Unimake.Business.DFe.Servicos.UFBrasil.PE;

            if (uf == "pi")
                return Unimake.Business.DFe.Servicos.UFBrasil.PI;

            if (uf == "pr")
                return Unimake.Business.DFe.Servicos.UFBrasil.PR;

            if (uf == "rj")
                return Unimake.Business.DFe.Servicos.UFBrasil.RJ;

            if (uf == "rn")
                return Unimake.Business.DFe.Servicos.UFBrasil.RN;

            if (uf == "ro")
                return Unimake.Business.DFe.Servicos.UFBrasil.RO;

            if (uf == "rr")
                return Unimake.Business.DFe.Servicos.UFBrasil.RR;

            if (uf == "rs")
                return Unimake.Business.DFe.Servicos.UFBrasil.RS;

            if (uf == "sc")
                return Unimake.Business.DFe.Servicos.UFBrasil.SC;

            if (uf == "se")
                return Unimake.Business.DFe.Servicos.UFBrasil.SE;

            if (uf == "sp")
                return Unimake.Business.DFe.Servicos.UFBrasil.SP;

            if (uf == "to")
                return Unimake.Business.DFe.Servicos.UFBrasil.TO;

            // An unmatched string gives default(UFBrasil), the enum's zero value, not an
            // exception.
            return default(Unimake.Business.DFe.Servicos.UFBrasil);
        }

        /// <summary>
        /// Reverse of GetUfByString with uppercase output; for example UFBrasil.RS gives "RS", and
        /// GetUfByString("RS") gives back UFBrasil.RS.
        /// </summary>
        public static string GetStringByUf(Unimake.Business.DFe.Servicos.UFBrasil uf)
        {
            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.AC)
                return "AC";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.AL)
                return "AL";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.AM)
                return "AM";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.AN)
                return "AN";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.AP)
                return "AP";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.BA)
                return "BA";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.CE)
                return "CE";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.DF)
                return "DF";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.ES)
                return "ES";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.EX)
                return "EX";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.GO)
                return "GO";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.MA)
                return "MA";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.MG)
                return "MG";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.MS)
                return "MS";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.MT)
                return "MT";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.PA)
                return "PA";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.PB)
                return "PB";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.PE)
                return "PE";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.PI)
                return "PI";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.PR)
                return "PR";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.RJ)
                return "RJ";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.RN)
                return "RN";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.RO)
                return "RO";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.RR)
                return "RR";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.RS)
                return "RS";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.SC)
                return "SC";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.SE)
                return "SE";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.SP)
                return "SP";

            if (uf == Unimake.Business.DFe.Servicos.UFBrasil.TO)
                return "TO";

            // An enum value that is none of the listed members gives an empty string.
            return "";
        }

        /// <summary>
        /// Reads the whole file at filenameXml into an XmlDocument, then passes that document to
        /// XMLUtility.Deserializar to build the NfeProc. A missing file or malformed XML makes
        /// XmlDocument.Load throw, and the exception reaches the caller.
        /// </summary>
        public static Unimake.Business.DFe.Xml.NFe.NfeProc DeserializaXml(string filenameXml)
        {
            var doc = new System.Xml.XmlDocument();
            doc.Load(filenameXml);

            var objNfePprc = Unimake.Business.DFe.Utility.XMLUtility.Deserializar<Unimake.Business.DFe.Xml.NFe.NfeProc>(doc);

            return objNfePprc;
        }

        /// <summary>
        /// Returns the code of the first non-null ICMS group in the order below. The regular
        /// groups, ICMSPart and ICMSST give CST, and the ICMSSN groups give CSOSN, so the same
        /// string can hold either kind of code.
        /// </summary>
        public static string GetCSTIcms(Unimake.Business.DFe.Xml.NFe.Imposto imposto)
        {
            // A null ICMS element gives an empty string, while a null imposto throws
            // NullReferenceException at this line.
            if (imposto.ICMS == null)
                return "";

            if (imposto.ICMS.ICMS00 != null)
                return imposto.ICMS.ICMS00.CST;

            if (imposto.ICMS.ICMS02 != null)
                return imposto.ICMS.ICMS02.CST;

            if (imposto.ICMS.ICMS10 != null)
                return imposto.ICMS.ICMS10.CST;

            if (imposto.ICMS.ICMS15 != null)
                return imposto.ICMS.ICMS15.CST;

            if (imposto.ICMS.ICMS20 != null)
                return imposto.ICMS.ICMS20.CST;

            if (imposto.ICMS.ICMS30 != null)
                return imposto.ICMS.ICMS30.CST;

            if (imposto.ICMS.ICMS40 != null)
                return imposto.ICMS.ICMS40.CST;

            if (imposto.ICMS.ICMS51 != null)
                return imposto.ICMS.ICMS51.CST;

            if (imposto.ICMS.ICMS53 != null)
                return imposto.ICMS.ICMS53.CST;

            if (imposto.ICMS.ICMS60 != null)
                return imposto.ICMS.ICMS60.CST;

            if (imposto.ICMS.ICMS61 != null)
                return imposto.ICMS.ICMS61.CST;

            if (imposto.ICMS.ICMS70 != null)
                return imposto.ICMS.ICMS70.CST;

            if (imposto.ICMS.ICMS90 != null)
                return imposto.ICMS.ICMS90.CST;

            if (imposto.ICMS.ICMSPart != null)
                return imposto.ICMS.ICMSPart.CST;

            if (imposto.ICMS.ICMSSN101 != null)
                return imposto.ICMS.ICMSSN101.CSOSN;

            if (imposto.ICMS.ICMSSN102 != null)
                return imposto.ICMS.ICMSSN102.CSOSN;

            if (imposto.ICMS.ICMSSN201 != null)
                return imposto.ICMS.ICMSSN201.CSOSN;

            if (imposto.ICMS.ICMSSN202 != null)
                return imposto.ICMS.ICMSSN202.CSOSN;

            if (imposto.ICMS.ICMSSN500 != null)
                return imposto.ICMS.ICMSSN500.CSOSN;

            if (imposto.ICMS.ICMSSN900 != null)
                return imposto.ICMS.ICMSSN900.CSOSN;

            if (imposto.ICMS.ICMSST != null)
                return imposto.ICMS.ICMSST.CST;

            // If none of the listed groups is present, the result is an empty string.
            return "";
        }

        /// <summary>
        /// Reports whether the item's code is in the fixed set checked on the return line. Unlike
        /// GetCSTIcms, every if below runs, so when more than one group is non-null, the last one
        /// in this order supplies the code.
        /// </summary>
        public static bool GetSTPorIcm(Unimake.Business.DFe.Xml.NFe.Imposto imposto)
        {
            string cst = "";

            if (imposto.ICMS == null)
                return false;

            if (imposto.ICMS.ICMS00 != null)
                cst = imposto.ICMS.ICMS00.CST;

            if (imposto.ICMS.ICMS02 != null)
                cst = imposto.ICMS.ICMS02.CST;

            if (imposto.ICMS.ICMS10 != null)
                cst = imposto.ICMS.ICMS10.CST;

            if (imposto.ICMS.ICMS15 != null)
                cst = imposto.ICMS.ICMS15.CST;

            if (imposto.ICMS.ICMS20 != null)
                cst = imposto.ICMS.ICMS20.CST;

            if (imposto.ICMS.ICMS30 != null)
                cst = imposto.ICMS.ICMS30.CST;

            if (imposto.ICMS.ICMS40 != null)
                cst = imposto.ICMS.ICMS40.CST;

            if (imposto.ICMS.ICMS51 != null)
                cst = imposto.ICMS.ICMS51.CST;

            if (imposto.ICMS.ICMS53 != null)
                cst = imposto.ICMS.ICMS53.CST;

            if (imposto.ICMS.ICMS60 != null)
                cst = imposto.ICMS.ICMS60.CST;

            if (imposto.ICMS.ICMS61 != null)
                cst = imposto.ICMS.ICMS61.CST;

            if (imposto.ICMS.ICMS70 != null)
                cst = imposto.ICMS.ICMS70.CST;

            if (imposto.ICMS.ICMS90 != null)
                cst = imposto.ICMS.ICMS90.CST;

            if (imposto.ICMS.ICMSPart != null)
                cst = imposto.ICMS.ICMSPart.CST;

            if (imposto.ICMS.ICMSSN101 != null)
                cst = imposto.ICMS.ICMSSN101.CSOSN;

            if (imposto.ICMS.ICMSSN102 != null)
                cst = imposto.ICMS.ICMSSN102.CSOSN;

            if (imposto.ICMS.ICMSSN201 != null)
                cst = imposto.ICMS.ICMSSN201.CSOSN;

            if (imposto.ICMS.ICMSSN202 != null)
                cst = imposto.ICMS.ICMSSN202.CSOSN;

            if (imposto.ICMS.ICMSSN500 != null)
                cst = imposto.ICMS.ICMSSN500.CSOSN;

            if (imposto.ICMS.ICMSSN900 != null)
                cst = imposto.ICMS.ICMSSN900.CSOSN;

            if (imposto.ICMS.ICMSST != null)
                cst = imposto.ICMS.ICMSST.CST;

            // CST and CSOSN codes share one comparison list. For example, an item whose only group
            // is ICMSSN202 with CSOSN "202" gives true, and one with only ICMS00 and CST "00"
            // gives false. An empty code, when no group is set, gives false.
            return cst == "10" || cst == "60" || cst == "70" || cst == "500" || cst == "201" || cst == "202" || cst == "203";
        }

        /// <summary>
        /// Uses the same order as GetCSTIcms and converts the first non-null group's Orig to int
        /// with GetDBInt32. A null ICMS, or no listed group, also gives 0, so a result of 0 does
        /// not by itself show that a group was found.
        /// </summary>
        public static int GetOrigemMercadoria(Unimake.Business.DFe.Xml.NFe.Imposto imposto)
        {
            if (imposto.ICMS == null)
                return 0;

            if (imposto.ICMS.ICMS00 != null)
                return UtilitariosConversao.GetDBInt32(imposto.ICMS.ICMS00.Orig);

            if (imposto.ICMS.ICMS02 != null)
                return UtilitariosConversao.GetDBInt32(imposto.ICMS.ICMS02.Orig);

            if (imposto.ICMS.ICMS10 != null)
                return UtilitariosConversao.GetDBInt32(imposto.ICMS.ICMS10.Orig);

            if (imposto.ICMS.ICMS15 != null)
                return UtilitariosConversao.GetDBInt32(imposto.ICMS.ICMS15.Orig);

            if (imposto.ICMS.ICMS20 != null)
                return UtilitariosConversao.GetDBInt32(imposto.ICMS.ICMS20.Orig);

            if (imposto.ICMS.ICMS30 != null)
                return UtilitariosConversao.GetDBInt32(imposto.ICMS.ICMS30.Orig);

            if (imposto.ICMS.ICMS40 != null)
                return UtilitariosConversao.GetDBInt32(imposto.ICMS.ICMS40.Orig);

            if (imposto.ICMS.ICMS51 != null)
                return UtilitariosConversao.GetDBInt32(imposto.ICMS.ICMS51.Orig);

            if (imposto.ICMS.ICMS53 != null)
                return UtilitariosConversao.GetDBInt32(imposto.ICMS.ICMS53.Orig);

            if (imposto.ICMS.ICMS60 != null)
                return UtilitariosConversao.GetDBInt32(imposto.ICMS.ICMS60.Orig);

            if (imposto.ICMS.ICMS61 != null)
                return UtilitariosConversao.GetDBInt32(imposto.ICMS.ICMS61.Orig);

            if (imposto.ICMS.ICMS70 != null)
                return UtilitariosConversao.GetDBInt32(imposto.ICMS.ICMS70.Orig);

            if (imposto.ICMS.ICMS90 != null)
                return UtilitariosConversao.GetDBInt32(imposto.ICMS.ICMS90.Orig);

            if (imposto.ICMS.ICMSPart != null)
                return UtilitariosConversao.GetDBInt32(imposto.ICMS.ICMSPart.Orig);

            if (imposto.ICMS.ICMSSN101 != null)
                return UtilitariosConversao.GetDBInt32(imposto.ICMS.ICMSSN101.Orig);

            if (imposto.ICMS.ICMSSN102 != null)
                return UtilitariosConversao.GetDBInt32(imposto.ICMS.ICMSSN102.Orig);

            if (imposto.ICMS.ICMSSN201 != null)
                return UtilitariosConversao.GetDBInt32(imposto.ICMS.ICMSSN201.Orig);

            if (imposto.ICMS.ICMSSN202 != null)
                return UtilitariosConversao.GetDBInt32(imposto.ICMS.ICMSSN202.Orig);

            if (imposto.ICMS.ICMSSN500 != null)
                return UtilitariosConversao.GetDBInt32(imposto.ICMS.ICMSSN500.Orig);

            if (imposto.ICMS.ICMSSN900 != null)
                return UtilitariosConversao.GetDBInt32(imposto.ICMS.ICMSSN900.Orig);

            if (imposto.ICMS.ICMSST != null)
                return UtilitariosConversao.GetDBInt32(imposto.ICMS.ICMSST.Orig);

            return 0;
        }

        /// <summary>
        /// Only the seven groups below are checked for VBC. Any other group, such as ICMS40 or
        /// ICMSSN102, gives 0 even when it is present.
        /// </summary>
        public static double GetValorBaseIcms(Unimake.Business.DFe.Xml.NFe.Imposto imposto)
        {
            if (imposto.ICMS == null)
                return 0;

            if (imposto.ICMS.ICMS00 != null)
                return imposto.ICMS.ICMS00.VBC;

            if (imposto.ICMS.ICMS10 != null)
                return imposto.ICMS.ICMS10.VBC;

            if (imposto.ICMS.ICMS20 != null)
                return imposto.ICMS.ICMS20.VBC;

            if (imposto.ICMS.ICMS70 != null)
                return imposto.ICMS.ICMS70.VBC;

            if (imposto.ICMS.ICMS90 != null)
                return imposto.ICMS.ICMS90.VBC;

            if (imposto.ICMS.ICMSPart != null)
                return imposto.ICMS.ICMSPart.VBC;

            if (imposto.ICMS.ICMSSN900 != null)
                return imposto.ICMS.ICMSSN900.VBC;

            return 0;
        }

        /// <summary>
        /// For the regular groups and ICMSPart the result is PICMS, but for ICMSSN101 and ICMSSN201
        /// it is PCredSN, so the kind of rate returned depends on which group the item carries.
        /// </summary>
        public static double GetAliquotaIcms(Unimake.Business.DFe.Xml.NFe.Imposto imposto)
        {
            if (imposto.ICMS == null)
                return 0;

            if (imposto.ICMS.ICMS00 != null)
                return imposto.ICMS.ICMS00.PICMS;

            if (imposto.ICMS.ICMS10 != null)
                return imposto.ICMS.ICMS10.PICMS;

            if (imposto.ICMS.ICMS20 != null)
                return imposto.ICMS.ICMS20.PICMS;

            if (imposto.ICMS.ICMS70 != null)
                return imposto.ICMS.ICMS70.PICMS;

            if (imposto.ICMS.ICMS90 != null)
                return imposto.ICMS.ICMS90.PICMS;

            if (imposto.ICMS.ICMSPart != null)
                return imposto.ICMS.ICMSPart.PICMS;

            if (imposto.ICMS.ICMSSN101 != null)
                return imposto.ICMS.ICMSSN101.PCredSN;

            // ICMSSN201's PCredSN goes through GetDBDouble before it is returned, while
            // ICMSSN101's is returned as it is.
            if (imposto.ICMS.ICMSSN201 != null)
                return UtilitariosConversao.GetDBDouble(imposto.ICMS.ICMSSN201.PCredSN);

            // For ICMSSN900 the value returned is the group's PICMS field.
            if (imposto.ICMS.ICMSSN900 != null)
                return UtilitariosConversao.GetDBDouble(imposto.ICMS.ICMSSN900.PICMS);

            return 0;
        }

        /// <summary>
        /// Follows the same split as GetAliquotaIcms: VICMS for the regular groups, ICMSPart and
        /// ICMSSN900, and VCredICMSSN for ICMSSN101 and ICMSSN201. For example, an item with only
        /// ICMSSN101 returns its VCredICMSSN, and one with only ICMS40 returns 0.
        /// </summary>
        public static double GetValorIcms(Unimake.Business.DFe.Xml.NFe.Imposto imposto)
        {
            if (imposto.ICMS == null)
                return 0;

            if (imposto.ICMS.ICMS00 != null)
                return imposto.ICMS.ICMS00.VICMS;

            if (imposto.ICMS.ICMS10 != null)
                return imposto.ICMS.ICMS10.VICMS;

            if (imposto.ICMS.ICMS20 != null)
                return imposto.ICMS.ICMS20.VICMS;

            if (imposto.ICMS.ICMS70 != null)
                return imposto.ICMS.ICMS70.VICMS;

            if (imposto.ICMS.ICMS90 != null)
                return imposto.ICMS.ICMS90.VICMS;

            if (imposto.ICMS.ICMSPart != null)
                return imposto.ICMS.ICMSPart.VICMS;

            if (imposto.ICMS.ICMSSN101 != null)
                return imposto.ICMS.ICMSSN101.VCredICMSSN;

            if (imposto.ICMS.ICMSSN201 != null)
                return UtilitariosConversao.GetDBDouble(imposto.ICMS.ICMSSN201.VCredICMSSN);

            if (imposto.ICMS.ICMSSN900 != null)
                return UtilitariosConversao.GetDBDouble(imposto.ICMS.ICMSSN900.VICMS);

            return 0;
        }

        /// <summary>
        /// Only the groups listed here are checked for VICMSST; ICMS60, ICMSST and the groups not
        /// listed give 0.
        /// </summary>
        public static double GetValorIcmsST(Unimake.Business.DFe.Xml.NFe.Imposto imposto)
        {
            if (imposto.ICMS == null)
                return 0;

            if (imposto.ICMS.ICMS10 != null)
                return imposto.ICMS.ICMS10.VICMSST;

            if (imposto.ICMS.ICMS70 != null)
                return imposto.ICMS.ICMS70.VICMSST;

            if (imposto.ICMS.ICMS90 != null)
                return imposto.ICMS.ICMS90.VICMSST;

            if (imposto.ICMS.ICMSPart != null)
                return imposto.ICMS.ICMSPart.VICMSST;

            if (imposto.ICMS.ICMSSN201 != null)
                return imposto.ICMS.ICMSSN201.VICMSST;

            if (imposto.ICMS.ICMSSN202 != null)
                return imposto.ICMS.ICMSSN202.VICMSST;

            if (imposto.ICMS.ICMSSN900 != null)
                return imposto.ICMS.ICMSSN900.VICMSST;

            return 0;
        }

        /// <summary>
        /// Reads VIPI only from the IPITrib group; a null IPI, or an IPI without IPITrib, gives 0.
        /// </summary>
        public static double GetValorIPI(Unimake.Business.DFe.Xml.NFe.Imposto imposto)
        {
            if (imposto.IPI == null)
                return 0;

            if (imposto.IPI.IPITrib != null)
                return imposto.IPI.IPITrib.VIPI;

            return 0;
        }
    }
}
