using System;
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.NFSe.Abrasf.Models.Request
{
    /// <summary>
    /// Pedido de emissão ABRASF 2.x (gerarNfse). Os construtores montam a árvore inteira: o serviço preenche os campos
    /// direto (file.Rps.InfDeclaracaoPrestacaoServico.Servico.Valores...). A ordem das propriedades é a do esquema.
    /// </summary>
    [XmlRoot(ElementName = "GerarNfseEnvio", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
    public class GerarNfseEnvio
    {
        public Rps Rps { get; set; } = new Rps();
    }

    public class Rps
    {
        public InfDeclaracaoPrestacaoServico InfDeclaracaoPrestacaoServico { get; set; } = new InfDeclaracaoPrestacaoServico();
    }

    public class InfDeclaracaoPrestacaoServico
    {
        [XmlAttribute]
        public string Id { get; set; }

        public DadosRps Rps { get; set; } = new DadosRps();

        [XmlElement(DataType = "date")]
        public DateTime Competencia { get; set; }

        public Servico Servico { get; set; } = new Servico();
        public Prestador Prestador { get; set; } = new Prestador();
        public Tomador Tomador { get; set; } = new Tomador();
        public int RegimeEspecialTributacao { get; set; }
        public int OptanteSimplesNacional { get; set; }
        public int IncentivoFiscal { get; set; }
    }

    /// <summary>
    /// O grupo Rps de dentro da declaração (identificação, data, situação).
    /// </summary>
    public class DadosRps
    {
        public IdentificacaoRps IdentificacaoRps { get; set; } = new IdentificacaoRps();

        [XmlElement(DataType = "date")]
        public DateTime DataEmissao { get; set; }

        public int Status { get; set; }
    }

    public class IdentificacaoRps
    {
        public int Numero { get; set; }
        public string Serie { get; set; }
        public int Tipo { get; set; }
    }

    public class Servico
    {
        public Valores Valores { get; set; } = new Valores();
        public int IssRetido { get; set; }
        public int ResponsavelRetencao { get; set; }
        public string ItemListaServico { get; set; }
        public string CodigoCnae { get; set; }
        public string CodigoTributacaoMunicipio { get; set; }
        public string Discriminacao { get; set; }
        public long CodigoMunicipio { get; set; }
        public long CodigoPais { get; set; }
        public int ExigibilidadeISS { get; set; }
        public long MunicipioIncidencia { get; set; }
    }

    public class Valores
    {
        public decimal ValorServicos { get; set; }
        public decimal ValorDeducoes { get; set; }
        public decimal ValorPis { get; set; }
        public decimal ValorCofins { get; set; }
        public decimal ValorInss { get; set; }
        public decimal ValorIr { get; set; }
        public decimal ValorCsll { get; set; }
        public decimal OutrasRetencoes { get; set; }
        public decimal ValorIss { get; set; }
        public decimal Aliquota { get; set; }
        public decimal DescontoIncondicionado { get; set; }
        public decimal DescontoCondicionado { get; set; }
    }

    public class CpfCnpj
    {
        public string Cnpj { get; set; }
    }

    public class Prestador
    {
        public CpfCnpj CpfCnpj { get; set; } = new CpfCnpj();
        public string InscricaoMunicipal { get; set; }
    }

    public class IdentificacaoTomador
    {
        public CpfCnpj CpfCnpj { get; set; } = new CpfCnpj();
    }

    public class Tomador
    {
        public IdentificacaoTomador IdentificacaoTomador { get; set; } = new IdentificacaoTomador();
        public string RazaoSocial { get; set; }
        public Endereco Endereco { get; set; } = new Endereco();
        public Contato Contato { get; set; } = new Contato();
    }

    public class Endereco
    {
        [XmlElement(ElementName = "Endereco")]
        public string Logradouro { get; set; }

        public string Numero { get; set; }
        public string Bairro { get; set; }
        public long CodigoMunicipio { get; set; }
        public string Uf { get; set; }
        public string Cep { get; set; }
    }

    public class Contato
    {
        public string Telefone { get; set; }
        public string Email { get; set; }
    }

    /// <summary>
    /// Pedido de cancelamento ABRASF 2.x (cancelarNfse).
    /// </summary>
    [XmlRoot(ElementName = "CancelarNfseEnvio", Namespace = "http://www.abrasf.org.br/nfse.xsd")]
    public class CancelarNfseEnvio
    {
        public Pedido Pedido { get; set; } = new Pedido();
    }

    public class Pedido
    {
        public InfPedidoCancelamento InfPedidoCancelamento { get; set; } = new InfPedidoCancelamento();
    }

    public class InfPedidoCancelamento
    {
        [XmlAttribute]
        public string Id { get; set; }

        public IdentificacaoNfse IdentificacaoNfse { get; set; } = new IdentificacaoNfse();
        public int CodigoCancelamento { get; set; }
    }

    public class IdentificacaoNfse
    {
        public long Numero { get; set; }
        public CpfCnpj CpfCnpj { get; set; } = new CpfCnpj();
        public string InscricaoMunicipal { get; set; }
        public long CodigoMunicipio { get; set; }
    }
}
