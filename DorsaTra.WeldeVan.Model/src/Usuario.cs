/*
 * Reads and saves system users in the Usuario table: login, name, password, company and the
 * permission flags for the back office and for account actions. Pesquisa combines optional filters
 * for id, part of the name and exact login. Consulta and ConsultaPorLogin each load one user and
 * return an empty Usuario with Id 0 when nothing matches. Gravar passes the password through
 * Criptografar before it inserts or updates. Every method opens a transaction only if none is
 * active, and only the call that opened it finishes, cancels or disposes it. This lets these
 * methods run inside a larger unit of work.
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
   /// <summary>
   /// A table-backed user record. Both constructors set the table name, and the second also
   /// attaches a shared helper.
   /// </summary>
   public class Usuario : ZenreLin.FuncoesCadastro
    {
        public Int64 Id { get; set; }
        public string Nome { get; set; }
        public string Login { get; set; }
        /// <summary>
        /// Gravar passes this value through Criptografar on every save, whatever the property holds
        /// at that moment.
        /// </summary>
        public string Senha { get; set; }
        public Int64 IdEmpresa { get; set; }
        public bool PermiteAcessoRetaguarda { get; set; }
        public bool PermiteTransferirConta { get; set; }
        public bool PermiteCancelarConta { get; set; }
        public bool PermiteReabrirConta { get; set; }
        public bool PermiteFecharConta { get; set; }
        public bool PermiteCancelarItemNaConta { get; set; }

        public Usuario()
        {
            SetTabelaNome("Usuario");
        }

        /// <summary>
        /// Pass the caller's helper so that lookups during login or other operations share its
        /// transaction.
        /// </summary>
        public Usuario(DbHelper objHelper)
        {
            SetTabelaNome("Usuario");
            SetHelper(objHelper);
        }

        /// <summary>
        /// Id 0 turns off the id test. Nome matches as a substring and Login matches exactly. For
        /// example, Nome "Ana" with Login empty returns every user whose name contains "Ana".
        /// Adding Login "ana1" narrows the result to the rows whose login equals "ana1".
        /// </summary>
        public DataTable Pesquisa(Usuario objFiltro)
        {
            if (string.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool _CriouTransacao = false;
            DataTable objTable = new DataTable();
            try
            {
                // The flag marks this call as the owner of the transaction, so a caller's
                // transaction is not committed or disposed here.
                if (!Helper.ExisteTransacaoAtiva())
                {
                    _CriouTransacao = true;
                    Helper.IniciarTransacao();
                }

                SqlCommand objCommandFiltroPesquisa = Helper.GetCommand();
                objCommandFiltroPesquisa.CommandText = @"select * from usuario where (id = @id or @id = 0)";

                objCommandFiltroPesquisa.Parameters.AddWithValue("@id", objFiltro.Id);

                if (!string.IsNullOrEmpty(objFiltro.Nome))
                {
                    // The wildcards are added in SQL around the parameter, so the name text is
                    // never spliced into the command.
                    objCommandFiltroPesquisa.CommandText += " and nome like '%'+@nome+'%'";
                    objCommandFiltroPesquisa.Parameters.AddWithValue("@nome", objFiltro.Nome);
                }
                if (!string.IsNullOrEmpty(objFiltro.Login))
                {
                    objCommandFiltroPesquisa.CommandText += " and login = @login";
                    objCommandFiltroPesquisa.Parameters.AddWithValue("@login", objFiltro.Login);
                }

                objTable = Helper.Consulta(objCommandFiltroPesquisa);

                if (_CriouTransacao)
                    Helper.FinalizarTransacao();

            }
            catch (Exception ex)
            {
                if (_CriouTransacao)
                    Helper.CancelarTransacao();

                // A bare throw rethrows the original exception after the rollback, with its stack
                // trace.
                throw;
            }
            finally
            {
                if (_CriouTransacao)
                    Helper.Dispose();
            }
            return objTable;
        }
        /// <summary>
        /// The query is parameterized by id, and only the first converted row is returned. With no
        /// row, the result is a new Usuario with Id 0.
        /// </summary>
        public Usuario Consulta(Int64 _Idregistro)
        {
            Usuario resultado = new Usuario();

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
                comandoConsulta.CommandText = "select * from Usuario where id = @id";
                comandoConsulta.Parameters.AddWithValue("@id", _Idregistro);
                DataTable r_consulta = Helper.Consulta(comandoConsulta);

                if (r_consulta.Rows.Count > 0)
                    resultado = ConversaoObjetos.ConverterParaLista<Usuario>(r_consulta)[0];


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
        /// Login is compared exactly. If several rows match, only the first row of the result is
        /// used. If none matches, the caller receives a Usuario with Id 0 and must test Id to
        /// detect a failed lookup.
        /// </summary>
        public Usuario ConsultaPorLogin(String _Login)
        {
            Usuario resultado = new Usuario();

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
                comandoConsulta.CommandText = "select * from Usuario where login = @login";
                comandoConsulta.Parameters.AddWithValue("@login", _Login);
                DataTable r_consulta = Helper.Consulta(comandoConsulta);

                if (r_consulta.Rows.Count > 0)
                    resultado = ConversaoObjetos.ConverterParaLista<Usuario>(r_consulta)[0];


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
        /// Id above zero updates that row after ValidarAlteracao. Otherwise ValidarInclusao runs,
        /// the row is inserted and Id receives the new key. Either validation can throw, which
        /// rolls back the transaction if this call owns it.
        /// </summary>
        public override void Gravar()
        {
            if (string.IsNullOrEmpty(varTabela))
                throw new TorlaLorError("Nome da tabela deve ser configurado para uso da classe - funcão SetTabelaNome");

            bool _CriouTransacao = false;
            try
            {
                // Column names and values are matched by position. The order differs from the
                // property declarations, so both lists must change together.
                List<string> objCampos = new List<string>() { "Login", "Nome", "Senha", "IdEmpresa", "PermiteAcessoRetaguarda", "PermiteCancelarConta", "PermiteCancelarItemNaConta", "PermiteFecharConta", "PermiteReabrirConta", "PermiteTransferirConta" };
                List<object> objValores = new List<object>() { this.Login, this.Nome, this.Senha.Criptografar(),this.IdEmpresa,this.PermiteAcessoRetaguarda, this.PermiteCancelarConta, this.PermiteCancelarItemNaConta, this.PermiteFecharConta, this.PermiteReabrirConta, this.PermiteTransferirConta,};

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
        /// Shallow copy: Senha and other references point to the same objects as the original, and
        /// value fields are duplicated.
        /// </summary>
        public Usuario Clonar()
        {
            return (Usuario)this.MemberwiseClone();
        }
    }
}
