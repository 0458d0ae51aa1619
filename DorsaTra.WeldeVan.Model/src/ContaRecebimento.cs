/*
 * Records payments made against a restaurant account in table RestauranteContaRecebimento, each
 * with a payment method, an optional method item, a type and an amount. Gravar and Excluir change
 * the payment row and then reload the owning Conta and call AtualizaTotais on the same Helper, so
 * the account totals change inside the same transaction as the payment. ConsultarDatatable and
 * ResumoRecebimento build queries from a ContaRecebimento_Filtro and append date and status
 * conditions only for criteria that are set; ResumoRecebimento sums amounts per payment method.
 * Transactions are opened only when Helper has none active, and the method that opened one is the
 * one that commits, rolls back and disposes.
 */
using Humanizer;
using DorsaTra.TorlaLor;
using DorsaTra.ZenreLin;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DorsaTra.SydeLix;

namespace DorsaTra.WeldeVan.Model
{
    public class ContaRecebimento : DorsaTra.ZenreLin.FuncoesCadastro
    {
        public long Id { get; set; }
        public long IdConta { get; set; }
        public long IdFormaPagamento { get; set; }
        /// <summary>
        /// Optional link: the queries left join formapagamentoitem, so a payment with no matching
        /// item still appears with FormaPagamentoItem_Nome null.
        /// </summary>
        public long IdFormaPagamentoItem { get; set; }
        public long TipoFormaPagamento { get; set; }

        public decimal Valor { get; set; }

        public ContaRecebimento()
        {
            SetTabelaNome("RestauranteContaRecebimento");
        }

        /// <summary>
        /// Needed when Gravar or Excluir must run inside a caller's transaction, since the totals
        /// update reuses this same Helper.
        /// </summary>
        public ContaRecebimento(DorsaTra.ZenreLin.DbHelper objHelper)
        {
            SetTabelaNome("RestauranteContaRecebimento");
            SetHelper(objHelper);
        }

        public System.Data.DataTable ConsultarDatatable(ContaRecebimento_Filtro filtro)
        {
            bool igualTransacao = false;

            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                if (!this.Helper.ExisteTransacaoAtiva())
                {
                    this.Helper.IniciarTransacao(false);
                    igualTransacao = true;
                }

                System.Data.SqlClient.SqlCommand dbCommand = this.Helper.GetCommand();

                dbCommand.CommandText = @"
select 
    fpg.nome as FormaPagamento_Nome,
    fpi.nome as FormaPagamentoItem_Nome,
    cta.DataAbertura as Conta_DataAbertura,
    ite.* 
from restaurantecontarecebimento as ite
inner join restauranteconta as cta on cta.id = ite.idconta
inner join formapagamento as fpg on fpg.id = ite.idformapagamento
left join formapagamentoitem as fpi on fpi.id = ite.idformapagamentoitem
where 
    (ite.id = @id or @id = 0)
    and (cta.idturno = @idturno or @idturno = 0)
";
                // Both parameters are always added because the base SQL references them even when
                // their value is 0.
                dbCommand.Parameters.AddWithValue("@id", filtro.Id);
                dbCommand.Parameters.AddWithValue("@idturno", filtro.ContaIdTurno);

                if (filtro.DataInicial != DateTime.MinValue)
                {
                    // Style 111 renders dates as fixed-width yyyy/mm/dd text, so comparing the
                    // strings compares calendar days and ignores the time part; an account opened
                    // late on the DataFinal day still matches.
                    dbCommand.CommandText += " and convert(varchar,cta.DataAbertura,111) >= convert(varchar,@DataInicial,111)";
                    dbCommand.Parameters.AddWithValue("@DataInicial", filtro.DataInicial);
                }

                if (filtro.DataFinal != DateTime.MinValue)
                {
                    dbCommand.CommandText += " and convert(varchar,cta.DataAbertura,111) <= convert(varchar,@DataFinal,111)";
                    dbCommand.Parameters.AddWithValue("@DataFinal", filtro.DataFinal);
                }

                dt = this.Helper.ExecutarConsultaDataTable(dbCommand);

                if (igualTransacao)
                    this.Helper.FinalizarTransacao();
            }
            catch (TorlaLorError)
            {
                if (igualTransacao)
                    this.Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (igualTransacao)
                    this.Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (igualTransacao)
                    this.Helper.Dispose();
            }

            return dt;
        }

        /// <summary>
        /// Looks up by id through the base PesquisaDataTable and returns a new empty instance when
        /// no row matches.
        /// </summary>
        public ContaRecebimento Consulta(long _Idregistro)
        {
            string condicional = string.Format("id = {0}", _Idregistro);
            System.Data.DataTable dt = PesquisaDataTable(condicional, "");
            if (dt.Rows.Count > 0)
                return DorsaTra.SydeLix.ConversaoObjetos.ConverterParaLista<ContaRecebimento>(dt)[0];
            else
                return new ContaRecebimento();
        }

        /// <summary>
        /// The inner join to formapagamento leaves out payments whose IdFormaPagamento has no
        /// matching row, while the item join is a left join.
        /// </summary>
        public System.Data.DataTable ConsultaPorConta(long _IdConta)
        {
            System.Data.DataTable resultado = new System.Data.DataTable();

            if (String.IsNullOrEmpty(varTabela))
                throw new DorsaTra.TorlaLor.TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            Boolean igualTrans = false;
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    igualTrans = true;
                    Helper.IniciarTransacao();
                }

                SqlCommand dbCommand = Helper.GetCommand();

                dbCommand.CommandText = @"
select 
    fpg.nome as FormaPagamento_Nome,
    fpgi.nome as FormaPagamentoItem_Nome,
    ite.* 
from restauranteContaRecebimento as ite
inner join formapagamento as fpg on fpg.id = ite.idformapagamento
left join formapagamentoitem as fpgi on fpgi.id = ite.idformapagamentoitem
where ite.idconta = @idconta";

                dbCommand.Parameters.AddWithValue("@idconta", _IdConta);
                resultado = Helper.Consulta(dbCommand);

                if (igualTrans)
                    Helper.FinalizarTransacao();
            }
            catch (Exception ex)
            {
                if (igualTrans)
                    Helper.CancelarTransacao();
                throw;
            }
            finally { if (igualTrans) { Helper.Dispose(); } }

            return resultado;
        }

        /// <summary>
        /// Saves the payment, then recomputes the account totals before committing, so a failure in
        /// AtualizaTotais also undoes the payment when this method owns the transaction.
        /// </summary>
        public override void Gravar()
        {
            if (String.IsNullOrEmpty(varTabela))
                throw new DorsaTra.TorlaLor.TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            Boolean igualTrans = false;
            try
            {
                //controle de transacao
                if (!Helper.ExisteTransacaoAtiva())
                {
                    igualTrans = true;
                    Helper.IniciarTransacao();
                }

                // Names and values are paired by position and must be kept in the same order.
                List<String> campos = new List<String>() { "IdConta", "IdFormaPagamento", "IdFormaPagamentoItem", "TipoFormaPagamento", "Valor" };

                List<Object> campos_Valor = new List<Object>() { IdConta, IdFormaPagamento, IdFormaPagamentoItem, TipoFormaPagamento, Valor};

                // Id above 0 updates that row; otherwise the insert returns the new id, which is
                // stored so later saves update it.
                if (Id > 0)
                {
                    Helper.Alterar(campos, campos_Valor, varTabela, Id.ToString());
                }
                else
                {
                    Id = Helper.Inserir(campos, campos_Valor, varTabela);
                }

                //atualizando total conta
                Conta ctConta = new Conta(Helper).Consulta(IdConta);
                // Consulta returns a separate instance, so the helper is set on it explicitly to
                // make AtualizaTotais run on this Helper and its transaction.
                ctConta.SetHelper(Helper);
                ctConta.AtualizaTotais();

                //controle de transacao
                if (igualTrans)
                    Helper.FinalizarTransacao();
            }
            catch (Exception ex)
            {
                if (igualTrans)
                    Helper.CancelarTransacao();
                throw;
            }
            finally { if (igualTrans) { Helper.Dispose(); } }
        }
        
        /// <summary>
        /// Deletes the row given by _IdRegistro, but the totals refreshed are those of the Conta in
        /// this instance's IdConta, so IdConta must be set on the instance before calling.
        /// </summary>
        public override void Excluir(long _IdRegistro)
        {
            if (String.IsNullOrEmpty(varTabela))
                throw new DorsaTra.TorlaLor.TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            Boolean igualTrans = false;
            try
            {
                //controle de transacao
                if (!Helper.ExisteTransacaoAtiva())
                {
                    igualTrans = true;
                    Helper.IniciarTransacao();
                }

                Helper.Excluir(varTabela, _IdRegistro.ToString());

                //atualizando total conta
                Conta ctConta = new Conta(Helper).Consulta(IdConta);
                ctConta.SetHelper(Helper);
                ctConta.AtualizaTotais();

                //controle de transacao
                if (igualTrans)
                    Helper.FinalizarTransacao();
            }
            catch (Exception ex)
            {
                if (igualTrans)
                    Helper.CancelarTransacao();
                throw;
            }
            finally { if (igualTrans) { Helper.Dispose(); } }
        }

        /// <summary>
        /// The copy keeps Id, so Gravar on it updates the original row rather than inserting a new
        /// payment.
        /// </summary>
        public ContaRecebimento Clonar()
        {
            return (ContaRecebimento)this.MemberwiseClone();
        }

        /// <summary>
        /// Sums Valor per payment method and method item; payments of 30 and 20 with method A and
        /// no item plus 10 with method A and item X give rows (A, null, 50) and (A, X, 10). Unlike
        /// ConsultarDatatable, the date bounds apply to the account's closing date.
        /// </summary>
        public System.Data.DataTable ResumoRecebimento(ContaRecebimento_Filtro filtro)
        {
            bool igualTransacao = false;

            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                if (!this.Helper.ExisteTransacaoAtiva())
                {
                    this.Helper.IniciarTransacao(false);
                    igualTransacao = true;
                }

                System.Data.SqlClient.SqlCommand dbCommand = this.Helper.GetCommand();

                dbCommand.CommandText = @"
select 
	* 
from (
select 
	fpg.nome as FormaPagamento_Nome,
	fpi.Nome as FormaPagamentoItem_Nome,
	sum(ite.valor) as Total
from RestauranteContaRecebimento as ite
inner join restauranteconta as cta on cta.id = ite.idconta
inner join FormaPagamento as fpg on fpg.id = ite.IdFormaPagamento
left join FormaPagamentoItem as fpi on fpi.id = ite.IdFormaPagamentoItem
where
    (ite.id = @id or @id = 0)
";
                dbCommand.Parameters.AddWithValue("@id", filtro.Id);
                
                // Only a positive shift adds the condition, so 0 or a negative value lists every
                // shift.
                if (filtro.ContaIdTurno > 0)
                {
                    dbCommand.CommandText += " and cta.idturno = @ContaIdTurno";
                    dbCommand.Parameters.AddWithValue("@ContaIdTurno", filtro.ContaIdTurno);
                }

                if (filtro.DataInicial != DateTime.MinValue)
                {
                    // convert(date) drops the time, so both bounds include the whole day.
                    dbCommand.CommandText += " and convert(date,cta.dataencerramento) >= convert(date,@DataInicial)";
                    dbCommand.Parameters.AddWithValue("@DataInicial", filtro.DataInicial);
                }

                if (filtro.DataFinal != DateTime.MinValue)
                {
                    dbCommand.CommandText += " and convert(date,cta.dataencerramento) <= convert(date,@DataFinal)";
                    dbCommand.Parameters.AddWithValue("@DataFinal", filtro.DataFinal);
                }

                // Null leaves status unfiltered, true keeps only accounts with IdStatus 5, and
                // false keeps every other status.
                if (filtro.ListarCanceladas != null)
                {
                    if (ConversaoObjetos.GetDBBool(filtro.ListarCanceladas) == true)
                        dbCommand.CommandText += " and cta.IdStatus = 5";

                    if (ConversaoObjetos.GetDBBool(filtro.ListarCanceladas) == false)
                        dbCommand.CommandText += " and cta.IdStatus <> 5";
                }

                // This closes the where clause and the derived table, so every optional condition
                // has to be appended before this line.
                dbCommand.CommandText += @"
group by
	fpg.Nome, fpi.Nome
) as t
";
                dt = this.Helper.ExecutarConsultaDataTable(dbCommand);

                if (igualTransacao)
                    this.Helper.FinalizarTransacao();
            }
            catch (TorlaLorError)
            {
                if (igualTransacao)
                    this.Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (igualTransacao)
                    this.Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (igualTransacao)
                    this.Helper.Dispose();
            }

            return dt;
        }
    }
}
