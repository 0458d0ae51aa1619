/*
 * Tracks stock quantities (balance, available, sold-on-order, bought-on-order) per product,
 * company and location in ProdutoEstoque. Read methods build SQL with optional filters and return
 * DataTables, including per-company and per-location totals. Single-record reads, saving and
 * validation build on those queries or on the Helper insert and update calls. As in the other
 * model classes, each method opens and finishes a transaction only when Helper has none active.
 * This way Consultar can call ConsultarDataTable, and ValidarDados can call Produto and Empresa
 * lookups, inside one outer transaction.
 */
using DorsaTra.ZenreLin;
using DorsaTra.SydeLix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DorsaTra.WeldeVan.Model
{
    public class ProdutoEstoque : FuncoesCadastro
    {
        public Int64 Id { get; set; }
        public Int64 IdProduto { get; set; }
        public Int64 IdEmpresa { get; set; }
        public Int64 IdLocalizacao { get; set; }
        public Decimal Saldo { get; set; }
        public Decimal Disponivel { get; set; }
        public Decimal PedidoVenda { get; set; }
        public Decimal PedidoCompra { get; set; }

        public ProdutoEstoque()
        {
            SetTabelaNome("ProdutoEstoque");
        }
        /// <summary>
        /// Assigns the given Helper directly, so this object shares the caller's connection and
        /// transaction state.
        /// </summary>
        public ProdutoEstoque(DbHelper dbHelper)
        {
            SetTabelaNome("ProdutoEstoque");
            Helper = dbHelper;
        }

        /// <summary>
        /// Lists stock rows joined with product, company and location names. The right join also
        /// yields one row with null stock columns for each product that has no stock row.
        /// </summary>
        public DataTable ConsultarDataTable(ProdutoEstoque_Filtro filtro)
        {
            var trans = false;
            DataTable retorno = new DataTable();
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    // Read queries start their transaction with the false argument, unlike Gravar,
                    // which calls IniciarTransacao with no argument.
                    Helper.IniciarTransacao(false);
                    trans = true;
                }

                var cmd = Helper.GetCommand();
                // The join is wrapped in a derived table so the filters below can refer to the
                // aliased columns Produto_Codigo and Produto_Nome by name.
                cmd.CommandText = @"
select * from (
select 
    pro.codigo as Produto_Codigo, pro.nome as Produto_Nome, pro.preco as Produto_Preco,
	emp.Apelido as Empresa_Apelido,
	loc.nome as Localizacao_Nome,
    est.* 
from ProdutoEstoque as est
right join produto as pro on pro.id = est.idproduto
left join Empresa as emp on emp.id = est.IdEmpresa
left join localizacao as loc on loc.id = est.IdLocalizacao
) as t
where
    (id = @id or @id = 0)
";

                // Id 0 disables the id filter. Products without stock rows have a null id and show
                // up only then, because a null id never equals a nonzero @id.
                cmd.Parameters.AddWithValue("@id", filtro.Id);
                // Filtering by IdProduto, IdEmpresa or IdLocalizacao compares stock columns, so
                // products that have no stock row drop out under any of these filters.
                if (filtro.IdProduto != 0)
                {
                    cmd.CommandText += " and IdProduto = @IdProduto";
                    cmd.Parameters.AddWithValue("@IdProduto", filtro.IdProduto);
                }
                if (filtro.IdEmpresa != 0)
                {
                    cmd.CommandText += " and IdEmpresa = @IdEmpresa";
                    cmd.Parameters.AddWithValue("@IdEmpresa", filtro.IdEmpresa);
                }
                if (filtro.IdLocalizacao != 0)
                {
                    cmd.CommandText += " and IdLocalizacao = @IdLocalizacao";
                    cmd.Parameters.AddWithValue("@IdLocalizacao", filtro.IdLocalizacao);
                }

                if (!String.IsNullOrEmpty(filtro.ProdutoCodigo))
                {
                    cmd.CommandText += " and Produto_Codigo = @ProdutoCodigo";
                    cmd.Parameters.AddWithValue("@ProdutoCodigo", filtro.ProdutoCodigo);
                }
                // The name filter ignores whitespace-only input (IsNullOrWhiteSpace), while the
                // code filter is skipped only for null or empty.
                if (!String.IsNullOrWhiteSpace(filtro.ProdutoNome))
                {
                    cmd.CommandText += " AND Produto_Nome LIKE '%'+@ProdutoNome+'%'";
                    cmd.Parameters.AddWithValue("@ProdutoNome", filtro.ProdutoNome);
                }

                retorno = Helper.ExecutarConsultaDataTable(cmd);
                if (trans) Helper.FinalizarTransacao();
            }
            catch (DorsaTra.TorlaLor.TorlaLorError)
            {
                if (trans) Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (trans) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (trans) Helper.Dispose();
            }

            return retorno;
        }
        /// <summary>
        /// Returns one row per company holding stock rows for the product. Rows whose IdEmpresa has
        /// no matching Empresa are left out by the inner join. For example, two locations with
        /// Saldo 5 and 3 in company 1 give a single row with Saldo 8.
        /// </summary>
        public DataTable ConsultarResumoEmpresa(Int64 idProduto)
        {
            var trans = false;
            DataTable retorno = new DataTable();
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    trans = true;
                }

                // With no stock rows for the product, the result is an empty table rather than a
                // row of zeros.
                var cmd = Helper.GetCommand();
                // Each of the four totals is computed from its own column.
                cmd.CommandText = @"
select * from (
select 
	est.IdEmpresa, emp.Apelido as Empresa_Apelido,
    sum(est.saldo) as Saldo,
    sum(est.disponivel) as Disponivel,
    sum(est.pedidovenda) as PedidoVenda,
    sum(est.pedidocompra) as PedidoCompra
from ProdutoEstoque as est
inner join Empresa as emp on emp.id = est.IdEmpresa
left join localizacao as loc on loc.id = est.IdLocalizacao
where
    est.idproduto = @idproduto
group by
    est.idempresa, emp.apelido
) as t

";
                cmd.Parameters.AddWithValue("@idproduto", idProduto);

                retorno = Helper.ExecutarConsultaDataTable(cmd);
                if (trans) Helper.FinalizarTransacao();
            }
            catch (DorsaTra.TorlaLor.TorlaLorError)
            {
                if (trans) Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (trans) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (trans) Helper.Dispose();
            }

            return retorno;
        }
        /// <summary>
        /// Totals per location for one product within one company. Grouping includes
        /// est.idlocalizacao, so two locations with the same name stay as separate rows.
        /// </summary>
        public DataTable ConsultarResumoEmpresaLocalizacao(Int64 idProduto, Int64 idEmpresa)
        {
            var trans = false;
            DataTable retorno = new DataTable();
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    trans = true;
                }

                var cmd = Helper.GetCommand();
                cmd.CommandText = @"
select * from (
select 
	emp.Apelido as Empresa_Apelido,
    loc.nome as Localizacao_Nome,
    sum(est.saldo) as Saldo,
    sum(est.disponivel) as Disponivel,
    sum(est.pedidovenda) as PedidoVenda,
    sum(est.pedidocompra) as PedidoCompra
from ProdutoEstoque as est
inner join Empresa as emp on emp.id = est.IdEmpresa
left join localizacao as loc on loc.id = est.IdLocalizacao
where
    est.idproduto = @idproduto
    and est.idempresa = @idempresa
group by
    emp.apelido, loc.nome, est.idlocalizacao
) as t

";
                cmd.Parameters.AddWithValue("@idproduto", idProduto);
                cmd.Parameters.AddWithValue("@idempresa", idEmpresa);

                retorno = Helper.ExecutarConsultaDataTable(cmd);
                if (trans) Helper.FinalizarTransacao();
            }
            catch (DorsaTra.TorlaLor.TorlaLorError)
            {
                if (trans) Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (trans) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (trans) Helper.Dispose();
            }

            return retorno;
        }

        /// <summary>
        /// Consulta os registro em base da sua (ID) chave primaria.
        /// </summary>
        /// <param name="id">Id da chave primaria da tabela conforme definida na classe.</param>
        /// <returns>Class do tipo ProdutoEstoque.</returns>
        public ProdutoEstoque Consultar(Int64 id)
        {
            var trans = false;
            var obj = new ProdutoEstoque();

            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    trans = true;
                }

                // ConsultarDataTable treats Id 0 as "no filter" and would return every row.
                // Mapping 0 to -1 makes it match nothing, so the result is an empty
                // ProdutoEstoque.
                if (id == 0) id = -1;

                var filtro = new ProdutoEstoque_Filtro();
                filtro.Id = id;
                // This nested call sees the transaction already active and does not commit or
                // dispose it; only this method does, if it opened it.
                var dt = ConsultarDataTable(filtro);
                if (dt.Rows.Count > 0) obj = ConversaoObjetos.ConverterParaLista<ProdutoEstoque>(dt)[0];

                if (trans) Helper.FinalizarTransacao();
            }
            catch (DorsaTra.TorlaLor.TorlaLorError)
            {
                if (trans) Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (trans) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (trans) Helper.Dispose();
            }

            return obj;
        }

        /// <summary>
        /// Updates through AlterarNovo when Id is positive, otherwise inserts through InserirNovo
        /// and stores the new key in Id. This method calls no validation itself.
        /// </summary>
        public override void Gravar()
        {
            var trans = false;
            try
            {
                // Column names and values are paired by index; both lists must change together.
                var campos = new List<String> { "IdProduto", "IdEmpresa", "IdLocalizacao", "Saldo", "Disponivel", "PedidoVenda", "PedidoCompra" };
                var valores = new List<Object> { IdProduto, IdEmpresa, IdLocalizacao, Saldo, Disponivel,
                    PedidoVenda, PedidoCompra };

                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao();
                    trans = true;
                }

                if (Id > 0)
                {
                    Helper.AlterarNovo(campos, valores, varTabela, Id.ToString());
                }
                else
                {
                    Id = Helper.InserirNovo(campos, valores, varTabela);
                }

                if (trans) Helper.FinalizarTransacao();
            }
            catch (DorsaTra.TorlaLor.TorlaLorError)
            {
                if (trans) Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (trans) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (trans) Helper.Dispose();
            }
        }

        /// <summary>
        /// Finds a stock row by product and company through the inherited PesquisaDataTable with a
        /// where-clause text. Returns a new ProdutoEstoque with Id 0 when nothing matches.
        /// </summary>
        public ProdutoEstoque Consultar(Int64 idProduto, Int64 idEmpresa)
        {
            var query = String.Format("idproduto = {0} and idempresa = {1}", idProduto, idEmpresa);
            var dt = PesquisaDataTable(query, "");
            if (dt.Rows.Count == 0) return new ProdutoEstoque();

            // When the product has rows in several locations of the company, only the first row
            // returned is used.
            return ConversaoObjetos.ConverterParaLista<ProdutoEstoque>(dt).FirstOrDefault();
        }

        /// <summary>
        /// Checks that IdProduto and IdEmpresa refer to existing records. Both lookups return an
        /// object with Id 0 when not found, so the Id test catches missing records, and both
        /// messages can be reported together.
        /// </summary>
        public override void ValidarDados()
        {
            var erros = new TorlaLor.TorlaLorError();

            {
                var obj = new Model.Produto(Helper).Consulta(IdProduto);
                if (obj == null || obj.Id == 0) erros.SetMesagem("CODIGO DO PRODUTO INVALIDO");
            }
            {
                var emp = new Empresa(Helper).Consulta(IdEmpresa);
                if (emp == null || emp.Id == 0) erros.SetMesagem("EMPRESA INVALIDA");
            }            

            if (erros.ContemErros)
            {
                throw erros;
            }
        }
    }

    /// <summary>
    /// Adds code and name text filters to the stock fields. ConsultarDataTable reads these fields
    /// together with the inherited ids.
    /// </summary>
    public class ProdutoEstoque_Filtro : ProdutoEstoque
    {
        public String ProdutoCodigo, ProdutoNome;

        public ProdutoEstoque_Filtro()
        {
        }
    }
}
