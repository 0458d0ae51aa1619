// Dublê do SQL Server (stubs/SqlServer): reescreve em SQL do SQLite só o T-SQL que o WeldeVan envia
// (top, isnull, convert, + entre textos, @@IDENTITY, UPDATE ... FROM, o lote DECLARE/WHILE de
// DbHelper.GetProximaSequencia, BACKUP/RESTORE/ALTER DATABASE, o TRY/CATCH da restauração, DBCC CHECKIDENT,
// IDENTITY_INSERT, INFORMATION_SCHEMA.Columns, CREATE/ALTER TABLE) e separa o lote em instruções.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace DorsaTra.Stubs.SqlServer
{
    enum TipoToken { Palavra, Identificador, Numero, Texto, Parametro, Global, Simbolo }

    class Token
    {
        public TipoToken T;
        public string V;
        public bool Espaco;
        public Token(TipoToken t, string v, bool espaco = true) { T = t; V = v; Espaco = espaco; }
        public bool E(string palavra) => T == TipoToken.Palavra && string.Equals(V, palavra, StringComparison.OrdinalIgnoreCase);
        public bool S(string simbolo) => T == TipoToken.Simbolo && V == simbolo;
        public override string ToString() => V;
    }

    /// <summary>Uma instrução já traduzida, pronta para o executor.</summary>
    class Instrucao
    {
        public enum Tipos { Sqlite, Nada, Use, Backup, Restore, CheckIdent, Tentativa, Erro }
        public Tipos Tipo = Tipos.Sqlite;
        public List<string> Sql = new List<string>();
        public ushort Cmd;                 // curCmd do DONE (select/insert/update/delete)
        public Token Banco, Arquivo;       // USE, BACKUP, RESTORE (nome ou parâmetro)
        public string Tabela;              // DBCC CHECKIDENT
        public long Valor;
        public List<Instrucao> Tentar, Capturar;   // BEGIN TRY ... END TRY BEGIN CATCH ... END CATCH
        public string Original;
    }

    class ErroSql : Exception
    {
        public int Numero; public byte Classe;
        public ErroSql(int numero, string mensagem, byte classe = 16) : base(mensagem) { Numero = numero; Classe = classe; }
    }

    static class Tradutor
    {
        public const string Colacao = "CI_AS";

        // ---------------------------------------------------------------- tokens

        public static List<Token> Tokenizar(string sql)
        {
            var r = new List<Token>();
            int i = 0, n = sql.Length;
            bool espaco = false;
            while (i < n)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c)) { espaco = true; i++; continue; }
                if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; espaco = true; continue; }
                if (c == '/' && i + 1 < n && sql[i + 1] == '*') { int f = sql.IndexOf("*/", i + 2); i = f < 0 ? n : f + 2; espaco = true; continue; }
                int ini = i;
                if ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'') { i++; c = '\''; ini = i; }
                if (c == '\'')
                {
                    i++;
                    while (i < n) { if (sql[i] == '\'') { if (i + 1 < n && sql[i + 1] == '\'') { i += 2; continue; } break; } i++; }
                    i++;
                    r.Add(new Token(TipoToken.Texto, sql.Substring(ini, Math.Min(i, n) - ini), espaco));
                }
                else if (c == '[')
                {
                    int f = sql.IndexOf(']', i);
                    if (f < 0) f = n - 1;
                    r.Add(new Token(TipoToken.Identificador, "\"" + sql.Substring(i + 1, f - i - 1).Replace("\"", "\"\"") + "\"", espaco));
                    i = f + 1;
                }
                else if (c == '"')
                {
                    int f = sql.IndexOf('"', i + 1);
                    if (f < 0) f = n - 1;
                    r.Add(new Token(TipoToken.Identificador, sql.Substring(i, f - i + 1), espaco));
                    i = f + 1;
                }
                else if (c == '@')
                {
                    bool global = i + 1 < n && sql[i + 1] == '@';
                    i += global ? 2 : 1;
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#' || sql[i] == '$')) i++;
                    r.Add(new Token(global ? TipoToken.Global : TipoToken.Parametro, sql.Substring(ini, i - ini), espaco));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || sql[i + 1] == '-' || sql[i + 1] == '+'))
                    { i += 2; while (i < n && char.IsDigit(sql[i])) i++; }
                    r.Add(new Token(TipoToken.Numero, sql.Substring(ini, i - ini), espaco));
                }
                else if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#' || sql[i] == '$')) i++;
                    r.Add(new Token(TipoToken.Palavra, sql.Substring(ini, i - ini), espaco));
                }
                else
                {
                    string dois = i + 1 < n ? sql.Substring(i, 2) : null;
                    if (dois == "<=" || dois == ">=" || dois == "<>" || dois == "!=" || dois == "||") { r.Add(new Token(TipoToken.Simbolo, dois, espaco)); i += 2; }
                    else { r.Add(new Token(TipoToken.Simbolo, c.ToString(), espaco)); i++; }
                }
                espaco = false;
            }
            return r;
        }

        public static string Texto(IEnumerable<Token> toks)
        {
            var sb = new StringBuilder();
            foreach (var t in toks)
            {
                if (sb.Length > 0 && t.Espaco) sb.Append(' ');
                sb.Append(t.V);
            }
            return sb.ToString();
        }

        static readonly string[] Inicios = { "SELECT", "INSERT", "UPDATE", "DELETE", "DBCC", "SET", "DECLARE", "USE", "ALTER", "BACKUP",
            "RESTORE", "EXEC", "EXECUTE", "CREATE", "DROP", "IF", "WHILE", "PRINT", "TRUNCATE", "RAISERROR" };

        /// <summary>Separa um lote T-SQL em instruções (por ';' ou pela palavra que abre a próxima instrução).</summary>
        public static List<List<Token>> Separar(List<Token> toks)
        {
            var lista = new List<List<Token>>();
            var atual = new List<Token>();
            int prof = 0;
            foreach (var t in toks)
            {
                if (t.S("(")) prof++;
                else if (t.S(")")) prof--;
                if (prof == 0 && t.S(";")) { if (atual.Count > 0) lista.Add(atual); atual = new List<Token>(); continue; }
                if (prof == 0 && atual.Count > 0 && t.T == TipoToken.Palavra && Inicios.Any(t.E) && AbreInstrucao(t, atual))
                {
                    lista.Add(atual); atual = new List<Token>();
                }
                atual.Add(t);
            }
            if (atual.Count > 0) lista.Add(atual);
            return lista;
        }

        static bool AbreInstrucao(Token t, List<Token> atual)
        {
            var primeiro = atual[0];
            var anterior = atual[atual.Count - 1];
            if (t.E("SELECT"))
            {
                if (anterior.E("UNION") || anterior.E("ALL") || anterior.E("EXCEPT") || anterior.E("INTERSECT")) return false;
                if (primeiro.E("INSERT") && !NoNivelZero(atual).Any(x => x.E("VALUES"))) return false;
                if (primeiro.E("CREATE")) return false;
            }
            if (t.E("SET") && (primeiro.E("UPDATE") || primeiro.E("ALTER"))) return false;
            if (t.E("DROP") && primeiro.E("ALTER")) return false;
            return true;
        }

        static IEnumerable<Token> NoNivelZero(List<Token> toks)
        {
            int p = 0;
            foreach (var t in toks)
            {
                if (t.S("(")) p++;
                else if (t.S(")")) p--;
                else if (p == 0) yield return t;
            }
        }

        // ---------------------------------------------------------------- lote

        // O lote de DbHelper.GetProximaSequencia, comparado token a token (¶ marca as partes variáveis).
        static readonly Regex LoteSequencia = Modelo(
            "declare @retorno table (codigo bigint) declare @inicial bigint declare @final bigint " +
            "select @inicial = 1, @final = max(¶col) from ¶tab ¶filtro while (@inicial <= isnull(@final,0) + 1) begin " +
            "if (not exists(select ¶col from (select ¶col from ¶tab ¶filtro) as t where ¶col = @inicial)) begin insert into @retorno values(@inicial) end " +
            "set @inicial = @inicial + 1 end select top 1 codigo from @retorno");

        static string Canonico(string sql) => string.Join(" ", Tokenizar(sql).Select(x => x.V));

        static Regex Modelo(string modelo)
        {
            string re = Regex.Escape(Canonico(modelo.Replace("¶", "XX")));
            foreach (var nome in new[] { "col", "tab" })
            {
                int i = re.IndexOf("XX" + nome);
                re = re.Substring(0, i) + $"(?<{nome}>\\S+)" + re.Substring(i + 2 + nome.Length).Replace("XX" + nome, $"\\k<{nome}>");
            }
            // o filtro vem duas vezes: a segunda repete a primeira
            const string filtro = "\\ XXfiltro";
            int f = re.IndexOf(filtro);
            re = re.Substring(0, f) + "(?<filtro>(?:\\ where\\ .*?)?)" + re.Substring(f + filtro.Length).Replace(filtro, "\\k<filtro>");
            return new Regex("^" + re + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        /// <summary>Traduz um lote T-SQL inteiro na lista de instruções a executar.</summary>
        public static List<Instrucao> TraduzirLote(string sql)
        {
            var m = LoteSequencia.Match(Canonico(sql));
            if (m.Success)
            {
                // DbHelper.GetProximaSequencia: o primeiro número de 1 até max(coluna) + 1 que não existe entre as linhas do filtro.
                string col = m.Groups["col"].Value, tab = m.Groups["tab"].Value;
                string filtro = m.Groups["filtro"].Value.Trim();
                if (filtro.Length > 0) filtro = Texto(TraduzirExpressao(Tokenizar(filtro)));
                var inst = new Instrucao { Cmd = TdsConst.CmdSelect, Original = sql };
                inst.Sql.Add($"WITH RECURSIVE seq(n) AS (SELECT 1 UNION ALL SELECT n + 1 FROM seq WHERE n < (SELECT ifnull(max({col}), 0) + 1 FROM {tab} {filtro})) " +
                             $"SELECT n AS codigo FROM seq WHERE NOT EXISTS (SELECT {col} FROM (SELECT {col} FROM {tab} {filtro}) AS t WHERE {col} = seq.n) LIMIT 1");
                return new List<Instrucao> { inst };
            }
            var toks = Tokenizar(sql);
            // frmBackupBancoDados: BEGIN TRY ... END TRY BEGIN CATCH ... END CATCH no fim do lote.
            int bt = Par(toks, "BEGIN", "TRY"), et = Par(toks, "END", "TRY"), bc = Par(toks, "BEGIN", "CATCH"), ec = Par(toks, "END", "CATCH");
            if (bt < 0 || et < bt || bc < et || ec < bc) return Separar(toks).Select(Traduzir).ToList();
            var lote = Separar(toks.GetRange(0, bt)).Select(Traduzir).ToList();
            lote.Add(new Instrucao
            {
                Tipo = Instrucao.Tipos.Tentativa,
                Tentar = Separar(toks.GetRange(bt + 2, et - bt - 2)).Select(Traduzir).ToList(),
                Capturar = Separar(toks.GetRange(bc + 2, ec - bc - 2)).Select(Traduzir).ToList()
            });
            return lote;
        }

        static int Par(List<Token> t, string a, string b)
        {
            for (int i = 0; i + 1 < t.Count; i++)
                if (t[i].E(a) && t[i + 1].E(b)) return i;
            return -1;
        }

        // ---------------------------------------------------------------- instrução

        static Instrucao Traduzir(List<Token> t)
        {
            var inst = new Instrucao { Original = Texto(t) };
            var p0 = t[0];
            Token P(int i) => i < t.Count ? t[i] : new Token(TipoToken.Simbolo, "");

            if (p0.E("USE")) { inst.Tipo = Instrucao.Tipos.Use; inst.Banco = P(1); return inst; }
            if (p0.E("BACKUP") || p0.E("RESTORE"))
            {
                // BACKUP DATABASE x TO DISK = y / RESTORE DATABASE x FROM DISK = y
                if (!P(1).E("DATABASE")) throw new ErroSql(102, $"Incorrect syntax near '{P(1).V}'.");
                inst.Tipo = p0.E("BACKUP") ? Instrucao.Tipos.Backup : Instrucao.Tipos.Restore;
                inst.Banco = P(2);
                int igual = t.FindIndex(x => x.S("="));
                if (igual < 0) throw new ErroSql(102, "Incorrect syntax near 'DISK'.");
                inst.Arquivo = P(igual + 1);
                return inst;
            }
            if (p0.E("ALTER") && P(1).E("DATABASE")) { inst.Tipo = Instrucao.Tipos.Nada; return inst; }
            if ((p0.E("EXEC") || p0.E("EXECUTE")))
            {
                if (P(1).E("sp_change_users_login")) { inst.Tipo = Instrucao.Tipos.Nada; return inst; }
                throw new ErroSql(2812, $"Could not find stored procedure '{P(1).V}'.");
            }
            if (p0.E("SET") && (P(1).E("IDENTITY_INSERT") || P(1).E("NOCOUNT"))) { inst.Tipo = Instrucao.Tipos.Nada; return inst; }
            // No CATCH: a variável só guarda o ERROR_MESSAGE(), que o RAISERROR devolve (a sessão relança o erro capturado).
            if (p0.E("DECLARE") || (p0.E("SET") && P(1).T == TipoToken.Parametro && P(3).E("ERROR_MESSAGE"))) { inst.Tipo = Instrucao.Tipos.Nada; return inst; }
            if (p0.E("RAISERROR")) { inst.Tipo = Instrucao.Tipos.Erro; return inst; }
            if (p0.E("DBCC"))
            {
                // DBCC CHECKIDENT (tabela, RESEED, n)
                if (!P(1).E("CHECKIDENT")) throw new ErroSql(2526, $"Incorrect DBCC statement. Check the documentation for the correct DBCC syntax and options.");
                var args = Argumentos(t, 2, out _);
                inst.Tipo = Instrucao.Tipos.CheckIdent;
                inst.Tabela = Nome(args[0][0]);
                inst.Valor = args.Count > 2 ? long.Parse(Texto(args[2]).Replace(" ", "")) : 0;
                return inst;
            }
            if (p0.E("CREATE") && P(1).E("TABLE")) { inst.Sql.Add(CriarTabela(t)); return inst; }
            if (p0.E("ALTER") && P(1).E("TABLE") && P(3).E("ADD"))
            {
                foreach (var col in DividirVirgulas(t, 4, t.Count))
                    inst.Sql.Add($"ALTER TABLE {P(2).V} ADD COLUMN {DefinicaoColuna(col)}");
                return inst;
            }

            var r = TraduzirExpressao(t);
            if (p0.E("UPDATE")) r = UpdateFrom(r);
            inst.Cmd = p0.E("INSERT") ? TdsConst.CmdInsert : p0.E("UPDATE") ? TdsConst.CmdUpdate : p0.E("DELETE") ? TdsConst.CmdDelete : TdsConst.CmdSelect;
            inst.Sql.Add(Texto(r));
            return inst;
        }

        /// <summary>Nome sem aspas nem colchetes (identificador, palavra ou literal de texto).</summary>
        public static string Nome(Token t)
        {
            if (t.T == TipoToken.Texto) return t.V.Substring(1, t.V.Length - 2).Replace("''", "'");
            if (t.T == TipoToken.Identificador) return t.V.Substring(1, t.V.Length - 2).Replace("\"\"", "\"");
            return t.V;
        }

        /// <summary>Argumentos entre o '(' em <paramref name="abre"/> e o ')' que o fecha.</summary>
        static List<List<Token>> Argumentos(List<Token> t, int abre, out int fecha)
        {
            var args = new List<List<Token>> { new List<Token>() };
            int p = 0;
            for (int i = abre; i < t.Count; i++)
            {
                if (t[i].S("(")) { p++; if (p == 1) continue; }
                else if (t[i].S(")")) { p--; if (p == 0) { fecha = i; return args; } }
                else if (p == 1 && t[i].S(",")) { args.Add(new List<Token>()); continue; }
                args[args.Count - 1].Add(t[i]);
            }
            throw new ErroSql(102, "Incorrect syntax near ')'.");
        }

        static List<List<Token>> DividirVirgulas(List<Token> t, int ini, int fim)
        {
            var r = new List<List<Token>> { new List<Token>() };
            int p = 0;
            for (int i = ini; i < fim; i++)
            {
                if (t[i].S("(")) p++;
                else if (t[i].S(")")) p--;
                else if (p == 0 && t[i].S(",")) { r.Add(new List<Token>()); continue; }
                r[r.Count - 1].Add(t[i]);
            }
            return r;
        }

        // ---------------------------------------------------------------- expressões

        const string ColunasDoEsquema =
            "(select 'dbo' as TABLE_SCHEMA, m.name COLLATE " + Colacao + " as TABLE_NAME, p.name COLLATE " + Colacao + " as COLUMN_NAME, " +
            "p.cid + 1 as ORDINAL_POSITION, case when p.\"notnull\" then 'NO' else 'YES' end as IS_NULLABLE, p.type as DATA_TYPE " +
            "from sqlite_master as m join pragma_table_info(m.name) as p where m.type = 'table' and m.name <> 'sqlite_sequence')";

        /// <summary>Reescreve as construções T-SQL de uma instrução (ou pedaço dela).</summary>
        public static List<Token> TraduzirExpressao(List<Token> entrada)
        {
            var t = new List<Token>(entrada);
            for (int i = 0; i < t.Count; i++)
            {
                var k = t[i];
                bool funcao = i + 1 < t.Count && t[i + 1].S("(");
                if (k.E("INFORMATION_SCHEMA") && i + 2 < t.Count && t[i + 1].S(".") && t[i + 2].E("Columns"))
                {
                    var novo = Tokenizar(ColunasDoEsquema);
                    novo[0].Espaco = k.Espaco;
                    t.RemoveRange(i, 3); t.InsertRange(i, novo); i += novo.Count - 1;
                }
                else if (k.E("isnull") && funcao) k.V = "ifnull";
                else if (k.E("len") && funcao) k.V = "length";
                else if (k.E("substring") && funcao) k.V = "substr";
                else if (k.E("getdate") && funcao)
                {
                    Argumentos(t, i + 1, out int f);
                    var novo = Tokenizar("strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')");
                    novo[0].Espaco = k.Espaco;
                    t.RemoveRange(i, f - i + 1); t.InsertRange(i, novo); i += novo.Count - 1;
                }
                else if (k.E("convert") && funcao)
                {
                    var args = Argumentos(t, i + 1, out int f);
                    var novo = Converter(args);
                    novo[0].Espaco = k.Espaco;
                    t.RemoveRange(i, f - i + 1); t.InsertRange(i, novo);
                    // segue dentro do que foi inserido (pode haver convert aninhado)
                }
                else if (k.T == TipoToken.Global && (k.V.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase)))
                {
                    var novo = Tokenizar("last_insert_rowid()"); novo[0].Espaco = k.Espaco;
                    t.RemoveAt(i); t.InsertRange(i, novo); i += novo.Count - 1;
                }
                else if (k.S("+") && ((i > 0 && t[i - 1].T == TipoToken.Texto) || (i + 1 < t.Count && t[i + 1].T == TipoToken.Texto))) k.V = "||";
            }
            Top(t);
            return t;
        }

        // convert(tipo, expr[, estilo])
        static List<Token> Converter(List<List<Token>> args)
        {
            if (args.Count < 2) throw new ErroSql(102, "Incorrect syntax near 'convert'.");
            string tipo = args[0][0].V.ToLowerInvariant();
            var expr = args[1];
            string estilo = args.Count > 2 ? Texto(args[2]).Trim() : null;
            string fmt = null;
            switch (tipo)
            {
                case "date": fmt = "date({0})"; break;
                case "datetime": case "datetime2": case "smalldatetime": fmt = "({0})"; break;
                case "varchar": case "nvarchar": case "char": case "nchar":
                    fmt = estilo == "111" ? "strftime('%Y/%m/%d', {0})" : estilo == "103" ? "strftime('%d/%m/%Y', {0})"
                        : estilo == "112" ? "strftime('%Y%m%d', {0})" : estilo == null ? "cast({0} as text)"
                        : throw new ErroSql(281, $"{estilo} is not a valid style number when converting to {tipo}.");
                    break;
                case "int": case "bigint": case "smallint": case "tinyint": case "bit": fmt = "cast({0} as integer)"; break;
                case "decimal": case "numeric": case "money": case "float": case "real": fmt = "cast({0} as real)"; break;
                default: throw new ErroSql(243, $"Type {tipo} is not a defined system type.");
            }
            var partes = fmt.Split("{0}");
            var r = Tokenizar(partes[0]);
            r.AddRange(expr);
            r.AddRange(Tokenizar(partes[1]));
            return r;
        }

        // select [distinct] top N ... -> select [distinct] ... limit N (no fim do mesmo select)
        static void Top(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].E("SELECT")) continue;
                int j = i + 1;
                if (j < t.Count && t[j].E("DISTINCT")) j++;
                if (j >= t.Count || !t[j].E("TOP")) continue;
                List<Token> limite;
                int fimTop;
                if (t[j + 1].S("(")) { var a = Argumentos(t, j + 1, out int f); limite = a[0]; fimTop = f; }
                else { limite = new List<Token> { t[j + 1] }; fimTop = j + 1; }
                t.RemoveRange(j, fimTop - j + 1);
                int p = 0, fim = t.Count;
                for (int k = i + 1; k < t.Count; k++)
                {
                    if (t[k].S("(")) p++;
                    else if (t[k].S(")")) { if (p == 0) { fim = k; break; } p--; }
                }
                var ins = new List<Token> { new Token(TipoToken.Palavra, "LIMIT") };
                ins.AddRange(limite.Select(x => new Token(x.T, x.V)));
                t.InsertRange(fim, ins);
            }
        }

        // UPDATE alvo SET ... FROM t AS a [INNER JOIN u ON c ...] WHERE w
        //   -> UPDATE t AS a SET ... [FROM u ...] WHERE (c) AND (w)
        static List<Token> UpdateFrom(List<Token> t)
        {
            int iSet = -1, iFrom = -1, iWhere = t.Count, p = 0;
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].S("(")) { p++; continue; }
                if (t[i].S(")")) { p--; continue; }
                if (p != 0) continue;
                if (iSet < 0 && t[i].E("SET")) iSet = i;
                else if (iSet >= 0 && iFrom < 0 && t[i].E("FROM")) iFrom = i;
                else if (iFrom >= 0 && t[i].E("WHERE")) { iWhere = i; break; }
            }
            if (iSet < 0 || iFrom < 0) return t;
            string alvo = Nome(t[iSet - 1]);
            var de = t.GetRange(iFrom + 1, iWhere - iFrom - 1);
            // primeira tabela do FROM: nome [AS] [apelido]
            int k = 0;
            string tabela = Nome(de[k++]);
            string apelido = null;
            if (k < de.Count && de[k].E("AS")) k++;
            if (k < de.Count && de[k].T != TipoToken.Simbolo && !EhJuncao(de[k])) apelido = Nome(de[k++]);
            if (!alvo.Equals(tabela, StringComparison.OrdinalIgnoreCase) && !alvo.Equals(apelido ?? "", StringComparison.OrdinalIgnoreCase))
                throw new ErroSql(50000, "UPDATE ... FROM: o alvo precisa ser a primeira tabela do FROM.");

            var r = new List<Token> { new Token(TipoToken.Palavra, "UPDATE", false), new Token(TipoToken.Palavra, tabela) };
            if (apelido != null) { r.Add(new Token(TipoToken.Palavra, "AS")); r.Add(new Token(TipoToken.Palavra, apelido)); }
            // atribuições, sem o qualificador da coluna alvo
            var atrib = t.GetRange(iSet, iFrom - iSet);
            for (int i = 1; i + 2 < atrib.Count; i++)
            {
                bool inicio = atrib[i - 1].E("SET") || atrib[i - 1].S(",");
                if (inicio && atrib[i + 1].S(".") && atrib[i + 2].T != TipoToken.Simbolo) { atrib.RemoveRange(i, 2); atrib[i].Espaco = true; }
            }
            r.AddRange(atrib);
            var onde = new List<Token>();
            var resto = de.GetRange(k, de.Count - k);
            if (resto.Count > 0)
            {
                int j = 0;
                if (resto[j].E("INNER")) j++;
                if (!resto[j].E("JOIN")) throw new ErroSql(50000, "UPDATE ... FROM: só junção INNER logo após a tabela alvo.");
                j++;
                int iOn = resto.FindIndex(j, x => x.E("ON"));
                int fimOn = iOn + 1, q = 0;
                for (; fimOn < resto.Count; fimOn++)
                {
                    if (resto[fimOn].S("(")) q++;
                    else if (resto[fimOn].S(")")) q--;
                    else if (q == 0 && EhJuncao(resto[fimOn])) break;
                }
                r.Add(new Token(TipoToken.Palavra, "FROM"));
                r.AddRange(resto.GetRange(j, iOn - j));
                r.AddRange(resto.GetRange(fimOn, resto.Count - fimOn));
                onde.Add(new Token(TipoToken.Simbolo, "("));
                onde.AddRange(resto.GetRange(iOn + 1, fimOn - iOn - 1));
                onde.Add(new Token(TipoToken.Simbolo, ")"));
            }
            if (iWhere < t.Count)
            {
                if (onde.Count > 0) onde.Add(new Token(TipoToken.Palavra, "AND"));
                onde.Add(new Token(TipoToken.Simbolo, "("));
                onde.AddRange(t.GetRange(iWhere + 1, t.Count - iWhere - 1));
                onde.Add(new Token(TipoToken.Simbolo, ")"));
            }
            if (onde.Count > 0) { r.Add(new Token(TipoToken.Palavra, "WHERE")); r.AddRange(onde); }
            return r;
        }

        static bool EhJuncao(Token t) => t.E("INNER") || t.E("LEFT") || t.E("RIGHT") || t.E("FULL") || t.E("CROSS") || t.E("JOIN") || t.E("OUTER");

        // ---------------------------------------------------------------- DDL

        static string CriarTabela(List<Token> t)
        {
            // CREATE TABLE nome ( colunas )
            var args = Argumentos(t, 3, out _);
            var cols = args.Select(c => c[0].E("CONSTRAINT") || c[0].E("PRIMARY") ? Texto(c) : DefinicaoColuna(c));
            return $"CREATE TABLE {t[2].V} ({string.Join(", ", cols)})";
        }

        /// <summary>nome tipo[(n[,m])|(max)] [IDENTITY(a,b)] [NULL|NOT NULL] [PRIMARY KEY] [DEFAULT expr]</summary>
        static string DefinicaoColuna(List<Token> c)
        {
            string nome = c[0].V;
            string tipo = c[1].V;
            int i = 2;
            if (i < c.Count && c[i].S("("))
            {
                var a = Argumentos(c, i, out int f);
                tipo += "(" + string.Join(",", a.Select(x => x[0].E("max") ? "2147483647" : Texto(x))) + ")";
                i = f + 1;
            }
            // decimal/numeric/money guardados como REAL (afinidade pelo nome "real"): somas e contas sobre eles
            // continuam REAL e voltam como decimal; o tipo declarado (decimal(p,s)) dá a escala na leitura.
            if (Regex.IsMatch(c[1].V, "^(decimal|numeric|money|smallmoney)$", RegexOptions.IgnoreCase)) tipo = c[1].V + " real" + tipo.Substring(c[1].V.Length);
            bool identidade = false, chave = false;
            var resto = new List<Token>();
            while (i < c.Count)
            {
                if (c[i].E("IDENTITY")) { identidade = true; i++; if (i < c.Count && c[i].S("(")) { Argumentos(c, i, out int f); i = f + 1; } continue; }
                if (c[i].E("PRIMARY") && i + 1 < c.Count && c[i + 1].E("KEY")) { chave = true; i += 2; continue; }
                resto.Add(c[i]); i++;
            }
            if (identidade)
            {
                if (!chave) throw new ErroSql(50000, $"IDENTITY sem PRIMARY KEY em {nome} não é suportado.");
                return $"{nome} INTEGER PRIMARY KEY AUTOINCREMENT";
            }
            string texto = Regex.IsMatch(tipo, "char|text|xml", RegexOptions.IgnoreCase) ? " COLLATE " + Colacao : "";
            return $"{nome} {tipo}{(chave ? " PRIMARY KEY" : "")}{texto} {Texto(TraduzirExpressao(resto))}".TrimEnd();
        }
    }
}
