/*
 * Groups enumerations whose names tie them to NF-e and NFS-e handling as nested types of a single
 * class, so code refers to them as Ambiente.AmbienteEnvio, Ambiente.FormaPagamentoNfe and so on.
 * Every member has an explicit integer value, and many also carry a System.ComponentModel
 * Description attribute with display text that can be read through reflection. Because the numbers
 * are set by hand, adding or reordering members leaves existing values unchanged, but changing a
 * member's number changes which member an existing integer converts to. Several enums have no
 * member equal to 0, so their default value is unnamed.
 */
using System;
using System.ComponentModel;

namespace ZenlaNix.Nfe
{
    /// <summary>
    /// Declares no fields, properties or methods of its own and only contains the nested enum types
    /// below.
    /// </summary>
    public class Ambiente
    {
        /// <summary>
        /// Starts at 1, so default(AmbienteEnvio), which is what an unassigned field holds, is 0
        /// and matches no member. The values run from 1 to 7 with no gaps.
        /// </summary>
        public enum AmbienteEnvio
        {
            Normal = 1,
            ContingenciaFs = 2,
            ContingenciaSCAN = 3,
            ContingenciaEPEC = 4,
            ContingenciaFSDA = 5,
            ContingenciaSVCAN = 6,
            ContingenciaSVCRS = 7
        }

        /// <summary>
        /// Like AmbienteEnvio, this enum has no zero member, so an unset value is 0 and unnamed.
        /// </summary>
        public enum TipoFuncaoNfe
        {
            Visualizar = 1,
            Imprimir = 2,
            EnviarEmail = 3,
            SalvarPdf = 4
        }

        public enum DestinoOperacaoNfe
        {
            OperacaoInterna = 1,
            OperacaoInterEstadual = 2,
            OperacaoExterior = 3
        }

        /// <summary>
        /// Calling ToString() on a member gives its identifier, such as VendaDestinoRevenda, not
        /// the Description text. The label can only be read by reflecting over the
        /// DescriptionAttribute.
        /// </summary>
        public enum DestinoVendaNfe
        {
            [Description("Destinado a Revenda")]
            VendaDestinoRevenda = 1,
            [Description("Destinado a Uso/Consumo")]
            VendaDestinoConsumo = 2,
            [Description("Destinado a Uso em Ativo")]
            VendaDestinoAtivo = 3,
            [Description("Remessa")]
            Remessa = 4,
            [Description("Devolução")]
            Devolucao = 5,
            [Description("Despesa")]
            Despesa = 6
        }

        /// <summary>
        /// Starts at 0, so an unset IndicadorPagamentoNfe defaults to AVista rather than to an
        /// unnamed value.
        /// </summary>
        public enum IndicadorPagamentoNfe
        {
            [Description("A Vista")] 
            AVista = 0,
            [Description("A Prazo")] 
            APrazo = 1,
            [Description("Outros")] 
            Outros = 2,
            [Description("Sem Pagamento")]
            SemPagamento = 3
        }

        /// <summary>
        /// Each nested enum is its own type, so Ambiente.FinalidadeEmissaoNfe.Devolucao (4) and
        /// Ambiente.DestinoVendaNfe.Devolucao (5) cannot be used in place of each other without a
        /// cast, even though they share a name.
        /// </summary>
        public enum FinalidadeEmissaoNfe
        {
            Normal = 1,
            Complementar = 2,
            Ajuste = 3,
            Devolucao = 4,
            NotaDeCredito = 5,
            NotaDeDebito = 6
        }

        /// <summary>
        /// The values are not contiguous: 6 to 9, 14, 20 to 89 and 91 to 98 have no member. Casting
        /// one of those integers still succeeds. For example, (FormaPagamentoNfe)14 is a valid
        /// value whose ToString() is "14", and Enum.IsDefined returns false for it.
        /// </summary>
        public enum FormaPagamentoNfe
        {
            [Description("Dinheiro")] Dinheiro = 1,
            [Description("Cheque")] Cheque = 2,
            [Description("Cartao de Credito")] CartaoCredito = 3,
            [Description("Cartao de Débito")] CartaoDebito = 4,
            [Description("Credito na Loja")] CreditoLoja = 5,
            [Description("Vale Alimentacao")] ValeAlimentacao = 10,
            [Description("Vale Refeicao")] ValeRefeicao = 11,
            [Description("Vale Presente")] ValePresente = 12,
            [Description("Vale Combustivel")] ValeCombustivel = 13,
            [Description("Boleto")] Boleto = 15,
            [Description("Deposito Bancario")] DepositoBancario = 16,
            [Description("Pix")] Pix = 17,
            [Description("Transferencia Bancaria")] TransferenciaBancaria = 18,
            [Description("Programa Fidelidade")] ProgramaFidelidade = 19,
            [Description("Sem Pagamento")] SemPagamento = 90,
            [Description("Outros")] Outros = 99,
        }

        /// <summary>
        /// Jumps from 4 to 9, so 5 to 8 are unnamed. The CIF member is 0, which makes it the
        /// default of an unset field.
        /// </summary>
        public enum ModalidadeFreteNfe
        {
            [Description("Contratação por Conta do Remetente (CIF)")]
            ContratacaoPorContaRemetente_CIF = 0,
            [Description("Contratação por Conta do Destinatario (FOB)")]
            ContratacaoPorContaDestinatario_FOB = 1,
            [Description("Contratação por Conta de Terceiros")]
            ContratacaoPorContaTerceiros = 2,
            [Description("Transporte Proprio por Conta do Remetente")]
            TransporteProprioPorContaRemetente = 3,
            [Description("Transporte Proprio por Conta do Destinatario")]
            TransporteProprioPorContaDestinatario = 4,
            [Description("Sem Ocorrencia de Transporte")]
            SemOcorrenciaTransporte = 9
        }

        /// <summary>
        /// Values 6 to 8 have no member. NaoSeAplica is 0 and so is the default.
        /// </summary>
        public enum TipoPresencaConsumidorNfe
        {
            NaoSeAplica = 0,
            Presencial = 1,
            NaoPresencialInternet = 2,
            NaoPresencialTeleAtendimento = 3,
            NFCeComEntregaForaEstabelecimento = 4,
            PresencialForaEstabelecimento = 5,
            NaoPresencialOutros = 9
        }

        /// <summary>
        /// Normal is 0, so an unset TipoProdutoNfe reads as Normal.
        /// </summary>
        public enum TipoProdutoNfe
        {
            Normal = 0,
            Veiculo = 1,
            Medicamento = 2,
            Armamento = 3,
            Combustivel = 4,
            PapelImune = 5,
            Rastreio = 6
        }

        /// <summary>
        /// Separate from RegimeTributarioNfSe below, and the same integer names different members
        /// in each. For example, 4 is SimplesNacionalMei here and Cooperativa there.
        /// </summary>
        public enum RegimeTributarioNfe
        {
            [Description("Simples Nacional")] 
            SimplesNacional = 1,
            [Description("Simples Nacional em Excesso de Receita Bruta")] 
            SimplesNacionalExcessoReceitaBruta = 2,
            [Description("Tributação Normal")] 
            RegimeNormal = 3,
            [Description("Simples Nacional (MEI)")] 
            SimplesNacionalMei = 4
        }

        public enum RegimeTributarioNfSe
        {
            [Description("Microempresa Municipal")]
            MicroEmpresaMunicipal = 1,
            [Description("Estimativa")]
            Estimativa = 2,
            [Description("Sociedade de Profissionais")]
            SociedadeDeProfissionais = 3,
            [Description("Cooperativa")]
            Cooperativa = 4,
            [Description("Microempresario Individual (MEI)")]
            MicroempresarioIndividualMEI = 5,
            [Description("Microempresario e Empresa de Pequeno Porte")]
            MicroempresarioEEmpresaDePequeno = 6
        }

        /// <summary>
        /// Three statuses numbered 1 to 3, with no zero member.
        /// </summary>
        public enum StatusNotaFiscal
        {
            Pendente = 1,
            Autorizada = 2,
            Cancelada = 3
        }

        /// <summary>
        /// The values are 1, 2 and 4, and no member has the value 3.
        /// </summary>
        public enum TipoCancelamentoNFSe
        {
            [Description("Erro na Emissao")]
            ErroNaEmissao = 1,
            [Description("Servico nao Prestado")]
            ServicoNaoPrestado = 2,
            [Description("Duplicidade Nota Fiscal")]
            DuplicidadeNotaFiscal = 4
        }

        /// <summary>
        /// Jumps from 2 to 9, so 3 to 8 are unnamed.
        /// </summary>
        public enum TipoContribuinteNfe
        {
            [Description("Contribuinte ICMS")]
            ContribuinteIcms = 1,
            [Description("Contribuinte ISENTO")]
            ContribuinteIsento = 2,
            [Description("NÃO Contribuinte")] 
            NaoContribuinte = 9
        }

        public enum TipoDocumentoEmpresaNfe
        {
            Cnpj = 1,
            Cpf = 2,
            Estrangeiro = 3,
            InsEstadual = 4
        }

        /// <summary>
        /// Shares member names with TipoEventoNfe but not their numbers: InutilizacaoNumeracao is 6
        /// here and 4 there.
        /// </summary>
        public enum TipoDocumentoNfe
        {
            NotaFiscal = 1,
            CartaCorrecao = 2,
            CancelamentoNfe = 3,
            ConsultaSituacaoNfe = 4,
            ConsultaCadastro = 5,
            InutilizacaoNumeracao = 6,
            Sat = 7
        }

        public enum TipoEventoEmitente
        {
            [Description("Autorizada")] Autorizada = 1,
            [Description("Denegada")] Denegada = 2,
            [Description("Cancelada")] Cancelada = 3
        }

        /// <summary>
        /// Each value is set explicitly, and the integers between them have no members. Only these
        /// four numbers convert to named members, and all of them fit in int, the default
        /// underlying type.
        /// </summary>
        public enum TipoEventoManifestacaoNota
        {
            [Description("Operacao Confirmada")]
            ConfirmacaoDaOperacao = 210200,
            [Description("Ciencia da Operacao")]
            CienciaDaOperacao = 210210,
            [Description("Operacao Desconhecida")]
            DesconhecimentoDaOperacao = 210220,
            [Description("Operacao nao Realizada")]
            OperacaoNaoRealizada = 210240
        }

        public enum TipoEventoNfe
        {
            EmissaoNfe = 1,
            CartaDeCorrecao = 2,
            Cancelamento = 3,
            InutilizacaoNumeracao = 4
        }

        public enum TipoImportacaoNfe
        {
            [Description("Por Conta Propria")]
            PorContaPropria = 1,
            [Description("Por Conta e Ordem")]
            PorContaEOrdem = 2,
            [Description("Encomenda")]
            Encomenda = 3
        }

        /// <summary>
        /// SemGeracaoDanfe is 0, which is what an unset field holds.
        /// </summary>
        public enum TipoImpressao
        {
            SemGeracaoDanfe = 0,
            NormalRetrato = 1,
            NormalPaisagem = 2,
            DanfeSimplificado = 3,
            DanfeNFCe = 4, 
            DanfeNFCeDigital = 5
        }

        /// <summary>
        /// Entrada is 0, so an unset TipoOperacaoNfe reads as Entrada.
        /// </summary>
        public enum TipoOperacaoNfe
        {
            Entrada = 0,
            Saida = 1
        }

        /// <summary>
        /// The values 128, 135 and 136 are explicit and independent of the numbers in
        /// TipoRetornoNFe.
        /// </summary>
        public enum TipoRetornoEventoNFe
        {
            [Description("Lote de Evento Processado")]
            Autorizada = 128,
            [Description("Evento registrado e vinculado a NF-e")]
            Cancelada = 135,
            [Description(" Evento registrado, mas não vinculado a NF-e")]
            Inutilizada = 136
        }

        /// <summary>
        /// Values run from 100 to 112, with 107 missing.
        /// </summary>
        public enum TipoRetornoNFe
        {
            [Description("Autorizado o uso da NF-e")]
            Autorizada = 100,
            [Description("Cancelamento de NF-e homologado")]
            Cancelada = 101,
            [Description(" Inutilização de número homologado")]
            Inutilizada = 102,
            [Description("Lote recebido com sucesso")]
            LoteRecebido = 103,
            [Description("Lote processado")]
            LoteProcessado = 104,
            [Description("Lote em processamento:")]
            LoteEmProcessamento = 105,
            [Description("Lote não localizado")]
            LoteNaoLocalizado = 106,
            [Description("Serviço Paralisado Momentaneamente (curto prazo)")]
            ServicoParalisado = 108,
            [Description("Serviço Paralisado sem Previsão")]
            ServicoParalisadoSemPrevisao = 109,
            [Description("Uso Denegado")] Denegado = 110,
            [Description("Consulta cadastro com uma ocorrência")]
            ConsultaComUmaOcorrencia = 111,
            [Description("Consulta cadastro com mais de uma ocorrência")]
            ConsultaComMaisOcorrencia = 112
        }

        public enum TipoValorDuplicata
        {
            [Description("Duplicata")] 
            Duplicata = 1,
            [Description("Acrescimo")] 
            Acrescimo = 2,
            [Description("Desconto")] 
            Desconto = 3
        }

        /// <summary>
        /// Values 1 to 7, contiguous, with no zero member.
        /// </summary>
        public enum ExigibilidadeIss
        {
            [Description("Exigivel")] 
            Exigivel = 1,
            [Description("Nao Incidencia")] 
            NaoIncidencia = 2,
            [Description("Isencao")] 
            Isencao = 3,
            [Description("Exportacao")] 
            Exportacao = 4,
            [Description("Imunidade")] 
            Imunidade = 5,
            [Description("Exigibilidade Suspensa por Decisao Judicial")]
            ExigibilidadeSuspensaPorDecisaoJudicial = 6,
            [Description("Exigibilidade Suspensa por Processo Administrativo")]
            ExigibilidadeSuspensaPorProcessoAdministrativo = 7
        }

        /// <summary>
        /// Has only the members 1 and 2, so the default 0 is unnamed.
        /// </summary>
        public enum ResponsavelRetencaoIss
        {
            Tomador = 1,
            Intermediario = 2
        }

        /// <summary>
        /// Values 1 to 12, contiguous, with no zero member.
        /// </summary>
        public enum ViaTransporteImportacaoNfe
        {
            [Description("Maritima")]
            Maritima = 1,
            [Description("Fluvia")]
            Fluvial = 2,
            [Description("Lacustre")]
            Lacustre = 3,
            [Description("Aerea")]
            Aerea = 4,
            [Description("Postal")]
            Postal = 5,
            [Description("Ferroviaria")]
            Ferroviaria = 6,
            [Description("Rodoviaria")]
            Rodoviaria = 7,
            [Description("Conduto Rede de Transmissao")]
            CondutoRedeTransmissao = 8,
            [Description("Meios Proprios")]
            MeiosProprios = 9,
            [Description("Entrada Saida Ficta")]
            EntradaSaidaFicta = 10,
            [Description("Courier")]
            Courier = 11,
            [Description("Handy Carry")]
            HandCarry = 12
        }

        /// <summary>
        /// Members are declared in name order, not value order. Enum.GetValues returns them sorted
        /// by value, so Nacional, the smallest, comes first, followed by Ginfes, Memory, Abase,
        /// Betha, Webfisco and Equiplano.
        /// </summary>
        public enum PadraoCidadeNFSe
        {
            Abase = 9999902,
            Betha = 9999903,
            Equiplano = 9999905,
            Ginfes = 9999900,
            Memory = 9999901,
            Nacional = 1001058,
            Webfisco = 9999904
        }
                
        /// <summary>
        /// Values 0 to 4, and SemCreditoPresumido is the default. The digits inside the member
        /// names are part of the identifiers and are not the numeric values.
        /// </summary>
        public enum ClassificacaoSubApuracaoIBSNaZFM
        {
            SemCreditoPresumido = 0,
            BensDeConsumo5500 = 1,
            BensDeConsumo7500 = 2,
            BensDeConsumo9025 = 3,
            BensDeConsumo100 = 4
        }
    }
}
