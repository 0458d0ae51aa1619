// Dublê do SQL Server (stubs/SqlServer): executa no SQLite as instruções traduzidas e devolve
// os resultados com os tipos do SQL Server (decimal(p,s), bit, datetime, nvarchar...), lidos do tipo
// declarado de cada coluna no esquema.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace DorsaTra.Stubs.SqlServer
{
    class Resultado
    {
        public List<string> Nomes;          // null: instrução sem conjunto de linhas
        public List<TipoColuna> Tipos;
        public List<object[]> Linhas;
        public long Afetadas = -1;
        public ushort Cmd;
    }

    class Executor
    {
        public readonly SqliteConnection Conexao;
        readonly sqlite3 db;
        /// <summary>Chamado antes de cada instrução que escreve (a sessão abre ali a transação adiada).</summary>
        public Action AntesDeEscrever;

        public Executor(SqliteConnection conexao) { Conexao = conexao; db = conexao.Handle; }

        public void Comando(string sql)
        {
            int rc = raw.sqlite3_exec(db, sql);
            if (rc != raw.SQLITE_OK) throw Erro();
        }

        public bool SemTransacao => raw.sqlite3_get_autocommit(db) != 0;

        /// <summary>Executa uma instrução SQLite com os parâmetros do RPC (nomes sem diferença de maiúsculas).</summary>
        public Resultado Executar(string sql, IDictionary<string, object> parametros, ushort cmd)
        {
            int rc = raw.sqlite3_prepare_v2(db, sql, out sqlite3_stmt st);
            if (rc != raw.SQLITE_OK) throw Erro();
            using (st)
            {
                int n = raw.sqlite3_bind_parameter_count(st);
                for (int i = 1; i <= n; i++)
                {
                    string nome = raw.sqlite3_bind_parameter_name(st, i).utf8_to_string();
                    if (nome == null || !parametros.TryGetValue(nome, out object v))
                        throw new ErroSql(137, $"Must declare the scalar variable \"{nome}\".", 15);
                    Ligar(st, i, v);
                }
                if (raw.sqlite3_stmt_readonly(st) == 0) AntesDeEscrever?.Invoke();
                int colunas = raw.sqlite3_column_count(st);
                var res = new Resultado { Cmd = cmd };
                if (colunas > 0) { res.Nomes = new List<string>(); res.Linhas = new List<object[]>(); }
                var declarados = new string[colunas];
                for (int c = 0; c < colunas; c++)
                {
                    res.Nomes.Add(raw.sqlite3_column_name(st, c).utf8_to_string());
                    declarados[c] = raw.sqlite3_column_decltype(st, c).utf8_to_string();
                }
                while ((rc = raw.sqlite3_step(st)) == raw.SQLITE_ROW)
                {
                    var linha = new object[colunas];
                    for (int c = 0; c < colunas; c++)
                    {
                        switch (raw.sqlite3_column_type(st, c))
                        {
                            case raw.SQLITE_INTEGER: linha[c] = raw.sqlite3_column_int64(st, c); break;
                            case raw.SQLITE_FLOAT: linha[c] = raw.sqlite3_column_double(st, c); break;
                            case raw.SQLITE_TEXT: linha[c] = raw.sqlite3_column_text(st, c).utf8_to_string(); break;
                            case raw.SQLITE_BLOB: linha[c] = raw.sqlite3_column_blob(st, c).ToArray(); break;
                            default: linha[c] = null; break;
                        }
                    }
                    res.Linhas.Add(linha);
                }
                if (rc != raw.SQLITE_DONE) throw Erro();
                if (colunas > 0) Tipar(res, declarados);
                else res.Afetadas = raw.sqlite3_changes(db);
                return res;
            }
        }

        static void Ligar(sqlite3_stmt st, int i, object v)
        {
            switch (v)
            {
                case null: raw.sqlite3_bind_null(st, i); break;
                case long l: raw.sqlite3_bind_int64(st, i, l); break;
                case bool b: raw.sqlite3_bind_int64(st, i, b ? 1 : 0); break;
                case decimal d: raw.sqlite3_bind_double(st, i, (double)d); break;
                case double f: raw.sqlite3_bind_double(st, i, f); break;
                case byte[] bs: raw.sqlite3_bind_blob(st, i, bs); break;
                default: raw.sqlite3_bind_text(st, i, Convert.ToString(v, CultureInfo.InvariantCulture)); break;
            }
        }

        // ------------------------------------------------------------------ tipos

        static readonly Regex DataHoraTexto = new Regex(@"^\d{4}-\d{2}-\d{2}[ T]\d{2}:\d{2}(:\d{2}(\.\d{1,7})?)?$");
        static readonly Regex DataTexto = new Regex(@"^\d{4}-\d{2}-\d{2}$");

        /// <summary>Dá a cada coluna o tipo do SQL Server e converte os valores para ele.</summary>
        static void Tipar(Resultado res, string[] declarados)
        {
            res.Tipos = new List<TipoColuna>();
            for (int c = 0; c < declarados.Length; c++)
            {
                var tipo = declarados[c] != null ? DoDeclarado(declarados[c]) : null;
                if (tipo == null) tipo = Inferir(res.Linhas.Select(l => l[c]).Where(v => v != null).ToList());
                res.Tipos.Add(tipo);
                foreach (var l in res.Linhas) l[c] = ConverterValor(tipo, l[c], res.Nomes[c]);
            }
        }

        /// <summary>Tipo T-SQL declarado no esquema (decimal(18,2), bit, datetime, nvarchar(50)...).</summary>
        public static TipoColuna DoDeclarado(string declarado)
        {
            var m = Regex.Match(declarado.ToLowerInvariant().Trim(), @"^([a-z0-9_ ]+?)\s*(\(\s*(-?\d+)\s*(,\s*(\d+)\s*)?\))?$");
            if (!m.Success) return null;
            string nome = Regex.Replace(m.Groups[1].Value, " real$", "");
            int a = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0;
            int b = m.Groups[5].Success ? int.Parse(m.Groups[5].Value) : 0;
            switch (nome)
            {
                case "integer": case "bigint": return TipoColuna.Int(8);
                case "int": return TipoColuna.Int(4);
                case "smallint": return TipoColuna.Int(2);
                case "tinyint": return TipoColuna.Int(1);
                case "bit": return TipoColuna.De(TipoColuna.Classe.Bit);
                case "decimal": case "numeric": return TipoColuna.Dec(m.Groups[3].Success ? a : 18, b);
                case "money": return TipoColuna.Dec(19, 4);
                case "smallmoney": return TipoColuna.Dec(10, 4);
                case "float": case "real": case "double": return TipoColuna.De(TipoColuna.Classe.Float);
                case "datetime": case "datetime2": case "smalldatetime": return TipoColuna.De(TipoColuna.Classe.DataHora);
                case "date": return TipoColuna.De(TipoColuna.Classe.Data);
                case "nvarchar": case "varchar": case "nchar": case "char": return TipoColuna.Txt(m.Groups[3].Success ? a : 1);
                case "text": case "ntext": case "xml": case "uniqueidentifier": return TipoColuna.Txt(-1);
                case "varbinary": case "binary": return TipoColuna.Bin(m.Groups[3].Success ? a : 1);
                case "image": return TipoColuna.Bin(-1);
                default: return null;
            }
        }

        /// <summary>Tipo de uma coluna calculada (sum, max, ifnull...), pelos valores que ela trouxe.</summary>
        static TipoColuna Inferir(List<object> valores)
        {
            if (valores.Count == 0) return TipoColuna.Int(4);
            if (valores.All(v => v is long)) return TipoColuna.Int(8);
            if (valores.All(v => v is long || v is double))
            {
                int escala = valores.Max(v => Escala(Convert.ToDecimal(v, CultureInfo.InvariantCulture)));
                return TipoColuna.Dec(38, Math.Max(escala, 2));
            }
            if (valores.All(v => v is byte[])) return TipoColuna.Bin(-1);
            if (valores.All(v => v is string s && DataHoraTexto.IsMatch(s))) return TipoColuna.De(TipoColuna.Classe.DataHora);
            if (valores.All(v => v is string s && DataTexto.IsMatch(s))) return TipoColuna.De(TipoColuna.Classe.Data);
            int maior = valores.Max(v => Convert.ToString(v, CultureInfo.InvariantCulture).Length);
            return TipoColuna.Txt(maior <= 4000 ? 4000 : -1);
        }

        static int Escala(decimal d) => (decimal.GetBits(d / 1.0000000000000000000000000000m)[3] >> 16) & 0xFF;

        static readonly string[] FormatosData = { "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd",
            "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss" };

        static object ConverterValor(TipoColuna tipo, object v, string coluna)
        {
            if (v == null) return null;
            var ci = CultureInfo.InvariantCulture;
            try
            {
                switch (tipo.C)
                {
                    case TipoColuna.Classe.Inteiro:
                        if (v is string si) return si.Trim().Length == 0 ? 0L : long.Parse(si.Trim(), ci);
                        return v is double di ? (long)Math.Truncate(di) : v is long ? v : throw new FormatException();
                    case TipoColuna.Classe.Bit:
                        if (v is string sb) return sb.Trim() == "1" || sb.Trim().Equals("true", StringComparison.OrdinalIgnoreCase);
                        return Convert.ToDouble(v, ci) != 0;
                    case TipoColuna.Classe.Decimal:
                        if (v is string sd) return decimal.Parse(sd.Trim(), NumberStyles.Float, ci);
                        return Convert.ToDecimal(v, ci);
                    case TipoColuna.Classe.Float:
                        return Convert.ToDouble(v, ci);
                    case TipoColuna.Classe.DataHora:
                    case TipoColuna.Classe.Data:
                        return DateTime.ParseExact((string)v, FormatosData, ci, DateTimeStyles.None);
                    case TipoColuna.Classe.Texto:
                        if (v is byte[] bt) return Encoding.UTF8.GetString(bt);
                        return v is double dt ? dt.ToString("R", ci) : Convert.ToString(v, ci);
                    case TipoColuna.Classe.Binario:
                        return v is byte[] ? v : Encoding.UTF8.GetBytes(Convert.ToString(v, ci));
                }
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
            }
            throw new ErroSql(245, $"Conversion failed when converting the value '{v}' of column '{coluna}' to {tipo.C}.");
        }

        // ------------------------------------------------------------------ erros

        ErroSql Erro()
        {
            int estendido = raw.sqlite3_extended_errcode(db);
            string msg = raw.sqlite3_errmsg(db).utf8_to_string();
            return Mapear(estendido, msg);
        }

        public static ErroSql Mapear(int estendido, string msg)
        {
            Match m;
            switch (estendido)
            {
                case 1555: case 2067: // SQLITE_CONSTRAINT_PRIMARYKEY / UNIQUE
                    m = Regex.Match(msg, @"failed: (\w+)\.");
                    return new ErroSql(2627, $"Violation of PRIMARY KEY constraint. Cannot insert duplicate key in object 'dbo.{m.Groups[1].Value}'. ({msg})", 14);
                case 1299: // SQLITE_CONSTRAINT_NOTNULL
                    return new ErroSql(515, $"Cannot insert the value NULL into column. ({msg})");
                case 5: case 517: case 6: // BUSY / LOCKED
                    return new ErroSql(1222, "Lock request time out period exceeded.");
            }
            if ((m = Regex.Match(msg, @"^no such table: (.+)$")).Success) return new ErroSql(208, $"Invalid object name '{m.Groups[1].Value}'.");
            if ((m = Regex.Match(msg, @"^no such column: (.+)$")).Success) return new ErroSql(207, $"Invalid column name '{m.Groups[1].Value}'.");
            if ((m = Regex.Match(msg, @"near ""(.*)"": syntax error")).Success) return new ErroSql(102, $"Incorrect syntax near '{m.Groups[1].Value}'.", 15);
            if ((m = Regex.Match(msg, @"^duplicate column name: (.+)$")).Success) return new ErroSql(2705, $"Column names in each table must be unique. Column name '{m.Groups[1].Value}' is specified more than once.");
            return new ErroSql(50000, msg);
        }
    }
}
