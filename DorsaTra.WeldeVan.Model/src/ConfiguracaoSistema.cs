/*
 * Keeps the system-wide settings in the ConfiguracaoSistema table: Consulta loads the stored row
 * into a new instance, and Gravar writes the current instance back. Gravar reads the stored row
 * first, refuses a change to the stock-movement flag while the last shift is still open, then
 * deletes and reinserts the row. Each method opens a transaction only when its helper has none
 * active. The method that opened it is the one that commits, rolls back and disposes the helper.
 * Clonar gives a shallow copy of the settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DorsaTra.TorlaLor;
using DorsaTra.ZenreLin;
using DorsaTra.SydeLix;

namespace DorsaTra.WeldeVan.Model
{
    /// <summary>
    /// Global settings kept as a single row whose Id is always 1.
    /// </summary>
    public class ConfiguracaoSistema : FuncoesCadastro
    {
        public Int64 Id { get; set; }
        public bool AcumulaFormaPagamento { get; set; }
        public bool AgrupoItensImpressao { get; set; }
        public string ImpressoraCaixa { get; set; }
        public string ImpressoraAlimentos { get; set; }
        public string ImpressoraBebidas { get; set; }
        public bool ImprimirItemUnitario { get; set; }
        public string VersaoBanco { get; set; }
        public Int32 TipoImpressoraCaixa { get; set; }
        public Int32 TipoImpressoraAlimentos { get; set; }
        public Int32 TipoImpressoraBebidas { get; set; }
        public decimal PercentualMeiaPorcao { get; set; }
        public Int64 CodigoMeiaPorcao { get; set; }
        public bool ImprimirEncerramento { get; set; }
        public bool ImprimirDataAbertura { get; set; }
        public bool ImprimirDataEncerramento { get; set; }
        public Int64 IdTipoContaPadrao { get; set; }
        public bool ImprimirItemEmUmaLinha { get; set; }
        public Int64 IdTipoVendaPdv { get; set; }
        public Int64 IdClientePdv { get; set; }
        public Int32 CfopVendaPdv { get; set; }
        public string PastaArmazenamento { get; set; }
        public bool ImprimirPagamento { get; set; }
        public bool ImprimirCancelamentoConta { get; set; }
        public bool ImprimirCancelamentoItem { get; set; }
        public bool InformarGarcom { get; set; }
        public bool PermiteTransferirComMesaAberta { get; set; }
        public bool AplicativoMovelAtivo { get; set; }
        public bool MovimentoEstoqueNoEncerramentoTurno { get; set; }
        public string EndPointCaixa { get; set; }
        public Int64 IdSerieVenda { get; set; }
        public bool ReformaTributariaAtiva { get; set; }
        public long IdProdutoTaxaServico { get; set; }
        public long IdProdutoFrete { get; set; }
        public bool EnviarDadosReforma{ get; set; }

        public ConfiguracaoSistema()
        {
            SetTabelaNome("ConfiguracaoSistema");
        }

        public ConfiguracaoSistema(DbHelper objHelper)
        {
            SetTabelaNome("ConfiguracaoSistema");
            // With a shared helper, Consulta and Gravar join a transaction the caller already
            // opened instead of committing on their own.
            SetHelper(objHelper);
        }

        /// <summary>
        /// Always reads the row with id 1; an empty instance with Id 0 means nothing has been saved
        /// yet.
        /// </summary>
        public ConfiguracaoSistema Consulta()
        {
            ConfiguracaoSistema objRetorno = new ConfiguracaoSistema();
            // The check runs before the try block, so a missing table name throws without starting
            // a transaction or touching the helper.
            if (string.IsNullOrEmpty(varTabela)) throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool habilitaMPTrans = false;

            try
            {

                // habilitaMPTrans records that this call owns the transaction; only the owner
                // commits, rolls back and disposes, so an outer caller's transaction stays open.
                if (!Helper.ExisteTransacaoAtiva())
                {
                    habilitaMPTrans = true;
                    Helper.IniciarTransacao();
                }

                System.Data.SqlClient.SqlCommand objCommand = Helper.GetCommand();

                objCommand.CommandText = "select * from ConfiguracaoSistema where id = 1";
                DataTable dtRetorno = Helper.Consulta(objCommand);

                // Only the first converted row is used; saving through Gravar leaves at most one
                // row with id 1, because it deletes that id before inserting it again.
                if (dtRetorno.Rows.Count > 0)
                    objRetorno = ConversaoObjetos.ConverterParaLista<ConfiguracaoSistema>(dtRetorno)[0];

                if (habilitaMPTrans) Helper.FinalizarTransacao();
            }
            catch (Exception)
            {
                if (habilitaMPTrans) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                // A helper passed in by the caller is not disposed here, so it remains usable for
                // that caller's later operations.
                if (habilitaMPTrans) Helper.Dispose();
            }

            return objRetorno;
        }

        public override void Gravar()
        {
            if (string.IsNullOrEmpty(varTabela)) throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool habilitaMPTrans = false;

            try
            {
                // The stored row is read before the save so a changed stock-movement setting can
                // be detected against it.
                var configuracao = Consulta();

                // An Id of 0 means no settings row is stored yet, so the first save accepts any
                // value of the stock-movement flag without checking shifts.
                if (configuracao.Id > 0)
                {
                    // Switching the stock-movement-at-shift-close setting is refused while the
                    // last shift is still open, marked by a DataEncerramento of DateTime.MinValue.
                    if (configuracao.MovimentoEstoqueNoEncerramentoTurno != this.MovimentoEstoqueNoEncerramentoTurno)
                    {
                        // The Turno lookup uses the same helper, so it reads inside any
                        // transaction already active on it. Example: stored flag false, new flag
                        // true, last shift Id 7 with DataEncerramento still MinValue, and the save
                        // is refused; with no shift (Id 0) the change passes.
                        var tur = new Turno(Helper).ConsultaUltimoTurno();
                        if (tur.Id > 0 && tur.DataEncerramento == DateTime.MinValue)
                            throw new TorlaLorError("Movimentar estoque no encerramento do turno - So pode ser realizada alteração desse parametro com o turno encerrado.");
                    }
                }

                // Forcing Id to 1 keeps the table at one row whatever Id the instance carried.
                Id = 1;

                // The column list includes Id because the insert supplies it explicitly; cmp and
                // vals must stay aligned by position.
                List<string> cmp = new List<string> { "Id", "AcumulaFormaPagamento", "AgrupoItensImpressao", "ImpressoraCaixa", "ImpressoraAlimentos", "ImpressoraBebidas", "ImprimirItemUnitario", "VersaoBanco", "TipoImpressoraCaixa", "TipoImpressoraAlimentos", "TipoImpressoraBebidas", "PercentualMeiaPorcao", "CodigoMeiaPorcao", "ImprimirEncerramento", "ImprimirDataAbertura", "ImprimirDataEncerramento", "IdTipoContaPadrao", "ImprimirItemEmUmaLinha", "IdTipoVendaPdv", "IdClientePdv", "CfopVendaPdv", "PastaArmazenamento", "ImprimirPagamento", "ImprimirCancelamentoConta", "ImprimirCancelamentoItem", "InformarGarcom", "PermiteTransferirComMesaAberta", "AplicativoMovelAtivo", "MovimentoEstoqueNoEncerramentoTurno", "EndPointCaixa", "IdSerieVenda", "ReformaTributariaAtiva", "IdProdutoTaxaServico", "IdProdutoFrete", "EnviarDadosReforma"} ;
                // A property saved only in memory is lost on the next save: the row is deleted and
                // rebuilt from these two lists alone, so a new column needs an entry in both at
                // the same index.
                List<object> vals = new List<object>() { Id, AcumulaFormaPagamento, AgrupoItensImpressao, ImpressoraCaixa, ImpressoraAlimentos, ImpressoraBebidas, ImprimirItemUnitario, VersaoBanco, TipoImpressoraCaixa, TipoImpressoraAlimentos, TipoImpressoraBebidas, PercentualMeiaPorcao, CodigoMeiaPorcao, ImprimirEncerramento, ImprimirDataAbertura, ImprimirDataEncerramento, IdTipoContaPadrao, ImprimirItemEmUmaLinha, IdTipoVendaPdv, IdClientePdv, CfopVendaPdv, PastaArmazenamento, ImprimirPagamento, ImprimirCancelamentoConta, ImprimirCancelamentoItem, InformarGarcom, PermiteTransferirComMesaAberta, AplicativoMovelAtivo, MovimentoEstoqueNoEncerramentoTurno, EndPointCaixa, IdSerieVenda, ReformaTributariaAtiva, IdProdutoTaxaServico, IdProdutoFrete, EnviarDadosReforma };

                // The transaction opens only after the shift check, so a refusal thrown above
                // leaves habilitaMPTrans false and the catch has nothing to roll back.
                if (!Helper.ExisteTransacaoAtiva())
                {
                    habilitaMPTrans = true;
                    Helper.IniciarTransacao();
                }

                // Saving replaces the row: the old one is deleted and a new one inserted with id
                // 1, both inside the same transaction so a failed insert rolls back the delete.
                this.Excluir(Id);

                // Validation runs after the delete; if it throws, the delete is undone only when
                // this call owns the transaction, otherwise the outer owner must roll back.
                ValidarInclusao();
                Helper.InserirSemIdentity(cmp, vals, varTabela);

                if (habilitaMPTrans) Helper.FinalizarTransacao();

            }
            catch (Exception)
            {
                // When the transaction belongs to an outer caller, nothing is undone here; the
                // exception is rethrown for that caller to cancel.
                if (habilitaMPTrans) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (habilitaMPTrans) Helper.Dispose();
            }
        }

        public ConfiguracaoSistema Clonar()
        {
            // Every property is a value type or a string, so the memberwise copy shares no mutable
            // state with the original and can be edited independently.
            return (ConfiguracaoSistema)this.MemberwiseClone();
        }
    }
}
