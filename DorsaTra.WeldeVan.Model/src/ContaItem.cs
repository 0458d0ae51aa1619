/*
 * Stores and queries the lines of a restaurant tab in the RestauranteContaItem table, and builds
 * the joined DataTables used for listings, print queues and sales summaries. Every database method
 * uses the same transaction pattern: it reuses the transaction already open on Helper, or opens
 * its own and then commits, rolls back and disposes only that one. Because of this, methods nest.
 * For example, Gravar(List) creates one Pedido, saves each item through Gravar on the shared
 * Helper, and all of that commits together. Saving a new line numbers it per tab, links it to an
 * order, recomputes Total and can ask the cash API to print the order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DorsaTra.TorlaLor;
using DorsaTra.ZenreLin;
using DorsaTra.SydeLix;

namespace DorsaTra.WeldeVan.Model
{
    /// <summary>
    /// An instance is both a single row and the entry point for queries on the table. varTabela,
    /// Helper, SetHelper and PesquisaDataTable come from FuncoesCadastro, so the table name must be
    /// set before any method that checks varTabela.
    /// </summary>
    public class ContaItem : FuncoesCadastro
    {
        public Int64 Id { get; set; }
        public Int64 IdConta { get; set; }
        /// <summary>
        /// Sequence number of the line within its tab. Gravar assigns it only when the row is first
        /// inserted, as the highest existing number plus one.
        /// </summary>
        public Int64 Item { get; set; }
        public Int64 IdProduto { get; set; }
        public Decimal Quantidade { get; set; }
        public Decimal Preco { get; set; }
        /// <summary>
        /// Gravar overwrites this with the rounded Preco * Quantidade before every write, so a
        /// value set directly is never stored.
        /// </summary>
        public Decimal Total { get; set; }
        /// <summary>
        /// CancelarItens sets this together with IdUsuarioCancelamento and writes only those two
        /// columns.
        /// </summary>
        public Boolean Cancelado { get; set; }
        public Int64 IdContaDestino { get; set; }
        public Int64 IdContaOrigem { get; set; }
        public Int64 IdUsuarioCancelamento { get; set; }
        public Boolean MeiaPorcao { get; set; }
        /// <summary>
        /// When this is null or empty, the grouped queries show the product name in its place.
        /// </summary>
        public String Nome { get; set; }
        /// <summary>
        /// ConsultarItensImpressao treats null and false alike as not yet printed.
        /// AtualizaItensImpressos sets it to true.
        /// </summary>
        public Boolean Impresso { get; set; }
        public String Observacao { get; set; }
        /// <summary>
        /// Zero on a new line makes Gravar create a Pedido first. The value captured before that
        /// step also decides whether Gravar asks for a print.
        /// </summary>
        public Int64 IdPedido { get; set; }
        public Int64 IdGarcom { get; set; }
        public Decimal PrecoInsumo { get; set; }
        public Decimal QtdeInsumo { get; set; }
        /// <summary>
        /// Filtered through ListarInsumos or listaInsumos; ConsultaPorConta(Int64) leaves these
        /// lines out by default.
        /// </summary>
        public Boolean Insumo { get; set; }

        /// <summary>
        /// Sets only the table name. Database calls then depend on a helper from FuncoesCadastro or
        /// a later SetHelper call.
        /// </summary>
        public ContaItem()
        {
            SetTabelaNome("RestauranteContaItem");
        }

        /// <summary>
        /// Passing the caller's helper lets every call on this instance join the transaction
        /// already open on it.
        /// </summary>
        public ContaItem(DbHelper objHelper)
        {
            SetTabelaNome("RestauranteContaItem");
            SetHelper(objHelper);
        }

        /// <summary>
        /// Same query as ConsultarDatatable with two differences: Conta_IdGarcom comes from the
        /// tab's waiter (cta.IdGarcom) instead of the line's, and there is no filter on cancelled
        /// lines.
        /// </summary>
        public DataTable ConsultarDatatableSemApp(ContaItem_Filtro filtro)
        {
            // True only when this method opened the transaction. It guards the commit, rollback
            // and Dispose, so a transaction owned by an outer caller is left for that caller to
            // finish.
            bool bAgendarTransacao = false;
            DataTable dt = new DataTable();
            try
            {
                if (Helper.ExisteTransacaoAtiva() == false)
                {
                    Helper.IniciarTransacao(false);
                    bAgendarTransacao = true;
                }

                SqlCommand command = Helper.GetCommand();
                // Rows whose tab status is 4 are always excluded. An @id or @idturno of 0 makes
                // its condition always true, so a filter with Id 0 and ContaIdTurno 7 returns
                // every line of every tab in shift 7.
                command.CommandText = @"
select 
	grpi.Impressora as GrupoImpressao_Impressora,
    pro.idgrupo as Produto_IdGrupo,
    grp.nome as GrupoProduto_Nome,
    cta.DataAbertura as Conta_DataAbertura, cta.IdGarcom as Conta_IdGarcom,
	usu.nome as Garcom_Nome,
    usuped.nome as UsuarioPedido_Nome,
    ped.datainc as Pedido_DataInc, ped.idusuarioinc as Pedido_IdUsuarioInc,
    ite.* 
from restaurantecontaitem as ite
inner join restauranteconta as cta on cta.id = ite.idconta
inner join produto as pro on pro.id = ite.idproduto
left join grupoproduto as grp on grp.id = pro.idgrupo
left join Usuario as usu on usu.id = ite.IdGarcom
left join GrupoImpressao as grpi on grpi.Id = pro.IdGrupoImpressao
left join restaurantepedido as ped on ped.id = ite.idpedido
left join usuario as usuped on usuped.id = ped.idusuarioinc
where 
    cta.idstatus <> 4
    and (ite.id = @id or @id = 0)
    and (cta.idturno = @idturno or @idturno = 0)
";
                command.Parameters.AddWithValue("@transferida", 4L);
                command.Parameters.AddWithValue("@id", filtro.Id);
                command.Parameters.AddWithValue("@idturno", filtro.ContaIdTurno);
                // DateTime.MinValue means no lower bound. Both sides are cut to the date, so a
                // DataInicial of 18:00 on a given day still matches a tab opened at 09:00 that
                // same day.
                if (filtro.DataInicial != DateTime.MinValue)
                {
                    command.CommandText += " and convert(date,cta.DataAbertura) >= convert(date,@DataInicial)";
                    command.Parameters.AddWithValue("@DataInicial", filtro.DataInicial);
                }
                if (filtro.DataFinal != DateTime.MinValue)
                {
                    command.CommandText += " and convert(date,cta.DataAbertura) <= convert(date,@DataFinal)";
                    command.Parameters.AddWithValue("@DataFinal", filtro.DataFinal);
                }
                // Three-state flag: null adds nothing, true keeps only tabs with status 5, and
                // false keeps every tab except status 5.
                if (filtro.ListarContasCanceladas != null)
                {
                    if (ConversaoObjetos.GetDBBool(filtro.ListarContasCanceladas) == true)
                        command.CommandText += " and cta.idstatus = 5";
                    if (ConversaoObjetos.GetDBBool(filtro.ListarContasCanceladas) == false)
                        command.CommandText += " and cta.idstatus <> 5";
                }
                // Same three-state rule applied to the line's insumo column.
                if (filtro.ListarInsumos != null)
                {
                    if (ConversaoObjetos.GetDBBool(filtro.ListarInsumos) == true)
                        command.CommandText += " and ite.insumo = 1";
                    if (ConversaoObjetos.GetDBBool(filtro.ListarInsumos) == false)
                        command.CommandText += " and ite.insumo = 0";
                }
                // An IdPedido of 0 means lines from any order are returned.
                if (filtro.IdPedido != 0)
                {
                    command.CommandText += " and ite.idpedido = @IdPedido";
                    command.Parameters.AddWithValue("@IdPedido", filtro.IdPedido);
                }
                dt = Helper.ExecutarConsultaDataTable(command);

                // Commits only a transaction this method started. A transaction owned by the
                // caller is ended by the caller.
                if (bAgendarTransacao) Helper.FinalizarTransacao();
            }
            catch (TorlaLorError)
            {
                // Rolls back only its own transaction, and the bare throw keeps the original
                // exception and stack trace for the caller.
                if (bAgendarTransacao) Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (bAgendarTransacao) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                // Runs on success and on failure alike, releasing the helper only when this method
                // opened the transaction on it.
                if (bAgendarTransacao) Helper.Dispose();
            }
            return dt;
        }

        /// <summary>
        /// Filtered line listing for screens and reports. Each optional filter appends an AND
        /// clause to the base query, and only the filters actually used add a parameter.
        /// Conta_IdGarcom here is the waiter recorded on the line.
        /// </summary>
        public DataTable ConsultarDatatable(ContaItem_Filtro filtro)
        {
            bool bAgendarTransacao = false;
            DataTable dt = new DataTable();
            try
            {
                if (Helper.ExisteTransacaoAtiva() == false)
                {
                    Helper.IniciarTransacao(false);
                    bAgendarTransacao = true;
                }

                SqlCommand command = Helper.GetCommand();
                // The joins to group, waiter, print group, order and order user are left joins, so
                // lines whose product has no group or print group still appear with null in those
                // columns.
                command.CommandText = @"
select 
	grpi.Impressora as GrupoImpressao_Impressora,
    pro.idgrupo as Produto_IdGrupo,
    grp.nome as GrupoProduto_Nome,
    cta.DataAbertura as Conta_DataAbertura, ite.IdGarcom as Conta_IdGarcom,
	usu.nome as Garcom_Nome,
    usuped.nome as UsuarioPedido_Nome,
    ped.datainc as Pedido_DataInc, ped.idusuarioinc as Pedido_IdUsuarioInc,
    ite.* 
from restaurantecontaitem as ite
inner join restauranteconta as cta on cta.id = ite.idconta
inner join produto as pro on pro.id = ite.idproduto
left join grupoproduto as grp on grp.id = pro.idgrupo
left join Usuario as usu on usu.id = ite.IdGarcom
left join GrupoImpressao as grpi on grpi.Id = pro.IdGrupoImpressao
left join restaurantepedido as ped on ped.id = ite.idpedido
left join usuario as usuped on usuped.id = ped.idusuarioinc
where 
    cta.idstatus <> 4
    and (ite.id = @id or @id = 0)
    and (cta.idturno = @idturno or @idturno = 0)
";
                command.Parameters.AddWithValue("@transferida", 4L);
                command.Parameters.AddWithValue("@id", filtro.Id);
                command.Parameters.AddWithValue("@idturno", filtro.ContaIdTurno);
                if (filtro.DataInicial != DateTime.MinValue)
                {
                    command.CommandText += " and convert(date,cta.DataAbertura) >= convert(date,@DataInicial)";
                    command.Parameters.AddWithValue("@DataInicial", filtro.DataInicial);
                }
                if (filtro.DataFinal != DateTime.MinValue)
                {
                    command.CommandText += " and convert(date,cta.DataAbertura) <= convert(date,@DataFinal)";
                    command.Parameters.AddWithValue("@DataFinal", filtro.DataFinal);
                }
                if (filtro.ListarContasCanceladas != null)
                {
                    if (ConversaoObjetos.GetDBBool(filtro.ListarContasCanceladas) == true)
                        command.CommandText += " and cta.idstatus = 5";
                    if (ConversaoObjetos.GetDBBool(filtro.ListarContasCanceladas) == false)
                        command.CommandText += " and cta.idstatus <> 5";
                }
                // Three-state filter on the line's own cancelled flag, separate from the
                // tab-status filter above. Setting both true returns cancelled lines on tabs with
                // status 5.
                if (filtro.ListarItensCancelados != null)
                {
                    if (ConversaoObjetos.GetDBBool(filtro.ListarItensCancelados) == true)
                        command.CommandText += " and ite.cancelado = 1";
                    if (ConversaoObjetos.GetDBBool(filtro.ListarItensCancelados) == false)
                        command.CommandText += " and ite.cancelado = 0";
                }
                if (filtro.ListarInsumos != null)
                {
                    if (ConversaoObjetos.GetDBBool(filtro.ListarInsumos) == true)
                        command.CommandText += " and ite.insumo = 1";
                    if (ConversaoObjetos.GetDBBool(filtro.ListarInsumos) == false)
                        command.CommandText += " and ite.insumo = 0";
                }
                // Every appended clause starts with " and ", so the order in which the clauses are
                // added does not matter as long as they follow the base WHERE.
                if (filtro.IdPedido != 0)
                {
                    command.CommandText += " and ite.idpedido = @IdPedido";
                    command.Parameters.AddWithValue("@IdPedido", filtro.IdPedido);
                }
                dt = Helper.ExecutarConsultaDataTable(command);

                if (bAgendarTransacao) Helper.FinalizarTransacao();
            }
            catch (TorlaLorError)
            {
                if (bAgendarTransacao) Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (bAgendarTransacao) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (bAgendarTransacao) Helper.Dispose();
            }
            return dt;
        }

        /// <summary>
        /// Loads one line by key. The value inserted into the WHERE text is an Int64, so it can
        /// only be digits and a sign. A missing row yields a new ContaItem with Id 0 instead of
        /// null, so callers test Id.
        /// </summary>
        public ContaItem Consulta(Int64 _Idregistro)
        {
            var comandoWhere = string.Format("id = {0}", _Idregistro);
            DataTable dt = PesquisaDataTable(comandoWhere, "");
            // Only the first mapped row is used. Because the key is matched exactly, at most one
            // row is expected.
            if (dt.Rows.Count > 0) return ConversaoObjetos.ConverterParaLista<ContaItem>(dt)[0];
            return new ContaItem();
        }

        /// <summary>
        /// The default excludes both cancelled lines and insumo lines.
        /// </summary>
        public DataTable ConsultaPorConta(Int64 _idConta)
        {
            return ConsultaPorConta(_idConta, false, false);
        }
        /// <summary>
        /// Lines of one tab in insertion order (by ite.id). A null flag drops its filter, so (10,
        /// null, true) returns every insumo line of tab 10, cancelled or not.
        /// </summary>
        public DataTable ConsultaPorConta(Int64 _IdConta, bool? listaCancelados, bool? listaInsumos)
        {
            DataTable dt = new DataTable();
            // Fails fast when SetTabelaNome was never called, before any transaction is opened.
            if (String.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool bAgendarTransacao = false;
            try
            {
                if (Helper.ExisteTransacaoAtiva() == false)
                {
                    bAgendarTransacao = true;
                    Helper.IniciarTransacao();
                }

                String s_lstCancelados = "";
                String s_lstInsumos = "";

                // These fragments are fixed literals chosen by the flags, so the only value bound
                // as a parameter is @idconta.
                if (listaCancelados != null)
                    s_lstCancelados = ConversaoObjetos.GetDBBool(listaCancelados) ? " and ite.cancelado = 1 " : " and ite.cancelado = 0";
                if (listaInsumos != null)
                    s_lstInsumos = ConversaoObjetos.GetDBBool(listaInsumos) ? " and ite.insumo = 1" : " and ite.insumo = 0";

                SqlCommand command = Helper.GetCommand();
                command.CommandText = @"
select 
  	grp.Impressora as GrupoImpressao_Impressora,
    pro.nome as Produto_Nome,
    pro.codigo as Produto_Codigo,
    ped.datainc as Pedido_DataInc, usu.nome as UsuarioPedido_Nome,
    ite.* 
from restaurantecontaitem as ite
inner join produto as pro on pro.id = ite.idproduto
left join GrupoImpressao as grp on grp.Id = pro.IdGrupoImpressao
left join restaurantepedido as ped on ped.id = ite.idpedido
left join usuario as usu on usu.id = ped.idusuarioinc
where 
    ite.idconta = @idconta 
    " + s_lstCancelados + @"
    " + s_lstInsumos + @"
order by ite.id
";
                command.Parameters.AddWithValue("@idconta", _IdConta);
                dt = Helper.Consulta(command);

                if (bAgendarTransacao) Helper.FinalizarTransacao();
            }
            catch (Exception)
            {
                if (bAgendarTransacao) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (bAgendarTransacao) Helper.Dispose();
            }
            return dt;

        }

        /// <summary>
        /// The default leaves cancelled lines out of the sums.
        /// </summary>
        public DataTable ConsultaPorContaAgrupado(Int64 _IdConta)
        {
            return ConsultaPorContaAgrupado(_IdConta, false);
        }
        public DataTable ConsultaPorContaAgrupado(Int64 _IdConta, bool listaCancelados)
        {
            DataTable dt = new DataTable();
            if (String.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool bAgendarTransacao = false;
            try
            {
                if (Helper.ExisteTransacaoAtiva() == false)
                {
                    bAgendarTransacao = true;
                    Helper.IniciarTransacao();
                }

                // With listaCancelados true the fragment is just a space, so cancelled lines are
                // counted in the quantities and totals.
                String s_cancelado = listaCancelados ? " " : " and ite.cancelado = 0";

                SqlCommand command = Helper.GetCommand();
                // Lines with the same product, unit price and display name collapse into one row.
                // For example, two lines of product 5 at 10.00 with quantities 1 and 2 become one
                // row with Quantidade 3 and Total 30.00, while a third line at 12.00 stays a
                // separate row.
                command.CommandText = @"
select 
	grp.Impressora as GrupoImpressao_Impressora,
    pro.nome as Produto_Nome,
    pro.codigo as Produto_Codigo,
    (case when isnull(ite.Nome,'') = '' then pro.Nome else ite.Nome end) as Nome, 
    ite.IdProduto, ite.Preco, sum(ite.quantidade) as Quantidade, sum(ite.Total) as Total
from restaurantecontaitem as ite
inner join produto as pro on pro.id = ite.idproduto
left join GrupoImpressao as grp on grp.Id = pro.IdGrupoImpressao
where ite.idconta = @idconta " + s_cancelado + @"
group by
    pro.nome,
    pro.codigo, grp.Impressora,
    ite.IdProduto, ite.Preco, (case when isnull(ite.Nome,'') = '' then pro.Nome else ite.Nome end)
";
                command.Parameters.AddWithValue("@idconta", _IdConta);
                dt = Helper.Consulta(command);

                if (bAgendarTransacao) Helper.FinalizarTransacao();
            }
            catch (Exception)
            {
                if (bAgendarTransacao) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (bAgendarTransacao) Helper.Dispose();
            }
            return dt;

        }

        /// <summary>
        /// Same grouping as ConsultaPorContaAgrupado, but over every closed (encerrada) tab in the
        /// shift.
        /// </summary>
        public DataTable ConsultaPorTurnoAgrupado(Int64 idTurno, bool listaCancelados)
        {
            DataTable dt = new DataTable();
            if (String.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool bAgendarTransacao = false;
            try
            {
                if (Helper.ExisteTransacaoAtiva() == false)
                {
                    bAgendarTransacao = true;
                    Helper.IniciarTransacao();
                }

                // Same rule as in ConsultaPorContaAgrupado: a blank fragment when cancelled lines
                // are wanted, otherwise only lines that are not cancelled.
                String s_cancelado = listaCancelados ? " " : " and ite.cancelado = 0";

                SqlCommand command = Helper.GetCommand();
                // Reaches the shift and status through RestauranteConta, then applies the same
                // grouping as the per-tab version. A product sold in several tabs therefore
                // appears once for each price and name combination.
                command.CommandText = @"

select 
	grp.Impressora as GrupoImpressao_Impressora,
    pro.nome as Produto_Nome,
    pro.codigo as Produto_Codigo,
    (case when isnull(ite.Nome,'') = '' then pro.Nome else ite.Nome end) as Nome, 
    ite.IdProduto, ite.Preco, sum(ite.quantidade) as Quantidade, sum(ite.Total) as Total
from restaurantecontaitem as ite
inner join RestauranteConta as cta on cta.Id = ite.IdConta
inner join produto as pro on pro.id = ite.idproduto
left join GrupoImpressao as grp on grp.Id = pro.IdGrupoImpressao
where cta.IdTurno = @idTurno and cta.IdStatus = 3 " + s_cancelado + @"
group by
    pro.nome,
    pro.codigo, grp.Impressora,
    ite.IdProduto, ite.Preco, (case when isnull(ite.Nome,'') = '' then pro.Nome else ite.Nome end)
";
                command.Parameters.AddWithValue("@idTurno", idTurno);
                dt = Helper.Consulta(command);

                if (bAgendarTransacao) Helper.FinalizarTransacao();
            }
            catch (Exception)
            {
                if (bAgendarTransacao) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (bAgendarTransacao) Helper.Dispose();
            }
            return dt;

        }

        /// <summary>
        /// Lines of one tab with the tab code, order time and the user who placed the order.
        /// </summary>
        public DataTable ConsultaPedidos(Int64 _IdConta)
        {
            DataTable dt = new DataTable();
            if (String.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool bAgendarTransacao = false;
            try
            {
                if (Helper.ExisteTransacaoAtiva() == false)
                {
                    bAgendarTransacao = true;
                    Helper.IniciarTransacao();
                }

                SqlCommand command = Helper.GetCommand();
                // All joins are inner joins. A line with no order, or whose order user or product
                // row is missing, is left out. That differs from ConsultaPorConta, which keeps
                // such lines.
                command.CommandText = @"
select * from (
select
	cta.Codigo as Conta_Codigo, 
	usu.Nome as Usuario_Nome,
	ped.DataInc as Pedido_DataInc,
    pro.Codigo as Produto_Codigo,
	ite.*
from RestauranteContaItem as ite
inner join RestaurantePedido as ped on ped.id = ite.IdPedido
inner join RestauranteConta as cta on cta.id = ite.IdConta
inner join Produto as pro on pro.id = ite.IdProduto
inner join Usuario as usu on usu.id = ped.IdUsuarioInc
where ite.IdConta = @idconta
) as t
";
                command.Parameters.AddWithValue("@idconta", _IdConta);
                dt = Helper.Consulta(command);

                if (bAgendarTransacao) Helper.FinalizarTransacao();
            }
            catch (Exception)
            {
                if (bAgendarTransacao) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (bAgendarTransacao) Helper.Dispose();
            }
            return dt;

        }

        /// <summary>
        /// Returns the next free Item number for a tab. When the highest Item stored for the tab is
        /// 4, it returns 5.
        /// </summary>
        private Int64 GetProximoItemConta(Int64 _IdConta)
        {
            Int64 itemConta = 0;
            if (String.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool bAgendarTransacao = false;
            try
            {
                if (Helper.ExisteTransacaoAtiva() == false)
                {
                    bAgendarTransacao = true;
                    Helper.IniciarTransacao();
                }

                SqlCommand command = Helper.GetCommand();
                // max over the whole tab counts cancelled lines too, so numbers are not reused
                // after a cancellation.
                command.CommandText = "select max(item) from restaurantecontaitem where idconta = @idconta";
                command.Parameters.AddWithValue("@idconta", _IdConta);
                itemConta = ConversaoObjetos.GetDBInt64(Helper.ExecutarComandoObject(command));
                itemConta = itemConta + 1;

                if (bAgendarTransacao) Helper.FinalizarTransacao();
            }
            catch (Exception)
            {
                if (bAgendarTransacao) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (bAgendarTransacao) Helper.Dispose();
            }
            return itemConta;
        }

        /// <summary>
        /// Inserts or updates this line. For a new line it first assigns the Item number and, when
        /// needed, a new Pedido for the same tab. It then writes all columns and may send the order
        /// to the print API.
        /// </summary>
        public override void Gravar()
        {
            if (String.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            // Captured before the new Pedido is assigned below. A line that arrived without an
            // order therefore still counts as a new order when the print check runs. Lines saved
            // through Gravar(List) already carry an IdPedido, so they skip the per-line print.
            bool inserir = IdPedido == 0;

            bool bAgendarTransacao = false;
            try
            {
                // Numbering and order creation run before the transaction check further down.
                // Without an outer transaction they each run in their own short transaction,
                // separate from the insert.
                if (Id == 0)
                {
                    Item = GetProximoItemConta(IdConta);
                    // Any value of zero or below counts as having no order.
                    if (IdPedido <= 0)
                    {
                        // The Pedido gets the same helper, so it is written inside whatever
                        // transaction is active on it.
                        Pedido o_Pedido = new Pedido(Helper);
                        o_Pedido.IdConta = IdConta;
                        o_Pedido.Gravar();
                        IdPedido = o_Pedido.Id;
                    }
                }

                // Total is derived here on every save. Preco 12.50 with Quantidade 1.5 gives 18.75
                // before ConversaoObjetos.Arredondar applies its rounding.
                Total = ConversaoObjetos.Arredondar(Preco * Quantidade);

                // Column names and values are matched by position, with nineteen entries in each
                // list. A new column must be added to both lists at the same index.
                List<String> lstCampos = new List<String>() { "IdConta", "Item", "IdProduto", "Quantidade", "Preco", "Total", "Cancelado",
                                                              "IdContaDestino", "IdContaOrigem", "IdUsuarioCancelamento", "MeiaPorcao", "Nome",
                                                              "Impresso", "Observacao", "IdPedido", "IdGarcom", "PrecoInsumo", "QtdeInsumo", "Insumo" };
                List<Object> lstValores = new List<Object>() { IdConta, Item, IdProduto, Quantidade, Preco, Total, Cancelado,
                                                              IdContaDestino, IdContaOrigem, IdUsuarioCancelamento, MeiaPorcao, Nome,
                                                              Impresso, Observacao, IdPedido, IdGarcom, PrecoInsumo, QtdeInsumo, Insumo };


                if (Helper.ExisteTransacaoAtiva() == false)
                {
                    bAgendarTransacao = true;
                    Helper.IniciarTransacao();
                }

                // A positive Id updates that row. Otherwise Inserir returns the new key into Id,
                // so calling Gravar again on the same object updates the row instead of inserting
                // a second one.
                if (Id > 0)
                {
                    Helper.Alterar(lstCampos, lstValores, varTabela, Id.ToString());
                }
                else
                {
                    Id = Helper.Inserir(lstCampos, lstValores, varTabela);
                }

                // The commit happens before the print request, so the line and its order are
                // stored by the time the API is called.
                if (bAgendarTransacao) Helper.FinalizarTransacao();

                if (inserir && Ambiente.configuracaoEstacao.ImprimirPedidoCaixa)
                {
                    // Returning here still runs the finally block, so an owned helper is disposed
                    // even when no print is sent.
                    if (!Ambiente.configuracaoSistema.AplicativoMovelAtivo) return;
                    // The API client is built from the logged-in user's id, that user's stored
                    // password after decryption, and the configured cash endpoint. The request
                    // names the order, not the line.
                    var servicoApi = new DorsaTra.WeldeVan.Services.Api.ServiceApi(Ambiente.usuarioLogado.Id, ConversaoObjetos.Descriptografar(Ambiente.usuarioLogado.Senha), Ambiente.configuracaoSistema.EndPointCaixa);
                    new DorsaTra.WeldeVan.Services.Api.Pedido(servicoApi).ImprimirPedido(IdPedido);
                }
            }
            catch (Exception)
            {
                if (bAgendarTransacao) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (bAgendarTransacao) Helper.Dispose();
            }
        }

        /// <summary>
        /// Saves a batch of lines as one order. One Pedido is created for this instance's IdConta,
        /// and each line gets the shared helper and that order's Id before its own Gravar. Each
        /// line's own IdConta is used for its Item number. Three new lines of a tab whose highest
        /// Item is 4 therefore get 5, 6 and 7, because each insert is visible to the next lookup
        /// within the same transaction.
        /// </summary>
        public void Gravar(List<ContaItem> lstItens)
        {
            if (String.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool bAgendarTransacao = false;
            try
            {
                if (Helper.ExisteTransacaoAtiva() == false)
                {
                    bAgendarTransacao = true;
                    Helper.IniciarTransacao();
                }

                // The order is created even when the list is empty, and the print request below
                // then refers to an order with no lines.
                Pedido o_Pedido = new Pedido(Helper);
                o_Pedido.IdConta = IdConta;
                o_Pedido.Gravar();

                foreach (ContaItem o_item in lstItens)
                {
                    o_item.SetHelper(Helper);
                    o_item.IdPedido = o_Pedido.Id;
                    o_item.Gravar();
                }

                if (bAgendarTransacao) Helper.FinalizarTransacao();

                // Unlike the single-line Gravar, this check has no new-order condition. It runs
                // once for the whole batch after the commit.
                if (Ambiente.configuracaoEstacao.ImprimirPedidoCaixa)
                {
                    if (!Ambiente.configuracaoSistema.AplicativoMovelAtivo) return;
                    var servicoApi = new DorsaTra.WeldeVan.Services.Api.ServiceApi(Ambiente.usuarioLogado.Id, ConversaoObjetos.Descriptografar(Ambiente.usuarioLogado.Senha), Ambiente.configuracaoSistema.EndPointCaixa);
                    new DorsaTra.WeldeVan.Services.Api.Pedido(servicoApi).ImprimirPedido(o_Pedido.Id);
                }
            }
            catch (Exception)
            {
                if (bAgendarTransacao) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (bAgendarTransacao) Helper.Dispose();
            }
        }

        /// <summary>
        /// Marks the given lines cancelled for the logged-in user and then recalculates the tab's
        /// totals, all in one transaction when this method owns it.
        /// </summary>
        public void CancelarItens(Conta _ObjConta, List<ContaItem> _LstItens)
        {
            if (String.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool bAgendarTransacao = false;
            try
            {
                if (Helper.ExisteTransacaoAtiva() == false)
                {
                    bAgendarTransacao = true;
                    Helper.IniciarTransacao();
                }

                foreach (ContaItem o_Item in _LstItens)
                {
                    // Checks the line's in-memory IdConta. If one line does not belong to the tab,
                    // the exception rolls back the lines already changed in this call, but only
                    // when this method opened the transaction.
                    if (o_Item.IdConta != _ObjConta.Id)
                        throw new TorlaLorError("ITEM NÃO PERTENCE A CONTA SELECIONADA");

                    o_Item.Cancelado = true;
                    o_Item.IdUsuarioCancelamento = Ambiente.usuarioLogado.Id;
                    o_Item.SetHelper(Helper);
                    List<String> lstCampos = new List<String>() { "Cancelado", "IdUsuarioCancelamento" };
                    List<Object> lstValores = new List<Object>() { o_Item.Cancelado, o_Item.IdUsuarioCancelamento };

                    // Only Cancelado and IdUsuarioCancelamento are written. Any other change made
                    // to the in-memory line is not saved here.
                    Helper.Alterar(lstCampos, lstValores, varTabela, o_Item.Id.ToString());
                }

                _ObjConta.SetHelper(Helper);
                // Totals are refreshed after every line is updated and before the commit, so a
                // failure here also undoes the cancellations.
                _ObjConta.AtualizaTotais();

                if (bAgendarTransacao) Helper.FinalizarTransacao();
            }
            catch (Exception)
            {
                if (bAgendarTransacao) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (bAgendarTransacao) Helper.Dispose();
            }
        }

        /// <summary>
        /// Moves lines to the tab identified by the destination's type and code, creating that tab
        /// if none exists yet. Both tabs' totals are then updated. The parameter objContaDestino
        /// only supplies IdTipoConta and Codigo. The tab actually used is ObjContaDestino, whose
        /// name differs only in the capital O.
        /// </summary>
        public void TransferirItens(Conta objContaOrigem, Conta objContaDestino, List<ContaItem> lstItens)
        {
            if (String.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            // These checks run before any transaction starts. The TipoConta lookup uses a new
            // instance without the shared helper.
            TipoConta objTipoConta = new TipoConta().Consulta(objContaDestino.IdTipoConta);
            if (objTipoConta == null || objTipoConta.Id == 0)
                throw new TorlaLorError("TIPO DE CONTA NÃO CADASTRADA");
            if (String.IsNullOrEmpty(objContaDestino.Codigo))
                throw new TorlaLorError("CODIGO DA CONTA INVALIDO");



            bool bAgendarTransacao = false;
            try
            {
                if (Helper.ExisteTransacaoAtiva() == false)
                {
                    bAgendarTransacao = true;
                    Helper.IniciarTransacao();
                }

                // Looks up an existing tab with the same type and code inside the transaction. A
                // result with Id 0 leads to a new tab being saved with that type and code, and its
                // new Id becomes the target.
                Conta ObjContaDestino = new Conta(Helper).ConsultaPorTipoECodigo(objContaDestino.IdTipoConta, objContaDestino.Codigo);
                if (ObjContaDestino == null || ObjContaDestino.Id == 0)
                {
                    ObjContaDestino.SetHelper(Helper);
                    ObjContaDestino.IdTipoConta = objContaDestino.IdTipoConta;
                    ObjContaDestino.Codigo = objContaDestino.Codigo;
                    ObjContaDestino.Gravar();
                }
                else
                {
                    ObjContaDestino.SetHelper(Helper);
                }


                // Any line whose IdConta is not the source tab aborts the whole transfer, and
                // lines already moved in this call are rolled back when this method owns the
                // transaction.
                foreach (ContaItem o_Item in lstItens)
                {
                    if (o_Item.IdConta != objContaOrigem.Id)
                        throw new TorlaLorError("ITEM NÃO PERTENCE A CONTA");

                    o_Item.SetHelper(Helper);
                    o_Item.IdConta = ObjContaDestino.Id;
                    // The line already has an Id, so Gravar updates it: IdConta changes, Total is
                    // recomputed, and Item keeps the number it had in the source tab.
                    o_Item.Gravar();
                }

                objContaOrigem.SetHelper(Helper);
                // Both tabs are refreshed after all lines have moved, so the source total drops
                // and the destination total rises in the same transaction.
                objContaOrigem.AtualizaTotais();
                ObjContaDestino.AtualizaTotais();

                if (bAgendarTransacao) Helper.FinalizarTransacao();
            }
            catch (Exception)
            {
                if (bAgendarTransacao) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (bAgendarTransacao) Helper.Dispose();
            }
        }

        /// <summary>
        /// Shallow copy of every field, including Id. Calling Gravar on the clone updates the same
        /// row unless Id is reset to 0 first, and a new insert also needs IdPedido handled.
        /// </summary>
        public ContaItem Clonar()
        {
            return (ContaItem)this.MemberwiseClone();
        }

        /// <summary>
        /// Quantity and value sold per product, filtered by product, shift, closing date and
        /// cancellation flags. Total is computed in SQL as the sum of quantity * preco, not from
        /// the stored rounded Total column. Two lines of product 3 at 8.00 with quantities 2 and 1
        /// give Quantidade 3 and Total 24.00.
        /// </summary>
        public DataTable ResumoVendaItem(ContaItem_Filtro filtro)
        {
            bool bAgendarTransacao = false;
            DataTable dt = new DataTable();
            try
            {
                if (Helper.ExisteTransacaoAtiva() == false)
                {
                    Helper.IniciarTransacao(false);
                    bAgendarTransacao = true;
                }

                SqlCommand command = Helper.GetCommand();
                command.CommandText = @"
select 
	* 
from (
select
	pro.id as Produto_Id,
	pro.Codigo as Produto_Codigo,
	pro.nome as Produto_Nome,
    pro.IdGrupo as Produto_IdGrupo,
	grp.nome as GrupoProduto_Nome,
	sum(ite.Quantidade) as Quantidade,
	sum(ite.quantidade * ite.preco) as Total
from RestauranteContaItem as ite
inner join restauranteconta as cta on cta.id = ite.idconta
inner join Produto as pro on pro.id = ite.IdProduto
left join GrupoProduto as grp on grp.id = pro.IdGrupo
where
    cta.idstatus <> 4
    and (ite.idproduto = @idproduto or @idproduto = 0)
";
                command.Parameters.AddWithValue("@idproduto", filtro.IdProduto);
                // A shift filter is added only for a positive ContaIdTurno, while @idproduto uses
                // the "or = 0" form inside the base query.
                if (filtro.ContaIdTurno > 0)
                {
                    command.CommandText += " and cta.idturno = @ContaIdTurno";
                    command.Parameters.AddWithValue("@ContaIdTurno", filtro.ContaIdTurno);
                }
                if (String.IsNullOrEmpty(filtro.ProdutoCodigo) == false)
                {
                    command.CommandText += " and pro.codigo = @ProdutoCodigo";
                    command.Parameters.AddWithValue("@ProdutoCodigo", filtro.ProdutoCodigo);
                }

                // Dates here are compared with the tab's closing date, not its opening date as in
                // ConsultarDatatable. Tabs with no closing date therefore fail any date bound.
                if (filtro.DataInicial != DateTime.MinValue)
                {
                    command.CommandText += " and convert(date,cta.dataencerramento) >= convert(date,@DataInicial)";
                    command.Parameters.AddWithValue("@DataInicial", filtro.DataInicial);
                }
                if (filtro.DataFinal != DateTime.MinValue)
                {
                    command.CommandText += " and convert(date,cta.dataencerramento) <= convert(date,@DataFinal)";
                    command.Parameters.AddWithValue("@DataFinal", filtro.DataFinal);
                }
                if (filtro.ListarContasCanceladas != null)
                {
                    if (ConversaoObjetos.GetDBBool(filtro.ListarContasCanceladas) == true)
                        command.CommandText += " and cta.idstatus = 5";
                    if (ConversaoObjetos.GetDBBool(filtro.ListarContasCanceladas) == false) //todos, menos canceladas
                        command.CommandText += " and cta.idstatus <> 5";
                }
                if (filtro.ListarItensCancelados != null)
                {
                    if (ConversaoObjetos.GetDBBool(filtro.ListarItensCancelados) == true)
                        command.CommandText += " and ite.cancelado = 1";
                    if (ConversaoObjetos.GetDBBool(filtro.ListarItensCancelados) == false) //todos, menos canceladas
                        command.CommandText += " and ite.cancelado = 0";
                }

                // The GROUP BY and the end of the derived table must come after every WHERE
                // clause, so new filters belong above this line.
                command.CommandText += @"
group by
    pro.id, pro.codigo, pro.nome, grp.nome, pro.IdGrupo
) as t
";
                dt = Helper.ExecutarConsultaDataTable(command);

                if (bAgendarTransacao) Helper.FinalizarTransacao();
            }
            catch (TorlaLorError)
            {
                if (bAgendarTransacao) Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (bAgendarTransacao) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (bAgendarTransacao) Helper.Dispose();
            }
            return dt;
        }

        /// <summary>
        /// Same summary as ResumoVendaItem, also split by the waiter recorded on the line. One
        /// product sold by two waiters gives two rows. Lines whose IdGarcom matches no user fall
        /// into a row with a null Garcom_Nome.
        /// </summary>
        public DataTable ResumoVendaItemGarcom(ContaItem_Filtro filtro)
        {
            bool bAgendarTransacao = false;
            DataTable dt = new DataTable();
            try
            {
                if (Helper.ExisteTransacaoAtiva() == false)
                {
                    Helper.IniciarTransacao(false);
                    bAgendarTransacao = true;
                }

                SqlCommand command = Helper.GetCommand();
                command.CommandText = @"
select 
	* 
from (
select
	pro.id as Produto_Id,
	pro.Codigo as Produto_Codigo,
	pro.nome as Produto_Nome,
    pro.IdGrupo as Produto_IdGrupo,
	grp.nome as GrupoProduto_Nome,
    usu.nome as Garcom_Nome, ite.IdGarcom,
	sum(ite.Quantidade) as Quantidade,
	sum(ite.quantidade * ite.preco) as Total
from RestauranteContaItem as ite
inner join restauranteconta as cta on cta.id = ite.idconta
inner join Produto as pro on pro.id = ite.IdProduto
left join GrupoProduto as grp on grp.id = pro.IdGrupo
left join restaurantepedido as ped on ped.id = ite.idpedido
left join usuario as usuped on usuped.id = ped.idusuarioinc
left join Usuario as usu on usu.id = ite.IdGarcom

where
    cta.idstatus <> 4
    and (ite.idproduto = @idproduto or @idproduto = 0)
";
                command.Parameters.AddWithValue("@idproduto", filtro.IdProduto);
                if (filtro.ContaIdTurno > 0)
                {
                    command.CommandText += " and cta.idturno = @ContaIdTurno";
                    command.Parameters.AddWithValue("@ContaIdTurno", filtro.ContaIdTurno);
                }
                if (String.IsNullOrEmpty(filtro.ProdutoCodigo) == false)
                {
                    command.CommandText += " and pro.codigo = @ProdutoCodigo";
                    command.Parameters.AddWithValue("@ProdutoCodigo", filtro.ProdutoCodigo);
                }

                if (filtro.DataInicial != DateTime.MinValue)
                {
                    command.CommandText += " and convert(DATE,cta.dataencerramento) >= convert(DATE,@DataInicial)";
                    command.Parameters.AddWithValue("@DataInicial", filtro.DataInicial);
                }
                if (filtro.DataFinal != DateTime.MinValue)
                {
                    command.CommandText += " and convert(DATE,cta.dataencerramento) <= convert(DATE,@DataFinal)";
                    command.Parameters.AddWithValue("@DataFinal", filtro.DataFinal);
                }
                if (filtro.ListarContasCanceladas != null)
                {
                    if (ConversaoObjetos.GetDBBool(filtro.ListarContasCanceladas) == true)
                        command.CommandText += " and cta.idstatus = 5";
                    if (ConversaoObjetos.GetDBBool(filtro.ListarContasCanceladas) == false) //todos, menos canceladas
                        command.CommandText += " and cta.idstatus <> 5";
                }
                if (filtro.ListarItensCancelados != null)
                {
                    if (ConversaoObjetos.GetDBBool(filtro.ListarItensCancelados) == true)
                        command.CommandText += " and ite.cancelado = 1";
                    if (ConversaoObjetos.GetDBBool(filtro.ListarItensCancelados) == false) //todos, menos canceladas
                        command.CommandText += " and ite.cancelado = 0";
                }

                // The waiter's name and id are part of the grouping, so every row is one product
                // and waiter pair.
                command.CommandText += @"
group by
    pro.id, pro.codigo, pro.nome, grp.nome, pro.IdGrupo,
    usu.nome, ite.IdGarcom
) as t
";
                dt = Helper.ExecutarConsultaDataTable(command);

                if (bAgendarTransacao) Helper.FinalizarTransacao();
            }
            catch (TorlaLorError)
            {
                if (bAgendarTransacao) Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (bAgendarTransacao) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (bAgendarTransacao) Helper.Dispose();
            }
            return dt;
        }



        /// <summary>
        /// Print queue of every unprinted line across all tabs and shifts, with no filter on tab,
        /// status or cancellation. The inner join to GrupoImpressao leaves out products with no
        /// print group, so their lines never show up here.
        /// </summary>
        public DataTable ConsultarItensImpressao()
        {
            bool bAgendarTransacao = false;
            DataTable dt = new DataTable();
            try
            {
                if (Helper.ExisteTransacaoAtiva() == false)
                {
                    Helper.IniciarTransacao(false);
                    bAgendarTransacao = true;
                }

                SqlCommand command = Helper.GetCommand();
                command.CommandText = @"
select 
	grp.Impressora as GrupoImpressao_Impressora,
    pro.nome as Produto_Nome,
	ite.*
from RestauranteContaItem as ite
inner join Produto as pro on pro.Id = ite.IdProduto
inner join GrupoImpressao as grp on grp.Id = pro.IdGrupoImpressao
where
    isnull(ite.impresso,0) = 0
";


                dt = Helper.ExecutarConsultaDataTable(command);

                if (bAgendarTransacao) Helper.FinalizarTransacao();
            }
            catch (TorlaLorError)
            {
                if (bAgendarTransacao) Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (bAgendarTransacao) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (bAgendarTransacao) Helper.Dispose();
            }
            return dt;
        }

        /// <summary>
        /// Marks each given view row as printed and saves it through its own Gravar on the shared
        /// helper. When this method owns the transaction, a failure on any row rolls back the rows
        /// already marked in this call.
        /// </summary>
        public void AtualizaItensImpressos(List<ContaItem_View> lstItens)
        {
            bool bAgendarTransacao = false;
            try
            {
                if (Helper.ExisteTransacaoAtiva() == false)
                {
                    Helper.IniciarTransacao();
                    bAgendarTransacao = true;
                }

                foreach (ContaItem_View item in lstItens)
                {
                    item.SetHelper(Helper);
                    item.Impresso = true;
                    item.Gravar();
                }

                if (bAgendarTransacao) Helper.FinalizarTransacao();
            }
            catch (TorlaLorError)
            {
                if (bAgendarTransacao) Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (bAgendarTransacao) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (bAgendarTransacao) Helper.Dispose();
            }
        }
    }
}
