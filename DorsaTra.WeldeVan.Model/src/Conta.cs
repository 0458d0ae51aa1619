/*
 * Stores and manages restaurant accounts in the RestauranteConta table. It lists and loads
 * accounts by status, saves them, recomputes totals and promotion discounts, moves them between
 * open, closed, closed-out, cancelled and transferred states, prints receipts, and builds SAT and
 * NFe/NFC-e fiscal documents from an account's items and payments. Nearly every database method
 * uses the same pattern: when the shared Helper has no active transaction, the method opens one
 * and owns it, committing on success, rolling back on any exception and disposing the helper in
 * finally; otherwise it joins the caller's transaction. That is how Fechar, Transferir and the
 * Encerrar methods can call Gravar and AtualizaTotais inside a single unit of work. Saldo is
 * derived, not entered: Gravar and AtualizaTotais both recompute it from the total fields before
 * writing.
 */
using DorsaTra.SydeLix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DorsaTra.TorlaLor;
using DorsaTra.ZenreLin;
using System.Data.SqlClient;
using DorsaTra.WeldeVan.Model;
using ZenlaNix.Nfe;
using static ZenlaNix.Nfe.Ambiente;
using DorsaTra.ObdaLin.Model;
using DorsaTra.ObdaLin.Ambiente;
using EncerramentoConta = DorsaTra.WeldeVan.Model.Ambiente.StatusContaRestaurante;
using ModeloNfe = Unimake.Business.DFe.Servicos.ModeloDFe;
using static DorsaTra.WeldeVan.Model.Ambiente;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DorsaTra.ObdaLin;
using DorsaTra.WeldeVan.Model.ClassesGlobal.Impressao;

namespace DorsaTra.WeldeVan.Model
{
    /// <summary>
    /// Tabela de cadastro de Conta
    /// </summary>
    public class Conta : ZenreLin.FuncoesCadastro
	{
		#region Propriedades

		/// <summary>
		/// Zero marks an account that is not yet stored. Gravar inserts when Id is 0 and updates
		/// the row with this key when it is positive. Consulta returns an instance with Id 0 when
		/// nothing matches.
		/// </summary>
		public long Id { get; set; }
		public long IdTipoConta { get; set; }
		public String Codigo { get; set; }
		public DateTime DataAbertura { get; set; }
		public decimal Total { get; set; }
		public decimal TotalDesconto { get; set; }
		public decimal TotalServico { get; set; }
		public decimal TotalRecebido { get; set; }
		/// <summary>
		/// Amount still owed. Gravar recomputes it including ValorTroco and AtualizaTotais
		/// recomputes it without, so a value set directly is overwritten on the next save. A
		/// negative value means more was received than is owed.
		/// </summary>
		public decimal Saldo { get; set; }
		public long IdCliente { get; set; }
		public DateTime DataEncerramento { get; set; }
		/// <summary>
		/// Holds an EncerramentoConta value cast to long. Every listing query filters on it, and
		/// Gravar sets it to Aberta for new accounts.
		/// </summary>
		public long IdStatus { get; set; }
		public long IdTurno { get; set; }
		/// <summary>
		/// Stores the TipoDeTroco enum as a number; only EncerrarContaComTroco sets it.
		/// </summary>
		public long TipoTroco { get; set; }
		/// <summary>
		/// Change handed back. EncerrarContaComTroco sets it to the negated Saldo so that the
		/// following Gravar brings Saldo to zero.
		/// </summary>
		public decimal ValorTroco { get; set; }
		public long IdUsuarioCancelamento { get; set; }
		public DateTime DataCancelamento { get; set; }
		/// <summary>
		/// Gravar raises this to 1 for a new account when it is zero or negative.
		/// </summary>
		public long QuantidadePessoas { get; set; }
		public long IdGarcom { get; set; }
		#endregion

		#region Construtores
		/// <summary>
		/// Instanciar objeto Conta
		/// </summary>
		public Conta() 
		{
			// This table name feeds the varTabela checks that guard most methods, and it is the
			// target of every Inserir and Alterar call below.
			this.SetTabelaNome ("RestauranteConta");
		}

		/// <summary>
		/// Instanciar objeto Conta com conexão em transcação
		/// </summary>
		public Conta(DbHelper objHelper)
		{
			this.SetTabelaNome ("RestauranteConta");
			// Passing the caller's helper makes every query and save on this instance join the
			// transaction already open on it, instead of opening its own.
			this.SetHelper (objHelper);
		}
		#endregion

		#region Metodos Publicos
		/// <summary>
		/// Consulta com filtro
		/// </summary>
		/// <param name="filtro">Parametros de filtro</param>
		public DataTable ConsultarDatatable(Conta_Filtro filtro)
		{
			DataTable dtRetorno = new DataTable();

			Boolean fechaHelper = false;

			try
			{
				// When no transaction is active, this method opens one and owns it. fechaHelper
				// records ownership, so only the owner commits, rolls back on failure and disposes
				// the helper. When a caller already holds a transaction, the query runs inside it
				// and leaves its lifetime alone. The methods below repeat this pattern.
				if (!this.Helper.ExisteTransacaoAtiva())
				{
					this.Helper.IniciarTransacao(false);
					fechaHelper = true;
				}

				SqlCommand cmm = this.Helper.GetCommand();

				// The inner select is wrapped as derived table t so the outer where and the
				// appended filters can use computed aliases such as Cliente_Codigo. TotalConta is
				// Total - TotalDesconto + TotalServico, for example 100 - 5 + 10 = 105. The
				// NotaFiscal join only considers notes without a cancellation date, so
				// NotaFiscal_ChaveAcesso is null when no such note exists.
				cmm.CommandText = @"
select * from (
select 
    usucan.nome as UsuarioCancelamento_Nome,
    cli.nome as Cliente_Nome, cli.codigo as Cliente_Codigo,
    tip.nome as TipoConta_Nome,
	nf.ChaveAcesso as NotaFiscal_ChaveAcesso,
	(cta.Total - cta.TotalDesconto + cta.TotalServico) as TotalConta,
    cta.* 
from restauranteconta as cta
inner join restaurantetipoconta as tip on tip.id = cta.idtipoconta
left join cliente as cli on cli.id = cta.idcliente
left join usuario as usucan on usucan.id = cta.idusuariocancelamento
left join NotaFiscal as nf on nf.IdentificacaoRegistro = cta.id and nf.datacancelamento is null
) as t
where 
    idstatus in (@encerrada, 5)
";
				// Closed-out (encerradas) and cancelled accounts; ListarCanceladas keeps one of them.
				cmm.Parameters.AddWithValue("@encerrada", (int)EncerramentoConta.Encerrada);

				// Zero disables this filter. The value is compared with the client's codigo
				// column, not with the account's IdCliente key.
				if (filtro.IdCliente != 0)
				{
					cmm.CommandText += " and cliente_codigo = @idcliente";
					cmm.Parameters.AddWithValue("@idcliente", filtro.IdCliente);
				}

				// Both date bounds compare only the date part of DataAbertura, so they include
				// whole days: a DataFinal at any time of day keeps every account opened on that
				// day. DateTime.MinValue means the bound is not applied.
				if (filtro.DataInicial != DateTime.MinValue)
				{
					cmm.CommandText += " and convert(date,DataAbertura) >= convert(date,@DataInicial)";
					cmm.Parameters.AddWithValue("@DataInicial", filtro.DataInicial);
				}

				if (filtro.DataFinal != DateTime.MinValue)
				{
					cmm.CommandText += " and convert(date,DataAbertura) <= convert(date,@DataFinal)";
					cmm.Parameters.AddWithValue("@DataFinal", filtro.DataFinal);
				}

				// Null leaves both status values in the result. True narrows the result to status
				// 5, and false removes status 5 so only the Encerrada rows remain.
				if (filtro.ListarCanceladas != null)
				{
					if(ConversaoObjetos.GetDBBool(filtro.ListarCanceladas))
						cmm.CommandText += " and idstatus = 5";

					if(!ConversaoObjetos.GetDBBool(filtro.ListarCanceladas))
						cmm.CommandText += " and idstatus <> 5";
				}

				// Zero means every turno.
				if(filtro.IdTurno != 0)
				{
					cmm.CommandText += " and idturno = @idturno";
					cmm.Parameters.AddWithValue("@idturno",filtro.IdTurno);
				}

				// Appended last so that the order by comes after every optional filter clause.
				cmm.CommandText += @"
order by
    dataabertura
";

				dtRetorno = this.Helper.ExecutarConsultaDataTable(cmm);

				if (fechaHelper) this.Helper.FinalizarTransacao();
			}
			catch (TorlaLorError)
			{
				// TorlaLorError and other exceptions are handled the same way: an owned
				// transaction is rolled back and the exception is rethrown unchanged.
				if (fechaHelper) this.Helper.CancelarTransacao();
				throw;
			}
			catch (Exception)
			{
				if (fechaHelper) this.Helper.CancelarTransacao();
				throw;
			}
			finally
			{
				if (fechaHelper) this.Helper.Dispose();
			}

			return dtRetorno;
		}

		/// <summary>
		/// Consultar objeto por chave primaria
		/// </summary>
		/// <param name="_Idregistro">ID da tabela de banco de dados</param>
		public Conta Consulta(Int64 _Idregistro)
		{
			// The key is formatted straight into the where clause passed to PesquisaDataTable. A
			// missing row yields a fresh Conta with Id 0 rather than null, so callers test Id.
			string sWhere = string.Format ("id = {0}", _Idregistro);

			DataTable dtbRetorno = this.PesquisaDataTable (sWhere, "");

			if (dtbRetorno.Rows.Count > 0)
				return new List<Conta>(ConversaoObjetos.ConverterParaLista<Conta> (dtbRetorno)) [0];
			else
				return new Conta();
		}

		/// <summary>
		/// Consultar por TipoConta/Codigo
		/// </summary>
		/// <param name="_IdTipoConta"></param>
		/// <param name="_Codigo"></param>
		/// <returns></returns>
		public Conta ConsultaPorTipoECodigo(long _IdTipoConta, string _Codigo)
		{
			// Single quotes in the code are doubled before the code is embedded in the literal, so
			// A'1 becomes 'A''1'. Only status values 1 and 2 qualify. When several rows match, the
			// first row returned wins. No match yields a Conta with Id 0.
			string sWhere = string.Format("idtipoconta = {0} and codigo = '{1}' and idstatus in (1,2)", _IdTipoConta, _Codigo?.Replace("'", "''"));
			DataTable dtbRetorno = this.PesquisaDataTable(sWhere, "");

			if (dtbRetorno.Rows.Count > 0)
				return new List<Conta>(ConversaoObjetos.ConverterParaLista<Conta>(dtbRetorno))[0];
			else
				return new Conta();
		}

		/// <summary>
		/// Consultar contas não finalizadas
		/// </summary>
		public DataTable ConsultaContasAbertas()
		{
			DataTable dtRetorno = new DataTable();

			// Throws before touching the helper if no table name is set. Both constructors set it.
			if (string.IsNullOrEmpty(varTabela))
				throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

			Boolean fechaHelper = false;

			try
			{
				if (!this.Helper.ExisteTransacaoAtiva())
				{
					fechaHelper = true;
					this.Helper.IniciarTransacao();
				}

				SqlCommand cmm = this.Helper.GetCommand();

				// Lists accounts whose status is Aberta or Fechada, oldest opening first. Client
				// and cancelling-user names come from left joins, so accounts without a client or
				// canceller still appear, with null names.
				cmm.CommandText = @"
select 
    usucan.nome as UsuarioCancelamento_Nome,
    cli.nome as Cliente_Nome, cli.codigo as Cliente_Codigo,
    tip.nome as TipoConta_Nome,
    cta.* 
from restauranteconta as cta
inner join restaurantetipoconta as tip on tip.id = cta.idtipoconta
left join cliente as cli on cli.id = cta.idcliente
left join usuario as usucan on usucan.id = cta.idusuariocancelamento
where 
    cta.idstatus in (@aberta, @fechada)
order by
    cta.dataabertura
";
				cmm.Parameters.AddWithValue("@aberta", (long)EncerramentoConta.Aberta);
				cmm.Parameters.AddWithValue("@fechada", (long)EncerramentoConta.Fechada);

				dtRetorno = this.Helper.Consulta(cmm);

				if (fechaHelper) this.Helper.FinalizarTransacao();
			}
			catch (Exception)
			{
				if (fechaHelper) this.Helper.CancelarTransacao();
				throw;
			}
			finally
			{
				if (fechaHelper) this.Helper.Dispose();
			}
			return dtRetorno;
		}

		/// <summary>
		/// Consultar contas encerradas
		/// </summary>
		/// <returns>DataTable contendo Resultado da consulta</returns>
		public DataTable ConsultaContasEncerradas(long _IdTurno)
		{
			DataTable dtRetorno = new DataTable();

			if (string.IsNullOrEmpty(varTabela))
				throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

			Boolean fechaHelper = false;

			try
			{
				if (!this.Helper.ExisteTransacaoAtiva())
				{
					fechaHelper = true;
					this.Helper.IniciarTransacao();
				}

				SqlCommand cmm = this.Helper.GetCommand();

				// @idturno = 0 turns the turno filter off, so ConsultaContasEncerradas(0) returns
				// closed-out accounts from all turnos; any other value restricts the result to
				// that turno. Like ConsultarDatatable, it adds TotalConta and the key of a
				// non-cancelled fiscal note.
				cmm.CommandText = @"
select 
    usucan.nome as UsuarioCancelamento_Nome,
    cli.nome as Cliente_Nome, cli.codigo as Cliente_Codigo,
    tip.nome as TipoConta_Nome,
	nf.ChaveAcesso as NotaFiscal_ChaveAcesso,
	(cta.Total - cta.TotalDesconto + cta.TotalServico) as TotalConta,
    cta.* 
from restauranteconta as cta
inner join restaurantetipoconta as tip on tip.id = cta.idtipoconta
left join cliente as cli on cli.id = cta.idcliente
left join usuario as usucan on usucan.id = cta.idusuariocancelamento
left join NotaFiscal as nf on nf.IdentificacaoRegistro = cta.id and nf.datacancelamento is null
where 
    (cta.idturno = @idturno or @idturno = 0)
    and cta.idstatus = @encerrada
order by
    cta.dataabertura
";
				cmm.Parameters.AddWithValue("@idturno", _IdTurno);
				cmm.Parameters.AddWithValue("@encerrada", (long)EncerramentoConta.Encerrada);

				dtRetorno = this.Helper.Consulta(cmm);

				if (fechaHelper) this.Helper.FinalizarTransacao();
			}
			catch (Exception)
			{
				if (fechaHelper) this.Helper.CancelarTransacao();
				throw;
			}
			finally
			{
				if (fechaHelper) this.Helper.Dispose();
			}
			return dtRetorno;
		}

		/// <summary>
		/// Consultar contas canceladas
		/// </summary>
		/// <returns>DataTable contendo Resultado da consulta</returns>
		public DataTable ConsultaContasCanceladas(long _IdTurno)
		{
			DataTable dtRetorno = new DataTable();

			if (string.IsNullOrEmpty(varTabela))
				throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

			Boolean fechaHelper = false;

			try
			{
				if (!this.Helper.ExisteTransacaoAtiva())
				{
					fechaHelper = true;
					this.Helper.IniciarTransacao();
				}

				SqlCommand cmm = this.Helper.GetCommand();

				// Same turno rule as ConsultaContasEncerradas: 0 lists cancelled accounts from
				// every turno.
				cmm.CommandText = @"
select 
    usucan.nome as UsuarioCancelamento_Nome,
    cli.nome as Cliente_Nome, cli.codigo as Cliente_Codigo,
    tip.nome as TipoConta_Nome,
    cta.* 
from restauranteconta as cta
inner join restaurantetipoconta as tip on tip.id = cta.idtipoconta
left join cliente as cli on cli.id = cta.idcliente
left join usuario as usucan on usucan.id = cta.idusuariocancelamento
where 
    (cta.idturno = @idturno or @idturno = 0)
    and cta.idstatus = @cancelada
order by
    cta.dataabertura
";
				cmm.Parameters.AddWithValue("@idturno", _IdTurno);
				cmm.Parameters.AddWithValue("@cancelada", (long)EncerramentoConta.Cancelada);

				dtRetorno = this.Helper.Consulta(cmm);

				if (fechaHelper) this.Helper.FinalizarTransacao();
			}
			catch (Exception)
			{
				if (fechaHelper) this.Helper.CancelarTransacao();
				throw;
			}
			finally
			{
				if (fechaHelper) this.Helper.Dispose();
			}
			return dtRetorno;
		}

		/// <summary>
		/// Grava no banco de dados (Inserir ou Alterar)
		/// </summary>
		public override void Gravar()
		{
			if (string.IsNullOrEmpty(varTabela))
				throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

			Boolean fechaHelper = false;

			try
			{
				if (!this.Helper.ExisteTransacaoAtiva())
				{
					fechaHelper = true;
					this.Helper.IniciarTransacao();
				}

				// An account can only be saved while the latest turno is open. If there is no
				// turno at all (Id 0), or the latest one has an end date, every insert and update
				// is blocked. That includes the status changes made by Fechar, Rebrir,
				// CancelarConta, Transferir and the Encerrar methods.
				Turno turno = new Turno(this.Helper).ConsultaUltimoTurno();
				if (turno.Id == 0 || turno.DataEncerramento != DateTime.MinValue)
					throw new TorlaLorError("PARA GRAVAR A CONTA O CAIXA DEVE ESTAR ABERTO");

				// These defaults apply only on the first insert: the opening time, Aberta status,
				// the current turno, and at least one person. Updates write whatever values the
				// instance holds for these fields.
				if (this.Id == 0)
				{
					this.DataAbertura = DateTime.Now;
					this.IdStatus = (long)EncerramentoConta.Aberta;
					this.IdTurno = turno.Id;
					if (this.QuantidadePessoas <= 0) this.QuantidadePessoas = 1;
				}

				// Example: Total 100, TotalServico 10, TotalDesconto 5, TotalRecebido 120 and
				// ValorTroco 0 give 100 + 10 - (5 + 120 - 0) = -15. After EncerrarContaComTroco
				// sets ValorTroco to 15, the same formula yields 0.
				this.Saldo = this.Total + this.TotalServico - (this.TotalDesconto + this.TotalRecebido - this.ValorTroco);



				// Column names and values are matched by position, so both lists must keep the
				// same order and length when a field is added or removed. Id is left out because
				// it is the key passed separately.
				List<string> lstCampo = new List<string>() {
					"IdTipoConta","Codigo","DataAbertura","Total","TotalDesconto","TotalServico","TotalRecebido","Saldo","IdCliente","DataEncerramento","IdStatus","IdTurno","TipoTroco","ValorTroco","IdUsuarioCancelamento","DataCancelamento","QuantidadePessoas","IdGarcom"
				};

				List<object> lstVal = new List<object>() {
					this.IdTipoConta,this.Codigo,this.DataAbertura,this.Total,this.TotalDesconto,this.TotalServico,this.TotalRecebido,this.Saldo,this.IdCliente,this.DataEncerramento,this.IdStatus,this.IdTurno,this.TipoTroco,this.ValorTroco,this.IdUsuarioCancelamento,this.DataCancelamento,this.QuantidadePessoas,this.IdGarcom
				};


				if (this.Id > 0)
				{
					Helper.Alterar(lstCampo, lstVal, varTabela, Id.ToString());
				}
				else
				{
					// Inserir returns the new key, and storing it back lets later calls on this
					// instance (AtualizaTotais, Transferir, the print methods) address the new
					// row.
					this.Id = Helper.Inserir(lstCampo, lstVal, varTabela);
				}

				if (fechaHelper) this.Helper.FinalizarTransacao();
			}
			catch (Exception)
			{
				if (fechaHelper) this.Helper.CancelarTransacao();
				throw;
			}
			finally
			{
				if (fechaHelper) this.Helper.Dispose();
			}
		}

		/// <summary>
		/// Clonar Conta
		/// </summary>
		public Conta Clonar()
		{
			// Shallow copy: every field, including those inherited from the base class, is copied
			// as is, so reference-typed fields point to the same objects as the original.
			return (Conta)this.MemberwiseClone();
		}

		/// <summary>
		/// Atualizar totais da Conta
		/// </summary>
		public void AtualizaTotais()
		{
			if (string.IsNullOrEmpty(varTabela))
				throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

			Boolean fechaHelper = false;

			try
			{
				if (!this.Helper.ExisteTransacaoAtiva())
				{
					fechaHelper = true;
					this.Helper.IniciarTransacao();
				}

				ContaItem contaItem = new ContaItem(this.Helper);
				List<ContaItem> lstContaItem = ConversaoObjetos.ConverterParaLista<ContaItem>(contaItem.ConsultaPorConta(this.Id));
				// Total sums only items not marked Cancelado. It uses each item's stored Total, so
				// prices and quantities are not recomputed here.
				this.Total = lstContaItem.Where(w => !w.Cancelado).Sum(s => s.Total);

				ContaRecebimento contaRecebimento = new ContaRecebimento(this.Helper);
				List<ContaRecebimento> lstContaRecebimento = ConversaoObjetos.ConverterParaLista<ContaRecebimento>(contaRecebimento.ConsultaPorConta(this.Id));

				// Recebimentos are split by type: Desconto ones sum into TotalDesconto and all
				// others into TotalRecebido. Assigning rather than adding resets both values, so
				// promotion discounts that AtualizaPromocao adds afterwards are not counted twice
				// across repeated calls.
				this.TotalDesconto = lstContaRecebimento.Where(w => w.TipoFormaPagamento == (long)WeldeVan.Model.Ambiente.TipoFormaPagamento.Desconto).Sum(s => s.Valor);
				this.TotalRecebido = lstContaRecebimento.Where(w => w.TipoFormaPagamento != (long)WeldeVan.Model.Ambiente.TipoFormaPagamento.Desconto).Sum(s => s.Valor);

				TipoConta tipoConta = new TipoConta(this.Helper).Consulta(this.IdTipoConta);
				// A missing account type aborts the recalculation, and when this call owns the
				// transaction it is rolled back.
				if (tipoConta == null || tipoConta.Id == 0)
					throw new TorlaLorError("TIPO DE CONTA NÃO CADASTRADA");

				// Service fee: a zero rate gives zero. TipoTaxa "P" treats TaxaServico as a
				// percentage of Total rounded to cents; for example, 87.45 at 10 is 8.745, which
				// becomes 8.74 because decimal Math.Round rounds half to even by default. Any
				// other TipoTaxa uses TaxaServico as a fixed amount. The fee is based on Total
				// before promotion discounts.
				if (tipoConta.TaxaServico == 0)
					this.TotalServico = 0;
				else
					if (tipoConta.TipoTaxa == "P")
					this.TotalServico = Math.Round(this.Total * tipoConta.TaxaServico / 100, 2);
				else
					this.TotalServico = tipoConta.TaxaServico;

				// Must run after TotalDesconto is set from recebimentos, because it adds promotion
				// discounts onto that value. It also deletes and rewrites this account's
				// ContaItemDesconto rows.
				this.AtualizaPromocao();

				// ValorTroco does not enter this formula: Total 100, TotalDesconto 5, TotalServico
				// 10 and TotalRecebido 120 give 100 - 5 + 10 - 120 = -15.
				this.Saldo = this.Total - this.TotalDesconto + this.TotalServico - this.TotalRecebido;

				List<string> lstCampos = new List<string>() { "Total", "TotalDesconto", "TotalServico", "TotalRecebido", "Saldo" };
				List<object> lstValor = new List<object>() { this.Total, this.TotalDesconto, this.TotalServico, this.TotalRecebido, this.Saldo };

				// Only the five total columns are written, so status, dates and the other fields
				// on the row stay as stored. Unlike Gravar, there is no open-turno check on this
				// path.
				this.Helper.Alterar(lstCampos, lstValor, this.varTabela, this.Id.ToString());

				if (fechaHelper) this.Helper.FinalizarTransacao();
			}
			catch (Exception)
			{
				if (fechaHelper) this.Helper.CancelarTransacao();
				throw;
			}
			finally
			{
				if (fechaHelper) this.Helper.Dispose();
			}
		}

		/// <summary>
		/// Atualizar Promoções da conta
		/// </summary>
		private void AtualizaPromocao()
		{
			if (string.IsNullOrEmpty(varTabela))
				throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

			Boolean fechaHelper = false;

			try
			{
				if (!this.Helper.ExisteTransacaoAtiva())
				{
					fechaHelper = true;
					this.Helper.IniciarTransacao();
				}

				ContaItemDesconto contaItemDesconto = new ContaItemDesconto(this.Helper);
				// Removing this account's earlier promotion discount rows first keeps repeated
				// recalculations from stacking discounts.
				contaItemDesconto.ExcluirPorConta(this.Id);

				Produto produto = new Produto(this.Helper);
				ProdutoPromocao produtoPromocao = new ProdutoPromocao(this.Helper);

				ContaItem contaItem = new ContaItem(this.Helper);

				// Every promotion is loaded without a filter; thresholds, dates and weekdays are
				// checked one promotion at a time in the loop.
				List<ProdutoPromocao> lstProdutoPromocao = ConversaoObjetos.ConverterParaLista<ProdutoPromocao>(produtoPromocao.PesquisaDataTable());

				List<ContaItem> lstContaItem = ConversaoObjetos.ConverterParaLista<ContaItem>(contaItem.ConsultaPorConta(this.Id));

				foreach (ProdutoPromocao itemPromocao in lstProdutoPromocao)
				{
					//desconto para itens vendidos
					if (itemPromocao.QuantidadeVendida > 0)
					{
						//busca os itens vendidos que antecipam a promoção
						Decimal quantidadeVendida = lstContaItem.Where(w => w.IdProduto == itemPromocao.IdProduto).Sum(s => s.Quantidade);

						//se não atingiu a promoção continua no proximo item
						int vezes = (int)(quantidadeVendida / itemPromocao.QuantidadeVendida);
						// Integer division counts how many times the threshold was reached. For
						// example, 7 sold against a QuantidadeVendida of 3 gives 2, and with a
						// QuantidadeDesconto of 1 the discount row below covers 2 units. Selling
						// fewer than 3 gives 0 and skips this promotion.
						if (vezes == 0) continue;

						//verifica se esta no peréodo da promoção, caso não esteja continua no proximo item
						if (DateTime.Today < itemPromocao.DataInicio.Date || DateTime.Today > itemPromocao.DataFim.Date)
							continue;

						// The promotion must also be enabled for today's weekday. The period check
						// above compares dates only, so the DataInicio and DataFim days are both
						// included.
						if (!itemPromocao.TestaDiaHabilitado(DateTime.Today.DayOfWeek))
							continue;

						// The discount is priced at the product's current catalogue price, not at
						// the price recorded on the account items.
						Produto produtoEncontrado = produto.Consulta(itemPromocao.IdProduto);

						// Created with the parameterless constructor, so SetHelper is needed to
						// keep its delete and insert inside this transaction.
						ContaItemDesconto contaItemDescontoNovo = new ContaItemDesconto();
						contaItemDescontoNovo.SetHelper(this.Helper);
						contaItemDescontoNovo.IdConta = this.Id;
						contaItemDescontoNovo.IdProduto = itemPromocao.IdProduto;
						contaItemDescontoNovo.Preco = produtoEncontrado.Preco;
						contaItemDescontoNovo.Quantidade = itemPromocao.QuantidadeDesconto * vezes;
						contaItemDescontoNovo.Gravar();

						// Each new discount row's Total is added onto TotalDesconto, which
						// AtualizaTotais then uses for Saldo and writes to the account.
						this.TotalDesconto = this.TotalDesconto + contaItemDescontoNovo.Total;
					}
				}

				if (fechaHelper) this.Helper.FinalizarTransacao();
			}
			catch (Exception)
			{
				if (fechaHelper) this.Helper.CancelarTransacao();
				throw;
			}
			finally
			{
				if (fechaHelper) this.Helper.Dispose();
			}
		}

		/// <summary>
		/// Fechar conta (status passa para fechada)
		/// </summary>
		public void Fechar()
		{
			try
			{
				if (string.IsNullOrEmpty(varTabela))
					throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

				Boolean fechaHelper = false;
				try
				{
					if (!this.Helper.ExisteTransacaoAtiva())
					{
						fechaHelper = true;
						this.Helper.IniciarTransacao();
					}

					// The status changes on this instance before Gravar runs, so if the save fails
					// and is rolled back, IdStatus still reads Fechada in memory.
					this.IdStatus = (long)EncerramentoConta.Fechada;
					this.Gravar();

					if (fechaHelper) this.Helper.FinalizarTransacao();
				}
				catch (Exception)
				{
					if (fechaHelper) this.Helper.CancelarTransacao();
					throw;
				}
				finally
				{
					if (fechaHelper) this.Helper.Dispose();
				}

				// Printing runs only after the status change has been committed, or joined to the
				// caller's transaction, and it reloads the account by Id. Any failure here or
				// above is shown through TorlaLorError.Show and not rethrown, so callers receive
				// no exception.
				this.ImprimirConta(this.Id, false);
			}
			catch (Exception ex)
			{
				TorlaLorError.Show(ex);
			}
		}

		/// <summary>
		/// Rebrir a conta (status passa para aberta)
		/// </summary>
		public void Rebrir()
		{
			try
			{
				if (string.IsNullOrEmpty(varTabela))
					throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

				Boolean fechaHelper = false;

				try
				{
					if (!this.Helper.ExisteTransacaoAtiva())
					{
						fechaHelper = true;
						this.Helper.IniciarTransacao();
					}

					// Reopening goes through Gravar, which still requires an open turno. As in
					// Fechar, errors are shown and not rethrown.
					this.IdStatus = (long)EncerramentoConta.Aberta;
					this.Gravar();

					if (fechaHelper) this.Helper.FinalizarTransacao();
				}
				catch (Exception)
				{
					if (fechaHelper) this.Helper.CancelarTransacao();
					throw;
				}
				finally
				{
					if (fechaHelper) this.Helper.Dispose();
				}
			}
			catch (Exception ex)
			{
				TorlaLorError.Show(ex);
			}
		}

		/// <summary>
		/// Cancelar Conta (Status fica como cancelada)
		/// </summary>
		public void CancelarConta()
		{
			if (string.IsNullOrEmpty(varTabela))
				throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

			Boolean fechaHelper = false;

			try
			{
				if (!this.Helper.ExisteTransacaoAtiva())
				{
					fechaHelper = true;
					this.Helper.IniciarTransacao();
				}

				// Records the logged-in user and the current time before saving. Unlike Fechar and
				// Rebrir, failures propagate to the caller.
				this.IdUsuarioCancelamento = Ambiente.usuarioLogado.Id;
				this.DataCancelamento = DateTime.Now;
				this.IdStatus = (long)EncerramentoConta.Cancelada;

				this.Gravar();

				if (fechaHelper) this.Helper.FinalizarTransacao();
			}
			catch (Exception)
			{
				if (fechaHelper) this.Helper.CancelarTransacao();
				throw;
			}
			finally
			{
				if (fechaHelper) this.Helper.Dispose();
			}
		}

		/// <summary>
		/// Tranferir conta de uma para outra
		/// </summary>
		public void Transferir(Int64 _IdTipoContaDestino, string _CodigoContaDestino)
		{
			Boolean fechaHelper = false;

			try
			{
				if (!this.Helper.ExisteTransacaoAtiva())
				{
					fechaHelper = true;
					this.Helper.IniciarTransacao();
				}

				//verificar se a conta origem existe
				if (this.Id == 0)
					throw new TorlaLorError("CONTA ORIGEM NÃO EXISTE");

				//verificar se conta origem permite ser transferida (não estar em pagamento por exemplo)
				if (this.IdStatus != (long)EncerramentoConta.Aberta)
					throw new TorlaLorError("STATUS DA CONTA NÃO PERMITE SER TRANSFERIDA");

				//consultar conta de destino
				Conta contaDestino = new Conta(this.Helper).ConsultaPorTipoECodigo(_IdTipoContaDestino, _CodigoContaDestino);

				// A destination that already exists must be Aberta. It may already hold
				// consumption only when PermiteTransferirComMesaAberta is set in the system
				// configuration.
				if (contaDestino != null && contaDestino.Id > 0)
				{
					//verifica se conta destino está aberta
					if (contaDestino.IdStatus != (long)EncerramentoConta.Aberta)
						throw new TorlaLorError("CONTA EM PAGAMENTO, NÃO E POSSIVEL REALIZAR A TRANSFERÊNCIA");

					if (contaDestino.Total > 0 && !Ambiente.configuracaoSistema.PermiteTransferirComMesaAberta)
						throw new TorlaLorError("NÃO É PERMITIDOO TRANSFERIR PARA MESA COM CONSUMO");

				}

				//verificar se deve criar a conta de destino			
				if (contaDestino == null || contaDestino.Id == 0)
				{
					// A missing destination (Id 0 from ConsultaPorTipoECodigo) prompts the user.
					// Declining returns without copying items, recebimentos or pedidos and without
					// changing this account's status.
					var resultado = DevExpress.XtraEditors.XtraMessageBox.Show("CONTA NÃO EXISTE, DESEJA ABRIR NOVA?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (resultado != DialogResult.Yes)
						return;

					// The new destination is created inside the same transaction, with this
					// account's client and the requested type and code. Gravar assigns its Id, the
					// opening defaults and the current turno.
					contaDestino = new Conta();
					contaDestino.SetHelper(this.Helper);

					contaDestino.Id = 0;
					contaDestino.Codigo = _CodigoContaDestino;
					contaDestino.DataAbertura = this.DataAbertura;
					contaDestino.IdCliente = this.IdCliente;
					contaDestino.IdTipoConta = _IdTipoContaDestino;
					contaDestino.Gravar();
				}

				// Both paths end here, so AtualizaTotais on the destination shares this
				// transaction.
				contaDestino.SetHelper(this.Helper);

				//list<contaItem> da conta origem
				ContaItem contaItem = new ContaItem(this.Helper);
				List<ContaItem> lstContaItem = ConversaoObjetos.ConverterParaLista<ContaItem>(contaItem.ConsultaPorConta(this.Id));

				//para cada item da conta origem
				foreach (ContaItem itemContaOrigem in lstContaItem)
				{
					//clonar item
					ContaItem itemContaDestino = itemContaOrigem.Clonar();
					itemContaDestino.SetHelper(this.Helper);

					//gravar item a nova conta
					itemContaDestino.Id = 0;
					// Items are copied, not moved. The clone becomes a new row in the destination,
					// with IdContaOrigem pointing back here. The original keeps its row but
					// records IdContaDestino, linking the two in both directions.
					itemContaDestino.IdConta = contaDestino.Id;
					itemContaDestino.IdContaOrigem = this.Id;

					itemContaDestino.Gravar();

					//registra no item de origem a conta de destino
					itemContaOrigem.IdContaDestino = contaDestino.Id;
					itemContaOrigem.SetHelper(this.Helper);
					itemContaOrigem.Gravar();
				}

				//list<contaRecebimento> da conta origem
				ContaRecebimento contaRecebimento = new ContaRecebimento(this.Helper);
				List<ContaRecebimento> lstContaRecebimento = ConversaoObjetos.ConverterParaLista<ContaRecebimento>(contaRecebimento.ConsultaPorConta(this.Id));
				// Unlike items, recebimentos are moved: their IdConta is rewritten to the
				// destination. When AtualizaTotais later runs on this account, it finds none of
				// them.
				foreach (ContaRecebimento itemContaOrigem in lstContaRecebimento)
				{
					itemContaOrigem.SetHelper(this.Helper);
					itemContaOrigem.IdConta = contaDestino.Id;

					itemContaOrigem.Gravar();
				}

				// This account is marked Transferida before the totals are recalculated. This
				// Gravar also applies the open-turno check again.
				this.IdStatus = (long)EncerramentoConta.Transferida;
				this.Gravar();

				// Both accounts are recalculated only after all rows have moved, so each total
				// reflects the final ownership of items and recebimentos.
				this.AtualizaTotais();
				contaDestino.AtualizaTotais();

				//pedidos
				Pedido pedidos = new Pedido(this.Helper);
				// Pedidos are reassigned to the destination last. They are still found by this
				// account's Id, which nothing above changes.
				List<Pedido> lstPedidos = ConversaoObjetos.ConverterParaLista<Pedido>(pedidos.ConsultaPorConta(this.Id));
				foreach (Pedido pedido in lstPedidos)
				{
					pedido.IdConta = contaDestino.Id;

					pedido.SetHelper(this.Helper);
					pedido.Gravar();
				}

				if (fechaHelper) this.Helper.FinalizarTransacao();
			}
			catch (Exception)
			{
				if (fechaHelper) this.Helper.CancelarTransacao();
				throw;
			}
			finally
			{
				if (fechaHelper) this.Helper.Dispose();
			}
		}

		/// <summary>
		/// Encerrar conta sem troco e atualizar estoque
		/// </summary>
		public void EncerrarContaSemTroco()
		{
			Boolean fechaHelper = false;

			try
			{
				if (!this.Helper.ExisteTransacaoAtiva())
				{
					this.Helper.IniciarTransacao();
					fechaHelper = true;
				}

				// Status and closing time are set before Gravar so that both are written in the
				// same save.
				this.IdStatus = (long)EncerramentoConta.Encerrada;
				this.DataEncerramento = DateTime.Now;

				this.Gravar();

				// Stock is lowered per account here only when the configuration does not defer
				// stock movement to turno closing. Because the stock update runs in the same
				// transaction, a stock failure also rolls back the closing when this method owns
				// the transaction.
				if (!Ambiente.configuracaoSistema.MovimentoEstoqueNoEncerramentoTurno)
					new ProdutoMovimentacao(this.Helper).BaixarEstoqueConta(this, Ambiente.ModuloSistema.Caixa);

				if (fechaHelper) this.Helper.FinalizarTransacao();
			}
			catch (TorlaLorError)
			{
				if (fechaHelper) this.Helper.CancelarTransacao();
				throw;
			}
			catch(Exception)
			{
				if (fechaHelper) this.Helper.CancelarTransacao();
				throw;
			}
			finally
			{
				if (fechaHelper) this.Helper.Dispose();
			}
		}

		/// <summary>
		/// Encerrar conta com troco e atualizar estoque
		/// </summary>
		public void EncerrarContaComTroco(WeldeVan.Model.Ambiente.TipoDeTroco tipoTroco)
		{
			Boolean fechaHelper = false;

			try
			{
				if (!this.Helper.ExisteTransacaoAtiva())
				{
					this.Helper.IniciarTransacao();
					fechaHelper = true;
				}

				this.TipoTroco = (int)tipoTroco;
				this.IdStatus = (long)EncerramentoConta.Encerrada;
				this.DataEncerramento = DateTime.Now;
				// ValorTroco negates the current in-memory Saldo: a Saldo of -15 (overpaid by 15)
				// stores 15 as change, and the Gravar below recomputes Saldo as 0. Saldo therefore
				// needs to be current, for example after AtualizaTotais, before this call.
				this.ValorTroco = this.Saldo * -1;

				this.Gravar();

				if (!Ambiente.configuracaoSistema.MovimentoEstoqueNoEncerramentoTurno)
					new ProdutoMovimentacao(this.Helper).BaixarEstoqueConta(this, Ambiente.ModuloSistema.Caixa);

				if (fechaHelper) this.Helper.FinalizarTransacao();
			}
			catch (TorlaLorError)
			{
				if (fechaHelper) this.Helper.CancelarTransacao();
				throw;
			}
			catch (Exception)
			{
				if (fechaHelper) this.Helper.CancelarTransacao();
				throw;
			}
			finally
			{
				if (fechaHelper) this.Helper.Dispose();
			}

			// The voucher prints only after the transaction block completes, and only for the Vale
			// change type. A printing failure propagates after the account is already closed.
			if(tipoTroco == TipoDeTroco.Vale)
				this.ImprimirVale(this.Id);
		}

		#endregion

		#region Impressoes
		/// <summary>
		/// Imprimir Conta
		/// </summary>
		/// <param name="idConta">Id da Conta</param>
		public void ImprimirConta(Int64 idConta, Boolean simplesConferencia)
		{
			// Reloads the account from the database by id instead of printing this instance, so
			// unsaved changes on the instance do not appear.
			Conta conta = this.Consulta(idConta);

			List<ContaItem_View> lstContaItem_View;

            // AgrupoItensImpressao chooses between grouped and per-line item lists.
            // ImprimirContaCancelada and the SAT document use the same switch.
            if (Ambiente.configuracaoSistema.AgrupoItensImpressao)
                lstContaItem_View = ConversaoObjetos.ConverterParaLista<ContaItem_View>(new ContaItem(this.Helper).ConsultaPorContaAgrupado(conta.Id));
            else
                lstContaItem_View = ConversaoObjetos.ConverterParaLista<ContaItem_View>(new ContaItem(this.Helper).ConsultaPorConta(conta.Id));

            // Every print method here takes the output type and cashier printer from the station
            // configuration.
            Ambiente.TipoImpressao impressaoSaida = (Ambiente.TipoImpressao)Ambiente.configuracaoEstacao.TipoImpressao;
			Impressao impressao = new Impressao(impressaoSaida, Ambiente.configuracaoEstacao.ImpressoraCaixa);

			impressao.ImprimirConta(conta, lstContaItem_View, simplesConferencia);
        }

		/// <summary>
		/// Imprimir Conta Cancelada
		/// </summary>
		/// <param name="idConta">Id da Conta</param>
		public void ImprimirContaCancelada(Int64 idConta)
		{
            Conta conta = this.Consulta(idConta);

			List<ContaItem_View> lstContaItem_View;
			if (Ambiente.configuracaoSistema.AgrupoItensImpressao)
				lstContaItem_View = ConversaoObjetos.ConverterParaLista<ContaItem_View>(new ContaItem(this.Helper).ConsultaPorContaAgrupado(conta.Id));
			else
				lstContaItem_View = ConversaoObjetos.ConverterParaLista<ContaItem_View>(new ContaItem(this.Helper).ConsultaPorConta(conta.Id));

			Ambiente.TipoImpressao impressaoSaida = (Ambiente.TipoImpressao)Ambiente.configuracaoEstacao.TipoImpressao;
			Impressao impressao = new Impressao(impressaoSaida, Ambiente.configuracaoEstacao.ImpressoraCaixa);
			impressao.ImprimirContaCancelada(conta, lstContaItem_View);
		}

		/// <summary>
		/// Imprimir Itens Cancelados
		/// </summary>
		/// <param name="idConta">Id da Conta</param>
		public void ImprimirItensCancelados(Int64 idConta, List<ContaItem> lstItens)
		{
			Conta conta = this.Consulta(idConta);

			Ambiente.TipoImpressao impressaoSaida = (Ambiente.TipoImpressao)Ambiente.configuracaoEstacao.TipoImpressao;
			Impressao impressao = new Impressao(impressaoSaida, Ambiente.configuracaoEstacao.ImpressoraCaixa);
			impressao.ImprimirItensCancelados(conta, lstItens);
		}

		/// <summary>
		/// Imprimir pedido
		/// </summary>
		/// <param name="idPedido">Id do pedido</param>
		public void ImprimirPedido(Int64 idPedido)
		{
			Pedido pedido = new Pedido(this.Helper).Consulta(idPedido);
			Conta conta = this.Consulta(pedido.IdConta);

			// Only this pedido's items are printed, excluding cancelled items and insumos.
			List<ContaItem_View> lstContaItem_View = ConversaoObjetos.ConverterParaLista<ContaItem_View>(new ContaItem(this.Helper).ConsultarDatatable(new ContaItem_Filtro() { IdPedido = idPedido, ListarItensCancelados = false, ListarInsumos = false }));

			Ambiente.TipoImpressao impressaoSaida = (Ambiente.TipoImpressao)Ambiente.configuracaoEstacao.TipoImpressao;
			Impressao impressao = new Impressao(impressaoSaida, Ambiente.configuracaoEstacao.ImpressoraCaixa);
			impressao.ImprimirPedido(conta, pedido, lstContaItem_View);
		}

		/// <summary>
		/// Imprimir recebimentos
		/// </summary>
		/// <param name="idConta">Id da Conta</param>
		public void ImprimirRecebimento(Int64 idConta)
		{
			// Unlike the other print methods, failures here are shown with TorlaLorError.Show and
			// not rethrown.
			try
			{
				Conta conta = this.Consulta(idConta);
				List<ContaRecebimento_View> lstContaRecebimento_View = ConversaoObjetos.ConverterParaLista<ContaRecebimento_View>(new ContaRecebimento(this.Helper).ConsultaPorConta(conta.Id));

				Ambiente.TipoImpressao impressaoSaida = (Ambiente.TipoImpressao)Ambiente.configuracaoEstacao.TipoImpressao;
				Impressao impressao = new Impressao(impressaoSaida, Ambiente.configuracaoEstacao.ImpressoraCaixa);
				impressao.ImprimirRecebimento(conta, lstContaRecebimento_View);
			}
			catch (Exception ex)
			{
				TorlaLorError.Show(ex);
			}
		}

		/// <summary>
		/// Imprimir vale
		/// </summary>
		/// <param name="idConta"></param>
		public void ImprimirVale(Int64 idConta)
		{
			Conta conta = this.Consulta(idConta);

			Ambiente.TipoImpressao impressaoSaida = (Ambiente.TipoImpressao)Ambiente.configuracaoEstacao.TipoImpressao;
			Impressao impressao = new Impressao(impressaoSaida, Ambiente.configuracaoEstacao.ImpressoraCaixa);

			impressao.ImprimirVale(conta);
		}
		#endregion

		#region NOTA FISCAL - DOCUMENTO FISCAL
		/// <summary>
		/// Builds the SAT sale from the logged-in company's data and from this instance's totals,
		/// which are not reloaded; items and recebimentos are read fresh by Id. The checks run in
		/// this order: Total above zero, at least one recebimento, at least one item, and at least
		/// one product flagged SolicitaValor. The first such product by Codigo serves as the
		/// catch-all product.
		/// </summary>
		public DadosVendaSAT GetDocumentoFiscalSAT(bool somenteRefeicoes, EmpresaDestinatarioSAT destinatarioSAT)
		{
			DadosVendaSAT objVenda = new DadosVendaSAT();
			objVenda.Certificado = Ambiente.empresaLogado.CertificadoSat;
			objVenda.CnpjResponsavelTecnico = Ambiente.empresaLogado.CnpjResponsavelTecnico;
			objVenda.CodigoAtivacao = Ambiente.empresaLogado.CodigoAtivacaoSat;

			EnderecoSAT endereco = new EnderecoSAT() {
				Logradouro = Ambiente.empresaLogado.Endereco,
				Numero = Ambiente.empresaLogado.Numero,
				Complemento = Ambiente.empresaLogado.Complemento,
				Bairro = Ambiente.empresaLogado.Bairro,
				Cidade = Ambiente.empresaLogado.Cidade,
				CodigoCidadeIbge = Ambiente.empresaLogado.CodigoIbgeCidade,
				Uf = Ambiente.empresaLogado.Uf
			};

			objVenda.Emitente = new EmpresaEmitenteSAT() {
				Cnpj = ConversaoObjetos.GetSomenteNumero(Ambiente.empresaLogado.Cnpj, 14),
				InsEstadual = ConversaoObjetos.GetSomenteNumero(Ambiente.empresaLogado.InsEstadual),
				Nome = Ambiente.empresaLogado.Nome,
				Endereco = endereco,
				AliquotaTributosFederais = Ambiente.empresaLogado.TributosFederal,
				AliquotaTributosEstaduais = Ambiente.empresaLogado.TributosEstadual,
				AliquotaPis = 0,
				AliquotaCofins = 0
			};

			objVenda.Destinatario = new EmpresaDestinatarioSAT();
			objVenda.Destinatario = destinatarioSAT;

			//itens da conta
			if (this.Total <= 0)
				throw new TorlaLorError("CONTA NÃO POSSUI ITENS");

			List<ContaRecebimento> lstContaRecebimento = ConversaoObjetos.ConverterParaLista<ContaRecebimento>(new ContaRecebimento().ConsultaPorConta(this.Id));
			if (lstContaRecebimento == null || lstContaRecebimento.Count <= 0)
				throw new TorlaLorError("CONTA NÃO POSSUI RECEBIMENTOS");

			Produto produto = new Produto();
			List<ContaItem> lstContaItem;

			if(Ambiente.configuracaoSistema.AgrupoItensImpressao)
				lstContaItem = ConversaoObjetos.ConverterParaLista<ContaItem>(new ContaItem().ConsultaPorContaAgrupado(this.Id));
			else
				lstContaItem = ConversaoObjetos.ConverterParaLista<ContaItem>(new ContaItem().ConsultaPorConta(this.Id));

			if (lstContaItem == null || lstContaItem.Count <= 0)
				throw new TorlaLorError("CONTA NÃO POSSUI PRODUTOS");

			List<Produto> lstProdutoDiversos = ConversaoObjetos.ConverterParaLista<Produto>(produto.PesquisaDataTable("SolicitaValor = 1","Codigo"));
			if (lstProdutoDiversos == null || lstProdutoDiversos.Count == 0)
				throw new TorlaLorError("Não existe produto para lançamento de DIVERSOS no sistema,\r\né necessário criar um produto e indica-lo com a opção SOLICITA VALOR");

			Produto produtoDiversos = lstProdutoDiversos.FirstOrDefault();

			//forma de pagamento
			FormaPagamento formaPagamento = new FormaPagamento();
			FormaPagamentoItem formaPagamentoItem = new FormaPagamentoItem();

			// somenteRefeicoes collapses all items into one "Refeições" line with quantity 1,
			// priced at the sum of item totals and using the catch-all product's code, unit and
			// fiscal group. Otherwise each item becomes its own line with its product's fiscal
			// data.
			if (somenteRefeicoes)
			{
				GrupoFiscal grupoFiscalDiversos = new GrupoFiscal().Consulta(produtoDiversos.IdGrupoFiscal);

				ProdutoSAT prodDestino = new ProdutoSAT();
				prodDestino.AliquotaIcm = 0;
				prodDestino.BaseIcm = 0;
				prodDestino.Cfop = grupoFiscalDiversos.CfopVenda;
				prodDestino.ClassificacaoFiscal = "";
				prodDestino.Codigo = produtoDiversos.Codigo;
				prodDestino.CstCofins = grupoFiscalDiversos.CstCofins;
				prodDestino.CstIcm = grupoFiscalDiversos.CstIcm;
				prodDestino.CstIpi = grupoFiscalDiversos.CstIpi;
				prodDestino.CstPis = grupoFiscalDiversos.CstPis;
				prodDestino.DadosAdicionais = string.Empty;
				prodDestino.Desconto = 0;
				prodDestino.Nome = "Refeições";
				prodDestino.OrigemMercadoria = 0;
				prodDestino.OutrosAcrescimos = 0;
				prodDestino.PrecoUnitario = lstContaItem.Sum(s => s.Total);
				prodDestino.Quantidade = 1;
				prodDestino.Unidade = produtoDiversos.Unidade;
				prodDestino.ValorIcm = 0;

				objVenda.Produtos.Add(prodDestino);
			}
			else
			{
				foreach (ContaItem itemConta in lstContaItem)
				{
					Produto prod = produto.Consulta(itemConta.IdProduto);

					GrupoFiscal grupoFiscal = new GrupoFiscal().Consulta(prod.IdGrupoFiscal);

					ProdutoSAT prodDestino = new ProdutoSAT();
					prodDestino.AliquotaIcm = 0;
					prodDestino.BaseIcm = 0;
					prodDestino.Cfop = grupoFiscal.CfopVenda;
					prodDestino.ClassificacaoFiscal = prod.ClassificacaoFiscal;
					prodDestino.Codigo = prod.Codigo;
					prodDestino.CstCofins = grupoFiscal.CstCofins;
					prodDestino.CstIcm = grupoFiscal.CstIcm;
					prodDestino.CstIpi = grupoFiscal.CstIpi;
					prodDestino.CstPis = grupoFiscal.CstPis;
					prodDestino.DadosAdicionais = string.Empty;
					prodDestino.Desconto = 0;
					prodDestino.Nome = itemConta.Nome;
					prodDestino.OrigemMercadoria = 0;
					prodDestino.OutrosAcrescimos = 0;
					// Per-item lines carry the item's Preco and Quantidade and a Desconto of 0.
					// Discounts are reported further down as a payment line instead.
					prodDestino.PrecoUnitario = itemConta.Preco;
					prodDestino.Quantidade = itemConta.Quantidade;
					prodDestino.Unidade = prod.Unidade;
					prodDestino.ValorIcm = 0;

					objVenda.Produtos.Add(prodDestino);
				}
			}

			//taxa de serviço
			if (this.TotalServico > 0)
			{
				// The service fee becomes one more line on the catch-all product, with quantity 1
				// and price TotalServico.
				GrupoFiscal grupoFiscalDiversos = new GrupoFiscal().Consulta(produtoDiversos.IdGrupoFiscal);

				ProdutoSAT prodDestino = new ProdutoSAT();
				prodDestino.AliquotaIcm = 0;
				prodDestino.BaseIcm = 0;
				prodDestino.Cfop = grupoFiscalDiversos.CfopVenda;
				prodDestino.ClassificacaoFiscal = string.Empty;
				prodDestino.Codigo = produtoDiversos.Codigo;
				prodDestino.CstCofins = grupoFiscalDiversos.CstCofins;
				prodDestino.CstIcm = grupoFiscalDiversos.CstIcm;
				prodDestino.CstIpi = grupoFiscalDiversos.CstIpi;
				prodDestino.CstPis = grupoFiscalDiversos.CstPis;
				prodDestino.DadosAdicionais = string.Empty;
				prodDestino.Desconto = 0;
				prodDestino.Nome = "Taxa de Serviço";
				prodDestino.OrigemMercadoria = 0;
				prodDestino.OutrosAcrescimos = 0;
				prodDestino.PrecoUnitario = this.TotalServico;
				prodDestino.Quantidade = 1;
				prodDestino.Unidade = produtoDiversos.Unidade;
				prodDestino.ValorIcm = 0;

				objVenda.Produtos.Add(prodDestino);
			}

			// Example: a "Refeições" line of 95 × 1 plus a service line of 9.50 × 1 gives a
			// ValorTotal of 104.50. Discounts are not subtracted here.
			objVenda.ValorTotal = objVenda.Produtos.Sum(s => s.PrecoUnitario * s.Quantidade);

			foreach (ContaRecebimento contaRecebimento in lstContaRecebimento)
			{
				DuplicataSAT newDuplicata = new DuplicataSAT();

				// When the recebimento's IdFormaPagamento equals the Cartao value, the SAT payment
				// code comes from its FormaPagamentoItem; otherwise it comes from its
				// FormaPagamento. Recebimentos whose IdFormaPagamento equals the Desconto value
				// are skipped after this lookup and never become duplicatas.
				if (contaRecebimento.IdFormaPagamento == (long)WeldeVan.Model.Ambiente.TipoFormaPagamento.Cartao)
				{
					FormaPagamentoItem formaPagamentoItemEncontrada = formaPagamentoItem.Consulta(contaRecebimento.IdFormaPagamentoItem);
					newDuplicata.FormaPagamento = (FormaPagamentoSat)(int)formaPagamentoItemEncontrada.FormaPagamentoSat;
				}
				else
				{
					FormaPagamento formaPagamentoEncontrada = formaPagamento.Consulta(contaRecebimento.IdFormaPagamento);
					newDuplicata.FormaPagamento = (FormaPagamentoSat)(int)formaPagamentoEncontrada.FormaPagamentoSat;
				}

				if (contaRecebimento.IdFormaPagamento == (long)WeldeVan.Model.Ambiente.TipoFormaPagamento.Desconto)
					continue;

				newDuplicata.Valor = contaRecebimento.Valor;
				objVenda.Duplicatas.Add(newDuplicata);
			}

			// Discounts are reported as a single duplicata of TotalDesconto. After AtualizaTotais,
			// that value holds both Desconto recebimentos and promotion discounts.
			if (this.TotalDesconto > 0)
			{
				DuplicataSAT duplicata = new DuplicataSAT();
				duplicata.FormaPagamento = FormaPagamentoSat.JalvaZa_Desconto;
				duplicata.Valor = this.TotalDesconto;
				objVenda.Duplicatas.Add(duplicata);
			}

			return objVenda;
		}

		/// <summary>
		/// Monta o documento fiscal da Conta
		/// </summary>
		public NfeDocumentoFiscal GetDocumentoFiscalNFCe(bool somenteRefeicoes, NfeEmitente destinatarioDigitado)
		{
			// One timestamp is taken up front and used as the emission date.
			DateTime dtHoraAPonto = DateTime.Now;

			ConfiguracaoSistema configuracaoSistema = new ConfiguracaoSistema(Helper).Consulta();

			Empresa empresaEmitente = new Empresa(Helper).Consulta(Ambiente.empresaLogado.Id);

			// NFe items always come from the grouped item query, whatever AgrupoItensImpressao
			// says.
			List<ContaItem> lstContaItem = ConversaoObjetos.ConverterParaLista<ContaItem>(new ContaItem(Helper).ConsultaPorContaAgrupado(Id));

			List<ContaRecebimento> lstContaRecebimento = ConversaoObjetos.ConverterParaLista<ContaRecebimento>(new ContaRecebimento(Helper).ConsultaPorConta(Id));
			if (lstContaItem == null || lstContaItem.Count == 0) throw new DorsaTra.TorlaLor.TorlaLorError("NÃO EXISTEM ITENS NA NOTA FISCAL;");

			SerieNotaFiscal serieNotaFiscal;
			// A CPF recipient uses the series configured for the NFC-e model, and any other
			// recipient uses the NFe series. If no matching series exists, nothing is built.
			if(destinatarioDigitado.TipoDocumento == TipoDocumentoEmpresaNfe.Cpf)
				serieNotaFiscal = new SerieNotaFiscal(Helper).ConsultorPorModelo((int)ModeloNfe.NFCe);
			else
				serieNotaFiscal = new SerieNotaFiscal(Helper).ConsultorPorModelo((int)ModeloNfe.NFe);

			if (serieNotaFiscal == null || !(serieNotaFiscal.Id > 0))
				throw new TorlaLorError("SERIE DA NOTA FISCAL NÃO CADASTRADA EM CONFIGURAÇÕES.");

			serieNotaFiscal.SetHelper(this.Helper);
			// The next number comes from incrementing UltimaNotaFiscal on the loaded series. This
			// method does not save the series, so the incremented counter lives only in this
			// object.
			serieNotaFiscal.UltimaNotaFiscal++;

			NfeDocumentoFiscal documentoFiscal = new NfeDocumentoFiscal();
			documentoFiscal.EnviarDadosReformaTributaria = Ambiente.configuracaoSistema.EnviarDadosReforma;


			#region Detalhes da nota fiscal
			documentoFiscal.NotaFiscal = serieNotaFiscal.UltimaNotaFiscal;
			documentoFiscal.Serie = serieNotaFiscal.Serie;
			documentoFiscal.ConsumidorFinal = true;
			documentoFiscal.DataEmissao = dtHoraAPonto;
			documentoFiscal.NaturezaOperacao = @"VENDA DE MERCADORIA";
			documentoFiscal.FinalidadeEmissao = FinalidadeEmissaoNfe.Normal;
			documentoFiscal.IndicadorPagamento = IndicadorPagamentoNfe.AVista;
			documentoFiscal.TipoImpressao = ConversaoObjetos.GetDBInt32(ZenlaNix.Nfe.Ambiente.TipoImpressao.DanfeNFCeDigital);
			documentoFiscal.ModalidadeFrete = ModalidadeFreteNfe.SemOcorrenciaTransporte;
			documentoFiscal.TipoOperacao = TipoOperacaoNfe.Saida;
			documentoFiscal.TipoPresencaoConsumidor = TipoPresencaConsumidorNfe.Presencial;
			documentoFiscal.Modelo = serieNotaFiscal.Modelo;

			#endregion Detalhes da nota fiscal

			#region Dados do Emitente da NFe
			documentoFiscal.Emitente.TipoDocumento = ZenlaNix.Nfe.Ambiente.TipoDocumentoEmpresaNfe.Cnpj;
			documentoFiscal.Emitente.CSCNFCe = empresaEmitente.TokenCSCNFCe;
			documentoFiscal.Emitente.CSCToken = empresaEmitente.TokenNFCe;
			documentoFiscal.Emitente.Cnpj = empresaEmitente.Cnpj;
			documentoFiscal.Emitente.Nome = empresaEmitente.Nome;
			documentoFiscal.Emitente.Fantasia = empresaEmitente.Apelido;
			documentoFiscal.Emitente.Telefone = ConversaoObjetos.GetSomenteNumero(empresaEmitente.Telefone);
			documentoFiscal.Emitente.RegimeTributario = (ZenlaNix.Nfe.Ambiente.RegimeTributarioNfe)(int)empresaEmitente.TipoTributacao;
			documentoFiscal.Emitente.InsEstadual = ConversaoObjetos.GetSomenteNumero(empresaEmitente.InsEstadual);
			documentoFiscal.Emitente.Endereco.Logradouro = empresaEmitente.Endereco;
			documentoFiscal.Emitente.Endereco.Numero = empresaEmitente.Numero;
			documentoFiscal.Emitente.Endereco.Complemento = empresaEmitente.Complemento;
			documentoFiscal.Emitente.Endereco.Bairro = empresaEmitente.Bairro;
			documentoFiscal.Emitente.Endereco.Cidade = empresaEmitente.Cidade;
			documentoFiscal.Emitente.Endereco.Uf = empresaEmitente.Uf;
			documentoFiscal.Emitente.Endereco.Cep = ConversaoObjetos.GetSomenteNumero(empresaEmitente.Cep, 8);
			documentoFiscal.Emitente.Endereco.CodigoCidadeIbge = empresaEmitente.CodigoIbgeCidade;
			// The UF code is the first two characters of the city's IBGE code, so 1234567 yields
			// 12. A code shorter than two characters makes Substring throw.
			documentoFiscal.Emitente.Endereco.CodigoUfIbge = ConversaoObjetos.GetDBInt32(ConversaoObjetos.GetDBString(empresaEmitente.CodigoIbgeCidade).Substring(0, 2));
			documentoFiscal.Emitente.Endereco.Pais = @"Brasil";
            documentoFiscal.Emitente.Endereco.CodigoPaisIbge = 1058;
            #endregion Dados Emitente da NFe

            #region Dados do destinatario da NFe
            // For a CPF recipient, the number is read from the Cnpj field of the typed data and
            // only the name is copied; no address or state registration is sent. Other recipients
            // get the full address, state registration and contributor type.
            if (destinatarioDigitado.TipoDocumento == TipoDocumentoEmpresaNfe.Cpf)
			{
				documentoFiscal.Destinatario.TipoDocumento = ZenlaNix.Nfe.Ambiente.TipoDocumentoEmpresaNfe.Cpf;
				documentoFiscal.Destinatario.TipoContribuinte = ZenlaNix.Nfe.Ambiente.TipoContribuinteNfe.NaoContribuinte;
				documentoFiscal.Destinatario.Nome = destinatarioDigitado.Nome;
				documentoFiscal.Destinatario.Documento = ConversaoObjetos.GetSomenteNumero(destinatarioDigitado.Cnpj, 11);
			}
			else
			{
				documentoFiscal.Destinatario.TipoDocumento = ZenlaNix.Nfe.Ambiente.TipoDocumentoEmpresaNfe.Cnpj;
				documentoFiscal.Destinatario.TipoContribuinte = (ZenlaNix.Nfe.Ambiente.TipoContribuinteNfe)destinatarioDigitado.TipoContribuinte;
				documentoFiscal.Destinatario.Documento = ConversaoObjetos.GetSomenteNumero(destinatarioDigitado.Cnpj, 14);
				documentoFiscal.Destinatario.Nome = destinatarioDigitado.Nome;
				documentoFiscal.Destinatario.Endereco.Bairro = destinatarioDigitado.Endereco.Bairro;
				documentoFiscal.Destinatario.Endereco.Cep = destinatarioDigitado.Endereco.Cep;
				documentoFiscal.Destinatario.Endereco.Cidade = destinatarioDigitado.Endereco.Cidade;
				documentoFiscal.Destinatario.Endereco.CodigoCidadeIbge = destinatarioDigitado.Endereco.CodigoCidadeIbge;
				documentoFiscal.Destinatario.Endereco.CodigoPaisIbge = destinatarioDigitado.Endereco.CodigoPaisIbge;
				documentoFiscal.Destinatario.Endereco.CodigoUfIbge = destinatarioDigitado.Endereco.CodigoUfIbge;
				documentoFiscal.Destinatario.Endereco.Complemento = destinatarioDigitado.Endereco.Complemento;
				documentoFiscal.Destinatario.Endereco.Logradouro = destinatarioDigitado.Endereco.Logradouro;
				documentoFiscal.Destinatario.Endereco.Numero = destinatarioDigitado.Endereco.Numero;
				documentoFiscal.Destinatario.Endereco.Pais = destinatarioDigitado.Endereco.Pais;
				documentoFiscal.Destinatario.Endereco.Uf = destinatarioDigitado.Endereco.Uf;
				documentoFiscal.Destinatario.InsEstadual = destinatarioDigitado.InsEstadual;
			}

			NfeEndereco enderecoEmitente = documentoFiscal.Emitente.Endereco;

			// For both recipient types, the delivery address is the emitter itself: its CNPJ,
			// state registration and address.
			documentoFiscal.Destinatario.EnderecoEntrega.TipoDocumento = ZenlaNix.Nfe.Ambiente.TipoDocumentoEmpresaNfe.Cnpj;
			documentoFiscal.Destinatario.EnderecoEntrega.Cnpj = documentoFiscal.Emitente.Cnpj;
			documentoFiscal.Destinatario.EnderecoEntrega.InsEstadual = documentoFiscal.Emitente.InsEstadual;

			documentoFiscal.Destinatario.EnderecoEntrega.Logradouro = enderecoEmitente.Logradouro;
			documentoFiscal.Destinatario.EnderecoEntrega.Numero = enderecoEmitente.Numero;
			documentoFiscal.Destinatario.EnderecoEntrega.Complemento = enderecoEmitente.Complemento;
			documentoFiscal.Destinatario.EnderecoEntrega.Bairro = enderecoEmitente.Bairro;
			documentoFiscal.Destinatario.EnderecoEntrega.Cidade = enderecoEmitente.Cidade;
			documentoFiscal.Destinatario.EnderecoEntrega.Uf = enderecoEmitente.Uf;
			documentoFiscal.Destinatario.EnderecoEntrega.Pais = enderecoEmitente.Pais;
			documentoFiscal.Destinatario.EnderecoEntrega.Cep = enderecoEmitente.Cep;
			documentoFiscal.Destinatario.EnderecoEntrega.CodigoCidadeIbge = enderecoEmitente.CodigoCidadeIbge;
			documentoFiscal.Destinatario.EnderecoEntrega.CodigoUfIbge = enderecoEmitente.CodigoUfIbge;
			documentoFiscal.Destinatario.EnderecoEntrega.CodigoPaisIbge = enderecoEmitente.CodigoPaisIbge;

			#endregion

			#region Recebimentos da nota fiscal

			//detalhes de recebimentos
			documentoFiscal.NumeroFatura = @"001";
			// ValorFatura sums every recebimento, including Desconto ones. Each recebimento also
			// becomes a duplicata below, with no filtering by type.
			documentoFiscal.ValorFatura = lstContaRecebimento.Sum(s => s.Valor);

			FormaPagamento formaPagamento = new FormaPagamento(this.Helper);
			FormaPagamentoItem formaPagamentoItem = new FormaPagamentoItem(this.Helper);

			foreach (ContaRecebimento contaRecebimento in lstContaRecebimento)
			{
				NfeDuplicata duplicata = new NfeDuplicata();

				FormaPagamento formaPagamentoEncontrada = formaPagamento.Consulta(contaRecebimento.IdFormaPagamento);
				// Payment forms with items (QuantidadeItens above zero) take their NFe payment
				// code from the chosen FormaPagamentoItem. Others use the code on the
				// FormaPagamento itself.
				if (formaPagamentoEncontrada.QuantidadeItens > 0)
				{
					FormaPagamentoItem formaPagamentoItemEncontrada = formaPagamentoItem.Consulta(contaRecebimento.IdFormaPagamentoItem);
					duplicata.FormaPagamento = (FormaPagamentoNfe)(int)formaPagamentoItemEncontrada.FormaPagamentoNFe;
				}
				else
				{
					duplicata.FormaPagamento = (FormaPagamentoNfe)(int)formaPagamentoEncontrada.FormaPagamentoNFe;
				}

				duplicata.Valor = contaRecebimento.Valor;

				documentoFiscal.Recebimentos.Add(duplicata);
			}

			// The document-level payment form is the first recebimento's form, so at least one
			// recebimento must exist at this point.
			documentoFiscal.FormaPagamento = documentoFiscal.Recebimentos.FirstOrDefault().FormaPagamento;

			documentoFiscal.DadosAdicionais = "";

			// PRODUTOS
			Produto produto = new Produto(this.Helper);
			GrupoFiscal grupoFiscal = new GrupoFiscal(this.Helper);
			List<Produto> lstProdutoDiversos = ConversaoObjetos.ConverterParaLista<Produto>(produto.PesquisaDataTable("SolicitaValor = 1","Codigo"));
			if (lstProdutoDiversos == null || lstProdutoDiversos.Count == 0)
				throw new TorlaLorError("Não existe produto para lançamento de DIVERSOS no sistema,\r\né necessário criar um produto e indica-lo com a opção SOLICITA VALOR");

			// Same catch-all lookup as the SAT path: the first SolicitaValor product by Codigo. It
			// supplies the code, unit and fiscal group of the Refeicoes line.
			Produto produtoDiversos = lstProdutoDiversos.FirstOrDefault();

			if (somenteRefeicoes)
			{
				GrupoFiscal grupoFiscalDiversos = grupoFiscal.Consulta(produtoDiversos.IdGrupoFiscal);
				// The single "Refeicoes" line is valued at the sum of item totals with quantity 1,
				// so ValorUnitario and ValorTotal are equal.
				decimal valor = lstContaItem.Sum(s => s.Total);

				NfeProduto nfeProduto = new NfeProduto();
				nfeProduto.AliquotaSimplesNacional = empresaEmitente.AliquotaIcmsSimples;
				nfeProduto.ValorCreditoSimplesNacional = valor * empresaEmitente.AliquotaIcmsSimples;
				nfeProduto.AliquotaCofins = grupoFiscalDiversos.AliquotaCofins;
				nfeProduto.AliquotaPis = grupoFiscalDiversos.AliquotaPis;
				nfeProduto.AliquotaIcm = grupoFiscalDiversos.AliquotaIcms;
				nfeProduto.AliquotaIpi = grupoFiscalDiversos.AliquotaIpi;
				nfeProduto.Cfop = ConversaoObjetos.GetDBString(grupoFiscalDiversos.CfopVenda);
				nfeProduto.ClassificacaoFiscal = produtoDiversos.ClassificacaoFiscal;
				nfeProduto.Codigo = produtoDiversos.Codigo;
				nfeProduto.CstCofins = ConversaoObjetos.GetDBInt64(grupoFiscalDiversos.CstCofins);
				nfeProduto.CstIcm = ConversaoObjetos.GetDBInt64(grupoFiscalDiversos.CstIcm);
				nfeProduto.CstIpi = ConversaoObjetos.GetDBInt64(grupoFiscalDiversos.CstIpi);
				nfeProduto.CstPis = ConversaoObjetos.GetDBInt64(grupoFiscalDiversos.CstPis);
				nfeProduto.ClassificacaoTributaria = grupoFiscalDiversos.ClassificacaoTributaria;
				nfeProduto.Nome = "Refeicoes";
				nfeProduto.Quantidade = 1;
				nfeProduto.Unidade = produtoDiversos.Unidade;
				nfeProduto.ValorTotal = valor;
				nfeProduto.ValorUnitario = valor;
				nfeProduto.OrigemMercadoria = 0;
				nfeProduto.PercentualPartilha = 100;
				nfeProduto.ValorIncideNoTotal = true;

				documentoFiscal.Produtos.Add(nfeProduto);
			}
			else
			{
				// Items are emitted in ascending Id order, each with its own product's fiscal
				// group. ValorTotal comes from the item's stored Total rather than from Preco
				// times Quantidade.
				foreach (ContaItem itemConta in lstContaItem.OrderBy(o => o.Id))
				{
					Produto produtoEncontrado = produto.Consulta(itemConta.IdProduto);
					GrupoFiscal grupoFiscalEncontrado = grupoFiscal.Consulta(produtoEncontrado.IdGrupoFiscal);

					NfeProduto nfeProduto = new NfeProduto();
					nfeProduto.AliquotaSimplesNacional = empresaEmitente.AliquotaIcmsSimples;
					nfeProduto.ValorCreditoSimplesNacional = itemConta.Total * empresaEmitente.AliquotaIcmsSimples;
					nfeProduto.AliquotaCofins = grupoFiscalEncontrado.AliquotaCofins;
					nfeProduto.AliquotaPis = grupoFiscalEncontrado.AliquotaPis;
					nfeProduto.AliquotaIcm = grupoFiscalEncontrado.AliquotaIcms;
					nfeProduto.AliquotaIpi = grupoFiscalEncontrado.AliquotaIpi;
					nfeProduto.Cfop = ConversaoObjetos.GetDBString(grupoFiscalEncontrado.CfopVenda);
					nfeProduto.ClassificacaoFiscal = produtoEncontrado.ClassificacaoFiscal;
					nfeProduto.Codigo = produtoEncontrado.Codigo;
					nfeProduto.CstCofins = ConversaoObjetos.GetDBInt64(grupoFiscalEncontrado.CstCofins);
					nfeProduto.CstIcm = ConversaoObjetos.GetDBInt64(grupoFiscalEncontrado.CstIcm);
					nfeProduto.CstIpi = ConversaoObjetos.GetDBInt64(grupoFiscalEncontrado.CstIpi);
					nfeProduto.CstPis = ConversaoObjetos.GetDBInt64(grupoFiscalEncontrado.CstPis);
					nfeProduto.ClassificacaoTributaria = grupoFiscalEncontrado.ClassificacaoTributaria;
					nfeProduto.Nome = produtoEncontrado.Nome;
					nfeProduto.Quantidade = itemConta.Quantidade;
					nfeProduto.Unidade = produtoEncontrado.Unidade;
					nfeProduto.ValorUnitario = itemConta.Preco;
					nfeProduto.ValorTotal = itemConta.Total;
					nfeProduto.OrigemMercadoria = 0;
					nfeProduto.PercentualPartilha = 100;
					nfeProduto.ValorIncideNoTotal = true;

					documentoFiscal.Produtos.Add(nfeProduto);
				}
			}




			if (this.TotalServico > 0)
			{
				// Unlike the SAT path, the service line uses the product set as
				// IdProdutoTaxaServico in the configuration read at the start, not the catch-all
				// product.
				Produto produtoEncontrado = new WeldeVan.Model.Produto().Consulta(configuracaoSistema.IdProdutoTaxaServico);
				GrupoFiscal grupoFiscalEncontrado = new WeldeVan.Model.GrupoFiscal().Consulta(produtoEncontrado.IdGrupoFiscal);

				NfeProduto nfeProduto = new NfeProduto();
				nfeProduto.AliquotaSimplesNacional = empresaEmitente.AliquotaIcmsSimples;
				nfeProduto.ValorCreditoSimplesNacional = this.TotalServico * empresaEmitente.AliquotaIcmsSimples;
				nfeProduto.AliquotaCofins = grupoFiscalEncontrado.AliquotaCofins;
				nfeProduto.AliquotaPis = grupoFiscalEncontrado.AliquotaPis;
				nfeProduto.AliquotaIcm = grupoFiscalEncontrado.AliquotaIcms;
				nfeProduto.AliquotaIpi = grupoFiscalEncontrado.AliquotaIpi;
				nfeProduto.Cfop = ConversaoObjetos.GetDBString(grupoFiscalEncontrado.CfopVenda);
				nfeProduto.ClassificacaoFiscal = produtoEncontrado.ClassificacaoFiscal;
				nfeProduto.Codigo = produtoEncontrado.Codigo;
				nfeProduto.CstCofins = ConversaoObjetos.GetDBInt64(grupoFiscalEncontrado.CstCofins);
				nfeProduto.CstIcm = ConversaoObjetos.GetDBInt64(grupoFiscalEncontrado.CstIcm);
				nfeProduto.CstIpi = ConversaoObjetos.GetDBInt64(grupoFiscalEncontrado.CstIpi);
				nfeProduto.CstPis = ConversaoObjetos.GetDBInt64(grupoFiscalEncontrado.CstPis);
				nfeProduto.ClassificacaoTributaria = grupoFiscalEncontrado.ClassificacaoTributaria;
				nfeProduto.Nome = produtoEncontrado.Nome;
				nfeProduto.Quantidade = 1;
				nfeProduto.Unidade = produtoEncontrado.Unidade;
				nfeProduto.ValorUnitario = this.TotalServico;
				nfeProduto.ValorTotal = this.TotalServico;
				nfeProduto.OrigemMercadoria = 0;
				nfeProduto.PercentualPartilha = 100;
				nfeProduto.ValorIncideNoTotal = true;

				documentoFiscal.Produtos.Add(nfeProduto);
			}
			#endregion
			return documentoFiscal;
		}
		#endregion
	}
}
