/*
 * Stores stock settings per product and company: a default location and five prices.
 * ConsultarDataTable queries the table joined to product, company and location, with optional id,
 * product and company filters. The two Consultar overloads fill a filter and return the first
 * matching row, or an empty object whose Id is 0. Gravar inserts or updates by Id, and every
 * method opens and owns a transaction on Helper only when none is already active.
 */
using DorsaTra.TorlaLor;
using DorsaTra.ZenreLin;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using DorsaTra.SydeLix;
using System.Linq;

namespace DorsaTra.WeldeVan.Model
{
    /// <summary>
    /// Parameter record. FuncoesCadastro supplies Helper and varTabela, which Gravar and the
    /// queries rely on.
    /// </summary>
    public class ProdutoParametroEstoque : FuncoesCadastro
    {
        public long Id { get; set; }
        public long IdProduto { get; set; }
        public long IdEmpresa { get; set; }
        /// <summary>
        /// Resolved through a left join, so a row whose location is zero or unmatched is still
        /// returned, with Localizacao_Nome null.
        /// </summary>
        public long IdLocalizacaoPadrao { get; set; }
        public decimal PrecoVenda { get; set; }
        public decimal PrecoCompra { get; set; }
        public decimal PrecoCusto { get; set; }
        public decimal PrecoMedio { get; set; }
        public decimal PrecoCotacao { get; set; }

        public ProdutoParametroEstoque()
        {
            this.SetTabelaNome("ProdutoParametroEstoque");
        }

        /// <summary>
        /// Reusing the caller's helper makes this object take part in that caller's active
        /// transaction.
        /// </summary>
        public ProdutoParametroEstoque(DbHelper dbHelper)
        {
            this.SetTabelaNome("ProdutoParametroEstoque");
            this.Helper = dbHelper;
        }

        /// <summary>
        /// Product and company are inner joins, so parameter rows without a matching product or
        /// company are never returned. A filter Id of 0 disables the id condition, and zero product
        /// or company ids add no clause.
        /// </summary>
        public DataTable ConsultarDataTable(ProdutoParametroEstoque_Filtro filtro)
        {
            // Set only when this call opened the transaction; commit, rollback and Dispose all
            // depend on it.
            var controlador = false;
            DataTable dataTable = new DataTable();
            try
            {
                //Verificando se existe uma transação ativa
                if (!this.Helper.ExisteTransacaoAtiva())
                {
                    // Iniciando a transação
                    this.Helper.IniciarTransacao(false);
                    // Controle do retorno
                    controlador = true;
                }

                SqlCommand Comando = Helper.GetCommand();
                // The derived table t lets the appended conditions use column names without table
                // prefixes.
                Comando.CommandText =
                    @"
select * from (
select 
	pro.Codigo as Produto_Codigo, pro.nome as Produto_Nome,
	emp.Apelido as Empresa_Apelido,
	loc.nome as Localizacao_Nome,
    par.* 
from ProdutoParametroEstoque as par
inner join Produto as pro on pro.id = par.idproduto
inner join Empresa as emp on emp.id = par.IdEmpresa
left join Localizacao as loc on loc.id =par.IdLocalizacaoPadrao
) as t
where
    (id = @id or @id = 0)
";

                //Parâmetros
                Comando.Parameters.AddWithValue("@id", filtro.Id);
                // Each appended condition starts with " and " because the base WHERE always holds
                // the id test.
                if (filtro.IdProduto != 0)
                {
                    Comando.CommandText += " and IdProduto = @IdProduto";
                    Comando.Parameters.AddWithValue("@IdProduto", filtro.IdProduto);
                }
                //parâmetro de empresa
                if (filtro.IdEmpresa != 0)
                {
                    Comando.CommandText += " and IdEmpresa = @IdEmpresa";
                    Comando.Parameters.AddWithValue("@IdEmpresa", filtro.IdEmpresa);
                }
                // Commits only a transaction this call opened.
                dataTable = Helper.ExecutarConsultaDataTable(Comando);
                if (controlador == true)
                    this.Helper.FinalizarTransacao();
            }
            catch (TorlaLorError)
            {
                // Rolls back only its own transaction, then rethrows unchanged.
                if (controlador == true)
                    this.Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (controlador == true)
                    this.Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (controlador == true)
                    this.Helper.Dispose();
            }
            return dataTable;

        }

        /// <summary>
        /// Looks up one parameter row by id.
        /// </summary>
        public ProdutoParametroEstoque Consultar(long id)
        {
            var controlador = false;
            var MovimentacaoEmpresa = new ProdutoParametroEstoque();
            try
            {
                //Verificando se existe uma transação ativa
                if (!this.Helper.ExisteTransacaoAtiva())
                {
                    // Iniciando a transação
                    this.Helper.IniciarTransacao(false);
                    // Controle do retorno
                    controlador = true;
                }

                // Zero would match "@id = 0" and return every row. With -1 the id condition stays
                // active.
                if (id == 0)
                    id = -1;

                ProdutoParametroEstoque_Filtro _filtro = new ProdutoParametroEstoque_Filtro();
                _filtro.Id = id;
                var dataTable = ConsultarDataTable(_filtro);
                if (dataTable.Rows.Count > 0)
                {
                    // When rows come back, only the first is converted and returned.
                    MovimentacaoEmpresa = ConversaoObjetos.ConverterParaLista<ProdutoParametroEstoque>(dataTable)[0];
                }

                // Se for a outra finalizada
                if (controlador == true)
                    this.Helper.FinalizarTransacao();
            }
            catch (TorlaLorError)
            {
                if (controlador == true)
                    this.Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (controlador == true)
                    this.Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (controlador == true)
                    this.Helper.Dispose();
            }
            return MovimentacaoEmpresa;
        }
        /// <summary>
        /// There is no ValidarDados override and no creation stamping here; the values are written
        /// exactly as they are set.
        /// </summary>
        public override void Gravar()
        {
            var controlador = false;
            try
            {

                // Column names and the dados values are paired by position and must be kept in the
                // same order.
                List<string> campos = new List<string>() {
                            "IdProduto",
                            "IdEmpresa",
                            "IdLocalizacaoPadrao",
                            "PrecoVenda",
                            "PrecoCompra",
                            "PrecoCusto",
                            "PrecoMedio",
                            "PrecoCotacao"
                            };

                List<object> dados = new List<object>()
                            {
                                IdProduto       ,
                                IdEmpresa       ,
                                IdLocalizacaoPadrao,
                                PrecoVenda      ,
                                PrecoCompra     ,
                                PrecoCusto      ,
                                PrecoMedio      ,
                                PrecoCotacao
                            };

                //descobrindo o tipo de operacao que sera executada
                if (!this.Helper.ExisteTransacaoAtiva())
                {
                    // Starts a write transaction only when the caller has none.
                    this.Helper.IniciarTransacao();
                    controlador = true;
                }

                //alteracao
                if (this.Id > 0)
                {
                    //classe helper que acessa o banco de dados
                    Helper.AlterarNovo(campos, dados, this.varTabela, this.Id.ToString());
                }
                else //inclusao
                {
                    //classe helper que acessa o banco de dados
                    Id = Helper.InserirNovo(campos, dados, this.varTabela);
                }

                if (controlador == true)
                    this.Helper.FinalizarTransacao();
            }
            catch (TorlaLorError)
            {
                if (controlador == true)
                    this.Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (controlador == true)
                    this.Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (controlador == true)
                    this.Helper.Dispose();
            }
        }

        /// <summary>
        /// Returns the parameters for a product in a company, or an empty object whose Id is 0.
        /// </summary>
        public ProdutoParametroEstoque Consultar(long idProduto, long idEmpresa)
        {
            var controlador = false;
            var MovimentacaoEmpresa = new ProdutoParametroEstoque();
            try
            {
                //Verificando se existe uma transação ativa
                if (!this.Helper.ExisteTransacaoAtiva())
                {
                    // Iniciando a transação
                    this.Helper.IniciarTransacao(false);
                    // Controle do retorno
                    controlador = true;
                }

                // The filter skips zero ids entirely. Mapping 0 to -1 keeps the product and
                // company clauses active, so idEmpresa 0 does not return another company's row.
                if (idProduto == 0)
                    idProduto = -1;

                if (idEmpresa == 0)
                    idEmpresa = -1;

                ProdutoParametroEstoque_Filtro _filtro = new ProdutoParametroEstoque_Filtro();
                _filtro.IdProduto = idProduto;
                _filtro.IdEmpresa = idEmpresa;
                var dataTable = ConsultarDataTable(_filtro);
                if (dataTable.Rows.Count > 0)
                {
                    // The query has no ORDER BY, so if several rows match, which one comes first
                    // is not fixed.
                    MovimentacaoEmpresa = ConversaoObjetos.ConverterParaLista<ProdutoParametroEstoque>(dataTable)[0];
                }

                // Se for a outra finalizada
                if (controlador == true)
                    this.Helper.FinalizarTransacao();
            }
            catch (TorlaLorError)
            {
                if (controlador == true)
                    this.Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (controlador == true)
                    this.Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (controlador == true)
                    this.Helper.Dispose();
            }
            return MovimentacaoEmpresa;
        }
    }

    /// <summary>
    /// Adds no fields; the inherited Id, IdProduto and IdEmpresa are the filter values.
    /// </summary>
    public class ProdutoParametroEstoque_Filtro : ProdutoParametroEstoque
    {
    }
}
