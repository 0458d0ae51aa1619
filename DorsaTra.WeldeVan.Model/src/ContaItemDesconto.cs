/*
 * Reads and writes the discount lines of a restaurant account in table
 * RestauranteContaItemDesconto, each line tying a product, quantity and price to an account under
 * a per-account item number. Every database method follows one pattern: it checks that a table
 * name was set, opens a transaction on Helper only when none is active, runs a parameterised
 * command, then commits, or rolls back and rethrows. Disposal of Helper is likewise done only by
 * the method that opened the transaction, so calls made inside a caller's transaction leave commit
 * and cleanup to that caller. Gravar derives Item and Total itself, so callers fill IdConta,
 * IdProduto, Quantidade and Preco and then call Gravar.
 */
using DorsaTra.TorlaLor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace DorsaTra.WeldeVan.Model
{
    public class ContaItemDesconto : DorsaTra.ZenreLin.FuncoesCadastro
    {
        public long Id { get; set; }

        public long IdConta { get; set; }
        /// <summary>
        /// Sequence number of the line within its account, assigned by Gravar on insert as one more
        /// than the highest Item already stored for the same IdConta.
        /// </summary>
        public long Item { get; set; }
        public long IdProduto { get; set; }

        /// <summary>
        /// Descricao is not in Gravar's field list, so this class never writes it to the table.
        /// </summary>
        public string Descricao { get; set; }
        public decimal Quantidade {  get; set; }
        public decimal Preco {  get; set; }
        /// <summary>
        /// Recomputed by every Gravar as Preco times Quantidade, so a value assigned here directly
        /// is overwritten on save.
        /// </summary>
        public decimal Total {  get; set; }

        /// <summary>
        /// Sets only the table name; the helper-taking constructor is the one that shares a
        /// caller's Helper.
        /// </summary>
        public ContaItemDesconto() 
        {
            SetTabelaNome("RestauranteContaItemDesconto");
        }

        /// <summary>
        /// Sharing the caller's helper lets queries and Gravar join that caller's active
        /// transaction instead of opening their own.
        /// </summary>
        public ContaItemDesconto(DorsaTra.ZenreLin.DbHelper objHelper)
        {
            SetTabelaNome("RestauranteContaItemDesconto");
            SetHelper(objHelper);
        }

        /// <summary>
        /// Loads one line by id and returns a new empty instance with Id 0 when nothing matches, so
        /// callers test Id rather than null.
        /// </summary>
        public ContaItemDesconto Consulta(long _Idregistro)
        {
            ContaItemDesconto resultado = new ContaItemDesconto();

            // Every database method starts with this guard, so a subclass or caller that clears
            // the table name fails before any SQL is built.
            if (String.IsNullOrEmpty(varTabela))
                throw new DorsaTra.TorlaLor.TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            Boolean igualTrans = false;
            try
            {
                // igualTrans records that this method opened the transaction; only then does it
                // commit, roll back and dispose Helper.
                if (!Helper.ExisteTransacaoAtiva())
                {
                    igualTrans = true;
                    Helper.IniciarTransacao();
                }

                SqlCommand dbCommand = Helper.GetCommand();

                dbCommand.CommandText = @"select * from RestauranteContaItemDesconto where id = @id";

                dbCommand.Parameters.AddWithValue("@id", _Idregistro);

                DataTable dt = Helper.Consulta(dbCommand);

                // Only the first converted row is used; the id filter is expected to match at most
                // one.
                if (dt.Rows.Count > 0)
                    resultado = DorsaTra.SydeLix.ConversaoObjetos.ConverterParaLista<ContaItemDesconto>(dt)[0];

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
        /// Returns every discount line of the account plus Produto_Nome and Produto_Codigo; the
        /// left join keeps lines whose product row is missing, with those two columns null.
        /// </summary>
        public DataTable ConsultaPorConta(long _IdConta)
        {
            DataTable resultado = new DataTable();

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
    pro.nome as Produto_Nome,
    pro.codigo as Produto_Codigo,
    ite.* 
from RestauranteContaItemDesconto as ite
left join produto as pro on pro.id = ite.idproduto
where ite.idconta = @idconta
";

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
        /// One row per product and price with the line totals summed; for example two lines of
        /// product 7 at 5.00 with totals 10.00 and 5.00 give one row with Total 15.00, while
        /// product 7 at 6.00 gives its own row. Quantidade is neither summed nor returned.
        /// </summary>
        public DataTable ConsultaPorContaAgrupado(long _IdConta)
        {
            DataTable resultado = new DataTable();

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
    pro.nome as Produto_Nome,
    pro.codigo as Produto_Codigo,
    ite.IdProduto, ite.Preco, sum(ite.Total) as Total
from RestauranteContaItemDesconto as ite
left join produto as pro on pro.id = ite.idproduto
where ite.idconta = @idconta
group by
    pro.nome,
    pro.codigo,
    ite.IdProduto, ite.Preco
";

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
        /// Next free item number for an account, read as max(item) plus one; for items 1, 2 and 4
        /// it returns 5, so gaps are not reused.
        /// </summary>
        long GetProximoItemConta(long _IdConta)
        {
            long resultado = 0;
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

                dbCommand.CommandText = @"select max(item) from RestauranteContaItemDesconto where idconta = @idconta";

                dbCommand.Parameters.AddWithValue("@idconta", _IdConta);
                resultado = DorsaTra.SydeLix.ConversaoObjetos.GetDBInt64(Helper.ExecutarComandoObject(dbCommand));
                // The increment turns the highest stored number into the next one.
                resultado++;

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
        /// Inserts when Id is 0 and updates otherwise; the item lookup runs before this method
        /// opens its own transaction, so with no outer transaction it opens and closes one of its
        /// own.
        /// </summary>
        public override void Gravar()
        {
            if (String.IsNullOrEmpty(varTabela))
                throw new DorsaTra.TorlaLor.TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            Boolean igualTrans = false;
            try
            {
                if (Id == 0)
                    Item = GetProximoItemConta(IdConta);

                // For example Preco 2.50 and Quantidade 3 store Total 7.50.
                Total = Preco * Quantidade;

                // Names and values are paired by position, so a new column must go into both lists
                // at the same index.
                List<String> campos = new List<String>() { "IdConta", "Item", "IdProduto", "Quantidade", "Preco", "Total" };

                List<Object> campos_Valor = new List<Object>() { IdConta, Item, IdProduto, Quantidade, Preco, Total};

                if (!Helper.ExisteTransacaoAtiva())
                {
                    igualTrans = true;
                    Helper.IniciarTransacao();
                }

                if (Id > 0)
                {
                    Helper.Alterar(campos, campos_Valor, varTabela, Id.ToString());
                }
                else
                {
                    // Storing the returned id makes a second Gravar on the same instance update
                    // the row instead of inserting another.
                    Id = Helper.Inserir(campos, campos_Valor, varTabela);
                }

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
        /// Deletes all discount lines of the account in one condition; idConta is a long, so it is
        /// formatted as plain digits.
        /// </summary>
        public void ExcluirPorConta(long idConta)
        {
            ExcluirViaQueryCondicao(string.Format("idconta = {0}", idConta));
        }

        /// <summary>
        /// Shallow copy.
        /// </summary>
        public ContaItemDesconto Clonar()
        {
            // The copy keeps Id, so Gravar on it updates the same row; setting Id to 0 on the copy
            // inserts a new line with a fresh Item.
            return (ContaItemDesconto)this.MemberwiseClone();
        }
    }
}
