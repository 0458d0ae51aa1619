/*
 * Stores restaurant orders as RestaurantePedido rows tied to an account. It stamps the creation
 * time and user on insert. Orders can be read by id, by account, or through a query that joins in
 * the creating user's name. Reads and writes join an active Helper transaction, or else open,
 * commit or roll back, and dispose their own. Pedido_View carries the extra UsuarioInc_Nome column
 * that the joined query returns.
 */
using DorsaTra.TorlaLor;
using DorsaTra.ZenreLin;
using DorsaTra.SydeLix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DorsaTra.WeldeVan.Model
{
    public class Pedido:FuncoesCadastro
    {
        public long Id { get; set; }
        public long IdConta { get; set; }
        public DateTime DataInc { get; set; }
        public long IdUsuarioInc { get; set; }
        public Pedido()
        {
            base.SetTabelaNome("RestaurantePedido");
        }
        public Pedido(DbHelper objHelper)
        {
            base.SetTabelaNome("RestaurantePedido");
            base.SetHelper(objHelper);
        }

        /// <summary>
        /// Returns orders with the creating user's name, matching one id or, when objFiltro.Id is
        /// 0, all orders. It throws TorlaLorError if no table name is configured.
        /// </summary>
        public DataTable PesquisaDataTable(Pedido objFiltro)
        {
            if (string.IsNullOrEmpty( varTabela))            
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool iniciandoTransacao = false;
            DataTable dt = new DataTable();
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    // The flag is set before the transaction starts, so a failure inside
                    // IniciarTransacao still reaches CancelarTransacao and Dispose.
                    iniciandoTransacao = true;
                    Helper.IniciarTransacao();
                }

                System.Data.SqlClient.SqlCommand cmd = Helper.GetCommand();
                // The inner join drops any order whose IdUsuarioInc has no usuario row.
                // UsuarioInc_Nome fills Pedido_View.
                cmd.CommandText = @"
select 
    usu.nome as UsuarioInc_Nome,
    ped.*
from RestaurantePedido as ped
inner join usuario as usu on usu.id = ped.idusuarioinc
where
    (ped.id = @id or @id = 0)
";
                cmd.Parameters.AddWithValue("@id", objFiltro.Id);

                dt = Helper.Consulta(cmd);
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

            return dt;
        }
        /// <summary>
        /// Uses the inherited text-filter search, so the result has no user name. The long id
        /// formats as a bare number. It returns a new Pedido with Id 0 when nothing matches.
        /// </summary>
        public Pedido Consulta(long id)
        {
            string strFiltro = String.Format("id = {0}", id);
            DataTable dt = PesquisaDataTable(strFiltro, "");
            if (dt.Rows.Count > 0)
                return ConversaoObjetos.ConverterParaLista<Pedido>(dt)[0];
            else
                return new Pedido();
        }      

        public override void Gravar()
        {
            if (string.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool iniciandoTransacao = false;
            try
            {
                // Creation time and user are stamped only when Id is exactly 0. Updates resend
                // whatever DataInc and IdUsuarioInc the instance holds, so an order loaded before
                // editing keeps its original values.
                if(this.Id == 0)
                {
                    this.DataInc = DateTime.Now;
                    this.IdUsuarioInc = Ambiente.usuarioLogado.Id;
                }

                List<string> campos = new List<string>(){
                    "IdConta",
                    "DataInc",
                    "IdUsuarioInc"
                };
                List<object> valores = new List<object>(){
                    this.IdConta,
                    this.DataInc,
                    this.IdUsuarioInc
                };

                if (!Helper.ExisteTransacaoAtiva())
                {
                    iniciandoTransacao = true;
                    Helper.IniciarTransacao();
                }

                // Validation runs inside the transaction, before the write. A thrown validation
                // error rolls back a transaction that this call opened.
                if (this.Id > 0) //faz alteração
                {
                    this.ValidarAlteracao();
                    Helper.Alterar(campos, valores, varTabela, this.Id.ToString());
                }
                else
                {
                    this.ValidarInclusao();
                    this.Id = Helper.Inserir(campos, valores, varTabela);
                }

                if(iniciandoTransacao)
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
        /// Returns every order of one account through the inherited text filter. The long formats
        /// as a bare number, so no quoting is needed.
        /// </summary>
        public DataTable ConsultaPorConta(long idConta)
        {
            string strFiltro = String.Format("idConta = {0}", idConta);
            return PesquisaDataTable(strFiltro, "");
        }
    }

    public class Pedido_Filtro : Pedido
    {
    }
    /// <summary>
    /// Read model for rows from the joined query, adding the creating user's name to the order
    /// columns.
    /// </summary>
    public class Pedido_View : Pedido
    {
        public string UsuarioInc_Nome { get; set; }
    }
}
