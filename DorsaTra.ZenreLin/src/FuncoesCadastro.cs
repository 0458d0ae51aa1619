/*
 * Base class for record operations on one SQL table whose name is held in varTabela: loading rows,
 * reading a single column, computing the next code, deleting, and moving to the first, previous,
 * next or last record. Every method that runs a transaction first requires varTabela to be set. It
 * then works through one DbHelper, which the Helper property creates on first use or SetHelper
 * injects. When that helper reports no active transaction, the method opens one itself, commits on
 * success, cancels on failure and disposes the helper. Otherwise it runs inside the caller's
 * transaction and leaves commit, rollback and disposal to the caller. The validation, loading and
 * search methods are virtual, with empty or minimal base bodies.
 */
namespace DorsaTra.ZenreLin
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using DorsaTra.TorlaLor;
    using DorsaTra.SydeLix;

    public class FuncoesCadastro
    {
        /// <summary>
        /// Name of the table every query targets; it is spliced straight into the SQL text, so it
        /// must be a valid table name. Every method that runs a transaction throws TorlaLorError
        /// first while it is null or empty, so SetTabelaNome or a direct assignment has to come
        /// before those calls.
        /// </summary>
        public string varTabela;

        DbHelper helper;
        /// <summary>
        /// Created lazily on the first get, so an instance uses a new DbHelper unless one was set
        /// beforehand; the setter and SetHelper both replace the instance that all later calls use.
        /// </summary>
        public DbHelper Helper
        {
            get
            {
                if (helper == null)
                    helper = new DbHelper();
                return helper;
            }
            set { helper = value; }
        }
        /// <summary>
        /// Same effect as the Helper setter. If the injected helper reports an active transaction
        /// through ExisteTransacaoAtiva, the methods below neither commit, cancel nor dispose it,
        /// so several calls can share one unit of work.
        /// </summary>
        public void SetHelper(DbHelper _DbHelperSql)
        {
            helper = _DbHelperSql;
        }
        public void SetTabelaNome(string _NomeTebala)
        {
            varTabela = _NomeTebala;
        }

        /// <summary>
        /// The base body returns a new empty list regardless of dtItens, so callers get items only
        /// from an override.
        /// </summary>
        public virtual List<T> CarregaDados<T>(DataTable dtItens)
        {
            List<T> itens = new List<T>();

            return itens;
        }


        /// <summary>
        /// Retorna um DataTable de todos os registros
        /// </summary>
        /// <returns></returns>
        public virtual DataTable PesquisaDataTable()
        {
            // Passes an empty condition and ordering, so the query becomes "select * from <table>
            // where 0 = 0 " and returns every row in the order the server chooses.
            return PesquisaDataTable(string.Empty, string.Empty);
        }
        /// <summary>
        /// Função para retornar registro de acordo com a condição
        /// Exemplo
        /// PesquisaDataTable("codigo = "+valor,"codigo asc")
        /// </summary>
        /// <param name="_CondicaoSql"></param>
        /// <returns></returns>
        public virtual DataTable PesquisaDataTable(string _CondicaoSql, string _Classificacao)
        {
            // Without a table name the SQL would have nothing after "from", so the call fails here
            // before touching the helper.
            if (string.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");
            // True only when this call opened the transaction. In that case this call owns commit,
            // rollback and disposal, and a caller's transaction is left alone in all three places.
            bool ocultarTransacao = false;
            DataTable dtLocal = new DataTable();
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    ocultarTransacao = true;
                    Helper.IniciarTransacao();
                }
                // "where 0 = 0" is always true, so the optional condition can be appended with
                // "and" without checking whether a where clause already exists. Example: condition
                // "codigo = 5" and ordering "codigo asc" give "select * from <table> where 0 = 0
                // and codigo = 5 order by codigo asc".
                string sqlComando = string.Format("select * from {0} where 0 = 0 ",varTabela);
                // Both strings are inserted as written, so the caller must pass valid SQL
                // fragments that refer to columns of varTabela.
                if (!string.IsNullOrEmpty(_CondicaoSql))
                    sqlComando += "and " + _CondicaoSql;
                if (!string.IsNullOrEmpty(_Classificacao))
                    sqlComando += " order by "+ _Classificacao;
                dtLocal = Helper.Consulta(sqlComando);
                // The commit happens only after Consulta has returned, so a failed query never
                // reaches it.
                if (ocultarTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (Exception )
            {
                // Rollback happens only for a transaction this call began; the bare throw then
                // passes the original exception and stack trace up unchanged.
                if (ocultarTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                // Runs after both commit and rollback and releases the helper this call used. The
                // Helper field is not reset, so the next call goes through the same DbHelper
                // object.
                if (ocultarTransacao)
                    Helper.Dispose();
            }
            return dtLocal;
        }
        /// <summary>
        /// Função para consultar DataColumn do registro atual  da tabela questão de atributos
        /// Exemplo
        /// string codigoProduto = (string)funcoesProdutos.ConsultaColunaTabela(txtId.Text,"producodigo");
        /// </summary>
        /// <param name="_RegistroId"></param>
        /// <param name="_NomeColuna"></param>
        /// <returns></returns>
        public virtual object ConsultaColunaTabela(string _RegistroId, string _NomeColuna)
        {
            if (string.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");
            bool ocultarTransacao = false;
            object valorColuna = new object();
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    ocultarTransacao = true;
                    Helper.IniciarTransacao();
                }
                SqlCommand varComando = Helper.GetCommand();
                // The column name is formatted into the text, while the record id travels as the
                // @id parameter; the table must have a column named id. Example:
                // ConsultaColunaTabela("7", "producodigo") runs "select producodigo from <table>
                // where id = @id" with @id = "7".
                varComando.CommandText = string.Format("select {0} from {1} where id = @id", _NomeColuna, varTabela);
                varComando.Parameters.AddWithValue("@id", _RegistroId.ToString());
                // The result is whatever ExecutarComandoObject yields for that single column; the
                // placeholder object assigned above is replaced whenever no exception occurs.
                valorColuna = Helper.ExecutarComandoObject(varComando);
                if (ocultarTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (Exception )
            {
                if (ocultarTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (ocultarTransacao)
                    Helper.Dispose();
            }
            return valorColuna;
        }
        public virtual long Localizar()
        {
            // Opens the search dialog through Pesquisar and returns the chosen id, or 0 when
            // nothing was chosen or an error was shown.
            return Pesquisar();
        }
        public virtual void Localizar(object _CampoReceptor, System.Windows.Forms.Form _MdiParent)
        {
            // Runs the same dialog as Localizar(), but this overload returns nothing, so the
            // selected id does not reach the caller from the base body.
            Pesquisar();
        }
        public virtual void GetRegistroPesquisa(DataRow _DataRow, object _CampoReceptor)
        {
            // A null row leaves the receiver untouched.
            if (_DataRow == null)
                return;
            long id = _DataRow["Id"].GetDBInt64();
            // Only a DevExpress TextEdit receiver is filled, through EditValue; a receiver of any
            // other type is skipped without error.
            if(_CampoReceptor is DevExpress.XtraEditors.TextEdit)
                (_CampoReceptor as DevExpress.XtraEditors.TextEdit).EditValue = id;
        }
        /// <summary>
        /// Função prencher com o próximo código disponível levando em consideração os registros não excluídos
        /// </summary>
        public long GetProximoRegistro(string nomeColuna, string filtroPesquisa)
        {
            if (string.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");
            bool ocultarTransacao = false;
            long proximoRegistro = 0;
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    ocultarTransacao = true;
                    Helper.IniciarTransacao();
                }

                // The field is read directly here; the Helper getter called just above has already
                // created it if it was null. GetProximaSequencia receives the table, the column
                // and filtroPesquisa as given.
                proximoRegistro = helper.GetProximaSequencia(varTabela, nomeColuna, filtroPesquisa);

                // A sequence value of 0 is replaced by 1, so this method never returns 0; any
                // other value passes through unchanged.
                if (proximoRegistro == 0)
                    proximoRegistro = 1;

                if (ocultarTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (Exception )
            {
                if (ocultarTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (ocultarTransacao)
                    Helper.Dispose();
            }
            return proximoRegistro;
        }
        /// <summary>
        /// Função para gravar registro extra
        /// Exemplo 
        /// List<string> nomeColunas = new List<string>() { "PassoEprom", "PassoTextura", "PassoFetFin", "PassoAcabamento" };
        /// List<object> valoresColunas = new List<object>() { texturizadora.PassoEprom, texturizadora.PassoTextura, texturizadora.PassoFetFin, texturizadora.PassoAcabamento };
        /// funcoesCadTexturizadora.Helper.Incluir(funcoesCadTexturizadora.varTabela, texturizadora.Id.GetDBInt64(), nomeColunas, valoresColunas);
        /// </summary>
        public virtual void Gravar()
        {
            if (string.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");
            bool ocultarTransacao = false;
            try
            {
                List<string> nomeColunas = new List<string>() {"Codigo"};
                List<object> valoresColunas = new List<object>() { 1 };
                if (!Helper.ExisteTransacaoAtiva())
                {
                    ocultarTransacao = true;
                    Helper.IniciarTransacao();
                }
               
                if (ocultarTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (Exception )
            {
                if (ocultarTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (ocultarTransacao)
                    Helper.Dispose();
            }
        }
        public virtual void ExcluirViaQueryCondicao(string condicaoSql)
        {
            if (string.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");
            bool ocultarTransacao = false;
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    ocultarTransacao = true;
                    Helper.IniciarTransacao();
                }
                // Deletes the rows of varTabela that match condicaoSql. The condition text goes to
                // ExcluirComCondicao as given, inside this call's own transaction when it opened
                // one.
                Helper.ExcluirComCondicao(varTabela, condicaoSql);
                if (ocultarTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (Exception )
            {
                if (ocultarTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
            if (ocultarTransacao)
                Helper.Dispose();
            }
        }
        /// <summary>
        /// Função para excluir registro extra
        /// Exemplo 
        /// funcoesCadTexturizadora.Helper.Exclur(funcoesCadTexturizadora.varTabela, texturizadora.Id.GetDBInt64());
        /// </summary>
        public virtual void Excluir(long _IdRegistro)
        {
            if (string.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");
            bool ocultarTransacao = false;
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    ocultarTransacao = true;
                    Helper.IniciarTransacao();
                }
                // The id is handed over in its decimal string form; for example, 42 becomes "42".
                Helper.Excluir(varTabela, _IdRegistro.ToString());
                if (ocultarTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (Exception )
            {
                if (ocultarTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (ocultarTransacao)
                    Helper.Dispose();
            }
        }
        //Sentido <<  << < > >> >>
        public virtual DataTable Navegar(string sentido,string nomeColuna, object valorColunaAtual, long idRegistroAtual)
        {
            if (string.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");
            DataTable dtRetorno = new DataTable();
            bool ocultarTransacao = false;
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    ocultarTransacao = true;
                    Helper.IniciarTransacao();
                }

                SqlCommand varComando = Helper.GetCommand();

                // The four recognised values are "<<" for first, "<" for previous, ">" for next
                // and ">>" for last; any other string leaves the command text unassigned here.
                if (sentido == "<<")
                {
                    varComando.CommandText = "select top 1 * from " + varTabela + " order by " + nomeColuna + " asc";
                    // Id breaks ties among rows that share the same value in nomeColuna; when the
                    // sort column is already Id, no second key is added. The comparison is
                    // case-sensitive, so only the exact name "Id" skips it.
                    if (nomeColuna != "Id")
                        varComando.CommandText += ", id asc";
                }
                if (sentido == "<")
                {
                    // Previous record: the candidates are rows with the same column value and a
                    // smaller id, or with a smaller column value. They are sorted descending on
                    // the column, then on id, so top 1 is the nearest row before the current
                    // position.
                    varComando.CommandText = "select top 1 * from " + varTabela + " where ";
                    varComando.CommandText += string.Format("({0} = @valorcoluna and id < @id)", nomeColuna);
                    varComando.CommandText += string.Format("or ({0} < @valorcoluna and id <> @id)", nomeColuna);
                    varComando.CommandText += string.Format("order by {0} desc",nomeColuna);
                    if (nomeColuna != "Id")
                        varComando.CommandText += ", id desc";
                }
                if (sentido == ">")
                {
                    varComando.CommandText = "select top 1 * from " + varTabela + " where ";
                    // Next record, the mirror of the previous case. Example with (Codigo, id) rows
                    // (10,1), (10,3) and (12,2), starting from (10,1): the candidates are (10,3)
                    // and (12,2), and the ascending sort puts (10,3) first. From (10,3) only
                    // (12,2) qualifies, and from (12,2) nothing does.
                    varComando.CommandText += string.Format("({0} = @valorcoluna and id > @id)", nomeColuna);  
                    varComando.CommandText += string.Format("or ({0} > @valorcoluna and id <> @id)", nomeColuna);  
                    varComando.CommandText += string.Format("order by {0} asc",nomeColuna);
                    if (nomeColuna != "Id")
                        varComando.CommandText += ", id asc";
                }
                if (sentido == ">>")
                {
                    varComando.CommandText = "select top 1 * from " + varTabela + " order by " + nomeColuna + " desc";
                    if (nomeColuna != "Id")
                        varComando.CommandText += ", id desc";
                }
                // Both parameters are added for every direction, even though the first and last
                // queries do not reference them; a null current value is sent as an empty string.
                if (valorColunaAtual != null)
                    varComando.Parameters.AddWithValue("@valorcoluna", valorColunaAtual);
                else
                    varComando.Parameters.AddWithValue("@valorcoluna", string.Empty);

                // The choice for @id tests valorColunaAtual, not idRegistroAtual, so a null
                // current value also sends an empty string for @id.
                if (valorColunaAtual != null)
                    varComando.Parameters.AddWithValue("@id", idRegistroAtual);
                else
                    varComando.Parameters.AddWithValue("@id", string.Empty);

                // The result holds at most one row. It is empty when no record lies in the
                // requested direction, for example when asking for the next record from the last
                // one.
                dtRetorno = Helper.Consulta(varComando);

                if (ocultarTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (TorlaLorError )
            {
                if (ocultarTransacao)
                    Helper.CancelarTransacao();
                throw ;
            }
            catch (Exception)
            {
                if (ocultarTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (ocultarTransacao)
                    Helper.Dispose();
            }
            return dtRetorno;
        }

        //Sentido
        public virtual DataTable Navegar(AmbienteHelper.TipoNavegacao sentido, string nomeColuna, object valorColunaAtual, long idRegistroAtual)
        {
            if (string.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");
            DataTable dtRetorno = new DataTable();
            bool ocultarTransacao = false;
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    ocultarTransacao = true;
                    Helper.IniciarTransacao();
                }

                SqlCommand varComando = Helper.GetCommand();

                // Same four queries as the string overload, keyed by the enum: Primeiro, Anterior,
                // Proximo and Ultimo match "<<", "<", ">" and ">>". Any other value leaves the
                // command text unassigned.
                if (sentido == AmbienteHelper.TipoNavegacao.Primeiro)
                {
                    varComando.CommandText = "select top 1 * from " + varTabela + " order by " + nomeColuna + " asc";
                    if (nomeColuna != "Id")
                        varComando.CommandText += ", id asc";
                }
                if (sentido == AmbienteHelper.TipoNavegacao.Anterior)
                {
                    varComando.CommandText = "select top 1 * from " + varTabela + " where ";
                    varComando.CommandText += string.Format("({0} = @valorcoluna and id < @id)", nomeColuna);
                    varComando.CommandText += string.Format("or ({0} < @valorcoluna and id <> @id)", nomeColuna);
                    varComando.CommandText += string.Format("order by {0} desc", nomeColuna);
                    if (nomeColuna != "Id")
                        varComando.CommandText += ", id desc";
                }
                if (sentido == AmbienteHelper.TipoNavegacao.Proximo)
                {                  
                    varComando.CommandText = "select top 1 * from " + varTabela + " where ";
                    varComando.CommandText += string.Format("({0} = @valorcoluna and id > @id)", nomeColuna);
                    varComando.CommandText += string.Format("or ({0} > @valorcoluna and id <> @id)", nomeColuna);
                    varComando.CommandText += string.Format("order by {0} asc", nomeColuna);
                    if (nomeColuna != "Id")
                        varComando.CommandText += ", id asc";
                }
                if (sentido == AmbienteHelper.TipoNavegacao.Ultimo)
                {
                    varComando.CommandText = "select top 1 * from " + varTabela + " order by " + nomeColuna + " desc";
                    if (nomeColuna != "Id")
                        varComando.CommandText += ", id desc";
                }
                // Parameter handling matches the string overload: a null current value is sent as
                // an empty string for both @valorcoluna and @id.
                if (valorColunaAtual != null)
                    varComando.Parameters.AddWithValue("@valorcoluna", valorColunaAtual);
                else
                    varComando.Parameters.AddWithValue("@valorcoluna", string.Empty);

                if (valorColunaAtual != null)
                    varComando.Parameters.AddWithValue("@id", idRegistroAtual);
                else
                    varComando.Parameters.AddWithValue("@id", string.Empty);
                dtRetorno = Helper.Consulta(varComando);

                if (ocultarTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (TorlaLorError )
            {
                if (ocultarTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (Exception )
            {
                if (ocultarTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (ocultarTransacao)
                    Helper.Dispose();
            }
            return dtRetorno;
        }
        //Sentido
        public virtual DataTable Navegar(AmbienteHelper.TipoNavegacao sentido, string nomeColuna, object valorColunaAtual, long idRegistroAtual, string filtroExtra)
        {
            if (string.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");
            DataTable dtRetorno = new DataTable();
            bool ocultarTransacao = false;
            try
            {
                if (!Helper.ExisteTransacaoAtiva())
                {
                    ocultarTransacao = true;
                    Helper.IniciarTransacao();
                }

                SqlCommand varComando = Helper.GetCommand();

                // Chooses the connector for filtroExtra. The first and last queries have no where
                // clause of their own and get " where ", while the previous and next queries
                // already have one and get " and ". An empty filtroExtra leaves all four queries
                // unfiltered.
                string filtroTemporarioExtra = string.Empty;
                if(!string.IsNullOrEmpty(filtroExtra))
                {
                    if (sentido == AmbienteHelper.TipoNavegacao.Primeiro || sentido == AmbienteHelper.TipoNavegacao.Ultimo)
                        filtroTemporarioExtra = " where " + filtroExtra;
                    if (sentido == AmbienteHelper.TipoNavegacao.Anterior || sentido == AmbienteHelper.TipoNavegacao.Proximo)
                        filtroTemporarioExtra = " and " + filtroExtra;
                }
                if (sentido == AmbienteHelper.TipoNavegacao.Primeiro)
                {
                    // Example with nomeColuna "Codigo" and filtroExtra "ativo = 1": "select top 1
                    // * from <table> where ativo = 1 order by Codigo asc, id asc".
                    varComando.CommandText = "select top 1 * from " + varTabela + filtroTemporarioExtra + " order by " + nomeColuna + " asc";
                    if (nomeColuna != "Id")
                        varComando.CommandText += ", id asc";
                }
                if (sentido == AmbienteHelper.TipoNavegacao.Anterior)
                {
                    varComando.CommandText = "select top 1 * from " + varTabela + " where ";
                    // The extra outer parentheses group both branches of the or, so the appended
                    // filter restricts the whole position test rather than only its second branch.
                    // Example: "((Codigo = @valorcoluna and id < @id)or (Codigo < @valorcoluna and
                    // id <> @id)) and ativo = 1 order by Codigo desc, id desc".
                    varComando.CommandText += string.Format("(({0} = @valorcoluna and id < @id)", nomeColuna);
                    varComando.CommandText += string.Format("or ({0} < @valorcoluna and id <> @id))", nomeColuna);
                    varComando.CommandText += filtroTemporarioExtra + " ";
                    varComando.CommandText += string.Format("order by {0} desc", nomeColuna);
                    if (nomeColuna != "Id")
                        varComando.CommandText += ", id desc";
                }
                if (sentido == AmbienteHelper.TipoNavegacao.Proximo)
                {
                    varComando.CommandText = "select top 1 * from " + varTabela + " where ";
                    varComando.CommandText += string.Format("(({0} = @valorcoluna and id > @id)", nomeColuna);
                    varComando.CommandText += string.Format("or ({0} > @valorcoluna and id <> @id))", nomeColuna);
                    // Builds the same " and " connector from filtroExtra directly instead of using
                    // filtroTemporarioExtra; the resulting text has the same shape as the
                    // previous-record query.
                    if (!string.IsNullOrEmpty(filtroExtra))
                        varComando.CommandText = varComando.CommandText + " and " + filtroExtra + " ";
                    varComando.CommandText += string.Format("order by {0} asc", nomeColuna);
                    if (nomeColuna != "Id")
                        varComando.CommandText += ", id asc";
                }
                if (sentido == AmbienteHelper.TipoNavegacao.Ultimo)
                {
                    varComando.CommandText = "select top 1 * from " + varTabela + filtroTemporarioExtra + " order by " + nomeColuna + " desc";
                    if (nomeColuna != "Id")
                        varComando.CommandText += ", id desc";
                }
                if (valorColunaAtual != null)
                    varComando.Parameters.AddWithValue("@valorcoluna", valorColunaAtual);
                else
                    varComando.Parameters.AddWithValue("@valorcoluna", string.Empty);

                if (valorColunaAtual != null)
                    varComando.Parameters.AddWithValue("@id", idRegistroAtual);
                else
                    varComando.Parameters.AddWithValue("@id", string.Empty);
                dtRetorno = Helper.Consulta(varComando);

                if (ocultarTransacao)
                    Helper.FinalizarTransacao();
            }
            catch (TorlaLorError )
            {
                if (ocultarTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            catch (Exception )
            {
                if (ocultarTransacao)
                    Helper.CancelarTransacao();
                throw;
            }
            finally
            {
                if (ocultarTransacao)
                    Helper.Dispose();
            }
            return dtRetorno;
        }
        /// <summary>
        /// Função para receber os dados de campos e validar os mesmos
        /// Este função deve ser reescrita
        /// </summary>
        public virtual void ValidarDados()
        {
        }
        /// <summary>
        /// Fução para validar os dados no momento da inclusão 
        /// </summary>
        public virtual void ValidarInclusao()
        {
            // Inclusion and alteration both run the shared ValidarDados, so one override of that
            // method covers both; ValidarExclusao does not call it.
            ValidarDados();
        }
        /// <summary>
        /// Fução para validar os dados no momento da alteração 
        /// </summary>
        public virtual void ValidarAlteracao()
        {
            ValidarDados();
        }
        /// <summary>
        /// Fução para validar os dados no momento da exclusão 
        /// </summary>
        public virtual void ValidarExclusao()
        {
        }
        /// <summary>
        /// Fução para Pesquisar um registro 
        /// </summary>
        public virtual long Pesquisar()
        {
            // 0 is returned when the dialog ends without OK and also when an exception was shown,
            // so callers cannot tell these cases apart by the result.
            long idRegistro = 0;
            try
            {
                // The dialog receives varTabela as it stands; unlike the transactional methods,
                // nothing here checks for an empty table name.
                frmPesquisaSimples frmPesquisa = new frmPesquisaSimples(varTabela);
                System.Windows.Forms.DialogResult dlgFrmPesquisa = frmPesquisa.ShowDialog();
                if (dlgFrmPesquisa == System.Windows.Forms.DialogResult.OK)
                    idRegistro = frmPesquisa.idRegistroSelecionado;
            }
            catch (Exception e)
            {
                // Exceptions are displayed through TorlaLorError.Show instead of being rethrown,
                // and the method then returns 0.
                TorlaLorError.Show(e);
            }

            return idRegistro;
        }
    }
}
