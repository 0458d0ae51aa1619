/*
 * Reads and saves rows of the ProdutoPromocao table, where a promotion pairs a trigger (a quantity
 * or a value sold) with a discount (a quantity or a value), limited to chosen weekdays and a start
 * and end date. The read methods join Produto to add Produto_Codigo and Produto_Nome, then turn
 * rows into instances with ConverterParaLista. Gravar inserts when Id is not positive and updates
 * otherwise. Each database method opens a transaction only when Helper has none active, and
 * commits, cancels or disposes only the one it opened, so the methods can run inside a caller's
 * transaction. ValidarDados requires one option from each pair and no negative values.
 */
using DorsaTra.TorlaLor;
using DorsaTra.ZenreLin;
using DorsaTra.SydeLix;
using System;
using System.Collections.Generic;
using System.Data;

namespace DorsaTra.WeldeVan.Model
{
	/// <summary>
	/// Classe para ProdutoPromocao
	/// </summary>
	public class ProdutoPromocao : FuncoesCadastro
    {
		/// <summary>
		/// Zero or negative means the row is not stored yet; Gravar then inserts and writes the new
		/// key back here.
		/// </summary>
		public long Id { get; set; }
		public long IdProduto { get; set; }
		/// <summary>
		/// ValidarDados requires exactly one of QuantidadeVendida and ValorVendido to be above
		/// zero, for example 3 and 0.
		/// </summary>
		public decimal QuantidadeVendida { get; set; }
		public decimal QuantidadeDesconto { get; set; }
		/// <summary>
		/// Same pair rule as the quantities: a ValorVendido of 50 needs QuantidadeVendida at 0.
		/// </summary>
		public decimal ValorVendido { get; set; }
		public decimal ValorDesconto { get; set; }
		/// <summary>
		/// TestaDiaHabilitado reads the seven weekday flags.
		/// </summary>
		public bool Segunda { get; set; }
		public bool Terca { get; set; }
		public bool Quarta { get; set; }
		public bool Quinta { get; set; }
		public bool Sexta { get; set; }
		public bool Sabado { get; set; }
		public bool Domingo { get; set; }
		/// <summary>
		/// Gravar stores DataInicio and DataFim; no method in this class compares them with each
		/// other or with today.
		/// </summary>
		public DateTime DataInicio { get; set; }
		public DateTime DataFim { get; set; }

		/// <summary>
		/// Inicializa nova instancia 
		///  <para>
		///  Aponta para a tabela : ProdutoPromocao
		///  </para>
		/// </summary>
		public ProdutoPromocao()
        {
			SetTabelaNome("ProdutoPromocao");
        }

        /// <summary>
        /// Inicializa nova instancia passando o DBHelper que está sendo utilizado
        ///  <para>
        /// Aponta para a tabela : ProdutoPromocao
        ///  </para>
        /// </summary>
        /// <param name="objHelper">DBHelper</param>
        public ProdutoPromocao(DbHelper objHelper)
        {
			SetTabelaNome("ProdutoPromocao");
            // With a shared helper, a transaction already open on it is joined rather than started
            // again.
            SetHelper(objHelper);
        }

        public override DataTable PesquisaDataTable()
        {
            // The table name comes from the constructors, so this guard only fails if the name was
            // later cleared.
            if (varTabela == null || varTabela == "")
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            // Only the call that began the transaction may commit, cancel or dispose it.
            bool iniciouTransacao = false;

            DataTable dataTableRetorno = new DataTable();
            try
            {
                //Valida se já existe alguma transação em aberto caso não inicia uma nova
                if (!Helper.ExisteTransacaoAtiva())
                {
                    iniciouTransacao = true;
                    Helper.IniciarTransacao();
                }

                System.Data.SqlClient.SqlCommand cmd = Helper.GetCommand();

                // No filter: every promotion comes back. The left join keeps promotions whose
                // product row is missing, with null product columns.
                cmd.CommandText = @"
select 
	pro.Codigo as Produto_Codigo, pro.Nome as Produto_Nome,
	prm.* 
from produtopromocao as prm
left join Produto as pro on pro.Id = prm.idproduto
";

                dataTableRetorno = Helper.Consulta(cmd);

                if (iniciouTransacao)
                    Helper.FinalizarTransacao();

            }
            catch (Exception ex)
            {
                //Se existir transacao ativa na finalização ela será cancelada
                //pois algum erro ocorreu
                if (iniciouTransacao)
                    Helper.CancelarTransacao();

                // A bare throw keeps the original exception and its stack trace.
                throw;
            }
            finally
            {
                // A nested call skips Dispose, so the caller's helper and transaction stay usable.
                if (iniciouTransacao)
                    Helper.Dispose();
            }
            return dataTableRetorno;
        }

        /// <summary>
        /// Consulta na tabela ProdutoPromocao pelo ID
        /// </summary>
        public ProdutoPromocao Consulta(long _Idregistro)
        {
			// Returned unchanged when no row matches, so callers see Id 0 rather than null.
			var Classe = new ProdutoPromocao();
			
            if (varTabela == null || varTabela == "")
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool iniciouTransacao = false;

            try
            {
                //Valida se já existe alguma transação em aberto caso não inicia uma nova
                if (!Helper.ExisteTransacaoAtiva())
                {
                    iniciouTransacao = true;
                    Helper.IniciarTransacao();
                }

                System.Data.SqlClient.SqlCommand cmd = Helper.GetCommand();

                cmd.CommandText = @"
select 
	pro.Codigo as Produto_Codigo, pro.Nome as Produto_Nome,
	prm.* 
from produtopromocao as prm
left join Produto as pro on pro.Id = prm.idproduto
where
    prm.id = @id
";
                // The id is passed as a parameter, never joined into the SQL text.
                cmd.Parameters.AddWithValue("@id", _Idregistro);
                var dt = Helper.Consulta(cmd);
                // Only the first converted row is used; the key filter makes more than one
                // unlikely.
                if (dt.Rows.Count > 0)
                    Classe = dt.ConverterParaLista<ProdutoPromocao>()[0];

                if (iniciouTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (Exception ex)
            {
                //Se existir transacao ativa na finalização ela será cancelada
                //pois algum erro ocorreu
                if (iniciouTransacao)
                    Helper.CancelarTransacao();

                throw;
            }
            finally
            {
                if (iniciouTransacao)
                    Helper.Dispose();
            }
            return Classe;
        }

        /// <summary>
        /// Looks up a promotion by product. If several rows share the product, the query has no
        /// ORDER BY, so which one is returned is not fixed. If no row matches, an empty instance
        /// comes back.
        /// </summary>
        public ProdutoPromocao ConsultaPorProduto(long idProduto)
        {
			var Classe = new ProdutoPromocao();
			
            if (varTabela == null || varTabela == "")
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool iniciouTransacao = false;

            try
            {
                //Valida se já existe alguma transação em aberto caso não inicia uma nova
                if (!Helper.ExisteTransacaoAtiva())
                {
                    iniciouTransacao = true;
                    Helper.IniciarTransacao();
                }

                System.Data.SqlClient.SqlCommand cmd = Helper.GetCommand();

                cmd.CommandText = @"
select 
	pro.Codigo as Produto_Codigo, pro.Nome as Produto_Nome,
	prm.* 
from produtopromocao as prm
left join Produto as pro on pro.Id = prm.idproduto
where
    prm.idproduto = @idproduto
";
                cmd.Parameters.AddWithValue("@idproduto", idProduto);
                var dt = Helper.Consulta(cmd);
                if (dt.Rows.Count > 0)
                    Classe = dt.ConverterParaLista<ProdutoPromocao>()[0];

                if (iniciouTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (Exception ex)
            {
                //Se existir transacao ativa na finalização ela será cancelada
                //pois algum erro ocorreu
                if (iniciouTransacao)
                    Helper.CancelarTransacao();

                throw;
            }
            finally
            {
                if (iniciouTransacao)
                    Helper.Dispose();
            }
            return Classe;
        }

        public override void Gravar()
        {
            if (varTabela == null || varTabela == "")
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool iniciouTransacao = false;

            try
            {
                // Fields are paired with valores by position, so both lists must keep the same
                // order. For example, index 12 is "DataFim" and DataFim. Id is left out because it
                // is the key.
                List<string> campos = new List<string>()
                {
                    "IdProduto",
                    "QuantidadeDesconto",
                    "QuantidadeVendida",
                    "ValorDesconto",
                    "ValorVendido",
                    "Segunda",
                    "Terca",
                    "Quarta",
                    "Quinta",
                    "Sexta",
                    "Sabado",
                    "Domingo",
                    "DataFim",
                    "DataInicio"
                };

                List<object> valores = new List<object>()
                {
                    IdProduto,
                    QuantidadeDesconto,
                    QuantidadeVendida,
                    ValorDesconto,
                    ValorVendido,
                    Segunda,
                    Terca,
                    Quarta,
                    Quinta,
                    Sexta,
                    Sabado,
                    Domingo,
                    DataFim,
                    DataInicio
                };

                if (!Helper.ExisteTransacaoAtiva())
                {
                    iniciouTransacao = true;
                    Helper.IniciarTransacao();
                }

                // After an insert Id holds the new key, so a second Gravar on the same instance
                // updates that row instead of adding another.
                if (Id > 0)
                {
                    ValidarAlteracao();

                    Helper.Alterar(campos, valores, varTabela, Id.ToString());
                }
                else
                {
                    ValidarInclusao();

                    Id = Helper.Inserir(campos, valores, varTabela);
                }

                if (iniciouTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (Exception ex)
            {
                //Se existir transacao ativa na finalização ela será cancelada
                //pois algum erro ocorreu
                if (iniciouTransacao)
                    Helper.CancelarTransacao();

                throw;
            }
            finally
            {
                if (iniciouTransacao)
                    Helper.Dispose();
            }

        }

        public ProdutoPromocao Clonar()
        {
            // Makes a shallow copy. This class's own properties are value types and are copied
            // outright, but any reference fields held by the base class point to the same objects
            // in the copy.
            return (ProdutoPromocao)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns true only when diaDaSemana matches a day whose flag is set. For example,
        /// DayOfWeek.Friday with Sexta true gives true, and DayOfWeek.Sunday with Domingo false
        /// gives false. At most one test can match.
        /// </summary>
        public bool TestaDiaHabilitado(DayOfWeek diaDaSemana)
        {
            bool estaHabilitado = false;

            if (diaDaSemana == DayOfWeek.Monday && Segunda)
                estaHabilitado = true;

            if (diaDaSemana == DayOfWeek.Tuesday && Terca)
                estaHabilitado = true;

            if (diaDaSemana == DayOfWeek.Wednesday && Quarta)
                estaHabilitado = true;

            if (diaDaSemana == DayOfWeek.Thursday && Quinta)
                estaHabilitado = true;

            if (diaDaSemana == DayOfWeek.Friday && Sexta)
                estaHabilitado = true;

            if (diaDaSemana == DayOfWeek.Saturday && Sabado)
                estaHabilitado = true;

            if (diaDaSemana == DayOfWeek.Sunday && Domingo)
                estaHabilitado = true;

            return estaHabilitado;
        }

        public override void ValidarDados()
        {
            // Messages are gathered first and thrown together, so every broken rule is reported in
            // one error.
            TorlaLorError erros = new TorlaLorError();

            if (QuantidadeDesconto < 0 || QuantidadeVendida < 0 || ValorDesconto < 0 || ValorVendido < 0)
                erros.SetMesagem("OS VALORES E QUANTIDADE NÃO PODEM SER NEGATIVOS");

            // Sold quantity 2 with sold value 10 breaks this rule. Sold quantity 0 with sold value
            // 0 breaks the next one.
            if (QuantidadeVendida > 0 && ValorVendido > 0)
                erros.SetMesagem("SÓ PODE SER INFORMADO QUANTIDADE VENDIDA ou VALOR VENDIDO");

            if (QuantidadeVendida == 0 && ValorVendido == 0)
                erros.SetMesagem("DEVE SER INFORMADO QUANTIDADE VENDIDA ou VALOR VENDIDO");


            // The discount pair follows the same one-of-two rule as the sold pair.
            if (QuantidadeDesconto > 0 && ValorDesconto > 0)
                erros.SetMesagem("SÓ PODE SER INFORMADO QUANTIDADE VENDIDA ou VALOR VENDIDO");

            if (QuantidadeDesconto == 0 && ValorDesconto == 0)
                erros.SetMesagem("DEVE SER INFORMADO QUANTIDADE VENDIDA ou VALOR VENDIDO");

            // Throws only when at least one rule above added a message; otherwise the method
            // returns normally.
            if (erros.ContemErros)
            {
                throw erros;
            }
        }
    }
}
