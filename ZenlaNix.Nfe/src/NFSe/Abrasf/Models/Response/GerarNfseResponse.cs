using System;
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.NFSe.Abrasf.Models.Response
{
    // Respostas do webservice ABRASF da Fiorilli dentro do Body do Envelope: gerarNfseResponse/cancelarNfseResponse
    // (namespace do webservice) com a resposta ABRASF (namespace nfse.xsd) dentro.

    public class GerarNfseResponse
    {
        [XmlElement(Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public GerarNfseResposta GerarNfseResposta { get; set; }
    }

    public class GerarNfseResposta
    {
        public ListaMensagemRetorno ListaMensagemRetorno { get; set; }
        public ListaNfse ListaNfse { get; set; }
    }

    public class ListaMensagemRetorno
    {
        public MensagemRetorno MensagemRetorno { get; set; }
    }

    public class MensagemRetorno
    {
        public string Codigo { get; set; }
        public string Mensagem { get; set; }
        public string Correcao { get; set; }
    }

    public class ListaNfse
    {
        public CompNfse CompNfse { get; set; }
    }

    public class CompNfse
    {
        public Nfse Nfse { get; set; }
    }

    public class Nfse
    {
        public InfNfse InfNfse { get; set; }
    }

    public class InfNfse
    {
        [XmlAttribute]
        public string Id { get; set; }

        public long Numero { get; set; }
        public string CodigoVerificacao { get; set; }
        public DateTime DataEmissao { get; set; }
        public DeclaracaoPrestacaoServico DeclaracaoPrestacaoServico { get; set; }
    }

    public class DeclaracaoPrestacaoServico
    {
        public InfDeclaracaoPrestacaoServico InfDeclaracaoPrestacaoServico { get; set; }
    }

    public class InfDeclaracaoPrestacaoServico
    {
        public Rps Rps { get; set; }
    }

    public class Rps
    {
        public IdentificacaoRps IdentificacaoRps { get; set; }
    }

    public class IdentificacaoRps
    {
        public int Numero { get; set; }
    }

    public class CancelarNfseResponse
    {
        [XmlElement(Namespace = "http://www.abrasf.org.br/nfse.xsd")]
        public CancelarNfseResposta CancelarNfseResposta { get; set; }
    }

    public class CancelarNfseResposta
    {
        public ListaMensagemRetorno ListaMensagemRetorno { get; set; }
        public RetCancelamento RetCancelamento { get; set; }
    }

    public class RetCancelamento
    {
        public NfseCancelamento NfseCancelamento { get; set; }
    }

    public class NfseCancelamento
    {
        public Confirmacao Confirmacao { get; set; }
    }

    public class Confirmacao
    {
        public Pedido Pedido { get; set; }
        public DateTime DataHora { get; set; }
    }

    public class Pedido
    {
        public InfPedidoCancelamento InfPedidoCancelamento { get; set; }
    }

    public class InfPedidoCancelamento
    {
        public IdentificacaoNfse IdentificacaoNfse { get; set; }
    }

    public class IdentificacaoNfse
    {
        public long Numero { get; set; }
    }
}
