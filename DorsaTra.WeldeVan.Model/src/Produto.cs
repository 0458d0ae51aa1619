/*
 * Defines the product record and its data access against the Produto table and related tables,
 * using the Helper and table name set up in the FuncoesCadastro base. The query and write methods
 * open their own transaction only when Helper has none active, then commit, roll back and dispose
 * only that one. This lets them run inside a caller's transaction without ending it. Besides
 * lookups and saving, the class bulk-loads products and product groups from an xlsx workbook and
 * wipes several tables, resetting their identity seeds.
 */
using DorsaTra.TorlaLor;
using DorsaTra.ZenreLin;
using DorsaTra.SydeLix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace DorsaTra.WeldeVan.Model
{
    public class Produto : FuncoesCadastro
    {
        public Int64 Id { get; set; }
        public String Codigo { get; set; }
        public String Nome { get; set; }
        public Decimal Preco { get; set; }
        public String Descricao { get; set; }
        public Int64 IdGrupo { get; set; }
        public Int64 IdGrupoImpressao { get; set; }
        public Boolean SolicitaValor { get; set; }
        public Int64 IdGrupoFiscal { get; set; }
        public Int64 IdLocalizacaoPadrao { get; set; }
        public String Unidade { get; set; }
        public Decimal PrecoMeiaPorcao { get; set; }
        public String NomeMeiaPorcao { get; set; }
        public Boolean Inativo { get; set; }
        public String ClassificacaoFiscal { get; set; }
        public Boolean Kit { get; set; }

        public Produto()
        {
            SetTabelaNome("Produto");
        }
        public Produto(DbHelper objHelper)
        {
            SetTabelaNome("Produto");
            SetHelper(objHelper);
        }

        /// <summary>
        /// Returns active products with their group and print-group names. Each filter property
        /// that is set adds one more AND clause. For example, Id 0, Nome "pizza" and IdGrupo 3 give
        /// every active product in group 3 whose name or half-portion name contains "pizza".
        /// </summary>
        public DataTable PesquisaDataTable(Produto objFiltro)
        {
            if (String.IsNullOrEmpty(varTabela)) throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            // trans records whether this call opened the transaction, so the commit, rollback and
            // Dispose below touch only a transaction this method owns.
            var trans = false;
            var retorno = new DataTable();
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    trans = true;
                    Helper.IniciarTransacao();
                }

                var objCom = Helper.GetCommand();
                // "@id = 0" makes an Id of 0 mean no id filter. isnull treats a null inativo as
                // active, so only rows marked inactive are left out.
                objCom.CommandText = @"
select 
	grp.nome as Grupo_Nome,
	grpi.nome as GrupoImpressao_Nome,
	pro.* 
from Produto as pro
left join GrupoProduto as grp on grp.id = pro.idgrupo
left join GrupoImpressao as grpi on grpi.id = pro.idgrupoimpressao
where
    (pro.id = @id or @id = 0)
    and isnull(pro.inativo,0) = 0
";
                objCom.Parameters.AddWithValue("@id", objFiltro.Id);

                if (!String.IsNullOrEmpty(objFiltro.Codigo))
                {
                    objCom.CommandText += " and pro.codigo = @codigo";
                    objCom.Parameters.AddWithValue("@codigo", objFiltro.Codigo);
                }

                // One @nome parameter is matched against both nome and nomemeiaporcao, so a text
                // found in either one selects the product.
                if (!string.IsNullOrEmpty(objFiltro.Nome))
                {
                    objCom.CommandText += " and (pro.nome like '%'+@nome+'%' or pro.nomemeiaporcao like '%'+@nome+'%')";
                    objCom.Parameters.AddWithValue("@nome", objFiltro.Nome);
                }

                // Group filters apply only to positive ids; zero or negative means any group.
                if (objFiltro.IdGrupo > 0)
                {
                    objCom.CommandText += " and pro.IdGrupo = @IdGrupo";
                    objCom.Parameters.AddWithValue("@IdGrupo", objFiltro.IdGrupo);
                }

                if (objFiltro.IdGrupoImpressao > 0)
                {
                    objCom.CommandText += " and pro.IdGrupoImpressao = @IdGrupoImpressao";
                    objCom.Parameters.AddWithValue("@IdGrupoImpressao", objFiltro.IdGrupoImpressao);
                }

                retorno = Helper.Consulta(objCom);

                if (trans) Helper.FinalizarTransacao();
            }
            catch (Exception)
            {
                // Rollback is limited to a transaction this method opened, and the exception is
                // rethrown unchanged.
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
        /// Reads one product by id with no inactive filter, so inactive products are found as well.
        /// If no row exists it returns a new Produto whose Id is 0, not null, so callers test Id
        /// &gt; 0.
        /// </summary>
        public Produto Consulta(Int64 _Idregistro)
        {
            var retorno = new Produto();

            if (String.IsNullOrEmpty(varTabela)) throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            var trans = false;
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    trans = true;
                    Helper.IniciarTransacao();
                }

                var objCom = Helper.GetCommand();
                objCom.CommandText = @"
select 
	grp.nome as Grupo_Nome,
	grpi.nome as GrupoImpressao_Nome,
	pro.* 
from Produto as pro
left join GrupoProduto as grp on grp.id = pro.idgrupo
left join GrupoImpressao as grpi on grpi.id = pro.idgrupoimpressao
where pro.id = @id";
                objCom.Parameters.AddWithValue("@id", _Idregistro);

                var dt = Helper.Consulta(objCom);
                // The rows are converted to Produto objects and only the first is kept. Columns of
                // the result are mapped onto matching properties by ConverterParaLista.
                if (dt.Rows.Count > 0) retorno = ConversaoObjetos.ConverterParaLista<Produto>(dt)[0];
                if (trans) Helper.FinalizarTransacao();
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
        /// Same lookup as Consulta but by code. It includes inactive products, returns the first
        /// match if several share the code, and returns an object with Id 0 when none matches.
        /// </summary>
        public Produto ConsultaPorCodigo(String _Codigo)
        {
            var retorno = new Produto();

            if (String.IsNullOrEmpty(varTabela)) throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            var trans = false;
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    trans = true;
                    Helper.IniciarTransacao();
                }

                var objCom = Helper.GetCommand();
                objCom.CommandText = @"
select 
	grp.nome as Grupo_Nome,
	grpi.nome as GrupoImpressao_Nome,
	pro.* 
from Produto as pro
left join GrupoProduto as grp on grp.id = pro.idgrupo
left join GrupoImpressao as grpi on grpi.id = pro.idgrupoimpressao
where pro.codigo = @codigo";
                objCom.Parameters.AddWithValue("@codigo", _Codigo);

                var dt = Helper.Consulta(objCom);
                if (dt.Rows.Count > 0) retorno = ConversaoObjetos.ConverterParaLista<Produto>(dt)[0];
                if (trans) Helper.FinalizarTransacao();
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
        /// Inserts when Id is 0 or less and updates otherwise. On insert the new key returned by
        /// Helper.Inserir is written back into Id, so a later Gravar on the same object updates it.
        /// </summary>
        public override void Gravar()
        {
            if (String.IsNullOrEmpty(varTabela)) throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            var trans = false;
            try
            {
                // ClassificacaoFiscal is passed through GetSomenteNumero with 8 before the values
                // list is built, so the normalized value is the one saved.
                ClassificacaoFiscal = DorsaTra.SydeLix.ConversaoObjetos.GetSomenteNumero(this.ClassificacaoFiscal, 8);

                // campos and valores are matched by position: a column added or moved in one list
                // must be changed at the same index in the other.
                var campos = new List<String> { "Codigo", "Nome", "Preco", "Descricao", "IdGrupo", "IdGrupoImpressao", "SolicitaValor", "IdGrupoFiscal",
                    "IdLocalizacaoPadrao", "Unidade", "PrecoMeiaPorcao", "NomeMeiaPorcao", "Inativo", "ClassificacaoFiscal", "Kit" };
                var valores = new List<Object> { Codigo, Nome, Preco, Descricao, IdGrupo, IdGrupoImpressao, SolicitaValor, IdGrupoFiscal,
                    IdLocalizacaoPadrao, Unidade, PrecoMeiaPorcao, NomeMeiaPorcao, Inativo, ClassificacaoFiscal, Kit};
                
                if (!Helper.ExisteTransacaoAtiva())
                {
                    trans = true;
                    Helper.IniciarTransacao();
                }

                // Each branch runs the base class validation for its case before writing, and a
                // validation exception rolls back an owned transaction through the catch below.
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
                
                if (trans) Helper.FinalizarTransacao();
            }
            catch (Exception )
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
        /// MemberwiseClone makes a shallow copy. The product's own properties are values or
        /// strings, but any reference fields inherited from the base are shared with the original.
        /// </summary>
        public Produto Clonar()
        {
            return (Produto)this.MemberwiseClone();
        }

        /// <summary>
        /// Collects every failed rule into one TorlaLorError and throws once, so the user sees all
        /// messages together.
        /// </summary>
        public override void ValidarDados()
        {
            var erros = new TorlaLorError();

            if (string.IsNullOrEmpty(this.Codigo)) erros.SetMesagem("CODIGO INVALIDO");
            if (string.IsNullOrEmpty(this.Nome)) erros.SetMesagem("NOME INVALIDO");
            if (this.IdGrupo <= 0) erros.SetMesagem("GRUPO INVALIDO");

            // Unit and fiscal group are required only when the logged-in company's
            // TipoEquipamentoSat is above 0.
            if(Ambiente.empresaLogado.TipoEquipamentoSat > 0)
            {
                if (string.IsNullOrEmpty(this.Unidade)) erros.SetMesagem("UNIDADE INVALIDA");

                var objGp = new GrupoFiscal(Helper).Consulta(this.IdGrupoFiscal);
                if (objGp == null || objGp.Id <= 0) erros.SetMesagem("GRUPO FISCAL INVALIDO");
            }

            // A code is a duplicate when it belongs to a product with a different Id. Saving an
            // existing product under its own code passes. A new product (Id 0) whose code is
            // already used, even by an inactive product, fails and the message names that product.
            var obj = ConsultaPorCodigo(this.Codigo);
            if (obj != null && obj.Id > 0)
                if (obj.Id != this.Id)
                    erros.SetMesagem("O PRODUTO INFORMADO JA EXISTE CADASTRADO, NOME: " + obj.Nome);

            if (erros.ContemErros)
            {
                throw erros;
            }
        }

        /// <summary>
        /// Replaces all rows of grupoproduto with the rows of the "Grupos$" sheet in the given xlsx
        /// file. The sheet's Codigo column becomes each group's id. Commit, rollback and Dispose
        /// run unconditionally here, so a transaction already open on Helper is ended by this call.
        /// </summary>
        public void ImportarGrupoProduto(string fileName)
        {
            try
            {
                if (!Helper.ExisteTransacaoAtiva()) Helper.IniciarTransacao();

                var dataSet = ArquivoExcel.GetDataSet_ForXlsx(fileName);
                var dataTable = dataSet.Tables["Grupos$"];

                var cmd = Helper.GetCommand();

                var grp = new GrupoProduto();
                grp.SetHelper(Helper);
                // The table is emptied and its identity reseeded, and IDENTITY_INSERT is switched
                // on so the explicit ids from the sheet can be inserted. All rows go in as one
                // multi-row INSERT.
                var textoInsert = @"
delete from grupoproduto;
DBCC Checkident('grupoproduto', reseed, 0);
SET IDENTITY_INSERT grupoproduto ON;
insert into grupoproduto (id, nome) values ";

                foreach (DataRow row in dataTable.Rows)
                {
                    grp.Id = ConversaoObjetos.GetDBInt64(row["Codigo"]);
                    // Rows whose Codigo reads as 0 or less are skipped.
                    if (grp.Id <= 0) continue;

                    grp.Nome = ConversaoObjetos.GetDBString(row["Nome"]);
                    // Values are written into the SQL text as literals, so names go through
                    // EscaparTexto to double any single quote.
                    textoInsert += $"({grp.Id}, '{EscaparTexto(grp.Nome)}'),";
                }

                // Drops the trailing comma left by the last appended row before closing the INSERT
                // statement.
                textoInsert = textoInsert.Substring(0, (textoInsert.Length - 1)) + ";\r\n";
                textoInsert += "SET IDENTITY_INSERT grupoproduto OFF;";

                cmd.CommandText = textoInsert;
                Helper.ExecutarComando(cmd);

                Helper.FinalizarTransacao();
            }
            catch
            {
                Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                Helper.Dispose();
            }
        }
        /// <summary>
        /// Replaces all rows of produto with the rows of the "Produtos$" sheet. Like
        /// ImportarGrupoProduto, it commits or rolls back and disposes Helper even when it did not
        /// start the transaction.
        /// </summary>
        public void ImportarProduto(string fileName)
        {
            try
            {
                if (!Helper.ExisteTransacaoAtiva()) Helper.IniciarTransacao();

                var dataSet = ArquivoExcel.GetDataSet_ForXlsx(fileName);
                var dataTable = dataSet.Tables["Produtos$"];

                var cmd = Helper.GetCommand();

                var pro = new DorsaTra.WeldeVan.Model.Produto();               
                var textoInsert = @"
delete from produto;
DBCC Checkident('produto', reseed, 0);
SET IDENTITY_INSERT produto ON;
insert into produto (id, codigo, nome, preco, nomemeiaporcao, precomeiaporcao, descricao, idgrupo, 
unidade, idgrupofiscal) values 
";

                foreach (DataRow row in dataTable.Rows)
                {                    
                    // The sheet's Codigo column is used both as the identity value and as the
                    // product code. A single Produto instance is reused, and every field is
                    // overwritten on each row.
                    pro.Id = ConversaoObjetos.GetDBInt64(row["Codigo"]);
                    pro.Codigo = ConversaoObjetos.GetDBString(row["Codigo"]);
                    pro.Nome = ConversaoObjetos.GetDBString(row["Nome"]);
                    pro.Preco = ConversaoObjetos.GetDBDecimal(row["Preco"]);
                    pro.NomeMeiaPorcao = ConversaoObjetos.GetDBString(row["NomeMeia"]);
                    pro.PrecoMeiaPorcao = ConversaoObjetos.GetDBDecimal(row["PrecoMeia"]);
                    pro.Descricao = ConversaoObjetos.GetDBString(row["Descricao"]);
                    pro.IdGrupo = ConversaoObjetos.GetDBInt64(row["IdGrupo"]);       
                    // Imported products all get unit "UN" and fiscal group 1. The other columns
                    // not in the INSERT list keep their database defaults.
                    pro.Unidade = "UN";
                    pro.IdGrupoFiscal = 1;

                    // Decimal.ToString follows the current culture, so a comma separator is turned
                    // into a dot for SQL. Under a comma culture, 12,50 becomes 12.50.
                    textoInsert += $"({pro.Id},'{EscaparTexto(pro.Codigo)}','{EscaparTexto(pro.Nome)}',{pro.Preco.ToString().Replace(',', '.')}," 
                        + $"'{EscaparTexto(pro.NomeMeiaPorcao)}',{pro.PrecoMeiaPorcao.ToString().Replace(',', '.')},'{EscaparTexto(pro.Descricao)}',"
                        + $"{pro.IdGrupo},'{pro.Unidade}',{pro.IdGrupoFiscal}),";
                }

                textoInsert = textoInsert.Substring(0, (textoInsert.Length - 1)) + ";\r\n";
                textoInsert += "SET IDENTITY_INSERT produto OFF;";

                cmd.CommandText = textoInsert;
                Helper.ExecutarComando(cmd);
                
                Helper.FinalizarTransacao();
            }
            catch
            {
                Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                Helper.Dispose();
            }
        }

        /// <summary>
        /// Deletes every row of the restaurant account and shift tables and reseeds each identity
        /// to 0. On SQL Server the next row inserted into a table that has held rows then gets id
        /// 1.
        /// </summary>
        public void LimpaTabelasContas()
        {
            var trans = false;
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao();
                    trans = true;
                }

                var cmdLimpar = Helper.GetCommand();
                // Deletion runs from the item-level tables (discounts, items, receipts) up to
                // restauranteconta and then restauranteturno, all in one batch.
                cmdLimpar.CommandText =
@"
delete from restaurantecontaitemdesconto
DBCC Checkident(restaurantecontaitemdesconto, reseed, 0) 

delete from restaurantecontaitem
DBCC Checkident(restaurantecontaitem, reseed, 0) 

delete from restaurantecontarecebimento
DBCC Checkident(restaurantecontarecebimento, reseed, 0) 

delete from restauranteconta
DBCC Checkident(restauranteconta, reseed, 0) 

delete from restauranteturno
DBCC Checkident(restauranteturno, reseed, 0) 
";
                Helper.ExecutarComando(cmdLimpar);

                if (trans) Helper.FinalizarTransacao();
            }
            catch (TorlaLorError)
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
        /// Empties the promotion, stock and stock-movement tables before produto itself, and
        /// reseeds each identity to 0.
        /// </summary>
        public void LimpaTabelasProdutos()
        {
            var trans = false;
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao();
                    trans = true;
                }                

                var cmdLimpar = Helper.GetCommand();
                cmdLimpar.CommandText =

@"
delete from produtopromocao
DBCC Checkident(produtopromocao, reseed, 0) 

delete from ProdutoEstoque
DBCC Checkident(ProdutoEstoque, reseed, 0) 

delete from ProdutoMovimentacao
DBCC Checkident(ProdutoMovimentacao, reseed, 0) 

delete from produto
DBCC Checkident(produto, reseed, 0) 
";

                Helper.ExecutarComando(cmdLimpar);

                if (trans) Helper.FinalizarTransacao();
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
        /// Empties NotaFiscal and reseeds its identity, inside an owned transaction only if none is
        /// active.
        /// </summary>
        public void LimpaTabelasNotasFiscais()
        {
            var trans = false;
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao();
                    trans = true;
                }

                var cmdLimpar = Helper.GetCommand();
                cmdLimpar.CommandText =
@"
delete from NotaFiscal
DBCC Checkident(NotaFiscal, reseed, 0) 
";
                Helper.ExecutarComando(cmdLimpar);

                if (trans) Helper.FinalizarTransacao();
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
        /// Empties grupoproduto and reseeds its identity. Products are not touched, so any idgrupo
        /// values they hold are left unchanged.
        /// </summary>
        public void LimpaTabelasGrupoProdutos()
        {
            var trans = false;
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao();
                    trans = true;
                }

                var cmdLimpar = Helper.GetCommand();
                cmdLimpar.CommandText =
@"
delete from grupoproduto
DBCC Checkident(grupoproduto, reseed, 0) 
";

                Helper.ExecutarComando(cmdLimpar);

                if (trans) Helper.FinalizarTransacao();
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
        /// Shows the simple search dialog over this table with the Codigo column. It returns the
        /// selected record's id, or 0 when the dialog is cancelled.
        /// </summary>
        public override long Pesquisar()
        {
            var idRetorno = 0L;

            try
            {
                var pesquisa = new frmPesquisaSimples(varTabela);
                pesquisa.SetColunaCodigo("Codigo", "Codigo");

                if (pesquisa.ShowDialog() == DialogResult.OK)
                    idRetorno = pesquisa.idRegistroSelecionado;
            }
            catch (Exception e)
            {
                // Errors are shown to the user and not rethrown, so a failure also yields 0.
                TorlaLorError.Show(e);
            }

            return idRetorno;
        }

        /// <summary>
        /// Doubles single quotes so text can sit inside a SQL string literal: D'agua becomes
        /// D''agua. Null stays null, which interpolates as an empty string.
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            return valor?.Replace("'", "''");
        }
        
    }
    /// <summary>
    /// Subclass of Produto with no added members, usable wherever a Produto-typed filter object is
    /// expected.
    /// </summary>
    public class Produto_Filtro : Produto
    {
        public Produto_Filtro()
        {
        }
    }
}
