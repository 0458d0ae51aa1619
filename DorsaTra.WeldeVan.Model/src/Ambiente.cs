/*
 * Holds process-wide static state that the model classes read directly: the license date, a
 * service API client, the logged-in company and user, system and workstation configuration, and a
 * production flag. It also holds nested enums that give numeric codes to stock movements,
 * restaurant account states, payment and change types, print formats and destinations, receipt
 * printer models and system modules. None of the static fields is set here, so each must be
 * assigned before code that reads it runs. For example, Turno.AbrirEncerrarTurno reads
 * configuracaoSistema when it closes a shift.
 */
using System;
using System.ComponentModel;

namespace DorsaTra.WeldeVan.Model
{
    public class Ambiente
    {
        public static DateTime DataLicencaSistema;
        public static WeldeVan.Services.Api.ServiceApi serviceApi;

        /// <summary>
        /// The logged-in company and user are shared by the whole process, so each one holds a
        /// single value at a time.
        /// </summary>
        public static Empresa empresaLogado;
        public static Usuario usuarioLogado;
        /// <summary>
        /// Turno.AbrirEncerrarTurno reads MovimentoEstoqueNoEncerramentoTurno from this field when
        /// it closes a shift, so the field must be non-null by then.
        /// </summary>
        public static ConfiguracaoSistema configuracaoSistema;
        public static ConfiguracaoEstacao configuracaoEstacao;
        public static bool ambienteProducao;

        public enum TipoMovimentoEstoque
        {
            Compra = 1,
            Venda = 2
        }

        /// <summary>
        /// Values start at 1, so the default 0 of an unset field matches no named state.
        /// </summary>
        public enum StatusContaRestaurante
        {
            Aberta = 1,
            Fechada = 2,
            Encerrada = 3,
            Transferida = 4,
            Cancelada = 5,
        }
        public enum TipoFormaPagamento
        {
            Dinheiro = 1,
            Cartao = 2,
            Vale = 3,
            Cheque = 4,
            Desconto = 5,
            PixTransferencia = 6
        }

        public enum TipoFormaPagamentoCartao
        {
            Debito = 1,
            Credito = 2,
            Refeicao = 3,
            Alimentacao = 4,
        }

        public enum TipoDeTroco
        {
            Dinheiro = 1,
            Vale = 2,
            Caixinha = 3,
        }

        /// <summary>
        /// Each member carries a Description attribute with display text. The numeric values are
        /// explicit, so reordering members does not change them.
        /// </summary>
        public enum TipoImpressao
        {
            [Description("Nenhum")]
            Nenhum = 0,
            [Description("Grafica 58mm")]
            Grafica58mm = 1,
            [Description("Grafica 80mm")]
            Grafica80mm = 2,
            [Description("ESC-POS 58mm")]
            ESCPOS58mm = 3,
            [Description("ESC-POS 80mm")]
            ESCPOS80mm = 4,
            [Description("Matricial 58mm")]
            Matricial58mm = 5,
            [Description("Matricial 80mm")]
            Matricial80mm = 6
        }

        public enum DestinoImpressao
        {
            [Description("Cozinha")]
            Cozinha = 1,
            [Description("Bar")]
            Bar = 2,
            [Description("Caixa")]
            Caixa = 3
        }

        /// <summary>
        /// The values are explicit and not consecutive, so code that converts stored integers must
        /// use exactly these numbers.
        /// </summary>
        public enum TipoImpressoraCupom
        {
            [Description("Matricial 40col")]
            Matricial40Col = 1,
            [Description("Diebod 435HU")]
            Diebold435HU = 3,
            [Description("Bematech MP4000-TH")]
            BematechMP4000TH = 5,
            [Description("Bematech MP4200-TH")]
            BematechMP4200TH = 7,
        }

        public enum ModuloSistema
        {
            Pdv = 1,
            DiarioMovimentacaoEstoque = 2,
            Caixa = 3,
            Turno = 4
        }
    }
}
