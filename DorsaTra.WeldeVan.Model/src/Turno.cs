/*
 * Keeps work shifts in RestauranteTurno: the opening and closing times and the users who did each.
 * ConsultarDatatable lists shifts with both user names and an optional date range. Consulta loads
 * one shift by id, ConsultaUltimoTurno loads the one with the highest id, and Gravar inserts or
 * updates it. AbrirEncerrarTurno acts as a toggle. It refuses while any account is open, then
 * opens a new shift when the last one is closed or when none exists. Otherwise it closes the last
 * shift and may post stock movements. A DataEncerramento equal to DateTime.MinValue marks a shift
 * as still open. Every method joins an active transaction when one exists, and the inner objects
 * receive this Helper so all steps share it.
 */
using DorsaTra.TorlaLor;
using DorsaTra.ZenreLin;
using DorsaTra.SydeLix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace DorsaTra.WeldeVan.Model
{
   public class Turno : ZenreLin.FuncoesCadastro
    {
        public Int64 Id { get; set; }
        public DateTime DataAbertura { get; set; }
        public Int64 IdUsuarioAbertura { get; set; }
        /// <summary>
        /// DateTime.MinValue here means the shift is open. AbrirEncerrarTurno relies on this value
        /// to choose between opening and closing.
        /// </summary>
        public DateTime DataEncerramento { get; set; }
        public Int64 IdUsuarioEncerramento { get; set; }

        public Turno()
        {
            SetTabelaNome("RestauranteTurno");
        }
        /// <summary>
        /// Pass the caller's helper so that this shift's reads and saves run in the caller's
        /// transaction.
        /// </summary>
        public Turno(DbHelper objHelper)
        {
            SetTabelaNome("RestauranteTurno");
            SetHelper(objHelper);
        }

        /// <summary>
        /// Unlike the other methods, this one opens its own transaction through
        /// IniciarTransacao(false). It returns the raw table, including the joined user-name
        /// columns, rather than Turno objects.
        /// </summary>
        public DataTable ConsultarDatatable(Turno_Filtro filtro)
        {
            bool _CriouTransacao = false;
            DataTable resultados = new DataTable();

            try
            {

                if (!Helper.ExisteTransacaoAtiva())
                {
                    Helper.IniciarTransacao(false);
                    _CriouTransacao = true;
                }

                SqlCommand commandSelecionar = Helper.GetCommand();
                // The left joins keep shifts that have no closing user. UsuarioEncerramento_Nome
                // is null for those rows.
                commandSelecionar.CommandText = @"
select 
    usuA.Nome as UsuarioAbertura_Nome,
    usuE.Nome as UsuarioEncerramento_Nome,
    cta.* 
from RestauranteTurno as cta
left join Usuario as usuA on usuA.id = cta.IdUsuarioAbertura
left join Usuario as usuE on usuE.id = cta.IdUsuarioEncerramento
where 
    (cta.id = @id or @id = 0)
";
                commandSelecionar.Parameters.AddWithValue("@id", filtro.Id);

                // Both bounds compare dates only, so the time of day is ignored. Setting only
                // DataAberturaInicial returns shifts opened on that day at any hour, and on every
                // later day. A bound left at MinValue adds no condition.
                if (filtro.DataAberturaInicial != DateTime.MinValue)
                {
                    commandSelecionar.CommandText += " and convert(date,cta.DataAbertura) >= convert(date,@DataAberturaInicial)";
                    commandSelecionar.Parameters.AddWithValue("@DataAberturaInicial", filtro.DataAberturaInicial);
                }
                if (filtro.DataAberturaFinal != DateTime.MinValue)
                {
                    commandSelecionar.CommandText += " and convert(date,cta.DataAbertura) <= convert(date,@DataAberturaFinal)";
                    commandSelecionar.Parameters.AddWithValue("@DataAberturaFinal", filtro.DataAberturaFinal);
                }

                resultados = Helper.ExecutarConsultaDataTable(commandSelecionar);

                if (_CriouTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (TorlaLorError ex)
            {
                if (_CriouTransacao)
                    Helper.CancelarTransacao();

                throw;
            }
            catch (Exception ex)
            {
                if (_CriouTransacao)
                    Helper.CancelarTransacao();

                throw;
            }
            finally
            {
                if (_CriouTransacao)
                    Helper.Dispose();
            }

            return resultados;
        }

        /// <summary>
        /// Returns a new Turno with Id 0 when no row matches, never null.
        /// </summary>
        public Turno Consulta(Int64 _Idregistro)
        {
            Turno resultado = new Turno();

            if (string.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool _CriouTransacao = false;
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    _CriouTransacao = true;
                    Helper.IniciarTransacao();
                }

                SqlCommand comandoConsulta = Helper.GetCommand();
                comandoConsulta.CommandText = "select * from RestauranteTurno where id = @id";
                comandoConsulta.Parameters.AddWithValue("@id", _Idregistro);
                DataTable r_consulta = Helper.Consulta(comandoConsulta);

                if (r_consulta.Rows.Count > 0)
                    resultado = ConversaoObjetos.ConverterParaLista<Turno>(r_consulta)[0];


                if (_CriouTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (Exception ex)
            {
                if (_CriouTransacao)
                    Helper.CancelarTransacao();

                throw;
            }
            finally
            {
                if (_CriouTransacao)
                    Helper.Dispose();
            }

            return resultado;
        }
        /// <summary>
        /// Ordering by id descending picks the most recently inserted row. If the table is empty,
        /// the result is a new Turno with Id 0, which AbrirEncerrarTurno treats as "no shift".
        /// </summary>
        public Turno ConsultaUltimoTurno()
        {
            Turno resultado = new Turno();

            if (string.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool _CriouTransacao = false;
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    _CriouTransacao = true;
                    Helper.IniciarTransacao();
                }

                SqlCommand comandoConsulta = Helper.GetCommand();
                comandoConsulta.CommandText = "select top 1 * from RestauranteTurno order by id desc";
                DataTable r_consulta = Helper.Consulta(comandoConsulta);

                if (r_consulta.Rows.Count > 0)
                    resultado = ConversaoObjetos.ConverterParaLista<Turno>(r_consulta)[0];


                if (_CriouTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (Exception ex)
            {
                if (_CriouTransacao)
                    Helper.CancelarTransacao();

                throw;
            }
            finally
            {
                if (_CriouTransacao)
                    Helper.Dispose();
            }

            return resultado;
        }

        /// <summary>
        /// Validation runs inside the try block, before the write. An exception from it reaches the
        /// catch, which rolls back only if this call opened the transaction.
        /// </summary>
        public override void Gravar()
        {
            if (string.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool _CriouTransacao = false;

            try
            {
                // Columns and values are matched by position. For a newly opened shift,
                // IdUsuarioEncerramento 0 and DataEncerramento MinValue are written as they are.
                List<string> objCampos = new List<string>() { "IdUsuarioAbertura", "IdUsuarioEncerramento", "DataAbertura", "DataEncerramento" };
                List<object> objValores = new List<object>() { this.IdUsuarioAbertura,this.IdUsuarioEncerramento, this.DataAbertura, this.DataEncerramento};

                if (!Helper.ExisteTransacaoAtiva())
                {
                    _CriouTransacao = true;
                    Helper.IniciarTransacao();
                }

                // Id is a long compared with a decimal literal. Any Id of 1 or more takes the
                // update path.
                if (Id > 0M)
                {
                    ValidarAlteracao();
                    Helper.Alterar(objCampos, objValores, varTabela, this.Id.ToString());
                }
                else
                {
                    ValidarInclusao();
                    Id = Helper.Inserir(objCampos, objValores, varTabela);
                }

                if (_CriouTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (Exception ex)
            {
                if (_CriouTransacao)
                    Helper.CancelarTransacao();

                throw;
            }
            finally
            {
                if (_CriouTransacao)
                    Helper.Dispose();
            }
        }

        /// <summary>
        /// Shallow copy: reference-typed fields are shared with the original.
        /// </summary>
        public Turno Clonar()
        {
            return (Turno)this.MemberwiseClone();
        }


        /// <summary>
        /// The whole toggle runs in one transaction. A failure in the account check, the save or
        /// the stock posting rolls everything back when this call opened the transaction.
        /// </summary>
        public void AbrirEncerrarTurno(Usuario usuarioAutenticado)
        {
            if (string.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            // This check happens before any database work, so a missing user or a user with Id 0
            // never starts a transaction.
            if (usuarioAutenticado == null || usuarioAutenticado.Id <= 0)
            {
                throw new TorlaLorError("Informe o usuario que esta processando a abertura/encerramento.");
            }

            bool _CriouTransacao = false;
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    _CriouTransacao = true;
                    Helper.IniciarTransacao();
                }

                // The account object shares this Helper, so its query sees the same transaction.
                // Any open account blocks both opening and closing, because the check comes before
                // the branch.
                Conta contaa = new Conta(Helper);
                var listaContasPendentes = contaa.ConsultaContasAbertas().ConverterParaLista<Conta>();

                if (listaContasPendentes != null && listaContasPendentes.Count > 0)
                    throw new TorlaLorError("EXITEM CONTAS EM ABERTO, É NECESSÁRIO ENCERRA-LAS ANTES DE ENCERRAR O TURNO");

                //Verifica se existe turno, se existir e não estiver encerrado ele ta em aberto ai é só encerrar
                var turnoConsultaUltimo = ConsultaUltimoTurno();

                //se não existir turno ou o último já estiver encerrado, ele insere um novo...
                if (turnoConsultaUltimo == null || turnoConsultaUltimo.Id == 0 || turnoConsultaUltimo.DataEncerramento != DateTime.MinValue)
                {
                    #region Novo turno
                    // A fresh Turno has Id 0, so its Gravar inserts a row. Because a transaction
                    // is already active, that Gravar does not commit or dispose; this method does.
                    turnoConsultaUltimo = new Turno();
                    turnoConsultaUltimo.IdUsuarioAbertura = usuarioAutenticado.Id;
                    turnoConsultaUltimo.DataAbertura = DateTime.Now;
                    turnoConsultaUltimo.SetHelper(this.Helper);
                    turnoConsultaUltimo.Gravar();
                    #endregion
                }
                //senão completa as informações e gravar para encerrar o turno
                else
                {
                    // The last shift keeps its Id, so Gravar updates the same row. Its closing
                    // fields get the current user and time.
                    turnoConsultaUltimo.IdUsuarioEncerramento = usuarioAutenticado.Id;
                    turnoConsultaUltimo.DataEncerramento = DateTime.Now;
                    turnoConsultaUltimo.SetHelper(this.Helper);
                    turnoConsultaUltimo.Gravar();

                    //Se estiver ativo o lançamento ao encerrar turno
                    if (Model.Ambiente.configuracaoSistema.MovimentoEstoqueNoEncerramentoTurno)
                    {
                        // This runs after the close is saved and uses that shift's Id. It inside
                        // the same transaction, so a failure here also undoes the close.
                        new ProdutoMovimentacao(Helper).BaixarEstoqueTurno(turnoConsultaUltimo.Id);
                    }
                   
                }



                if (_CriouTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (Exception ex)
            {
                if (_CriouTransacao)
                    Helper.CancelarTransacao();

                throw;
            }
            finally
            {
                if (_CriouTransacao)
                    Helper.Dispose();
            }
        }
    }

    /// <summary>
    /// Inherits Id from Turno, so Id 0 turns off the id filter. A date left at MinValue turns off
    /// that bound of the range.
    /// </summary>
    public class Turno_Filtro : Turno
    {
        public DateTime DataAberturaInicial { get; set; }
        public DateTime DataAberturaFinal { get; set; }
    }
}
