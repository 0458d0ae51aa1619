/*
 * Stores and reads the ingredient lines of products in the ProdutoInsumo table through the helper
 * inherited from FuncoesCadastro. Reads go through PesquisaDataTable, which adds each line's
 * ingredient product code and name; Consulta and ConsultaPorProduto build on it. Gravar() inserts
 * or updates one line, and Gravar(idProduto, dtItens) turns the row states of an edited DataTable
 * into deletes, inserts and updates on one shared helper. Each data method opens a transaction
 * only when none is active on its helper, and only the call that opened it commits, cancels and
 * disposes it, so calls can nest inside a caller's transaction.
 */
using DorsaTra.TorlaLor;
using DorsaTra.ZenreLin;
using DorsaTra.SydeLix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DorsaTra.WeldeVan.Model
{
    /// <summary>
    /// One ingredient line of a product: IdProduto is the product it belongs to, and
    /// IdProdutoInsumo is the product used as the ingredient.
    /// </summary>
    public class ProdutoInsumo : FuncoesCadastro
    {
        /// <summary>
        /// Key of the line; 0 or less means not stored yet, which makes Gravar insert instead of
        /// update.
        /// </summary>
        public long Id { get; set; }
        public long IdProduto { get; set; }
        public long IdProdutoInsumo { get; set; }
        public decimal  Preco { get; set; }
        public decimal Quantidade { get; set; }
        public bool Inativo { get; set; }
        /// <summary>
        /// Sets the table name that every data method checks first, throwing TorlaLorError when it
        /// is empty; the helper is left to SetHelper.
        /// </summary>
        public ProdutoInsumo()
        {
            base.SetTabelaNome("ProdutoInsumo");
        }
        /// <summary>
        /// Gives this instance the caller's helper, so its reads and writes join whatever
        /// transaction that helper holds.
        /// </summary>
        public ProdutoInsumo(DbHelper objHelper)
        {            
            base.SetTabelaNome("ProdutoInsumo");
            base.SetHelper(objHelper);
        }

        /// <summary>
        /// The inner join to produto drops lines whose ingredient product is missing. An IdProduto
        /// of 0 or less returns lines for every product.
        /// </summary>
        public DataTable PesquisaDataTable(ProdutoInsumo objFiltro)
        {
            if (string.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            // True only when this call opened the transaction; a call nested in an outer
            // transaction leaves commit, cancel and dispose to the caller.
            bool iniciandoTransacao = false;
            DataTable dt = new DataTable();
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    iniciandoTransacao = true;
                    Helper.IniciarTransacao();
                }

                SqlCommand cmd = Helper.GetCommand();
                // The derived table t holds only ite's columns plus the two aliased product
                // columns, so the outer "id" can only mean the ingredient line's key and not
                // produto.id; "id > 0" lets optional filters always be appended with " and".
                cmd.CommandText = @"
select * from (
select 
	pro.Codigo as ProdutoInsumo_Codigo,
	pro.Nome as ProdutoInsumo_Nome,
	ite.* 
from ProdutoInsumo as ite
inner join produto as pro on pro.id = ite.idprodutoinsumo
) as t
where
	id > 0
";
                // The product key is sent as a parameter; a filter with IdProduto 0 or less adds
                // no condition.
                if (objFiltro.IdProduto > 0)
                {
                    cmd.CommandText += " and IdProduto = @IdProduto";
                    cmd.Parameters.AddWithValue("@IdProduto", objFiltro.IdProduto);
                }
                
                dt = Helper.Consulta(cmd);
                if (iniciandoTransacao)
                    Helper.FinalizarTransacao();

            }
            catch (Exception ex)
            {
                // Rolls back only a transaction started here, then rethrows with the original
                // stack.
                if (iniciandoTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (iniciandoTransacao)
                    Helper.Dispose();
            }

            return dt;
        }
        public ProdutoInsumo Consulta(long id)
        {
            // The id is formatted into the filter text for the two-string PesquisaDataTable
            // overload. With no matching row the result is a new instance whose Id is 0, so
            // calling Gravar on it inserts.
            string strFiltro = String.Format("id = {0}", id);
            DataTable dt = PesquisaDataTable(strFiltro, "");
            if (dt.Rows.Count > 0)
                return ConversaoObjetos.ConverterParaLista<ProdutoInsumo>(dt)[0];
            else
                return new ProdutoInsumo();
        }

        public DataTable ConsultaPorProduto(long idProduto)
        {
            // The filter type inherits ProdutoInsumo, so it can be passed to PesquisaDataTable;
            // only its IdProduto is read.
            ProdutoInsumo_Filtro objFiltro = new ProdutoInsumo_Filtro();
            objFiltro.IdProduto = idProduto;

            return PesquisaDataTable(objFiltro);
        }

        /// <summary>
        /// Inserts when Id is 0 or less and keeps the new key; otherwise validates and updates the
        /// row with that Id.
        /// </summary>
        public override void Gravar()
        {
            if (string.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool iniciandoTransacao = false;
            try
            {
                // Column names and values are paired by position, so both lists must keep the same
                // order and length.
                List<string> campos = new List<string>(){
                    "IdProduto",
                    "IdProdutoInsumo",
                    "Preco",
                    "Quantidade",
                    "Inativo"
                };
                List<object> valores = new List<object>(){
                    this.IdProduto,
                    this.IdProdutoInsumo,
                    this.Preco,
                    this.Quantidade,
                    this.Inativo
                };

                if (!Helper.ExisteTransacaoAtiva())
                {
                    iniciandoTransacao = true;
                    Helper.IniciarTransacao();
                }

                // Validation runs inside the transaction, so a validation exception cancels a
                // transaction opened by this call.
                if (this.Id > 0) //faz alteração
                {
                    this.ValidarAlteracao();
                    Helper.Alterar(campos, valores, varTabela, this.Id.ToString());
                }
                else
                {
                    this.ValidarInclusao();
                    // Stores the key returned by Inserir, so a second Gravar on this instance
                    // updates that row instead of inserting again.
                    this.Id = Helper.Inserir(campos, valores, varTabela);
                }

                if (iniciandoTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (Exception ex)
            {
                if (iniciandoTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (iniciandoTransacao)
                    Helper.Dispose();
            }
        }
        /// <summary>
        /// Applies the changes in an edited grid table to idProduto's ingredient lines, using each
        /// row's RowState. Rows left Unchanged or Detached are skipped.
        /// </summary>
        public void Gravar(long idProduto, DataTable dtItens)
        {
            if (string.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool iniciandoTransacao = false;
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    iniciandoTransacao = true;
                    Helper.IniciarTransacao();
                }

                // A null table writes nothing but still commits a transaction opened here.
                if (dtItens != null)
                {
                    // Shares this method's helper, so its deletes run in the same transaction as
                    // the inserts and updates below.
                    ProdutoInsumo objTemp = new ProdutoInsumo(Helper);
                    foreach (DataRow dr in dtItens.Rows)
                    {
                        // Values of a deleted row can only be read through the Original version;
                        // reading the current version throws.
                        if (dr.RowState == DataRowState.Deleted)
                        {
                            var idTemp = ConversaoObjetos.GetDBInt64(dr["Id", DataRowVersion.Original]);
                            objTemp.Excluir(idTemp);
                        }
                        else if (dr.RowState == DataRowState.Added)
                        {
                            ProdutoInsumo objTemp2 = new ProdutoInsumo();
                            objTemp2.SetHelper(Helper);
                            // Id 0 makes Gravar insert; any Id in the row is ignored, and
                            // IdProduto comes from the parameter, not from the row.
                            objTemp2.Id = 0;
                            objTemp2.IdProduto = idProduto;
                            objTemp2.IdProdutoInsumo = ConversaoObjetos.GetDBInt64(dr["IdProdutoInsumo"]);
                            objTemp2.Quantidade = ConversaoObjetos.GetDBDecimal(dr["Quantidade"]);
                            objTemp2.Preco = ConversaoObjetos.GetDBDecimal(dr["Preco"]);
                            objTemp2.Inativo = ConversaoObjetos.GetDBBool(dr["Inativo"]);
                            objTemp2.Gravar();
                        }
                        else if (dr.RowState == DataRowState.Modified)
                        {
                            // Reloads the stored line so that its Id is kept and Gravar updates
                            // it. When the Id is not found, Consulta returns a blank instance,
                            // which leads to an insert.
                            var idTemp = objTemp.Consulta(ConversaoObjetos.GetDBInt64(dr["Id"]));
                            if (idTemp == null)
                                idTemp = new ProdutoInsumo();

                            // Points the reloaded line at the shared helper, so its Gravar runs in
                            // this method's transaction instead of opening its own.
                            idTemp.SetHelper(Helper);
                            idTemp.IdProduto = idProduto;
                            idTemp.IdProdutoInsumo = ConversaoObjetos.GetDBInt64(dr["IdProdutoInsumo"]);
                            idTemp.Quantidade = ConversaoObjetos.GetDBDecimal(dr["Quantidade"]);
                            idTemp.Preco = ConversaoObjetos.GetDBDecimal(dr["Preco"]);
                            idTemp.Inativo = ConversaoObjetos.GetDBBool(dr["Inativo"]);
                            idTemp.Gravar();
                        }
                    }
                }

                if (iniciandoTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (Exception ex)
            {
                if (iniciandoTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (iniciandoTransacao)
                    Helper.Dispose();
            }
        }
    }
    /// <summary>
    /// Filter carrier for PesquisaDataTable; it adds no members, so only the inherited IdProduto
    /// has effect.
    /// </summary>
    public class ProdutoInsumo_Filtro : ProdutoInsumo
    {
    }
    /// <summary>
    /// Its two extra properties carry the names of the aliased product columns that
    /// PesquisaDataTable returns.
    /// </summary>
    public class ProdutoInsumo_View : ProdutoInsumo
    {
        public string ProdutoInsumo_Codigo { get; set; }
        public string ProdutoInsumo_Nome { get; set; }
    }
}
