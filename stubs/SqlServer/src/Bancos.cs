// Dublê do SQL Server (stubs/SqlServer): um arquivo SQLite por banco (o Initial Catalog do login).
// Um banco que ainda não existe é criado e recebe o script de esquema (T-SQL); BACKUP copia o
// banco para o arquivo pedido e RESTORE o traz de volta.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace DorsaTra.Stubs.SqlServer
{
    static class Bancos
    {
        public static string Pasta;
        public static string ScriptEsquema;
        static readonly object trava = new object();

        public static string Arquivo(string nome)
        {
            if (!Regex.IsMatch(nome ?? "", @"^[A-Za-z0-9_\-]+$"))
                throw new ErroSql(911, $"Database '{nome}' does not exist. Make sure that the name is entered correctly.");
            return Path.Combine(Pasta, nome.ToLowerInvariant() + ".db");
        }

        public static bool Existe(string nome) => File.Exists(Arquivo(nome));

        /// <summary>Abre o banco; cria-o (com o esquema, menos o master) quando ainda não existe.</summary>
        public static SqliteConnection Abrir(string nome, bool criar = true, bool comEsquema = true)
        {
            string arquivo = Arquivo(nome);
            lock (trava)
            {
                if (!File.Exists(arquivo))
                {
                    if (!criar) throw new ErroSql(911, $"Database '{nome}' does not exist. Make sure that the name is entered correctly.");
                    Criar(arquivo, comEsquema && !nome.Equals("master", StringComparison.OrdinalIgnoreCase));
                }
            }
            return AbrirArquivo(arquivo);
        }

        public static SqliteConnection AbrirArquivo(string arquivo, bool somenteLeitura = false)
        {
            var c = new SqliteConnection(new SqliteConnectionStringBuilder
            {
                DataSource = arquivo, Pooling = false,
                Mode = somenteLeitura ? SqliteOpenMode.ReadOnly : SqliteOpenMode.ReadWriteCreate
            }.ToString());
            c.Open();
            Configurar(c);
            return c;
        }

        static void Criar(string arquivo, bool comEsquema)
        {
            try
            {
                using (var c = AbrirArquivo(arquivo))
                {
                    var ex = new Executor(c);
                    ex.Comando("PRAGMA journal_mode=WAL");
                    if (!comEsquema) return;
                    ex.Comando("BEGIN");
                    var vazio = new Dictionary<string, object>();
                    foreach (var inst in Tradutor.TraduzirLote(ScriptEsquema))
                        foreach (var sql in inst.Sql) ex.Executar(sql, vazio, inst.Cmd);
                    ex.Comando("COMMIT");
                }
            }
            catch
            {
                SqliteConnection.ClearAllPools();
                File.Delete(arquivo);
                throw;
            }
        }

        /// <summary>Comparação de texto do SQL Server (Latin1_General_CI_AS) e o LIKE que a usa.</summary>
        static void Configurar(SqliteConnection c)
        {
            c.CreateCollation(Tradutor.Colacao, (a, b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), CultureInfo.InvariantCulture,
                CompareOptions.IgnoreCase | CompareOptions.IgnoreKanaType | CompareOptions.IgnoreWidth));
            c.CreateFunction("like", (object padrao, object texto) => Como(Txt(padrao), Txt(texto), null), isDeterministic: true);
            c.CreateFunction("like", (object padrao, object texto, object escape) => Como(Txt(padrao), Txt(texto), Txt(escape)), isDeterministic: true);
            using (var k = c.CreateCommand()) { k.CommandText = "PRAGMA busy_timeout = 5000"; k.ExecuteNonQuery(); }
        }

        static readonly ConcurrentDictionary<string, Regex> padroes = new ConcurrentDictionary<string, Regex>();

        static string Txt(object v) => v == null || v is DBNull ? null : Convert.ToString(v, CultureInfo.InvariantCulture);

        static bool? Como(string padrao, string texto, string escape)
        {
            if (padrao == null || texto == null) return null;
            var re = padroes.GetOrAdd(padrao + "\u0001" + escape, _ =>
            {
                var sb = new StringBuilder("^");
                for (int i = 0; i < padrao.Length; i++)
                {
                    char ch = padrao[i];
                    if (escape != null && escape.Length == 1 && ch == escape[0] && i + 1 < padrao.Length) sb.Append(Regex.Escape(padrao[++i].ToString()));
                    else if (ch == '%') sb.Append(".*");
                    else if (ch == '_') sb.Append('.');
                    else if (ch == '[')
                    {
                        int f = padrao.IndexOf(']', i + 1);
                        if (f < 0) { sb.Append("\\["); continue; }
                        string classe = padrao.Substring(i + 1, f - i - 1).Replace("\\", "\\\\");
                        sb.Append('[').Append(classe).Append(']');
                        i = f;
                    }
                    else sb.Append(Regex.Escape(ch.ToString()));
                }
                return new Regex(sb.Append("$").ToString(), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Singleline);
            });
            return re.IsMatch(texto.TrimEnd(' '));
        }

        /// <summary>BACKUP DATABASE nome TO DISK = arquivo.</summary>
        public static void Backup(string nome, string destino)
        {
            destino = Caminho(destino);
            using (var origem = Abrir(nome, criar: false))
            {
                if (File.Exists(destino)) File.Delete(destino);
                using (var copia = AbrirArquivo(destino))
                {
                    origem.BackupDatabase(copia);
                    // um arquivo só, sem o -wal/-shm que a leitura do RESTORE deixaria ao lado
                    new Executor(copia).Comando("PRAGMA journal_mode=DELETE");
                }
            }
        }

        /// <summary>RESTORE DATABASE nome FROM DISK = arquivo (o arquivo de um BACKUP deste dublê).</summary>
        public static void Restaurar(string nome, string origem)
        {
            origem = Caminho(origem);
            if (!File.Exists(origem)) throw new ErroSql(3201, $"Cannot open backup device '{origem}'. Operating system error 2(The system cannot find the file specified.).");
            using (var copia = AbrirArquivo(origem, somenteLeitura: true))
            {
                try { using (var k = copia.CreateCommand()) { k.CommandText = "select count(*) from sqlite_master"; k.ExecuteScalar(); } }
                catch (SqliteException) { throw new ErroSql(3241, $"The media family on device '{origem}' is incorrectly formed. SQL Server cannot process this media family."); }
                using (var banco = Abrir(nome, comEsquema: false)) copia.BackupDatabase(banco);
            }
        }

        // Caminhos do Windows (barra invertida) chegam como o programa os monta.
        static string Caminho(string p) => (p ?? "").Replace('\\', '/');
    }
}
