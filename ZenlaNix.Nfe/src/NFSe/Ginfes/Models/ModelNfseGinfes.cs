/*
 * Classes here shape Ginfes request documents for XmlSerializer. One chain sends a batch of RPS,
 * from EnviarLoteRpsEnvio through LoteRps, ListaRps, Rps and InfRps down to the taker's data. A
 * second chain asks for a cancellation, from CancelarNfseEnvio through Pedido and
 * InfPedidoCancelamento to IdentificacaoNfse. Constructors create every nested object ahead of
 * time, so a caller can set a deep field such as LoteRps.ListaRps.Rps.InfRps.Tomador.Endereco.Cep
 * right after new without null checks. As a result, those nested elements are written even when
 * none of their values were set.
 */
using System;
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.NFSe.Ginfes.Models
{

    [XmlRoot(ElementName="CpfCnpj")]
    public class CpfCnpj {
        [XmlElement(ElementName="Cpf")]
        public string Cpf { get; set; }
        [XmlElement(ElementName="Cnpj")]
        public string Cnpj { get; set; }
    }

    [XmlRoot(ElementName="IdentificacaoTomador")]
    public class IdentificacaoTomador {
        /// <summary>
        /// CpfCnpj is created up front, so the element is always written; its Cpf or Cnpj string
        /// that stays null is left out of the output.
        /// </summary>
        public IdentificacaoTomador() {
            CpfCnpj = new CpfCnpj();
        }
        [XmlElement(ElementName="CpfCnpj")]
        public CpfCnpj CpfCnpj { get; set; }
    }

    [XmlRoot(ElementName="Endereco")]
    public class Endereco {
        /// <summary>
        /// The street line is written under an element named Endereco inside Endereco.
        /// </summary>
        [XmlElement(ElementName="Endereco")]
        public string Logradouro { get; set; }
        [XmlElement(ElementName="Numero")]
        public string Numero { get; set; }
        [XmlElement(ElementName="Bairro")]
        public string Bairro { get; set; }
        /// <summary>
        /// CodigoMunicipio is a string here, so leading zeros and the exact digits given are
        /// written unchanged.
        /// </summary>
        [XmlElement(ElementName="CodigoMunicipio")]
        public string CodigoMunicipio { get; set; }
        [XmlElement(ElementName="Uf")]
        public string Uf { get; set; }
        [XmlElement(ElementName="Cep")]
        public string Cep { get; set; }
    }

    [XmlRoot(ElementName="Contato")]
    public class Contato {
        [XmlElement(ElementName="Telefone")]
        public string Telefone { get; set; }
        [XmlElement(ElementName="Email")]
        public string Email { get; set; }
    }

    [XmlRoot(ElementName="Tomador")]
    public class Tomador {
        /// <summary>
        /// All three children are created here, so a taker with no contact still writes an empty
        /// Contato element.
        /// </summary>
        public Tomador() {
            IdentificacaoTomador = new IdentificacaoTomador();
            Endereco = new Endereco();
            Contato = new Contato();
        }
        [XmlElement(ElementName="IdentificacaoTomador")]
        public IdentificacaoTomador IdentificacaoTomador { get; set; }
        [XmlElement(ElementName="RazaoSocial")]
        public string RazaoSocial { get; set; }
        [XmlElement(ElementName="Endereco")]
        public Endereco Endereco { get; set; }
        [XmlElement(ElementName="Contato")]
        public Contato Contato { get; set; }
    }

    [XmlRoot(ElementName="InfRps")]
    public class InfRps {
        public InfRps() {
            IdentificacaoRps = new IdentificacaoRps();
            Servico = new Servico();
            Prestador = new Prestador();
            Tomador = new Tomador();
        }
        [XmlElement(ElementName="IdentificacaoRps")]
        public IdentificacaoRps IdentificacaoRps { get; set; }
        /// <summary>
        /// An unset DataEmissao stays at DateTime.MinValue and is written as 0001-01-01T00:00:00,
        /// because a value type is never left out.
        /// </summary>
        [XmlElement(ElementName="DataEmissao")]
        public DateTime DataEmissao { get; set; }
        /// <summary>
        /// These int fields are always written, as 0 when not set.
        /// </summary>
        [XmlElement(ElementName="NaturezaOperacao")]
        public int NaturezaOperacao { get; set; }
        [XmlElement(ElementName="RegimeEspecialTributacao")]
        public int RegimeEspecialTributacao { get; set; }
        [XmlElement(ElementName="OptanteSimplesNacional")]
        public int OptanteSimplesNacional { get; set; }
        [XmlElement(ElementName="IncentivadorCultural")]
        public int IncentivadorCultural { get; set; }
        [XmlElement(ElementName="Status")]
        public int Status { get; set; }
        [XmlElement(ElementName="Servico")]
        public Servico Servico { get; set; }
        [XmlElement(ElementName="Prestador")]
        public Prestador Prestador { get; set; }
        [XmlElement(ElementName="Tomador")]
        public Tomador Tomador { get; set; }
        /// <summary>
        /// Id is written as an attribute only when it is not null.
        /// </summary>
        [XmlAttribute(AttributeName="Id")]
        public string Id { get; set; }
        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName="Rps")]
    public class Rps {
        public Rps() {
            InfRps = new InfRps();
        }
        [XmlElement(ElementName="InfRps")]
        public InfRps InfRps { get; set; }
    }

    [XmlRoot(ElementName="ListaRps")]
    public class ListaRps {
        /// <summary>
        /// ListaRps holds a single Rps, so a batch built from these classes carries one RPS.
        /// </summary>
        public ListaRps() {
            Rps = new Rps();
        }
        [XmlElement(ElementName="Rps")]
        public Rps Rps { get; set; }
        [XmlAttribute(AttributeName="xmlns")]
        public string Xmlns { get; set; }
        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName="LoteRps")]
    public class LoteRps {
        /// <summary>
        /// NumeroLote and QuantidadeRps are created here as objects, while Cnpj and
        /// InscricaoMunicipal stay null and are left out until set.
        /// </summary>
        public LoteRps() {
            NumeroLote = new NumeroLote();
            ListaRps = new ListaRps();
            QuantidadeRps = new QuantidadeRps();
        }
        [XmlElement(ElementName="NumeroLote")]
        public NumeroLote NumeroLote { get; set; }
        [XmlElement(ElementName="Cnpj")]
        public string Cnpj { get; set; }
        [XmlElement(ElementName="InscricaoMunicipal")]
        public string InscricaoMunicipal { get; set; }
        [XmlElement(ElementName="QuantidadeRps")]
        public QuantidadeRps QuantidadeRps { get; set; }
        [XmlElement(ElementName="ListaRps")]
        public ListaRps ListaRps { get; set; }
        [XmlAttribute(AttributeName="Id")]
        public string Id { get; set; }
        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName="EnviarLoteRpsEnvio")]
    public class EnviarLoteRpsEnvio {
        public EnviarLoteRpsEnvio() {
            LoteRps = new LoteRps();
        }
        [XmlElement(ElementName="LoteRps")]
        public LoteRps LoteRps { get; set; }
        [XmlAttribute(AttributeName="xmlns")]
        public string Xmlns { get; set; }
        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName="IdentificacaoNfse")]
    public class IdentificacaoNfse {
        /// <summary>
        /// Numero and CodigoMunicipio are longs and always written, as 0 when the caller sets no
        /// value.
        /// </summary>
        [XmlElement(ElementName="Numero")]
        public long Numero;
        [XmlElement(ElementName="Cnpj")]
        public string Cnpj;
        [XmlElement(ElementName="InscricaoMunicipal")]
        public string InscricaoMunicipal;
        [XmlElement(ElementName="CodigoMunicipio")]
        public long CodigoMunicipio;
    }

    [XmlRoot(ElementName="InfPedidoCancelamento")]
    public class InfPedidoCancelamento {
        /// <summary>
        /// IdentificacaoNfse is created here, so its fields can be set through
        /// Pedido.InfPedidoCancelamento without allocating it first.
        /// </summary>
        public InfPedidoCancelamento() {
            IdentificacaoNfse = new IdentificacaoNfse();
        }
        [XmlElement(ElementName="IdentificacaoNfse")]
        public IdentificacaoNfse IdentificacaoNfse;
        /// <summary>
        /// CodigoCancelamento is an int and is written as 0 if not set.
        /// </summary>
        [XmlElement(ElementName="CodigoCancelamento")]
        public int CodigoCancelamento;
        [XmlAttribute(AttributeName="xmlns")]
        public string Xmlns;
        [XmlAttribute(AttributeName="Id")]
        public string Id;
        [XmlText]
        public string Text;
    }

    [XmlRoot(ElementName="Pedido")]
    public class Pedido {
        public Pedido() {
            InfPedidoCancelamento = new InfPedidoCancelamento();
        }
        [XmlElement(ElementName="InfPedidoCancelamento")]
        public InfPedidoCancelamento InfPedidoCancelamento;
        [XmlAttribute(AttributeName="xmlns")]
        public string Xmlns;
        [XmlText]
        public string Text;
    }

    [XmlRoot(ElementName="CancelarNfseEnvio")]
    public class CancelarNfseEnvio {
        /// <summary>
        /// A new CancelarNfseEnvio already holds the full Pedido, InfPedidoCancelamento and
        /// IdentificacaoNfse chain, ready to fill.
        /// </summary>
        public CancelarNfseEnvio() {
            Pedido = new Pedido();
        }
        [XmlElement(ElementName="Pedido")]
        public Pedido Pedido;
        [XmlAttribute(AttributeName="xmlns")]
        public string Xmlns;
        [XmlText]
        public string Text;
    }

}
