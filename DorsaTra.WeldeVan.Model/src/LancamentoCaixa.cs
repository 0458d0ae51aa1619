/*
 * Records cash entries for a shift in the RestauranteLancamentoCaixa table. It can list the
 * entries of a shift together with the names of the users who created and approved them, look up
 * one entry by id, and save. On first save, Gravar stamps the entry with the latest shift, the
 * current time and the logged-in user. The two subclasses extend the entry with filter dates and
 * with the joined user-name columns.
 */
using DorsaTra.ZenreLin;
using System;
using System.Collections.Generic;
using System.Data;
using DorsaTra.TorlaLor;
using System.Linq;
using DorsaTra.SydeLix;

namespace DorsaTra.WeldeVan.Model
{
    public class LancamentoCaixa : FuncoesCadastro
    {
        public Int64 Id { get; set; }
        public Int64 IdTurno { get; set; }
        public DateTime DataInc { get; set; }
        public Int64 IdUsuarioInc { get; set; }
        public Int64 IdUsuarioAprovador { get; set; }
        public decimal Valor { get; set; }

        public LancamentoCaixa()
        {
            SetTabelaNome("RestauranteLancamentoCaixa");
        }

        public LancamentoCaixa(DbHelper objHelper)
        {
            SetTabelaNome("RestauranteLancamentoCaixa");
            SetHelper(objHelper);
        }

        /// <summary>
        /// Only IdTurno from the filter is used in the query. Both user joins are left joins, so
        /// entries without an approver still appear, with a null UsuarioAprovador_Nome.
        /// </summary>
        public DataTable ConsultarDatatable(LancamentoCaixa_Filtro filtro)
        {
            bool habilitaMPTrans = false;
            DataTable objDataTable = new DataTable();

            try
            {

                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    habilitaMPTrans = true;
                }

                System.Data.SqlClient.SqlCommand objCommand = Helper.GetCommand();

                // The joins sit in a derived table so that the outer WHERE can refer to lct
                // columns by bare name. The UsuarioInc_Nome and UsuarioAprovador_Nome aliases
                // match the properties of LancamentoCaixa_View.
                objCommand.CommandText = @"
select * from (
select 
    usuinc.nome as UsuarioInc_Nome,
    usuapr.nome as UsuarioAprovador_Nome,
    lct.* 
from RestauranteLancamentoCaixa as lct
left join usuario as usuinc on usuinc.id = lct.idusuarioinc
left join usuario as usuapr on usuapr.id = lct.idusuarioaprovador
) as t
where 
    idturno = @idturno
";
                objCommand.Parameters.AddWithValue("@idturno", filtro.IdTurno);

                objDataTable = Helper.ExecutarConsultaDataTable(objCommand);

                if (habilitaMPTrans) Helper.FinalizarTransacao();
            }
            catch (Exception)
            {

                if (habilitaMPTrans) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (habilitaMPTrans) Helper.Dispose();
            }


            return objDataTable;
        }

        /// <summary>
        /// An empty LancamentoCaixa is returned when the id is not found.
        /// </summary>
        public LancamentoCaixa Consulta(Int64 idRegistro)
        {
            // The id is formatted straight into a filter fragment for the inherited
            // PesquisaDataTable. Being an Int64, it yields only digits and an optional minus sign.
            string filtro = string.Format("id = {0}", idRegistro);
            DataTable dt = PesquisaDataTable(filtro, "");
            if (dt.Rows.Count > 0)
                return ConversaoObjetos.ConverterParaLista<LancamentoCaixa>(dt)[0];
            else
                return new LancamentoCaixa();
        }


        public override void Gravar()
        {
            if (string.IsNullOrEmpty(varTabela)) throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool habilitaMPTrans = false;

            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    habilitaMPTrans = true;
                    Helper.IniciarTransacao();
                }

                // Only a record with Id exactly 0 is stamped. On updates, the stored shift, date
                // and creating user are written back unchanged from the loaded values.
                if(Id == 0)
                {
                    // The Turno shares this Helper, so its lookup runs inside the same transaction
                    // as the insert that follows.
                    var turno = new Turno(Helper).ConsultaUltimoTurno();
                    this.IdTurno = turno.Id;
                    this.DataInc = DateTime.Now;
                    this.IdUsuarioInc = Ambiente.usuarioLogado.Id;
                }

                // Column names and values are matched by position, so both lists must change
                // together.
                List<string> cmp = new List<string> { "IdTurno", "DataInc", "IdUsuarioInc", "IdUsuarioAprovador", "Valor" };
                List<object> vals = new List<object>() { IdTurno, DataInc, IdUsuarioInc, IdUsuarioAprovador, Valor};

                if (Id > 0)
                {
                    Helper.Alterar(cmp, vals, varTabela, Id.ToString());
                }
                else
                {
                    Id = Helper.Inserir(cmp, vals, varTabela);
                }

                if (habilitaMPTrans) Helper.FinalizarTransacao();

            }
            catch (Exception)
            {
                if (habilitaMPTrans) Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (habilitaMPTrans) Helper.Dispose();
            }
        }

        /// <summary>
        /// Returns every entry of the shift as raw rows, without the user-name columns that
        /// ConsultarDatatable adds.
        /// </summary>
        public DataTable ConsultaPorTurno(Int64 idTurno)
        {
            string filtro = string.Format("idturno = {0}", idTurno);
            return PesquisaDataTable(filtro, "");
        }

    }

    /// <summary>
    /// Adds a date range to the filter. ConsultarDatatable reads only IdTurno from it.
    /// </summary>
    public class LancamentoCaixa_Filtro : LancamentoCaixa
    {
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }

    }

    /// <summary>
    /// Matches the aliased user-name columns of the ConsultarDatatable query, so its rows can be
    /// converted to this type.
    /// </summary>
    public class LancamentoCaixa_View : LancamentoCaixa
    {
        public string UsuarioInc_Nome { get; set; }
        public string UsuarioAprovador_Nome { get; set; }
    }


}
