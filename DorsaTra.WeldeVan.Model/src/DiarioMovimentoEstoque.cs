/*
 * Keeps the header records of stock movements in table DiarioMovimentoEstoque: company, date,
 * document, movement type and who created them and when. Consultar reads one record through
 * ConsultarDataTable with an id filter. On first save Gravar stamps company, creation time and
 * user from Ambiente, then inserts or updates. ValidarDados checks movement type and date,
 * collecting every message before throwing once. As elsewhere, a method opens a transaction only
 * when none is active, and only then commits, rolls back and disposes Helper.
 */
using Humanizer;
using DorsaTra.TorlaLor;
using DorsaTra.ZenreLin;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DorsaTra.SydeLix;

namespace DorsaTra.WeldeVan.Model
{
    public class DiarioMovimentoEstoque : DorsaTra.ZenreLin.FuncoesCadastro
    {
        public long Id { get; set; }
        public long IdEmpresa { get; set; }
        public DateTime Data { get; set; }
        public string Documento { get; set; }
        public long IdTipoMovimento { get; set; }

        public DateTime DataInc { get; set; }
        public long IdUsuarioInc { get; set; }

        public DiarioMovimentoEstoque()
        {
            SetTabelaNome("DiarioMovimentoEstoque");
        }
        public DiarioMovimentoEstoque(DorsaTra.ZenreLin.DbHelper dbHelper)
        {
            SetTabelaNome("DiarioMovimentoEstoque");
            Helper = dbHelper;
        }

        public System.Data.DataTable ConsultarDataTable(DiarioMovimentoEstoque_Filtro filtro)
        {
            bool igualTransacao = false;

            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                if (!this.Helper.ExisteTransacaoAtiva())
                {
                    this.Helper.IniciarTransacao(false);
                    igualTransacao = true;
                }

                System.Data.SqlClient.SqlCommand dbCommand = this.Helper.GetCommand();

                dbCommand.CommandText = @"
select * from (
select 
    * 
from DiarioMovimentoEstoque
) as t
where
    (id = @id or @id = 0)
";
                dbCommand.Parameters.AddWithValue("@id", filtro.Id);
                

                dt = this.Helper.ExecutarConsultaDataTable(dbCommand);

                if (igualTransacao)
                    this.Helper.FinalizarTransacao();
            }
            catch (TorlaLorError)
            {
                if (igualTransacao)
                    this.Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (igualTransacao)
                    this.Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (igualTransacao)
                    this.Helper.Dispose();
            }

            return dt;
        }

        /// <summary>
        /// Returns a new empty instance when nothing matches, so callers test Id rather than null.
        /// </summary>
        public DiarioMovimentoEstoque Consultar(long id)
        {
            bool igualTransacao = false;

            DiarioMovimentoEstoque resultado = new DiarioMovimentoEstoque();
            try
            {
                if (!this.Helper.ExisteTransacaoAtiva())
                {
                    this.Helper.IniciarTransacao(false);
                    igualTransacao = true;
                }

                // Mapping 0 to -1 stops the "@id = 0" clause from returning every row; -1 matches
                // only a row whose id is -1.
                if (id == 0)
                    id = -1;

                DiarioMovimentoEstoque_Filtro filtro = new DiarioMovimentoEstoque_Filtro();
                filtro.Id = id;

                // Runs on the same Helper; since a transaction is already active here, the inner
                // call neither commits nor disposes it.
                System.Data.DataTable dt = ConsultarDataTable(filtro);
                if (dt.Rows.Count > 0)
                    resultado = ConversaoObjetos.ConverterParaLista<DiarioMovimentoEstoque>(dt)[0];

                if (igualTransacao)
                    this.Helper.FinalizarTransacao();
            }
            catch (TorlaLorError)
            {
                if (igualTransacao)
                    this.Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (igualTransacao)
                    this.Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (igualTransacao)
                    this.Helper.Dispose();
            }

            return resultado;
        }

        /// <summary>
        /// The audit fields are filled only on insert; updates write whatever IdEmpresa, DataInc
        /// and IdUsuarioInc the instance holds, so an instance read with Consultar keeps the stored
        /// values while one built by hand with Id set writes its defaults.
        /// </summary>
        public override void Gravar()
        {
            bool igualTrans = false;
            try
            {
                if (Id == 0)
                {
                    // Company and user come from Ambiente's logged-in company and user, so a
                    // session must be logged in before a new record is saved.
                    IdEmpresa = Ambiente.empresaLogado.Id;
                    DataInc = DateTime.Now;
                    IdUsuarioInc = Ambiente.usuarioLogado.Id;
                }

                // The six names and six values are paired by position.
                List<string> campos = new List<string>() {
                    "IdEmpresa","Data","Documento","IdTipoMovimento",
                    "DataInc","IdUsuarioInc"};

                List<object> campos_Valor = new List<object>() {
                     IdEmpresa, Data,Documento,IdTipoMovimento,
                    DataInc,IdUsuarioInc};

                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao();
                    igualTrans = true;
                }

                if (Id > 0)
                {
                    Helper.AlterarNovo(campos, campos_Valor, varTabela, Id.ToString());
                }
                else
                {
                    Id = Helper.InserirNovo(campos, campos_Valor, varTabela);
                }

                if (igualTrans)
                    Helper.FinalizarTransacao();
            }
            catch (TorlaLorError)
            {
                if (igualTrans)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (Exception)
            {
                if (igualTrans)
                    Helper.CancelarTransacao();
                throw;
            }
            finally { if (igualTrans) { Helper.Dispose(); } }
        }

        /// <summary>
        /// Both checks always run, each failure adding its own message, and a single exception is
        /// thrown only when error reports ContemErros; an unknown type together with an unset date
        /// yields both messages at once.
        /// </summary>
        public override void ValidarDados()
        {
            DorsaTra.TorlaLor.TorlaLorError error = new DorsaTra.TorlaLor.TorlaLorError();

            // Looked up on the same Helper; a null result or one with Id 0 both count as a missing
            // movement type.
            TabelaTipoMovimentoEstoque tipoMovimento = new TabelaTipoMovimentoEstoque(Helper).Consultar(IdTipoMovimento);
            if (tipoMovimento == null || tipoMovimento.Id == 0)
                error.SetMesagem("TIPO DE MOVIMENTO ESTOQUE INVALIDO");

            // DateTime.MinValue is the default of an unset Data.
            if (Data == DateTime.MinValue)
                error.SetMesagem("DATA INVALIDA");

            if (error.ContemErros)
            {
                throw error;
            }
        }
    }
}
