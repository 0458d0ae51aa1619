/*
 * Classes here map an NFSe return document rooted at CompNfse into objects through XmlSerializer.
 * CompNfse holds Nfse, then InfNfse, which carries the totals, the issuer with address and
 * contact, the issuing body, and the declaration. The declaration's InfDeclaracaoPrestacaoServico
 * holds the RPS, the service values, the provider and the taker. The classes have public fields
 * and no constructors, so an absent element leaves a nested object or string null and a number
 * zero. Each member's XmlElement name, not its C# name, decides which element it reads.
 */
using System;
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.NFSe.Gcaspp.Models
{

    /**
    * modelo de retorno do arquivo xml gerado após envio da NFSe
    */
    [XmlRoot(ElementName="ValoresNfse")]
    public class ValoresNfse {
        /// <summary>
        /// Decimal fields are read in XML number format, with a dot as the decimal separator, such
        /// as 1500.00; a value written with a comma makes the whole read fail.
        /// </summary>
        [XmlElement(ElementName="BaseCalculo")]
        public Decimal BaseCalculo;
        [XmlElement(ElementName="Aliquota")]
        public Decimal Aliquota;
        [XmlElement(ElementName="ValorIss")]
        public Decimal ValorIss;
        [XmlElement(ElementName="ValorLiquidoNfse")]
        public Decimal ValorLiquidoNfse;
    }

    /// <summary>
    /// Both Cpf and Cnpj are mapped, and whichever element is absent stays null, so a reader has to
    /// check which one was filled.
    /// </summary>
    [XmlRoot(ElementName="CpfCnpj")]
    public class CpfCnpj {
        [XmlElement(ElementName="Cnpj")]
        public string Cnpj;
        [XmlElement(ElementName="Cpf")]
        public string Cpf;
    }

    [XmlRoot(ElementName="IdentificacaoPrestador")]
    public class IdentificacaoPrestador {
        [XmlElement(ElementName="CpfCnpj")]
        public CpfCnpj CpfCnpj;
    }

    [XmlRoot(ElementName="Endereco")]
    public class Endereco {
        /// <summary>
        /// The street line comes from an element named Endereco inside Endereco, so it ends up in
        /// Logradouro.
        /// </summary>
        [XmlElement(ElementName="Endereco")]
        public string Logradouro;
        [XmlElement(ElementName="Numero")]
        public string Numero;
        [XmlElement(ElementName="Complemento")]
        public string Complemento;
        [XmlElement(ElementName="Bairro")]
        public string Bairro;
        /// <summary>
        /// An absent CodigoMunicipio leaves 0, but an empty element such as
        /// &lt;CodigoMunicipio/&gt; cannot be read as an int and makes the read fail; CodigoPais
        /// behaves the same way.
        /// </summary>
        [XmlElement(ElementName="CodigoMunicipio")]
        public int CodigoMunicipio;
        [XmlElement(ElementName="Uf")]
        public string Uf;
        [XmlElement(ElementName="CodigoPais")]
        public int CodigoPais;
        /// <summary>
        /// Cep is kept as text, so a leading zero or a formatted value such as one containing a
        /// hyphen is read as written.
        /// </summary>
        [XmlElement(ElementName="Cep")]
        public string Cep;
    }

    [XmlRoot(ElementName="Contato")]
    public class Contato {
        [XmlElement(ElementName="Telefone")]
        public string Telefone;
        [XmlElement(ElementName="Email")]
        public string Email;
    }

    [XmlRoot(ElementName="PrestadorServico")]
    public class PrestadorServico {
        [XmlElement(ElementName="IdentificacaoPrestador")]
        public IdentificacaoPrestador IdentificacaoPrestador;
        [XmlElement(ElementName="RazaoSocial")]
        public string RazaoSocial;
        [XmlElement(ElementName="NomeFantasia")]
        public string NomeFantasia;
        [XmlElement(ElementName="Endereco")]
        public Endereco Endereco;
        [XmlElement(ElementName="Contato")]
        public Contato Contato;
    }

    /// <summary>
    /// The same code and state pair found in Endereco is kept here on its own, without an address.
    /// </summary>
    [XmlRoot(ElementName="OrgaoGerador")]
    public class OrgaoGerador {
        [XmlElement(ElementName="CodigoMunicipio")]
        public int CodigoMunicipio;
        [XmlElement(ElementName="Uf")]
        public string Uf;
    }

    /// <summary>
    /// An absent amount and an explicit 0.00 both come out as 0 here, so the two cases cannot be
    /// told apart after reading.
    /// </summary>
    [XmlRoot(ElementName="Valores")]
    public class Valores {
        [XmlElement(ElementName="ValorServicos")]
        public Decimal ValorServicos;
        [XmlElement(ElementName="ValorDeducoes")]
        public Decimal ValorDeducoes;
        [XmlElement(ElementName="ValorPis")]
        public Decimal ValorPis;
        [XmlElement(ElementName="ValorCofins")]
        public Decimal ValorCofins;
        [XmlElement(ElementName="ValorInss")]
        public Decimal ValorInss;
        [XmlElement(ElementName="ValorIr")]
        public Decimal ValorIr;
        [XmlElement(ElementName="ValorCsll")]
        public Decimal ValorCsll;
        [XmlElement(ElementName="OutrasRetencoes")]
        public Decimal OutrasRetencoes;
        [XmlElement(ElementName="ValorIss")]
        public Decimal ValorIss;
        [XmlElement(ElementName="Aliquota")]
        public Decimal Aliquota;
        [XmlElement(ElementName="DescontoIncondicionado")]
        public Decimal DescontoIncondicionado;
        [XmlElement(ElementName="DescontoCondicionado")]
        public Decimal DescontoCondicionado;
    }

    [XmlRoot(ElementName="Servico")]
    public class Servico {
        [XmlElement(ElementName="Valores")]
        public Valores Valores;
        /// <summary>
        /// IssRetido and ResponsavelRetencao keep the numeric codes exactly as written in the file;
        /// nothing here maps them to named values.
        /// </summary>
        [XmlElement(ElementName="IssRetido")]
        public int IssRetido;
        [XmlElement(ElementName="ResponsavelRetencao")]
        public int ResponsavelRetencao;
        [XmlElement(ElementName="ItemListaServico")]
        public string ItemListaServico;
        [XmlElement(ElementName="CodigoCnae")]
        public string CodigoCnae;
        [XmlElement(ElementName="CodigoTributacaoMunicipio")]
        public string CodigoTributacaoMunicipio;
        [XmlElement(ElementName="Discriminacao")]
        public string Discriminacao;
        [XmlElement(ElementName="CodigoMunicipio")]
        public int CodigoMunicipio;
        [XmlElement(ElementName="CodigoPais")]
        public int CodigoPais;
        [XmlElement(ElementName="ExigibilidadeISS")]
        public int ExigibilidadeISS;
        [XmlElement(ElementName="MunicipioIncidencia")]
        public int MunicipioIncidencia;
        [XmlElement(ElementName="NumeroProcesso")]
        public string NumeroProcesso;
    }

    /// <summary>
    /// Prestador holds only the document and municipal registration inside the declaration, while
    /// PrestadorServico under InfNfse also carries the name, address and contact.
    /// </summary>
    [XmlRoot(ElementName="Prestador")]
    public class Prestador {
        [XmlElement(ElementName="CpfCnpj")]
        public CpfCnpj CpfCnpj;
        [XmlElement(ElementName="InscricaoMunicipal")]
        public string InscricaoMunicipal;
    }

    [XmlRoot(ElementName="IdentificacaoTomador")]
    public class IdentificacaoTomador {
        [XmlElement(ElementName="CpfCnpj")]
        public CpfCnpj CpfCnpj;
        [XmlElement(ElementName="InscricaoMunicipal")]
        public string InscricaoMunicipal;
    }

    [XmlRoot(ElementName="Tomador")]
    public class Tomador {
        [XmlElement(ElementName="IdentificacaoTomador")]
        public IdentificacaoTomador IdentificacaoTomador;
        [XmlElement(ElementName="RazaoSocial")]
        public string RazaoSocial;
        [XmlElement(ElementName="Endereco")]
        public Endereco Endereco;
        [XmlElement(ElementName="Contato")]
        public Contato Contato;
    }

    /// <summary>
    /// Intermediario and ConstrucaoCivil are mapped as strings, so if these elements have child
    /// elements in the file, reading them fails instead of producing nested objects.
    /// </summary>
    [XmlRoot(ElementName="InfDeclaracaoPrestacaoServico")]
    public class InfDeclaracaoPrestacaoServico {
        /// <summary>
        /// The RPS block is read with the request model type from the Abrasf namespace, so changing
        /// that class also changes how this block is read.
        /// </summary>
        [XmlElement(ElementName="Rps")]
        public ZenlaNix.Nfe.NFSe.Abrasf.Models.Request.DadosRps Rps;
        /// <summary>
        /// Competencia is kept as text, so any date format in the file is accepted and no date
        /// check is made.
        /// </summary>
        [XmlElement(ElementName="Competencia")]
        public string Competencia;
        [XmlElement(ElementName="Servico")]
        public Servico Servico;
        [XmlElement(ElementName="Prestador")]
        public Prestador Prestador;
        [XmlElement(ElementName="Tomador")]
        public Tomador Tomador;
        [XmlElement(ElementName="Intermediario")]
        public string Intermediario;
        [XmlElement(ElementName="ConstrucaoCivil")]
        public string ConstrucaoCivil;
        /// <summary>
        /// RegimeEspecialTributacao is text while OptanteSimplesNacional and IncentivoFiscal are
        /// ints, so only the last two fail on an empty element.
        /// </summary>
        [XmlElement(ElementName="RegimeEspecialTributacao")]
        public string RegimeEspecialTributacao;
        [XmlElement(ElementName="OptanteSimplesNacional")]
        public int OptanteSimplesNacional;
        [XmlElement(ElementName="IncentivoFiscal")]
        public int IncentivoFiscal;
    }

    [XmlRoot(ElementName="DeclaracaoPrestacaoServico")]
    public class DeclaracaoPrestacaoServico {
        [XmlElement(ElementName="InfDeclaracaoPrestacaoServico")]
        public InfDeclaracaoPrestacaoServico InfDeclaracaoPrestacaoServico;
    }

    [XmlRoot(ElementName="InfNfse")]
    public class InfNfse {
        [XmlElement(ElementName="Numero")]
        public int Numero;
        [XmlElement(ElementName="CodigoVerificacao")]
        public string CodigoVerificacao;
        /// <summary>
        /// DataEmissao is parsed in XML date-time form, for example 2020-01-31T10:15:00; text in
        /// any other form makes the whole document fail to read.
        /// </summary>
        [XmlElement(ElementName="DataEmissao")]
        public DateTime DataEmissao;
        /// <summary>
        /// NfseSubstituida reads as 0 when the element is absent.
        /// </summary>
        [XmlElement(ElementName="NfseSubstituida")]
        public int NfseSubstituida;
        [XmlElement(ElementName="OutrasInformacoes")]
        public string OutrasInformacoes;
        [XmlElement(ElementName="ValoresNfse")]
        public ValoresNfse ValoresNfse;
        [XmlElement(ElementName="ValorCredito")]
        public Decimal ValorCredito;
        [XmlElement(ElementName="PrestadorServico")]
        public PrestadorServico PrestadorServico;
        [XmlElement(ElementName="OrgaoGerador")]
        public OrgaoGerador OrgaoGerador;
        [XmlElement(ElementName="DeclaracaoPrestacaoServico")]
        public DeclaracaoPrestacaoServico DeclaracaoPrestacaoServico;
    }

    [XmlRoot(ElementName="Nfse")]
    public class Nfse {
        [XmlElement(ElementName="InfNfse")]
        public InfNfse InfNfse;
        /// <summary>
        /// Versao comes from the versao attribute on Nfse, and Text receives any loose text that
        /// sits directly inside Nfse next to InfNfse.
        /// </summary>
        [XmlAttribute(AttributeName="versao")]
        public string Versao;
        [XmlText]
        public string Text;
    }

    /// <summary>
    /// CompNfse is the type the service deserializes, so the document's root must be named CompNfse
    /// and be in no namespace, or XmlSerializer rejects it.
    /// </summary>
    [XmlRoot(ElementName="CompNfse")]
    public class CompNfse {
        [XmlElement(ElementName="Nfse")]
        public Nfse Nfse;
    }

}
