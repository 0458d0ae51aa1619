/*
 * Maps the national NFS-e document returned after a send into classes for XmlSerializer, with
 * every element bound by name in the same national namespace. The classes nest into one graph:
 * Emit holds EnderNac, Prest holds RegTrib, Toma holds End, which holds EndNac, and Serv holds
 * LocPrest and CServ. IBSCBS holds Valores and TotCIBS. Valores carries the Uf, Mun and Fed rate
 * groups plus VServPrest and Trib, and TotCIBS carries GIBS, which is split into GIBSUFTot and
 * GIBSMunTot, and GCBS. Nothing here computes or checks totals; each value is held exactly as
 * read.
 */
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.MDFeServices.NFSeNacional.Models.Envio.Retorno
{
    /// <summary>
    /// EnderNac is the address under emit. Its CMun is an int, so a non-numeric municipality code
    /// makes deserialization fail and leading zeros are lost, unlike the string CMun in EndNac.
    /// </summary>
    [XmlRoot(ElementName = "enderNac", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class EnderNac
    {

        [XmlElement(ElementName = "xLgr", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string XLgr { get; set; }

        [XmlElement(ElementName = "nro", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string Nro { get; set; }

        [XmlElement(ElementName = "xBairro", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string XBairro { get; set; }

        [XmlElement(ElementName = "cMun", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public int CMun { get; set; }
        [XmlElement(ElementName = "UF", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string UF { get; set; }
        /// <summary>
        /// CEP stays a string, so a postal code that starts with 0 keeps that digit.
        /// </summary>
        [XmlElement(ElementName = "CEP", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string CEP { get; set; }
    }

    /// <summary>
    /// Emit identifies the emit element's party by CNPJ and municipal registration, both strings,
    /// and adds a name and the national address block.
    /// </summary>
    [XmlRoot(ElementName = "emit", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class Emit
    {

        [XmlElement(ElementName = "CNPJ", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string CNPJ { get; set; }

        [XmlElement(ElementName = "IM", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string IM { get; set; }

        [XmlElement(ElementName = "xNome", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string XNome { get; set; }

        [XmlElement(ElementName = "enderNac", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public EnderNac EnderNac { get; set; }
    }

    /// <summary>
    /// This Valores is in the national namespace and is a separate type from the ABRASF Valores;
    /// code that imports both C# namespaces must qualify the name.
    /// </summary>
    [XmlRoot(ElementName = "valores", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class Valores
    {

        /// <summary>
        /// VLiq, VBC and VCalcReeRepRes are non-nullable decimals: they are always written, are 0
        /// when unset, and read back as 0 when absent.
        /// </summary>
        [XmlElement(ElementName = "vLiq", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public decimal VLiq { get; set; }

        [XmlElement(ElementName = "vBC", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public decimal VBC { get; set; }

        [XmlElement(ElementName = "vCalcReeRepRes", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public decimal VCalcReeRepRes { get; set; }

        /// <summary>
        /// Uf, Mun and Fed are reference types, so a null group is left out on write and stays null
        /// when its element is missing; callers must check for null before reading the rates
        /// inside.
        /// </summary>
        [XmlElement(ElementName = "uf", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public Uf Uf { get; set; }

        [XmlElement(ElementName = "mun", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public Mun Mun { get; set; }

        [XmlElement(ElementName = "fed", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public Fed Fed { get; set; }

        [XmlElement(ElementName = "vServPrest", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public VServPrest VServPrest { get; set; }

        [XmlElement(ElementName = "trib", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public Trib Trib { get; set; }
    }

    /// <summary>
    /// Uf holds two state-level rates; like all decimals here they use invariant formatting, so
    /// 0.1m is written as "0.1".
    /// </summary>
    [XmlRoot(ElementName = "uf", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class Uf
    {

        [XmlElement(ElementName = "pIBSUF", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public decimal PIBSUF { get; set; }

        [XmlElement(ElementName = "pAliqEfetUF", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public decimal PAliqEfetUF { get; set; }
    }

    /// <summary>
    /// Mun holds the municipal counterparts of the Uf rates, in the same decimal form.
    /// </summary>
    [XmlRoot(ElementName = "mun", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class Mun
    {

        [XmlElement(ElementName = "pIBSMun", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public decimal PIBSMun { get; set; }

        [XmlElement(ElementName = "pAliqEfetMun", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public decimal PAliqEfetMun { get; set; }
    }

    /// <summary>
    /// Fed holds the federal CBS rate and its effective rate.
    /// </summary>
    [XmlRoot(ElementName = "fed", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class Fed
    {

        [XmlElement(ElementName = "pCBS", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public decimal PCBS { get; set; }

        [XmlElement(ElementName = "pAliqEfetCBS", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public decimal PAliqEfetCBS { get; set; }
    }

    /// <summary>
    /// GIBSUFTot and GIBSMunTot each carry a single amount and sit under GIBS beside VIBSTot.
    /// </summary>
    [XmlRoot(ElementName = "gIBSUFTot", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class GIBSUFTot
    {

        [XmlElement(ElementName = "vIBSUF", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public decimal VIBSUF { get; set; }
    }

    [XmlRoot(ElementName = "gIBSMunTot", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class GIBSMunTot
    {

        [XmlElement(ElementName = "vIBSMun", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public decimal VIBSMun { get; set; }
    }

    /// <summary>
    /// VIBSTot is stored as given and is not summed from the state and municipal parts, so parts of
    /// 10.00 and 5.00 do not force a total of 15.00 in this object.
    /// </summary>
    [XmlRoot(ElementName = "gIBS", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class GIBS
    {

        [XmlElement(ElementName = "vIBSTot", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public decimal VIBSTot { get; set; }

        [XmlElement(ElementName = "gIBSUFTot", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public GIBSUFTot GIBSUFTot { get; set; }

        [XmlElement(ElementName = "gIBSMunTot", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public GIBSMunTot GIBSMunTot { get; set; }
    }

    /// <summary>
    /// GCBS carries only the CBS amount and sits under TotCIBS beside GIBS.
    /// </summary>
    [XmlRoot(ElementName = "gCBS", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class GCBS
    {

        [XmlElement(ElementName = "vCBS", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public decimal VCBS { get; set; }
    }

    /// <summary>
    /// TotCIBS groups the note total with the IBS and CBS groups; VTotNF is a decimal and is
    /// written as 0 when never set.
    /// </summary>
    [XmlRoot(ElementName = "totCIBS", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class TotCIBS
    {

        [XmlElement(ElementName = "vTotNF", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public decimal VTotNF { get; set; }

        [XmlElement(ElementName = "gIBS", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public GIBS GIBS { get; set; }

        [XmlElement(ElementName = "gCBS", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public GCBS GCBS { get; set; }
    }

    /// <summary>
    /// IBSCBS ties together the incidence location, the Valores and TotCIBS groups, and four
    /// indicators kept as strings, so those codes pass through without numeric parsing.
    /// </summary>
    [XmlRoot(ElementName = "IBSCBS", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class IBSCBS
    {

        [XmlElement(ElementName = "cLocalidadeIncid", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string CLocalidadeIncid { get; set; }

        [XmlElement(ElementName = "xLocalidadeIncid", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string XLocalidadeIncid { get; set; }

        [XmlElement(ElementName = "valores", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public Valores Valores { get; set; }

        [XmlElement(ElementName = "totCIBS", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public TotCIBS TotCIBS { get; set; }

        [XmlElement(ElementName = "finNFSe", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string FinNFSe { get; set; }

        [XmlElement(ElementName = "indFinal", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string IndFinal { get; set; }

        [XmlElement(ElementName = "cIndOp", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string CIndOp { get; set; }

        [XmlElement(ElementName = "indDest", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string IndDest { get; set; }
    }

    /// <summary>
    /// RegTrib's three regime fields are strings, so values such as codes with leading zeros
    /// survive unchanged and no range is enforced.
    /// </summary>
    [XmlRoot(ElementName = "regTrib", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class RegTrib
    {

        [XmlElement(ElementName = "opSimpNac", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string OpSimpNac { get; set; }

        [XmlElement(ElementName = "regApTribSN", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string RegApTribSN { get; set; }

        [XmlElement(ElementName = "regEspTrib", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string RegEspTrib { get; set; }
    }

    /// <summary>
    /// Prest identifies the provider by CNPJ and municipal registration and nests the tax regime;
    /// unlike Toma, it has no CPF field.
    /// </summary>
    [XmlRoot(ElementName = "prest", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class Prest
    {

        [XmlElement(ElementName = "CNPJ", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string CNPJ { get; set; }

        [XmlElement(ElementName = "IM", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string IM { get; set; }

        [XmlElement(ElementName = "regTrib", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public RegTrib RegTrib { get; set; }
    }

    /// <summary>
    /// EndNac keeps CMun as a string, so it accepts any text; in EnderNac the same element name
    /// maps to an int.
    /// </summary>
    [XmlRoot(ElementName = "endNac", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class EndNac
    {

        [XmlElement(ElementName = "cMun", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string CMun { get; set; }

        [XmlElement(ElementName = "CEP", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string CEP { get; set; }
    }

    /// <summary>
    /// End nests the national municipality and postal code under endNac and keeps street, number
    /// and district as its own children.
    /// </summary>
    [XmlRoot(ElementName = "end", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class End
    {

        [XmlElement(ElementName = "endNac", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public EndNac EndNac { get; set; }

        [XmlElement(ElementName = "xLgr", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string XLgr { get; set; }

        [XmlElement(ElementName = "nro", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string Nro { get; set; }

        [XmlElement(ElementName = "xBairro", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string XBairro { get; set; }
    }

    /// <summary>
    /// Toma has both CNPJ and CPF; nothing here enforces that only one is set, and each one that is
    /// null is left out when written.
    /// </summary>
    [XmlRoot(ElementName = "toma", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class Toma
    {

        [XmlElement(ElementName = "CNPJ", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string CNPJ { get; set; }

        [XmlElement(ElementName = "CPF", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string CPF { get; set; }

        [XmlElement(ElementName = "xNome", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string XNome { get; set; }

        [XmlElement(ElementName = "end", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public End End { get; set; }
    }

    /// <summary>
    /// LocPrest holds only the place-of-service code, as a string.
    /// </summary>
    [XmlRoot(ElementName = "locPrest", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class LocPrest
    {

        [XmlElement(ElementName = "cLocPrestacao", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string CLocPrestacao { get; set; }
    }

    /// <summary>
    /// CServ holds the national tax code, the service description and the NBS code, all as strings.
    /// </summary>
    [XmlRoot(ElementName = "cServ", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class CServ
    {

        [XmlElement(ElementName = "cTribNac", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string CTribNac { get; set; }

        [XmlElement(ElementName = "xDescServ", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string XDescServ { get; set; }

        [XmlElement(ElementName = "cNBS", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public string CNBS { get; set; }
    }

    /// <summary>
    /// Serv groups the place of service and the service codes; if either element is missing, its
    /// property stays null.
    /// </summary>
    [XmlRoot(ElementName = "serv", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
    public class Serv
    {

        [XmlElement(ElementName = "locPrest", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public LocPrest LocPrest { get; set; }

        [XmlElement(ElementName = "cServ", Namespace = "http://www.sped.fazenda.gov.br/nfse")]
        public CServ CServ { get; set; }
    }
}
