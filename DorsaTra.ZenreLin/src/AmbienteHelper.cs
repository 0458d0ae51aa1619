/*
 * Holds process-wide static settings and the shared enums; DbHelper.SetarAmbiente fills the string
 * fields from INI values, and DbHelper.AbrirConexao reads connectionString.
 */
using System.Data.SqlClient;
using DorsaTra.SydeLix;
using System.Windows.Forms;

namespace DorsaTra.ZenreLin
{
    public static class AmbienteHelper
    {
        public static string ambienteBancoDeDados = string.Empty;
        public static string ambienteConexao = string.Empty;
        /// <summary>
        /// Empty until SetarAmbiente or GetConnectionString runs; AbrirConexao throws while it is
        /// still empty.
        /// </summary>
        public static string connectionString = string.Empty;
        public static bool acessoAdministrador = false;

        public enum TipoBancoDados
        { SqlServer = 1, SqlServerCE = 2, Postgree = 3, Firebird = 4, Oracle = 5, MySql = 6 }

        public enum StatusCadastro
        { Inicio = 1, Inserindo = 2, Editando = 3, Navegando = 4,
          /// <summary>
          /// Aliases reuse earlier values, so Navegacao equals Navegando (4); only Pesquisa (5)
          /// adds a new value.
          /// </summary>
          Navegacao = Navegando, Inclusao = Inserindo, Alteracao = Editando, Pesquisa = 5 } // nomes usados pelo frmCadastro
        
        public enum TipoManutencao
        { Inclusao = 1, Alteracao = 2, Exclusao = 3 }

        public enum TipoNavegacao { Primeiro = 1, Anterior = 2, Proximo = 3, Ultimo = 4, Atual = 5, Localizar = 6 };

        public enum TipoConexao
        { Local = 1, Rede = 2, Externo = 3 }

        public enum BancoDeDados
        { Producao = 1, Homologacao = 2 }
    }
}
