// Dublê do Unimake.DFe (o pacote não é servido): os enums que o código usa, com os membros que ele nomeia e, como valor,
// o código do leiaute. Um código que o código só obtém por cast de um número (tPag, tpViaTransp...) vai ao XML pelo
// número, sem membro próprio.
namespace Unimake.Business.DFe.Servicos
{
    public enum TipoAmbiente { Producao = 1, Homologacao = 2 }

    /// <summary>UF pelo código IBGE (AN = Ambiente Nacional, EX = exterior). Nos elementos "UF" do XML vai a sigla.</summary>
    public enum UFBrasil
    {
        RO = 11, AC = 12, AM = 13, RR = 14, PA = 15, AP = 16, TO = 17, MA = 21, PI = 22, CE = 23, RN = 24, PB = 25, PE = 26,
        AL = 27, SE = 28, BA = 29, MG = 31, ES = 32, RJ = 33, SP = 35, PR = 41, SC = 42, RS = 43, MS = 50, MT = 51, GO = 52,
        DF = 53, AN = 91, EX = 99
    }

    public enum TipoDFe { NFe, NFCe, NFSe }
    public enum ModeloDFe { NFe = 55, NFCe = 65 }
    public enum TipoEmissao { Normal = 1 }
    public enum SimNao { Nao = 0, Sim = 1 }
    public enum CRT { SimplesNacional = 1, SimplesNacionalExcessoSublimite = 2, RegimeNormal = 3, SimplesNacionalMEI = 4 }
    public enum TipoOperacao { Saida = 1 }
    public enum DestinoOperacao { OperacaoInterna = 1, OperacaoInterestadual = 2, OperacaoExterior = 3 }
    public enum FormatoImpressaoDANFE { NormalRetrato = 1, NFCe = 4 }
    public enum FinalidadeNFe { Normal = 1 }
    public enum IndicadorPresenca { OperacaoPresencial = 1 }
    public enum ProcessoEmissao { AplicativoContribuinte = 0 }
    public enum IndicadorIEDestinatario { ContribuinteICMS = 1, NaoContribuinte = 9 }
    public enum ModalidadeFrete { ContratacaoFretePorContaRemetente_CIF = 0, SemOcorrenciaTransporte = 9 }
    public enum IndicadorPagamento { PagamentoVista = 0 }
    public enum MeioPagamento { Dinheiro = 1, SemPagamento = 90 }
    public enum TipoIntegracaoPagamento { NaoIntegrado = 2 }
    public enum OrigemMercadoria { Nacional = 0 }
    public enum ModalidadeBaseCalculoICMS { MargemValorAgregado = 0 }
    public enum ModalidadeBaseCalculoICMSST { MargemValorAgregado = 4 }
    public enum ViaTransporteInternacional { }
    public enum FormaImportacaoIntermediacao { }

    public enum TipoEventoNFe
    {
        CartaCorrecao = 110110, Cancelamento = 110111, ConfirmacaoOperacao = 210200, CienciaOperacao = 210210,
        DesconhecimentoOperacao = 210220, OperacaoNaoRealizada = 210240
    }

    // Reforma tributária (grupos da NT 2025.002). Só UniNfeNFeService.GerarXml os usa, num exemplo que não serializa
    // nem envia; o valor não é conferido por nada.
    public enum TipoEnteGovernamental { UniaoUF = 1 }
    public enum TipoOperacaoEnteGovernamental { Fornecimento = 1 }
    public enum TipoNFCredito { IPTU = 1 }
    public enum TipoNFDebito { ICMSRecolhidoGuiaSTMG = 1 }

    // NFS-e Nacional.
    public enum Servico { NFSeEnviar, NFSeCancelar, NFSeConsultaPDF }
    public enum PadraoNFSe { NACIONAL }
    public enum TipoEmitenteNFSe { Prestador = 1 }
    public enum OptSimplesNacional { Nao = 1, MEI = 2, ME = 3 }
    public enum RegApTribSN { SN = 1 }
    public enum RegEspTrib { Nenhum = 0 }
    public enum TribISSQN { OperacaoTributavel = 1, NaoIncidencia = 4 }
    public enum TipoRetencaoISSQN { NaoRetido = 1, RetidoPeloTomador = 2, RetidoPeloIntermediario = 3 }
    public enum TipoFinalidadeNFSe { Normal = 0 }
    public enum TipoIndicadorDestino { Outros = 1 }
    public enum CodigoJustificativaCancelamento { ErroNaEmissao = 1 }
}
