using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using DorsaTra.SydeLix;
using System.Data;
using System.Configuration;
using DorsaTra.TorlaLor;

namespace DorsaTra.ZenreLin
{
    /// <summary>
    /// Classe utilitária para CRUD em banco de dados SQLServer.
    /// </summary>
    /// <remarks>
    /// A string de conexão é obtida pela variável Global AmbienteHelper.connectionString
    /// na chamada do método AbrirConexao(). Quando ocorre erro, a exceção original é propagada.
    /// O boolean UtilizaTransacao controla se a classe tem esta funcionalidade ligada
    /// ou desligada. Quando ligada, as chamadas de CRUD estão preparadas para aguardar
    /// os métodos: IniciarTransacao(), CancelarTransacao() e FinalizarTransacao().
    /// </remarks>
    public class DbHelper
    {
        /// <summary>
        /// One instance holds one connection and at most one transaction. Every query method copies
        /// these fields onto its command, so AbrirConexao or IniciarTransacao must run first; while
        /// Conexao is null the command fails.
        /// </summary>
        private SqlConnection Conexao;
        private SqlTransaction Transacao;
        private bool UtilizaTransacao = false;

        /// <summary>
        /// Retorna uma instância de SqlCommand
        /// </summary>
        public SqlCommand GetCommand()
        {
            return new SqlCommand();
        }

        /// <summary>
        /// Seta no AmbienteHelper a string de conexão, o ambiente de conexão
        /// e o banco de dados configurados.
        /// </summary>
        public static bool SetarAmbiente()
        {
            // Application.ProductName comes from the assembly's product attribute and is passed as
            // aplicacaoNome to every INI read.
            string nomeAplicacao = Application.ProductName;
            return SetarAmbiente(nomeAplicacao);
        }

        public static bool SetarAmbiente(string aplicacaoNome)
        {
            try
            {
                string ambienteConexao = ArquivosIni.IniReadValue(aplicacaoNome, "Ambiente", true);
                string ambienteBancoDeDados = ArquivosIni.IniReadValue(aplicacaoNome, "BancoDeDados", true);
                // If either key is missing, frmSetarConfig opens. Closing it without OK returns
                // false and leaves the AmbienteHelper fields unchanged. After OK both keys are
                // read again but not rechecked here; GetConnectionString throws if one is still
                // empty.
                if (string.IsNullOrEmpty(ambienteConexao) || string.IsNullOrEmpty(ambienteBancoDeDados))
                {
                    frmSetarConfig frmConfig = new frmSetarConfig();
                    DialogResult resultado = frmConfig.ShowDialog();
                    if (resultado != DialogResult.OK)
                        return false;

                    // ler novamente as propriedades
                    ambienteConexao = ArquivosIni.IniReadValue(aplicacaoNome, "Ambiente", true);
                    ambienteBancoDeDados = ArquivosIni.IniReadValue(aplicacaoNome, "BancoDeDados", true);
                }

                AmbienteHelper.connectionString = DbHelper.GetConnectionString(aplicacaoNome, ambienteConexao);
                AmbienteHelper.ambienteBancoDeDados = ambienteBancoDeDados;
                AmbienteHelper.ambienteConexao = ambienteConexao;
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static bool TestarConexaoComBanco()
        {
            try
            {
                // Any exception, including one from an empty or malformed connection string, is
                // reported as false instead of thrown.
                SqlConnection testeCon = new SqlConnection(AmbienteHelper.connectionString);
                testeCon.Open();
                if (testeCon.State == ConnectionState.Open)
                {
                    testeCon.Close();
                    testeCon.Dispose();
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string GetConnectionString(string aplicacaoNome, string ambiente)
        {
            try
            {
                // BancoDeDados is only checked for presence. The catalog name comes from the
                // DataBase key.
                string ambienteBancoDeDados = ArquivosIni.IniReadValue(aplicacaoNome, "BancoDeDados", true);

                if (string.IsNullOrEmpty(ambienteBancoDeDados) || string.IsNullOrEmpty(ambiente))
                    throw new Exception("BANCO DE DADOS NÃO CONFIGURADO, EXECUTE O CONFIGURADOR");

                string database = ArquivosIni.IniReadValue(aplicacaoNome, "DataBase", true);
                bool segurancaIntegrada = ConversaoObjetos.GetDBBool(ArquivosIni.IniReadValue(aplicacaoNome, "SegurancaIntegrada", true));
                // Usuario and Senha pass through ConversaoObjetos.Descriptografar before use, so
                // the stored values must be in the form that method reads.
                string usuario = ConversaoObjetos.Descriptografar(ArquivosIni.IniReadValue(aplicacaoNome, "Usuario", true));
                string senha = ConversaoObjetos.Descriptografar(ArquivosIni.IniReadValue(aplicacaoNome, "Senha", true));
                bool utilizarArquivoMDF = ConversaoObjetos.GetDBBool(ArquivosIni.IniReadValue(aplicacaoNome, "UtilizarArquivoMFD", true));
                string fileNameMdf = ArquivosIni.IniReadValue(aplicacaoNome, "ArquivoMFD", true);
                string servidorLocal = ArquivosIni.IniReadValue(aplicacaoNome, "ServidorLocal", true);
                string servidorRede = ArquivosIni.IniReadValue(aplicacaoNome, "ServidorRede", true);
                string servidorExterno = ArquivosIni.IniReadValue(aplicacaoNome, "ServidorExterno", true);

                string connectionString = string.Empty;
                // The environment name is matched case-insensitively against "rede", "local" and
                // "externo". Any other value leaves the string empty, it is still stored in
                // AmbienteHelper.connectionString, and AbrirConexao later throws.
                if (ambiente.ToLower() == "rede")
                    connectionString = DbHelper.MontaConnectionString(servidorRede, database, usuario, senha, utilizarArquivoMDF, segurancaIntegrada, fileNameMdf, aplicacaoNome, string.Empty);
                if (ambiente.ToLower() == "local")
                    connectionString = DbHelper.MontaConnectionString(servidorLocal, database, usuario, senha, utilizarArquivoMDF, segurancaIntegrada, fileNameMdf, aplicacaoNome, string.Empty);
                if (ambiente.ToLower() == "externo")
                    connectionString = DbHelper.MontaConnectionString(servidorExterno, database, usuario, senha, utilizarArquivoMDF, segurancaIntegrada, fileNameMdf, aplicacaoNome, string.Empty);

                // Besides returning the string, this overwrites the shared connection string.
                // SetarAmbiente then assigns the same value again.
                AmbienteHelper.connectionString = connectionString;
                return AmbienteHelper.connectionString;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string MontaConnectionString(string servidor, string database
                        , string usuario, string senha, bool utilizaArquivoMdf, bool segurancaIntegrada, string fileNameMDF
                        , string nomeSistema, string nomeUsuario)
        {
            try
            {
                string stringConnection = string.Empty;

                if (string.IsNullOrEmpty(nomeSistema))
                    nomeUsuario = "AplicacaoNaoInformada";

                if (string.IsNullOrEmpty(nomeUsuario))
                    nomeUsuario = "UsuarioNaoInformado";

                // Values are concatenated as given, so a server, file name, user or password
                // containing ';' would start another keyword. With servidor "srv01", database
                // "Loja", integrated security and no MDF the result is "Data Source=srv01;Initial
                // Catalog=Loja;Trusted_Connection=Yes".
                if (utilizaArquivoMdf)
                    if (segurancaIntegrada)
                        stringConnection = "Server=" + servidor + ";AttachDbFilename=" + fileNameMDF + ";Database=" + database + ";Trusted_Connection=Yes";
                    else
                        stringConnection = "Server=" + servidor + ";AttachDbFilename=" + fileNameMDF + ";Database=" + database + ";User ID=" + usuario + ";Password=" + senha;
                else
                    if (segurancaIntegrada)
                    stringConnection = "Data Source=" + servidor + ";Initial Catalog=" + database + ";Trusted_Connection=Yes";
                else
                    stringConnection = "Data Source=" + servidor + ";Initial Catalog=" + database + ";User ID=" + usuario + "; Password=" + senha;

                return stringConnection;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Salva novo valor de chave no arquivo AppConfig
        /// </summary>
        /// <param name="_Chave"></param>
        /// <param name="_Valor"></param>
        public void SetAppSettings(string _Chave, string _Valor)
        {
            try
            {
                Configuration _Configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // Remove comes first because Add on an existing key appends the new value to the
                // old one instead of replacing it. Removing a missing key does nothing.
                _Configuration.AppSettings.Settings.Remove(_Chave);
                _Configuration.AppSettings.Settings.Add(_Chave, _Valor);
                _Configuration.Save(ConfigurationSaveMode.Modified);
                // Without the refresh, ConfigurationManager.AppSettings keeps returning the values
                // cached before the save.
                ConfigurationManager.RefreshSection("appSettings");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Obtém valor no arquivo AppConfig
        /// </summary>
        /// <param name="_Chave"></param>
        public string[] GetAppSettings(string _Chave)
        {
            // GetValues returns null when the key is absent.
            return System.Configuration.ConfigurationManager.AppSettings.GetValues(_Chave);
        }
        

        /// <summary>
        /// Abre uma conexão nova
        /// </summary>
        public void AbrirConexao()
        {
            AbrirConexao(false);
        }

        /// <summary>
        /// Abre uma conexão nova
        /// </summary>
        public void AbrirConexao(bool loginAdministrador)
        {
            // The shared string stays empty until SetarAmbiente or GetConnectionString fills it,
            // and GetConnectionString leaves it empty for an unknown environment name.
            if (string.IsNullOrEmpty(AmbienteHelper.connectionString))
                throw new Exception("CONEXÃO DO BANCO DE DADOS NÃO CONFIGURADA");


            Conexao = new SqlConnection(AmbienteHelper.connectionString);
            Conexao.Open();
        }

        /// <summary>
        /// Fecha a conexão aberta
        /// </summary>
        public void EncerrarConexao()
        {
            if (Conexao != null)
                Conexao.Close();
        }

        /// <summary>
        /// Abre uma conexão nova e, se solicitado, inicia uma transação nela.
        /// </summary>
        public void IniciarTransacao(bool utilizarTransacao)
        {
            try
            {
                // Each call opens a new connection and replaces Conexao. BeginTransaction needs
                // that connection already open. The flag tells CancelarTransacao and
                // FinalizarTransacao whether Transacao belongs to it.
                AbrirConexao();
                this.UtilizaTransacao = utilizarTransacao;

                if (this.UtilizaTransacao == true)
                    Transacao = Conexao.BeginTransaction();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void IniciarTransacao()
        {
            IniciarTransacao(true);
        }

        /// <summary>
        /// Causa o concelamento das operacoes com banco de dados
        /// foram enviadas pela transação e ainda não finalizadas
        /// </summary>
        public void CancelarTransacao()
        {
            try
            {
                // SqlTransaction.Connection becomes null once the transaction is committed or
                // rolled back, so this check prevents a second rollback. The connection stays
                // open: FinalizarTransacao must still be called, and after a rollback it skips the
                // commit and only closes.
                if (this.UtilizaTransacao == true)
                    if (Transacao != null && Transacao.Connection != null)
                        Transacao.Rollback();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Finaliza a transação causando a sua confirmação no banco de dados
        /// e encerra a conexão.
        /// </summary>
        public void FinalizarTransacao()
        {
            try
            {
                // IniciarTransacao sets Transacao whenever the flag is true. A rolled-back
                // transaction has a null Connection, so the commit is skipped. The connection is
                // closed whether or not a transaction was used.
                if (this.UtilizaTransacao == true)
                    if (Transacao.Connection != null)
                        Transacao.Commit();

                EncerrarConexao();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Se a conexão está aberta ou não.
        /// </summary>
        public bool ExisteTransacaoAtiva()
        {
            // True for any open connection, including one from IniciarTransacao(false), which
            // carries no transaction.
            bool retorno = false;

            if (Conexao != null)
                retorno = Conexao.State == ConnectionState.Open;

            return retorno;
        }

        public void Dispose()
        {
            this.Conexao.Dispose();
        }

        /// <summary>
        /// Método genérico para execução de comandos SQL passados por parâmetro
        /// </summary>
        /// <param name="cmd">Comando a realizar na base de dados</param>
        /// <remarks>Nunca chame ExecuteNonQuery() para utilizar SELECT pois não irá funcionar para retornar os dados</remarks>
        public void ExecutarComando(SqlCommand cmd)
        {
            try
            {
                cmd.Connection = this.Conexao;
                // SqlClient refuses a command on a connection with a pending local transaction
                // unless the command carries that transaction, so both fields are assigned
                // together.
                cmd.Transaction = this.Transacao;
                object obj = cmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Método genérico para consultas SQL passadas por parâmetro
        /// </summary>
        /// <param name="_StringSql">Comando quanto realizar na base de dados</param>
        /// <returns>System.Data.DataTable com os registros retornados pela consulta</returns>
        public DataTable Consulta(string _StringSql)
        {
            try
            {
                return Consulta(new SqlCommand(_StringSql));
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Método genérico para execução de comandos SQL passados por parâmetro
        /// </summary>
        /// <param name="_SqlCommand">Comando quanto realizar na base de dados sendo um ojeto do SQLCommand</param>
        /// <returns>System.Data.DataTable com os registros retornados pela consulta</returns>
        public DataTable Consulta(SqlCommand _SqlCommand)
        {
            try
            {
                _SqlCommand.Connection = this.Conexao;
                _SqlCommand.Transaction = this.Transacao;

                SqlDataAdapter adt = new SqlDataAdapter(_SqlCommand);
                DataTable dtbl = new DataTable();
                // Fill leaves an already open connection open, so it remains usable for the next
                // call within the same transaction.
                adt.Fill(dtbl);
                return dtbl;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Método genérico para execução de comandos SQL passados por parâmetro
        /// </summary>
        /// <param name="_SqlCommand">Comando quanto realizar na base de dados sendo um ojeto do SQLCommand</param>
        /// <returns>System.Data.DataTable com os registros retornados pela consulta</returns>
        public DataTable ExecutarConsultaDataTable(SqlCommand _SqlCommand)
        {
            return Consulta(_SqlCommand);
        }

        /// <summary>
        /// Método genérico para execução de comandos SQL passados por parâmetro
        /// </summary>
        /// <param name="_StringSql">Comando que deseja executar na base de dados passado por parâmetro</param>
        /// <returns>Int64 com a quantidade de linhas afetadas na base de dados</returns>
        public Int64 ExecutarComandoInt(string _StringSql)
        {
            return ExecutarComandoInt(new SqlCommand(_StringSql));
        }

        /// <summary>
        /// Método genérico para execução de comandos SQL passados por parâmetro
        /// </summary>
        /// <param name="_SqlCommand">Comando que deseja executar na base de dados passado por parâmetro sendo um ojeto do SQLCommand</param>
        /// <returns>Int64 com a quantidade de linhas afetadas na base de dados</returns>
        public Int64 ExecutarComandoInt(SqlCommand _SqlCommand)
        {
            try
            {
                _SqlCommand.Connection = this.Conexao;
                _SqlCommand.Transaction = this.Transacao;

                // ExecuteNonQuery returns -1 for a SELECT, and also when the batch runs with SET
                // NOCOUNT ON.
                Int64 nRowsAffected = _SqlCommand.ExecuteNonQuery();

                return nRowsAffected;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Método genérico para execução de comandos SQL passados por parâmetro
        /// </summary>
        /// <param name="_StringSql">Comando que deseja executar na base de dados passado por parâmetro</param>
        /// <returns>Object com o valor da primeira coluna da primeira linha do resultado</returns>
        public object ExecutarComandoObject(string _StringSql)
        {
            return ExecutarComandoObject(new SqlCommand(_StringSql));
        }

        /// <summary>
        /// Método genérico para execução de comandos SQL passados por parâmetro
        /// </summary>
        /// <param name="_SqlCommand">Comando que deseja executar na base de dados passado por parâmetro sendo um ojeto do SQLCommand</param>
        /// <returns>Object com o valor da primeira coluna da primeira linha do resultado</returns>
        public object ExecutarComandoObject(SqlCommand _SqlCommand)
        {
            try
            {
                _SqlCommand.Connection = this.Conexao;
                _SqlCommand.Transaction = this.Transacao;

                // ExecuteScalar returns null when the result has no rows and DBNull.Value when the
                // first column is NULL.
                object obj = _SqlCommand.ExecuteScalar();

                return obj;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public Int64 Inserir(List<string> _Campos, List<object> _Valores, string _Tabela)
        {
            try
            {
                // Parameter names are built from the column names, so each column name must also
                // be a valid parameter name. Campos {Nome, Idade} on table Cliente gives "INSERT
                // INTO Cliente (Nome,Idade) values (@Nome,@Idade)". _Valores is read by the same
                // index and needs at least as many items; extra items are ignored. An empty
                // _Campos produces "() values ()", which SQL Server rejects.
                string strCampos = "";
                string strCamposValores = "";
                SqlCommand SqlCmd = new SqlCommand();

                // Montar campos e parâmetros
                for (int i = 0; i < _Campos.Count; i++)
                {
                    if (i == 0)
                    {
                        strCampos += _Campos[i];
                        strCamposValores += "@" + _Campos[i];
                    }
                    else
                    {
                        strCampos = strCampos + "," + _Campos[i];
                        strCamposValores = strCamposValores + ",@" + _Campos[i];
                    }
                    // Inserir parâmetros
                    SqlCmd.Parameters.Add(
                        new SqlParameter("@" + _Campos[i], ConversaoObjetos.SetDBValor(_Valores[i])));
                }
                // Montar Comando SQL
                string sComandoSQL = "";

                sComandoSQL += "INSERT INTO " + _Tabela + " (" + strCampos + ") values (" + strCamposValores + ")";
                // The second statement selects the row whose Id equals @@IDENTITY, the last
                // identity value produced in this session by any statement, triggers included.
                // ExecuteScalar takes the first column of that row, so the new key is returned
                // only when the table's first column is the Id.
                sComandoSQL += ";SELECT * FROM " + _Tabela + " WHERE Id=@@IDENTITY ";
                SqlCmd.CommandText = sComandoSQL;

                // When the table has no identity column, @@IDENTITY is NULL and no row matches, so
                // ExecuteScalar yields null before the conversion.
                return ConversaoObjetos.GetDBInt32(ExecutarComandoObject(SqlCmd));
            }
            catch (Exception)
            {
                throw;
            }
        }

        public Int64 InserirNovo(List<string> _Campos, List<object> _Valores, string _Tabela)
        {
            return Inserir(_Campos, _Valores, _Tabela);
        }

        /// <summary>
        /// Inserir registro sem retornar o Id gerado
        /// </summary>
        /// <param name="_Campos">lista de campos a serem inseridos</param>
        /// <param name="_Valores">lista de valores já convertidos para SQL dos campos</param>
        /// <param name="_Tabela">a tabela onde se refere os campos e os valores</param>
        /// <returns></returns>
        public Int64 InserirSemIdentity(List<string> _Campos, List<object> _Valores, string _Tabela)
        {
            try
            {
                // Builds columns and parameters the same way as Inserir but skips the identity
                // lookup, so it also fits tables without an Id identity column.
                string strCampos = "";
                string strCamposValores = "";
                SqlCommand SqlCmd = new SqlCommand();

                // Montar campos e parâmetros
                for (int i = 0; i < _Campos.Count; i++)
                {
                    if (i == 0)
                    {
                        strCampos += _Campos[i];
                        strCamposValores += "@" + _Campos[i];
                    }
                    else
                    {
                        strCampos = strCampos + "," + _Campos[i];
                        strCamposValores = strCamposValores + ",@" + _Campos[i];
                    }
                    // Inserir parâmetros
                    SqlCmd.Parameters.Add(
                        new SqlParameter("@" + _Campos[i], ConversaoObjetos.SetDBValor(_Valores[i])));
                }
                // Montar Comando SQL
                string sComandoSQL = "";

                sComandoSQL += "INSERT INTO " + _Tabela + " (" + strCampos + ") values (" + strCamposValores + ")";
                SqlCmd.CommandText = sComandoSQL;
                ExecutarComandoObject(SqlCmd);

                // Always 0. The row count from the INSERT is not passed back.
                return 0;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Alterar registro, utiliza UPDATE()
        /// </summary>
        /// <param name="_Campos">lista de campos a serem inseridos</param>
        /// <param name="_Valores">lista de valores já convertidos para SQL dos campos</param>
        /// <param name="_Tabela">a tabela onde se refere os campos e os valores</param>
        /// <param name="_RegistroId">valor único do registro a ser alterado</param>
        /// <returns></returns>
        public Int64 Alterar(List<string> _Campos, List<object> _Valores, string _Tabela, string _RegistroId)
        {
            try
            {
                // Campos {Nome, Idade} gives "UPDATE Cliente SET Nome=@Nome,Idade=@Idade WHERE Id
                // = @Id". A field named Id would add a second @Id parameter beside the key, so the
                // key stays out of _Campos.
                string strCampos_Valores = "";
                SqlCommand SqlCmd = new SqlCommand();

                // Montar campos e parâmetros
                for (int i = 0; i < _Campos.Count; i++)
                {
                    if (i == 0)
                        strCampos_Valores = strCampos_Valores + _Campos[i] + "=@" + _Campos[i];
                    else
                        strCampos_Valores = strCampos_Valores + "," + _Campos[i] + "=@" + _Campos[i];

                    // Inserir parâmetros
                    SqlCmd.Parameters.Add(
                        new SqlParameter("@" + _Campos[i], ConversaoObjetos.SetDBValor(_Valores[i])));
                }
                // Montar Comando SQL
                string sComandoSQL = "";

                sComandoSQL += "UPDATE " + _Tabela + " SET " + strCampos_Valores;

                sComandoSQL += " WHERE Id = @Id ";

                // The id is sent as text, and SQL Server converts it to the Id column's type for
                // the comparison. The result is the affected row count, 0 when no row has that Id.
                SqlCmd.Parameters.Add(new SqlParameter("@Id", _RegistroId));

                SqlCmd.CommandText = sComandoSQL;
                return ConversaoObjetos.GetDBInt32(ExecutarComandoInt(SqlCmd));
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        public Int64 AlterarNovo(List<string> _Campos, List<object> _Valores, string _Tabela, string _RegistroId)
        {
            return Alterar(_Campos, _Valores, _Tabela, _RegistroId);
        }

        /// <summary>
        /// Excluir registro, utiliza DELETE()
        /// </summary>
        /// <param name="_Tabela">a tabela onde se refere os campos e os valores</param>
        /// <param name="_RegistroId">valor único do registro a ser excluído</param>
        /// <returns></returns>
        public Int64 Excluir(string _Tabela, string _RegistroId)
        {
            try
            {
                string strSql = "";
                strSql += "DELETE FROM " + _Tabela;
                strSql += " WHERE Id = @Id";

                SqlCommand SqlCmd = new SqlCommand(strSql);
                // A parameter whose Value is null is not sent at all, so null becomes an empty
                // string. Against an integer Id column SQL Server converts '' to 0.
                SqlCmd.Parameters.Add(new SqlParameter("@Id", (object)_RegistroId ?? string.Empty));

                return ExecutarComandoInt(SqlCmd);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public Int64 ExcluirNovo(string _Tabela, string _RegistroId)
        {
            return Excluir(_Tabela, _RegistroId);
        }

        /// <summary>
        /// Excluir registros, utiliza DELETE()
        /// </summary>
        /// <param name="_Tabela">a tabela onde se refere os campos e os valores</param>
        /// <param name="condicaoSql">condição dos registros a serem excluídos</param>
        /// <returns></returns>
        public Int64 ExcluirComCondicao(string _Tabela, string condicaoSql)
        {
            try
            {
                string strSql = "";
                strSql += "DELETE FROM " + _Tabela;
                // condicaoSql goes into the statement as written. An empty condition leaves "WHERE
                // " with nothing after it, which SQL Server rejects, so it cannot become a DELETE
                // with no WHERE.
                strSql += " WHERE " + condicaoSql;

                return ExecutarComandoInt(strSql);
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Obter próximo e anterior, ultimo e primeiro registro
        /// </summary>
        /// <param name="_Tabela">A tabela de onde será consultado o dado.</param>
        /// <param name="_Field">O campo que deseja trazer, se Id então deve trazer ID, como se fosse um SELECT id FROM CLIENTES.</param>
        /// <param name="_ValorRegistro">O campo a comparar.</param>
        /// <param name="_OpcaoNavegacao">Se Primeiro, Anterior, Proximo, Ultimo</param>
        public object Navegar(string _Tabela, string _Field, string _ValorRegistro, AmbienteHelper.TipoNavegacao _OpcaoNavegacao)
        {
            return Navegar(_Tabela, _Field, _ValorRegistro, _OpcaoNavegacao, null);
        }


        /// <summary>
        /// Obter próximo e anterior, ultimo e primeiro registro
        /// </summary>
        /// <param name="_Tabela">A tabela de onde será consultado o dado.</param>
        /// <param name="_Field">O campo que deseja trazer, se Id então deve trazer ID, como se fosse um SELECT id FROM CLIENTES.</param>
        /// <param name="_ValorRegistro">O campo a comparar.</param>
        /// <param name="_OpcaoNavegacao">Se Primeiro, Anterior, Proximo, Ultimo</param>
        public object Navegar(string _Tabela, string _Field, string _ValorRegistro, AmbienteHelper.TipoNavegacao _OpcaoNavegacao, string _CondicaoSql)
        {
            DataTable dtbl = new DataTable();

            try
            {
                string strWhere = "";
                SqlCommand cmdNavegar = new SqlCommand();
                // @valor is sent as text. Against a numeric column SQL Server converts it to the
                // column's type, so Proximo from "9" finds 10 instead of comparing strings. Null
                // becomes '' because a null-valued parameter is not sent.
                cmdNavegar.Parameters.AddWithValue("@valor", (object)_ValorRegistro ?? string.Empty);

                switch (_OpcaoNavegacao)
                {
                    // MIN and MAX always return one row, so Primeiro and Ultimo give DBNull.Value,
                    // not null, when no row passes the filter.
                    case AmbienteHelper.TipoNavegacao.Primeiro:
                        if (string.IsNullOrEmpty(_CondicaoSql) == false)
                            strWhere = "where " + _CondicaoSql;

                        cmdNavegar.CommandText = string.Format("select min({0}) from {1} {2}", _Field, _Tabela, strWhere);
                        dtbl = Consulta(cmdNavegar);
                        break;
                    // With values 3, 5, 9 and @valor "5", Anterior returns 3 and Proximo returns
                    // 9. From "3", Anterior finds no row and the method returns null. Every row
                    // beyond @valor is read, and only the first is used.
                    case AmbienteHelper.TipoNavegacao.Anterior:
                        strWhere = string.Format("where {0} < @valor ", _Field);

                        // _CondicaoSql is joined with AND and no parentheses, so a condition
                        // containing OR must carry its own parentheses to apply to the whole
                        // filter.
                        if (string.IsNullOrEmpty(_CondicaoSql) == false)
                            strWhere += string.Format(" and {0}", _CondicaoSql);

                        cmdNavegar.CommandText = string.Format("select {0} from {1} {2} order by {0} desc", _Field, _Tabela, strWhere);
                        dtbl = Consulta(cmdNavegar);
                        break;
                    case AmbienteHelper.TipoNavegacao.Proximo:
                        strWhere = string.Format("where {0} > @valor ", _Field);

                        if (string.IsNullOrEmpty(_CondicaoSql) == false)
                            strWhere += string.Format(" and {0}", _CondicaoSql);

                        cmdNavegar.CommandText = string.Format("select {0} from {1} {2} order by {0} asc", _Field, _Tabela, strWhere);
                        dtbl = Consulta(cmdNavegar);
                        break;
                    case AmbienteHelper.TipoNavegacao.Ultimo:
                        // "1 = 1" lets the optional condition always start with "and". Primeiro
                        // builds its WHERE only when a condition is given.
                        strWhere = " where 1 = 1 ";

                        if (string.IsNullOrEmpty(_CondicaoSql) == false)
                            strWhere += string.Format(" and {0}", _CondicaoSql);

                        cmdNavegar.CommandText = string.Format("select max({0}) from {1} {2}", _Field, _Tabela, strWhere);
                        dtbl = Consulta(cmdNavegar);
                        break;
                    case AmbienteHelper.TipoNavegacao.Atual:
                        strWhere = string.Format("where {0} = @valor", _Field);

                        if (string.IsNullOrEmpty(_CondicaoSql) == false)
                            strWhere += string.Format(" and {0}", _CondicaoSql);

                        cmdNavegar.CommandText = string.Format("select {0} from {1} {2}", _Field, _Tabela, strWhere);
                        dtbl = Consulta(cmdNavegar);
                        break;
                    // Localizar and any other value land here and behave as Atual: the value
                    // itself if it exists, otherwise null.
                    default:
                        strWhere = string.Format("where {0} = @valor", _Field);

                        if (string.IsNullOrEmpty(_CondicaoSql) == false)
                            strWhere += string.Format(" and {0}", _CondicaoSql);

                        cmdNavegar.CommandText = string.Format("select {0} from {1} {2}", _Field, _Tabela, strWhere);
                        dtbl = Consulta(cmdNavegar);
                        break;
                }

                // Rows[0][0] can be DBNull.Value (from MIN or MAX). Null is returned only when the
                // query yields no row.
                if (dtbl != null && dtbl.Rows.Count > 0)
                    return dtbl.Rows[0][0];

                return null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public Int64 GetProximaSequencia(string nomeTabela, string nomeColuna, string filtroPesquisa)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                string condicaoWhere = string.Empty;
                // The same filter limits both the max and the existence check, so numbering runs
                // separately within each filtered group.
                if (string.IsNullOrEmpty(filtroPesquisa) == false)
                    condicaoWhere = " where " + filtroPesquisa;

                // The script collects every free value from 1 to max+1 and returns the first one
                // found. With 1, 2, 4 stored it finds 3 and 5 and returns 3. With 1, 2, 3 it
                // returns 4. With no rows, or only NULLs, max is NULL, isnull turns it into 0 and
                // the result is 1. Values below 1 are never returned.
                cmd.CommandText = string.Format(
@"

declare @retorno table (codigo bigint)
declare @inicial bigint
declare @final bigint

select @inicial = 1, @final = max({1}) from {0} {2}

while (@inicial <= isnull(@final,0) + 1) begin
	if (not exists(select {1} from (select {1} from {0} {2}) as t where {1} = @inicial)) 
		begin
			insert into @retorno values(@inicial)
		end
	set @inicial = @inicial + 1
end

select top 1 codigo from @retorno

"
, nomeTabela
, nomeColuna
, condicaoWhere);

                // The loop runs once per value up to max+1 and queries the filtered rows each
                // time, so its cost grows with the largest stored value. Nothing is written, so
                // the number is not held for the caller until it inserts it.
                return ConversaoObjetos.GetDBInt64(this.ExecutarComandoObject(cmd));
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Obter as colunas de uma tabela SQL Server
        /// </summary>
        /// <param name="_TabelaNome">Nome da tabela</param>
        /// <returns></returns>
        public List<string> GetColunasTabela(string _TabelaNome)
        {
            try
            {
                List<string> retorno = new List<string>();
                // Matches on TABLE_NAME only, so same-named tables in different schemas all
                // contribute columns. With no ORDER BY, the column order is whatever the server
                // returns.
                SqlCommand SqlCmd = new SqlCommand(@"SELECT * FROM INFORMATION_SCHEMA.Columns WHERE TABLE_NAME = @tabela");
                SqlCmd.Parameters.AddWithValue("@tabela", (object)_TabelaNome ?? string.Empty);
                DataTable dtbl = Consulta(SqlCmd);

                // A table that is not found gives null, not an empty list.
                if (dtbl == null || dtbl.Rows.Count == 0)
                    return null;

                foreach (DataRow dr in dtbl.Rows)
                {
                    retorno.Add(ConversaoObjetos.GetDBString(dr["COLUMN_NAME"]));
                }
                return retorno;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Obter uma coluna específica pelo Id
        /// </summary>
        /// <param name="_TabelaNome">Nome da tabela</param>
        /// <param name="_FieldName">Nome do campo</param>
        /// <param name="_Id">Id do registro a ser pesquisado</param>
        /// <returns></returns>
        public static object ConsultaCampoTabela(string _TabelaNome, string _FieldName, Int64 _Id)
        {
            DbHelper helper = new DbHelper();
            try
            {
                // Opens a connection of its own with no transaction, so the query does not join a
                // transaction held by another DbHelper instance. The finally block closes that
                // connection whether the query succeeds or throws.
                helper.IniciarTransacao(false);
                SqlCommand SqlCmd = helper.GetCommand();
                // Only the id is a parameter. The table and field names go into the text as given.
                SqlCmd.CommandText = "select " + _FieldName + " from " + _TabelaNome + " where id = @id";
                SqlCmd.Parameters.AddWithValue("@id", _Id);

                return helper.ExecutarComandoObject(SqlCmd);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                helper.FinalizarTransacao();
            }
        }

        /// <summary>
        /// Obter todas as linhas de uma tabela SQL
        /// </summary>
        /// <param name="tabelaNome">Nome da tabela</param>
        /// <param name="condicaoConsulta">Where da consulta</param>
        /// <param name="ordemConsulta">Ordenação da consulta</param>
        /// <returns></returns>
        public static DataTable ConsultaDataTable(string tabelaNome, string condicaoConsulta, string ordemConsulta)
        {
            DbHelper helper = new DbHelper();
            DataTable dtbl = new DataTable();

            try
            {
                helper.IniciarTransacao(false);
                SqlCommand SqlCmd = helper.GetCommand();
                SqlCmd.CommandText = string.Format("select * from {0}", tabelaNome);

                // Condition and ordering are inserted as written. Only the WHERE and ORDER BY
                // keywords are added here.
                if (string.IsNullOrEmpty(condicaoConsulta) == false)
                    SqlCmd.CommandText += string.Format(" where {0}", condicaoConsulta);

                if (string.IsNullOrEmpty(ordemConsulta) == false)
                    SqlCmd.CommandText += string.Format(" order by {0}", ordemConsulta);

                dtbl = helper.ExecutarConsultaDataTable(SqlCmd);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                helper.FinalizarTransacao();
                helper.Dispose();
            }
            return dtbl;
        }

        /// <summary>
        /// Executar um comando em SQL
        /// </summary>
        /// <param name="comando">Corpo do comando</param>
        public static void ExecutaComando(string comando)
        {
            DbHelper helper = new DbHelper();
            // Runs on a new connection without a transaction, so the statement commits on its own
            // when it completes.
            helper.IniciarTransacao(false);
            SqlCommand SqlCmd = helper.GetCommand();
            SqlCmd.CommandText = comando;

            helper.ExecutarComando(SqlCmd);
            helper.FinalizarTransacao();
            helper.Dispose();
        }

        public void BackupSql(string pastaDestino)
        {
            
        }
        public void RestauraBackup()
        { }

    }
}
