/*
 * Records product stock movements and keeps the per-product stock balance in step with them.
 * ConsultarDataTable builds one filtered query over the movement table, joined to product,
 * movement type and location; Consultar and ConsultarPorModulo only fill a filter and call it.
 * Gravar works out the entry/exit flag and the final balance from the signed Quantidade, then
 * inserts or updates. The posting methods (GravarMovimentacoes, BaixarEstoqueConta,
 * BaixarEstoqueTurno) save one movement per product and then write the same change to the
 * ProdutoEstoque row. Each method opens a transaction on the shared Helper only when none is
 * active, so nested calls join the caller's transaction.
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
    /// Movement record. Its properties map one-to-one to the columns Gravar writes, and
    /// FuncoesCadastro supplies Helper, SetHelper and varTabela.
    /// </summary>
    public class ProdutoMovimentacao : FuncoesCadastro
    {
        public long Id { get; set; }
        public long IdEmpresa { get; set; }
        public long IdProduto { get; set; }
        public long IdTipoMovimento { get; set; }
        public long IdLocalizacao { get; set; }
        public string Documento { get; set; }
        /// <summary>
        /// Gravar always overwrites this: "S" when Quantidade is negative and "E" otherwise.
        /// </summary>
        public string EntradaSaida { get; set; }
        public DateTime DataMovimento { get; set; }
        /// <summary>
        /// Signed quantity. Negative values are exits and positive values are entries; ValidarDados
        /// rejects zero.
        /// </summary>
        public decimal Quantidade { get; set; }
        public decimal SaldoAnterior { get; set; }
        /// <summary>
        /// Gravar always recomputes this as SaldoAnterior + Quantidade, so any value set beforehand
        /// is discarded.
        /// </summary>
        public decimal SaldoFinal { get; set; }
        /// <summary>
        /// IdModulo and IdRegistroModulo together point to the record that produced the movement,
        /// and ValidarDados rejects zero in either.
        /// </summary>
        public long IdModulo { get; set; }
        public long IdRegistroModulo { get; set; }
        public long IdRegistroModuloItem { get; set; }
        public DateTime DataInc { get; set; }
        public long IdUsuarioInc { get; set; }
        public decimal Preco { get; set; }

        public ProdutoMovimentacao()
        {
            this.SetTabelaNome("ProdutoMovimentacao");
        }

        /// <summary>
        /// Passing an existing helper lets this object join that helper's active transaction
        /// instead of opening its own.
        /// </summary>
        public ProdutoMovimentacao(DbHelper dbHelper)
        {
            this.SetTabelaNome("ProdutoMovimentacao");
            this.Helper = dbHelper;
        }

        /// <summary>
        /// Returns the joined movement rows that match every non-empty filter field. Zero ids,
        /// DateTime.MinValue dates and null or empty strings count as "no filter", and a filter Id
        /// of 0 disables the id condition, so an empty filter returns all movements.
        /// </summary>
        public DataTable ConsultarDataTable(ProdutoMovimentacao_Filtro filtro)
        {
            // True only when this call opened the transaction. Commit, rollback and Dispose below
            // are all gated on it, so a caller that owns the transaction keeps control of it.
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

                // The command comes from the same Helper whose transaction state was checked
                // above.
                SqlCommand Comando = Helper.GetCommand();
                // The join is wrapped in derived table t so that the conditions appended below can
                // use aliases such as Produto_Codigo. QuantidadeEntrada and QuantidadeSaida split
                // Quantidade by flag: a row with "S" and -3 gets QuantidadeSaida -3 and
                // QuantidadeEntrada null. The left join keeps movements that have no location.
                Comando.CommandText =
                    @"
select * from (
select 
	pro.Codigo as Produto_Codigo, pro.Nome as Produto_Nome,
	tip.Nome as TipoMovimento_Nome,
	loc.nome as Localizacao_Nome,
	(case when mov.EntradaSaida = 'E' then mov.Quantidade else null end) QuantidadeEntrada,
	(case when mov.EntradaSaida = 'S' then mov.Quantidade else null end) QuantidadeSaida,
	mov.*
from ProdutoMovimentacao as mov
inner join Produto as pro on pro.id =  mov.idproduto
inner join tabelatipomovimentoestoque as tip on tip.id = mov.IdTipoMovimento
left join Localizacao as loc on loc.id = mov.IdLocalizacao
) as t

where
    (id = @id or @id = 0)
";

                //Parâmetros
                Comando.Parameters.AddWithValue("@id", filtro.Id);
                // Every appended clause starts with " and " because the base WHERE always contains
                // the id condition.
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
                if (filtro.IdLocalizacao != 0)
                {
                    Comando.CommandText += " and IdLocalizacao = @IdLocalizacao";
                    Comando.Parameters.AddWithValue("@IdLocalizacao", filtro.IdLocalizacao);
                }
                if (filtro.IdModulo != 0)
                {
                    Comando.CommandText += " and IdModulo = @IdModulo";
                    Comando.Parameters.AddWithValue("@IdModulo", filtro.IdModulo);
                }

                if (filtro.IdRegistroModulo != 0)
                {
                    Comando.CommandText += " and IdRegistroModulo = @IdRegistroModulo";
                    Comando.Parameters.AddWithValue("@IdRegistroModulo", filtro.IdRegistroModulo);
                }

                // Style 111 turns both sides into yyyy/mm/dd text, so the comparison ignores the
                // time of day. A movement at 18:00 on the final date still passes the upper bound.
                if (filtro.DataMovimentoInicial != DateTime.MinValue)
                {
                    Comando.CommandText += " and convert(varchar,datamovimento,111) >= convert(varchar,@DataMovimentoInicial,111)";
                    Comando.Parameters.AddWithValue("@DataMovimentoInicial", filtro.DataMovimentoInicial);
                }
                if (filtro.DataMovimentoFinal != DateTime.MinValue)
                {
                    Comando.CommandText += " and convert(varchar,datamovimento,111) <= convert(varchar,@DataMovimentoFinal,111)";
                    Comando.Parameters.AddWithValue("@DataMovimentoFinal", filtro.DataMovimentoFinal);
                }
                // Only null and empty strings skip this filter; a whitespace string is still
                // compared.
                if (!string.IsNullOrEmpty(filtro.ProdutoCodigo))
                {
                    Comando.CommandText += " and Produto_Codigo = @ProdutoCodigo";
                    Comando.Parameters.AddWithValue("@ProdutoCodigo", filtro.ProdutoCodigo);
                }

                if (!string.IsNullOrEmpty(filtro.ProdutoTipoItem))
                {
                    Comando.CommandText += " and Produto_TipoItem = @ProdutoTipoItem";
                    Comando.Parameters.AddWithValue("@ProdutoTipoItem", filtro.ProdutoTipoItem);
                }

                dataTable = Helper.ExecutarConsultaDataTable(Comando);
                if (controlador == true)
                    this.Helper.FinalizarTransacao();
            }
            catch (TorlaLorError)
            {
                // Both catch blocks roll back only a transaction this call opened, then rethrow
                // with the original stack trace.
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
                // The helper is disposed only when this call opened the transaction.
                if (controlador == true)
                    this.Helper.Dispose();
            }
            return dataTable;

        }
        /// <summary>
        /// Returns the movement with the given id, or a new empty object whose Id is 0 when no row
        /// matches.
        /// </summary>
        public ProdutoMovimentacao Consultar(long id)
        {
            var controlador = false;
            var MovimentacaoEmpresa = new ProdutoMovimentacao();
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

                // Zero would hit the "@id = 0" branch and return every movement. -1 keeps the id
                // condition active instead.
                if (id == 0)
                    id = -1;

                ProdutoMovimentacao_Filtro _filtro = new ProdutoMovimentacao_Filtro();
                _filtro.Id = id;
                var dataTable = ConsultarDataTable(_filtro);
                if (dataTable.Rows.Count > 0)
                {
                    // Only the first converted row is used.
                    MovimentacaoEmpresa = ConversaoObjetos.ConverterParaLista<ProdutoMovimentacao>(dataTable)[0];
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
        /// Inserts when Id is not positive (capturing the new id) and updates otherwise. It derives
        /// EntradaSaida and SaldoFinal first, so callers only set Quantidade and SaldoAnterior.
        /// </summary>
        public override void Gravar()
        {
            var controlador = false;
            try
            {
                //inclusao de registros
                if (this.Id == 0)
                {
                    // Creator and timestamp are stamped only for new records. Updates still write
                    // these columns from the current property values, so those values must already
                    // be loaded.
                    this.IdUsuarioInc = Ambiente.usuarioLogado.Id;
                    this.DataInc = DateTime.Now;
                }

                // Example: Quantidade -5 gives "S" and Quantidade 5 gives "E"; zero would also
                // give "E".
                if (Quantidade < 0)
                    EntradaSaida = "S";
                else
                    EntradaSaida = "E";

                // Example: SaldoAnterior 10 and Quantidade -4 give SaldoFinal 6.
                SaldoFinal = SaldoAnterior + Quantidade;

                // Column names and the dados values are paired by position, so adding or
                // reordering a column means changing both lists in the same order.
                List<string> campos = new List<string>() {
                            "IdEmpresa",
                            "IdProduto",
                            "IdTipoMovimento",
                            "IdLocalizacao",
                            "Documento",
                            "EntradaSaida",
                            "DataMovimento",
                            "Quantidade",
                            "SaldoAnterior",
                            "SaldoFinal",
                            "IdModulo",
                            "IdRegistroModulo",
                            "IdRegistroModuloItem",
                            "DataInc",
                            "IdUsuarioInc",
                            "Preco"
                            };

                List<object> dados = new List<object>()
                            {
                               IdEmpresa
                            ,IdProduto
                            ,IdTipoMovimento
                            ,IdLocalizacao
                            ,Documento
                            ,EntradaSaida
                            ,DataMovimento
                            ,Quantidade
                            ,SaldoAnterior
                            ,SaldoFinal
                            ,IdModulo
                            ,IdRegistroModulo
                            ,IdRegistroModuloItem
                            ,DataInc
                            ,IdUsuarioInc
                            ,Preco
                            };

                //descobrindo o tipo de operacao que sera executada
                if (!this.Helper.ExisteTransacaoAtiva())
                {
                    // Writes call IniciarTransacao without the false argument that the query
                    // methods pass.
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
        /// Sets ProdutoEstoque.saldo to the SaldoFinal of the movement with the highest id for the
        /// same product, company and location. It therefore treats the latest-inserted movement as
        /// the current balance. If no movement exists, the subquery yields no row and saldo is set
        /// to NULL.
        /// </summary>
        public void AtualizarEstoqueProduto(long idProduto, long idEmpresa, long idLocalizacao)
        {
            var controlador = false;
            try
            {
                //Verificando se existe uma transação ativa
                if (!this.Helper.ExisteTransacaoAtiva())
                {
                    // Iniciando a transação
                    this.Helper.IniciarTransacao();
                    // Controle do retorno
                    controlador = true;
                }

                SqlCommand Comando = Helper.GetCommand();
                Comando.CommandText =
                    @"
update ProdutoEstoque set	
	saldo = (select top 1 mov.SaldoFinal from ProdutoMovimentacao as mov 
				where mov.idproduto = est.idproduto and mov.IdEmpresa = est.idempresa and mov.idlocalizacao = est.idlocalizacao
				order by mov.id desc)
from ProdutoEstoque as est
where
    est.idproduto = @idproduto
    and est.idempresa= @idempresa
    and est.idlocalizacao = @idlocalizacao
";


                Comando.Parameters.AddWithValue("@idproduto", idProduto);
                Comando.Parameters.AddWithValue("@IdEmpresa", idEmpresa);
                Comando.Parameters.AddWithValue("@idlocalizacao", idLocalizacao);
                Helper.ExecutarComando(Comando);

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
        /// Returns the movements produced by one record of the given module. The enum is cast to
        /// its numeric value to match IdModulo.
        /// </summary>
        public DataTable ConsultarPorModulo(Ambiente.ModuloSistema moduloSistema, long idRegistroModulo)
        {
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

                // Zero would switch off the IdRegistroModulo filter and return every movement of
                // the module; -1 keeps the filter active.
                if (idRegistroModulo == 0)
                    idRegistroModulo = -1;

                ProdutoMovimentacao_Filtro _filtro = new ProdutoMovimentacao_Filtro();
                _filtro.IdModulo = (int)moduloSistema;
                _filtro.IdRegistroModulo = idRegistroModulo;
                dataTable = ConsultarDataTable(_filtro);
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
            return dataTable;
        }

        /// <summary>
        /// Gravar movimentação de produtos
        /// </summary>
        /// <param name="objDiario"></param>
        /// <param name="lstMovimentos"></param>
        /// <returns></returns>
        public long GravarMovimentacoes(DiarioMovimentoEstoque objDiario, List<ProdutoMovimentacao> lstMovimentos)
        {
            // Returns objDiario.Id. When lstMovimentos is null the diary is neither validated nor
            // saved, but its current Id is still returned.
            var controlador = false;
            long id = 0;
            try
            {
                //Verificando se existe uma transação ativa
                if (!this.Helper.ExisteTransacaoAtiva())
                {
                    // Iniciando a transação
                    this.Helper.IniciarTransacao();
                    // Controle do retorno
                    controlador = true;
                }
                // Both models share this Helper, so every lookup and write below runs inside the
                // same transaction.
                var produtoModel = new Produto();
                var produtoEstoqueModel = new ProdutoEstoque();

                produtoEstoqueModel.SetHelper(Helper);
                produtoModel.SetHelper(Helper);
                if (lstMovimentos != null)
                {
                    // The diary is saved before the items so that its Id can be stored as
                    // IdRegistroModulo on each movement.
                    objDiario.SetHelper(Helper);
                    objDiario.ValidarDados();
                    objDiario.Gravar();
                    // salvando os movimentos
                    foreach (var item in lstMovimentos)
                    {
                        item.SetHelper(Helper);
                        var produto = produtoModel.Consulta(item.IdProduto);
                        // The stock row is looked up by product and the diary's company.
                        var estoqueProduto = produtoEstoqueModel.Consultar(item.IdProduto, objDiario.IdEmpresa);

                        //verificando se existe o cadastro de estoque para o produto
                        if (estoqueProduto == null || estoqueProduto.Id == 0)
                        {
                            // A missing stock row is created at the product's default location,
                            // using the logged-in company.
                            estoqueProduto.SetHelper(Helper);
                            estoqueProduto.IdProduto = item.IdProduto;
                            estoqueProduto.IdEmpresa = Ambiente.empresaLogado.Id;
                            estoqueProduto.IdLocalizacao = produto.IdLocalizacaoPadrao;
                            estoqueProduto.ValidarDados();
                            estoqueProduto.Gravar();
                        }
                        estoqueProduto.SetHelper(Helper);

                        // Resetting Id makes Gravar insert a new movement even if the item already
                        // carried an id.
                        item.Id = 0;
                        item.IdTipoMovimento = objDiario.IdTipoMovimento;
                        item.DataMovimento = objDiario.Data;
                        item.Documento = objDiario.Documento;
                        item.IdEmpresa = objDiario.IdEmpresa;
                        // The location comes from the stock row, not from the item.
                        item.IdLocalizacao = estoqueProduto.IdLocalizacao;
                        item.IdModulo = (int)Ambiente.ModuloSistema.DiarioMovimentacaoEstoque;
                        item.IdProduto = produto.Id;
                        item.IdRegistroModulo = objDiario.Id;
                        // SaldoAnterior is read from the stock row before the stock is changed,
                        // and Gravar then derives SaldoFinal from it.
                        item.SaldoAnterior = estoqueProduto.Saldo;
                        item.ValidarDados();
                        item.Gravar();
                        // Example: stock 10 with item Quantidade 5 saves a movement 10 → 15, then
                        // stores 15 on the stock row. A later item for the same product re-queries
                        // the stock and starts from 15.
                        estoqueProduto.Saldo = estoqueProduto.Saldo + item.Quantidade;
                        estoqueProduto.Gravar();
                    }
                }
                id = objDiario.Id;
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

            return id;
        }

        /// <summary>
        /// Collects every failed rule into a single TorlaLorError and throws once, so the caller
        /// sees all messages together. Only product, module, module record and quantity are
        /// checked.
        /// </summary>
        public override void ValidarDados()
        {
            TorlaLorError MPError = new TorlaLorError();
            // consultas
            var produtoProduto = new Produto(Helper).Consulta(IdProduto);

            //validações
            if (produtoProduto == null || produtoProduto.Id == 0)
                MPError.SetMesagem("CODIGO DO PRODUTO INVALIDO");

            // IdModulo and IdRegistroModulo are always set by the posting methods in this class,
            // so these checks mainly catch direct callers.
            if (this.IdModulo == 0)
                MPError.SetMesagem("MODULO INVALIDO");

            if (this.IdRegistroModulo == 0)
                MPError.SetMesagem("REGISTRO DO MODULO INVALIDO");

            // Negative quantities are allowed because they represent exits; only zero is rejected.
            if (Quantidade == 0)
                MPError.SetMesagem("QUANTIDADE INVALIDA");

            if (MPError.ContemErros)
            {
                throw MPError;
            }
        }


        /// <summary>
        /// Consultar os produtos da conta e baixar do estoque
        /// </summary>
        /// <param name="objConta"></param>
        /// <param name="modulo"></param>
        public void BaixarEstoqueConta(Conta objConta,Ambiente.ModuloSistema modulo)
        {
            // Only one catch is needed here because TorlaLorError is thrown as an exception and is
            // therefore also caught by this block.
            var controlador = false;
            try
            {

                //Verificando se existe uma transação ativa
                if (!this.Helper.ExisteTransacaoAtiva())
                {
                    // Iniciando a transação
                    this.Helper.IniciarTransacao();
                    // Controle do retorno
                    controlador = true;
                }

                // Loads the bill's items through ContaItem on the shared helper and converts them
                // to ContaItem objects.
                var lstProdutoConta = ConversaoObjetos.ConverterParaLista<ContaItem>(new ContaItem(Helper).ConsultaPorConta(objConta.Id));
                var produtoEstoqueModel = new ProdutoEstoque();
                // A single movement object is reused for every product. Its Id is reset to 0 in
                // each iteration so that each Gravar inserts a new row.
                ProdutoMovimentacao produtoMovimentacaoModel = new ProdutoMovimentacao();

                produtoEstoqueModel.SetHelper(Helper);
                produtoMovimentacaoModel.SetHelper(Helper);

                if (lstProdutoConta != null)
                {
                    // The account type's Nome becomes the prefix of the movement's Documento.
                    TipoConta tipoContaModel = new TipoConta(Helper).Consulta(objConta.IdTipoConta);

                    //agrupando por produto
                    var produtosAgrupado = lstProdutoConta.GroupBy(x => x.IdProduto);

                    //percorrendo os produtos agrupados em cima da conta de origem
                    foreach (var item in produtosAgrupado)
                    {
                        var idProduto = item.Key;
                        // Sums all items of this product across the bill. Example: two items of
                        // product 7 with quantities 2 and 3 produce a single movement of -5.
                        var quantidade = lstProdutoConta.Where(w => w.IdProduto == idProduto).Sum(s => s.Quantidade);
                        var estoqueProduto = produtoEstoqueModel.Consultar(idProduto, Ambiente.empresaLogado.Id);
                        //verificando se existe o cadastro de estoque para o produto
                        if (estoqueProduto == null || estoqueProduto.Id == 0)
                        {
                            // A missing stock row here gets no location before it is saved, so the
                            // movement takes whatever IdLocalizacao the new row holds.
                            estoqueProduto.SetHelper(Helper);
                            estoqueProduto.IdProduto = idProduto;
                            estoqueProduto.IdEmpresa = Ambiente.empresaLogado.Id;
                            estoqueProduto.ValidarDados();
                            estoqueProduto.Gravar();
                        }
                        estoqueProduto.SetHelper(Helper);

                        produtoMovimentacaoModel.Id = 0;
                        produtoMovimentacaoModel.IdTipoMovimento = (int)Ambiente.TipoMovimentoEstoque.Venda;
                        produtoMovimentacaoModel.DataMovimento = objConta.DataEncerramento;
                        produtoMovimentacaoModel.Documento = tipoContaModel.Nome +"_"+ objConta.Codigo;
                        produtoMovimentacaoModel.IdEmpresa = Ambiente.empresaLogado.Id;
                        produtoMovimentacaoModel.IdLocalizacao = estoqueProduto.IdLocalizacao;
                        produtoMovimentacaoModel.IdModulo = (int)modulo;
                        produtoMovimentacaoModel.IdProduto = idProduto;
                        produtoMovimentacaoModel.IdRegistroModulo = objConta.Id;
                        // Negating the quantity makes Gravar mark the movement "S". Example:
                        // quantidade 5 and stock 12 give Quantidade -5, SaldoAnterior 12 and
                        // SaldoFinal 7.
                        produtoMovimentacaoModel.Quantidade = quantidade * -1;
                        produtoMovimentacaoModel.SaldoAnterior = estoqueProduto.Saldo;
                        produtoMovimentacaoModel.ValidarDados();
                        produtoMovimentacaoModel.Gravar();
                        // Subtracting the positive sum leaves the stock equal to the movement's
                        // SaldoFinal (7 in the example above).
                        estoqueProduto.Saldo = estoqueProduto.Saldo - quantidade;
                        estoqueProduto.Gravar();
                    }
                }

                // Se for a outra finalizada
                if (controlador == true)
                    this.Helper.FinalizarTransacao();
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
        /// Works like BaixarEstoqueConta, but posts the items of every closed bill in the shift under
        /// the shift's own document and module.
        /// </summary>
        public void BaixarEstoqueTurno(long idTurno)
        {
            var controlador = false;
            try
            {

                //Verificando se existe uma transação ativa
                if (!Helper.ExisteTransacaoAtiva())
                {
                    // Iniciando a transação
                    Helper.IniciarTransacao();
                    // Controle do retorno
                    controlador = true;
                }

                // The shift supplies the movement date and the id used in Documento and
                // IdRegistroModulo.
                var turno = new Turno(Helper).Consulta(idTurno);

                var lstProdutoConta = ConversaoObjetos.ConverterParaLista<ContaItem>(new ContaItem(Helper).ConsultaPorTurnoAgrupado(idTurno,false));
                var produtoEstoqueModel = new ProdutoEstoque();
                ProdutoMovimentacao produtoMovimentacaoModel = new ProdutoMovimentacao();

                produtoEstoqueModel.SetHelper(Helper);
                produtoMovimentacaoModel.SetHelper(Helper);

                if (lstProdutoConta != null)
                {

                    //agrupando por produto
                    var produtosAgrupado = lstProdutoConta.GroupBy(x => x.IdProduto);

                    //percorrendo os produtos agrupados do turno
                    foreach (var item in produtosAgrupado)
                    {
                        var idProduto = item.Key;
                        var quantidade = lstProdutoConta.Where(w => w.IdProduto == idProduto).Sum(s => s.Quantidade);
                        var estoqueProduto = produtoEstoqueModel.Consultar(idProduto, Ambiente.empresaLogado.Id);
                        //verificando se existe o cadastro de estoque para o produto
                        if (estoqueProduto == null || estoqueProduto.Id == 0)
                        {
                            estoqueProduto.SetHelper(Helper);
                            estoqueProduto.IdProduto = idProduto;
                            estoqueProduto.IdEmpresa = Ambiente.empresaLogado.Id;
                            estoqueProduto.ValidarDados();
                            estoqueProduto.Gravar();
                        }
                        estoqueProduto.SetHelper(Helper);

                        produtoMovimentacaoModel.Id = 0;
                        produtoMovimentacaoModel.IdTipoMovimento = (int)Ambiente.TipoMovimentoEstoque.Venda;
                        produtoMovimentacaoModel.DataMovimento = turno.DataEncerramento;
                        // Example: shift 42 gives Documento "TURNO_42".
                        produtoMovimentacaoModel.Documento = "TURNO_" + turno.Id;
                        produtoMovimentacaoModel.IdEmpresa = Ambiente.empresaLogado.Id;
                        produtoMovimentacaoModel.IdLocalizacao = estoqueProduto.IdLocalizacao;
                        // The module is always Turno here, unlike BaixarEstoqueConta, where the
                        // caller chooses it.
                        produtoMovimentacaoModel.IdModulo = (int)Ambiente.ModuloSistema.Turno;
                        produtoMovimentacaoModel.IdProduto = idProduto;
                        produtoMovimentacaoModel.IdRegistroModulo = turno.Id;
                        produtoMovimentacaoModel.Quantidade = quantidade * -1;
                        produtoMovimentacaoModel.SaldoAnterior = estoqueProduto.Saldo;
                        produtoMovimentacaoModel.ValidarDados();
                        produtoMovimentacaoModel.Gravar();
                        estoqueProduto.Saldo = estoqueProduto.Saldo - quantidade;
                        estoqueProduto.Gravar();
                    }
                }

                // Se for a outra finalizada
                if (controlador == true)
                    this.Helper.FinalizarTransacao();
            }
            catch (Exception)
            {
                if (controlador == true)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (controlador == true)
                    Helper.Dispose();
            }
        }

    }

    /// <summary>
    /// Inherits every movement property, so Id, IdProduto, IdEmpresa and the others act as filter
    /// fields, with zero meaning unused. The two date fields default to DateTime.MinValue, so
    /// leaving them unset skips the date range.
    /// </summary>
    public class ProdutoMovimentacao_Filtro : ProdutoMovimentacao
    {
        public string ProdutoCodigo;
        public string ProdutoTipoItem;
        public DateTime DataMovimentoInicial;
        public DateTime DataMovimentoFinal;
    }
}
