/*
 * Maps the XML answer to an NFS-e query so XmlSerializer can read it into objects. Data descends
 * from the response root through ListaNfse and CompNfse to Nfse and InfNfse, which holds the city
 * hall's totals (ValoresNfse), the issuer, the issuing body and the original declaration. The
 * declaration branch nests Rps, Servico with its Valores, Prestador and TomadorServico. Endereco
 * and Contato are shared by the issuer and taker blocks, and CpfCnpj by Prestador and
 * IdentificacaoTomador. All members are public fields: a missing reference-typed element stays
 * null and a missing value-typed one stays at its default.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.NFSe.IssControl.Models
{
    /// <summary>
    /// Root of the query response; elements without an explicit namespace inherit this ABRASF
    /// namespace.
    /// </summary>
    [XmlRoot(ElementName = "ConsultarNfseServicoPrestadoResposta", IsNullable = false, Namespace = "http://www.abrasf.org.br/nfse.xsd")]
    public class ConsultarNfseServicoPrestadoResposta
    {
		/// <summary>
		/// Holds the xmlns attribute as plain data when present.
		/// </summary>
		[XmlAttribute(AttributeName = "xmlns")]
		public string Xmlns;
		/// <summary>
		/// Stays null when the response has no ListaNfse element, so readers must check it before
		/// reaching CompNfse.
		/// </summary>
		[XmlElement(ElementName = "ListaNfse")]
        public ListaNfse ListaNfse;
    }

    /// <summary>
    /// XmlRoot on this and the other nested classes applies only when a class is serialized as the
    /// document root; when nested, the element name comes from the XmlElement on the field that
    /// refers to it.
    /// </summary>
    [XmlRoot(ElementName = "ListaNfse")]
    public class ListaNfse
    {
        /// <summary>
        /// One entry per CompNfse element of the list.
        /// </summary>
        [XmlElement(ElementName = "CompNfse")]
        public CompNfse[] CompNfse;
		/// <summary>
		/// A missing Pagina element reads as 0.
		/// </summary>
		[XmlElement(ElementName = "Pagina")]
		public int Pagina;
	}

    [XmlRoot(ElementName = "CompNfse")]
    public class CompNfse
    {
        [XmlElement(ElementName = "Nfse")]
        public Nfse Nfse;
    }

    [XmlRoot(ElementName = "Nfse")]
    public class Nfse
    {
        [XmlElement(ElementName = "InfNfse")]
        public InfNfse InfNfse;
        [XmlAttribute(AttributeName = "versao")]
        public string Versao;
    }

    /// <summary>
    /// Totals computed by the city hall for the issued invoice; amounts are read as double.
    /// </summary>
    [XmlRoot(ElementName = "ValoresNfse")]
    public class ValoresNfse
    {
        [XmlElement(ElementName = "BaseCalculo")]
        public double BaseCalculo;
        [XmlElement(ElementName = "Aliquota")]
        public double Aliquota;
        [XmlElement(ElementName = "ValorIss")]
        public double ValorIss;
        [XmlElement(ElementName = "ValorLiquidoNfse")]
        public double ValorLiquidoNfse;
    }

    /// <summary>
    /// The same type is read for both the issuer (PrestadorServico) and the taker (TomadorServico),
    /// so changing it changes both.
    /// </summary>
    [XmlRoot(ElementName = "Endereco")]
    public class Endereco
    {
        /// <summary>
        /// The street name comes from a child element that is also named Endereco, nested inside
        /// the Endereco block.
        /// </summary>
        [XmlElement(ElementName = "Endereco")]
        public string Logradouro;
        [XmlElement(ElementName = "Numero")]
        public string Numero;
        [XmlElement(ElementName = "Complemento")]
        public string Complemento;
        [XmlElement(ElementName = "Bairro")]
        public string Bairro;
        /// <summary>
        /// Integer here, while the Fiorili layout uses long for the same element.
        /// </summary>
        [XmlElement(ElementName = "CodigoMunicipio")]
        public int CodigoMunicipio;
        [XmlElement(ElementName = "Uf")]
        public string Uf;
        [XmlElement(ElementName = "Cep")]
        public string Cep;
    }

    [XmlRoot(ElementName = "Contato")]
    public class Contato
    {
        [XmlElement(ElementName = "Telefone")]
        public string Telefone;
        [XmlElement(ElementName = "Email")]
        public string Email;
    }

    [XmlRoot(ElementName = "PrestadorServico")]
    public class PrestadorServico
    {
        [XmlElement(ElementName = "RazaoSocial")]
        public string RazaoSocial;
        [XmlElement(ElementName = "Endereco")]
        public Endereco Endereco;
        [XmlElement(ElementName = "Contato")]
        public Contato Contato;
    }

    [XmlRoot(ElementName = "OrgaoGerador")]
    public class OrgaoGerador
    {
        [XmlElement(ElementName = "CodigoMunicipio")]
        public int CodigoMunicipio;
        [XmlElement(ElementName = "Uf")]
        public string Uf;
    }

    /// <summary>
    /// Only Status is mapped; other children of Rps in the response are skipped without error.
    /// </summary>
    [XmlRoot(ElementName = "Rps")]
    public class Rps
    {
        [XmlElement(ElementName = "Status")]
        public int Status;
    }

    /// <summary>
    /// Holds the amounts declared in the service request, while the city hall's computed ISS and
    /// net value are read into ValoresNfse instead.
    /// </summary>
    [XmlRoot(ElementName = "Valores")]
    public class Valores
    {
        [XmlElement(ElementName = "ValorServicos")]
        public double ValorServicos;
        [XmlElement(ElementName = "ValorDeducoes")]
        public double ValorDeducoes;
        [XmlElement(ElementName = "ValorPis")]
        public double ValorPis;
        [XmlElement(ElementName = "ValorCofins")]
        public double ValorCofins;
        [XmlElement(ElementName = "ValorInss")]
        public double ValorInss;
        [XmlElement(ElementName = "ValorIr")]
        public double ValorIr;
        [XmlElement(ElementName = "ValorCsll")]
        public double ValorCsll;
        [XmlElement(ElementName = "OutrasRetencoes")]
        public double OutrasRetencoes;
        [XmlElement(ElementName = "DescontoIncondicionado")]
        public double DescontoIncondicionado;
        [XmlElement(ElementName = "DescontoCondicionado")]
        public double DescontoCondicionado;
    }

    [XmlRoot(ElementName = "Servico")]
    public class Servico
    {
        [XmlElement(ElementName = "Valores")]
        public Valores Valores;
        /// <summary>
        /// IssRetido is read from Servico, alongside Valores and not inside it.
        /// </summary>
        [XmlElement(ElementName = "IssRetido")]
        public int IssRetido;
        [XmlElement(ElementName = "ItemListaServico")]
        public string ItemListaServico;
        /// <summary>
        /// Read as int, so a value with non-digit characters makes the whole read fail, and leading
        /// zeros are dropped.
        /// </summary>
        [XmlElement(ElementName = "CodigoCnae")]
        public int CodigoCnae;
        /// <summary>
        /// Same int parsing as CodigoCnae, so a municipal tax code with separators or letters
        /// cannot be read here.
        /// </summary>
        [XmlElement(ElementName = "CodigoTributacaoMunicipio")]
        public int CodigoTributacaoMunicipio;
        [XmlElement(ElementName = "Discriminacao")]
        public string Discriminacao;
        [XmlElement(ElementName = "CodigoMunicipio")]
        public int CodigoMunicipio;
        [XmlElement(ElementName = "ExigibilidadeISS")]
        public int ExigibilidadeISS;
        [XmlElement(ElementName = "MunicipioIncidencia")]
        public int MunicipioIncidencia;
    }

    /// <summary>
    /// Usually only one of the two children is present; the other stays null, so callers should
    /// check both.
    /// </summary>
    [XmlRoot(ElementName = "CpfCnpj")]
    public class CpfCnpj
    {
        [XmlElement(ElementName = "Cnpj")]
        public string Cnpj;
        [XmlElement(ElementName = "Cpf")]
        public string Cpf;
    }

    [XmlRoot(ElementName = "Prestador")]
    public class Prestador
    {
        [XmlElement(ElementName = "CpfCnpj")]
        public CpfCnpj CpfCnpj;
        [XmlElement(ElementName = "InscricaoMunicipal")]
        public string InscricaoMunicipal;
    }

    [XmlRoot(ElementName = "IdentificacaoTomador")]
    public class IdentificacaoTomador
    {
        [XmlElement(ElementName = "CpfCnpj")]
        public CpfCnpj CpfCnpj;
        [XmlElement(ElementName = "InscricaoMunicipal")]
        public string InscricaoMunicipal;
    }

    /// <summary>
    /// The taker block is read from an element named TomadorServico, whereas the Fiorili request
    /// model writes it as Tomador.
    /// </summary>
    [XmlRoot(ElementName = "TomadorServico")]
    public class TomadorServico
    {
        [XmlElement(ElementName = "IdentificacaoTomador")]
        public IdentificacaoTomador IdentificacaoTomador;
        [XmlElement(ElementName = "RazaoSocial")]
        public string RazaoSocial;
        [XmlElement(ElementName = "Endereco")]
        public Endereco Endereco;
        [XmlElement(ElementName = "Contato")]
        public Contato Contato;
    }


    /// <summary>
    /// Only part of the declaration is mapped. Any element or attribute without a matching member,
    /// such as an Id attribute or RegimeEspecialTributacao, is skipped.
    /// </summary>
    [XmlRoot(ElementName = "InfDeclaracaoPrestacaoServico")]
    public class InfDeclaracaoPrestacaoServico
    {
        [XmlElement(ElementName = "Rps")]
        public Rps Rps;
        /// <summary>
        /// Parsed as DateTime, so the element must be in XML date form or deserialization fails.
        /// </summary>
        [XmlElement(ElementName = "Competencia")]
        public DateTime Competencia;
        [XmlElement(ElementName = "Servico")]
        public Servico Servico;
        [XmlElement(ElementName = "Prestador")]
        public Prestador Prestador;
        [XmlElement(ElementName = "TomadorServico")]
        public TomadorServico TomadorServico;
        [XmlElement(ElementName = "OptanteSimplesNacional")]
        public int OptanteSimplesNacional;
    }

    [XmlRoot(ElementName = "DeclaracaoPrestacaoServico")]
    public class DeclaracaoPrestacaoServico
    {
        [XmlElement(ElementName = "InfDeclaracaoPrestacaoServico")]
        public InfDeclaracaoPrestacaoServico InfDeclaracaoPrestacaoServico;
    }

    [XmlRoot(ElementName = "InfNfse")]
    public class InfNfse
    {
        /// <summary>
        /// Parsed as int, so an invoice number above 2147483647 makes deserialization fail.
        /// </summary>
        [XmlElement(ElementName = "Numero")]
        public int Numero;
        [XmlElement(ElementName = "CodigoVerificacao")]
        public string CodigoVerificacao;
        /// <summary>
        /// Same rule as Competencia: a value not in XML date-time form makes the whole read fail.
        /// </summary>
        [XmlElement(ElementName = "DataEmissao")]
        public DateTime DataEmissao;
        [XmlElement(ElementName = "OutrasInformacoes")]
        public string OutrasInformacoes;
        [XmlElement(ElementName = "ValoresNfse")]
        public ValoresNfse ValoresNfse;
        /// <summary>
        /// The element name contains an accented character and must match the response byte for
        /// byte to be filled.
        /// </summary>
        [XmlElement(ElementName = "DescricaoCodigoTributacaoMunicípio")]
        public string DescricaoCodigoTributacaoMunicípio;
        /// <summary>
        /// A missing value-typed element is left at 0 rather than null, so an absent element cannot
        /// be told apart from a zero.
        /// </summary>
        [XmlElement(ElementName = "ValorCredito")]
        public double ValorCredito;
        [XmlElement(ElementName = "PrestadorServico")]
        public PrestadorServico PrestadorServico;
        [XmlElement(ElementName = "OrgaoGerador")]
        public OrgaoGerador OrgaoGerador;
        /// <summary>
        /// Links the issued invoice back to the declaration it was generated from, which holds the
        /// service and taker data.
        /// </summary>
        [XmlElement(ElementName = "DeclaracaoPrestacaoServico")]
        public DeclaracaoPrestacaoServico DeclaracaoPrestacaoServico;
    }

}
