namespace ZenlaNix.Nfe.ClassesNfe.NfeProc
{
    using System.Xml.Serialization;

    // NF-e autorizada (nfeProc 4.00), só os campos que DanfeService lê (e-mail e PDFs de eventos).

    [XmlRoot("nfeProc", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class TNfeProc
    {
        public TNFe NFe { get; set; }
    }

    public class TNFe
    {
        public TNFeInfNFe infNFe { get; set; }
    }

    public class TNFeInfNFe
    {
        [XmlAttribute]
        public string Id { get; set; }

        public TNFeInfNFeIde ide { get; set; }
        public TNFeInfNFeEmit emit { get; set; }
        public TNFeInfNFeDest dest { get; set; }
        public TNFeInfNFeTotal total { get; set; }
    }

    public class TNFeInfNFeIde
    {
        public string serie { get; set; }
        public string nNF { get; set; }
        public string dhEmi { get; set; }
    }

    public class TNFeInfNFeEmit
    {
        [XmlElement("CNPJ")]
        [XmlElement("CPF")]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }

        [XmlIgnore]
        public ItemChoiceType ItemElementName { get; set; }

        public string xNome { get; set; }
        public TEndereco enderEmit { get; set; }
        public string IE { get; set; }
    }

    public class TNFeInfNFeDest
    {
        [XmlElement("CNPJ")]
        [XmlElement("CPF")]
        [XmlElement("idEstrangeiro")]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }

        [XmlIgnore]
        public ItemChoiceType ItemElementName { get; set; }

        public string xNome { get; set; }
        public TEndereco enderDest { get; set; }
        public string IE { get; set; }
    }

    [XmlType(IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        CNPJ,
        CPF,
        idEstrangeiro,
    }

    public class TEndereco
    {
        public string xLgr { get; set; }
        public string nro { get; set; }
        public string xCpl { get; set; }
        public string xBairro { get; set; }
        public string xMun { get; set; }
        public string UF { get; set; }
        public string CEP { get; set; }
        public string fone { get; set; }
    }

    public class TNFeInfNFeTotal
    {
        public TNFeInfNFeTotalICMSTot ICMSTot { get; set; }
    }

    public class TNFeInfNFeTotalICMSTot
    {
        public decimal vNF { get; set; }
    }
}
