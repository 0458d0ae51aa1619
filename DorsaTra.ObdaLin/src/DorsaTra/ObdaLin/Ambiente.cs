/*
 * Groups the SAT enumerations used by the library: operation and return codes, payment forms, and
 * document, equipment and tax-regime types. Members without an explicit value take the previous
 * value plus one, and several members carry Description labels for display.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace DorsaTra.ObdaLin
{
    // Namespace (not a static class) holding the SAT enums, so callers can import it with
    // "using DorsaTra.ObdaLin.Ambiente;" and still write Ambiente.TipoFuncaoSat.
    namespace Ambiente
    {
        /// <summary>
        /// Only AtivarSAT has an explicit number and the rest count up from it, so
        /// ComunicarCertificadoICPBRASIL is 5 and ConsultarUltimaSessaoFiscal is 18. Inserting or
        /// reordering a member shifts every later value.
        /// </summary>
        public enum CodigoFuncaoSat
        {
            AtivarSAT = 4,
            ComunicarCertificadoICPBRASIL,
            EnviarDadosVenda,
            CancelarUltimaVenda,
            ConsultarSAT,
            TesteFimAFim,
            ConsultarStatusOperacional,
            ConsultarNumeroSessao,
            ConfigurarInterfaceDeRede,
            AssociarAssinatura,
            AtualizarSoftwareSAT,
            ExtrairLogs,
            BloquearSAT,
            DesbloquearSAT,
            TrocarCodigoDeAtivacao,
            ConsultarUltimaSessaoFiscal
        }

        /// <summary>
        /// Codes 2 to 97 have no name here, so casting such an integer gives an unnamed value that
        /// matches none of these members.
        /// </summary>
        public enum CodigoRetornoSat
        {
            Sucesso = 0,
            ErroCodigoAtivacao = 1,
            FalhaNaComunicacao = 98,
            ErroDesconhecido = 99
        }

        // Values up to 99 are the SAT cMP codes, written as they are by ExportaDadosVenda: the vouchers are 10 to 13.
        public enum FormaPagamentoSat
        {
            Dinheiro = 1,
            Cheque = 2,
            CartaoCredito = 3,
            CartaoDebito = 4,
            CreditoLoja = 5,
            ValeAlimentacao = 10,
            ValeRefeicao = 11,
            ValePresente = 12,
            ValeCombustivel = 13,
            Outros = 99,
            /// <summary>
            /// Values above 99 lie outside the cMP range described above.
            /// </summary>
            JalvaZa_Desconto = 101,
            JalvaZa_Acrescimo = 102
        }

        public enum TipoDocumentoFiscal
        {
            NFe = 1,
            NFCe = 2,
            Sat = 3
        }


        public enum TipoEquipamentoSat
        {
            /// <summary>
            /// The Description text has to be read through reflection on DescriptionAttribute,
            /// because ToString returns the member name, such as "Bematech".
            /// </summary>
            [Description("Bematech RB-2000")]
            Bematech = 1,
            [Description("Elgin Linker I")]
            Elgin = 2,
            [Description("Elgin Linker II")]
            ElginII = 3,
            [Description("Sweda SS1000")]
            SwedaSS1000 = 4,
            [Description("Sweda SS2000")]
            SwedaSS2000 = 5,
            [Description("Epson")]
            Epson = 6,
            [Description("Dimep")]
            Dimep = 7,
            [Description("Tanca")]
            Tanca = 8,
            [Description("ControlId")]
            ControlId = 9
        }

        /// <summary>
        /// This enum is numbered from 1, apart from CodigoFuncaoSat: TesteFimAFim is 4 here but 9
        /// there, so values must not be cast between the two enums.
        /// </summary>
        public enum TipoFuncaoSat
        {
            ConsultarSat = 1,
            EnviarVenda,
            CancelarUltimaVenda,
            TesteFimAFim,
            ConsultarStatusOperacional,
            AssociarAssinatura,
            ConsultarNumeroSessao,
            ConsultarUltimaSessaoFiscal,
            ExtrairLog
        }

        public enum TipoTributacao
        {
            [Description("Regime Normal")]
            RegimeNormal = 1,
            [Description("Simples Nacional")]
            SimplesNacional = 2,
            [Description("Simples Nacional Excesso de Receita")]
            SimplesNacionalExcesso = 3
        }
    }
}
