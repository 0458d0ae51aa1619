// Dublê do SQL Server (stubs/SqlServer): uma conexão de cliente — PRELOGIN sem criptografia, LOGIN7,
// lotes SQL, RPC sp_executesql com parâmetros tipados, begin/commit/rollback, atenção e o reset
// de conexão do pool do SqlClient.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using Microsoft.Data.Sqlite;

namespace DorsaTra.Stubs.SqlServer
{
    class Sessao
    {
        public static bool Log;
        static long ultimaTransacao;

        readonly TcpClient cliente;
        readonly CanalTds canal;
        string bancoLogin = "master", bancoAtual;
        readonly Dictionary<string, Executor> executores = new Dictionary<string, Executor>(StringComparer.OrdinalIgnoreCase);
        bool transacaoTds, transacaoSqlite, escreveuNaTransacao;
        long descritor;

        public Sessao(TcpClient c) { cliente = c; canal = new CanalTds(c.GetStream()); }

        Executor Atual
        {
            get
            {
                if (!executores.TryGetValue(bancoAtual, out var ex))
                {
                    ex = new Executor(Bancos.Abrir(bancoAtual));
                    ex.AntesDeEscrever = () =>
                    {
                        // A transação do SqlClient só vira transação do SQLite na primeira escrita:
                        // até lá cada leitura vê o que já foi confirmado (como o READ COMMITTED).
                        if (transacaoTds && !transacaoSqlite) { Atual.Comando("BEGIN IMMEDIATE"); transacaoSqlite = true; escreveuNaTransacao = false; }
                    };
                    executores[bancoAtual] = ex;
                }
                return ex;
            }
        }

        public void Rodar()
        {
            try
            {
                while (true)
                {
                    var msg = canal.LerMensagem(out byte tipo, out byte status);
                    if (msg == null) break;
                    if ((status & (TdsConst.StatusResetConexao | TdsConst.StatusResetSemTransacao)) != 0)
                        Resetar((status & TdsConst.StatusResetConexao) != 0);
                    switch (tipo)
                    {
                        case TdsConst.PacotePreLogin: PreLogin(); break;
                        case TdsConst.PacoteLogin7: Login(msg); break;
                        case TdsConst.PacoteSqlBatch:
                            {
                                var r = new LeitorTds(msg);
                                r.PularCabecalhos();
                                Lote(Encoding.Unicode.GetString(msg, r.Pos, msg.Length - r.Pos), new Dictionary<string, object>(), false);
                            }
                            break;
                        case TdsConst.PacoteRpc: Rpc(msg); break;
                        case TdsConst.PacoteTransacao: Transacao(msg); break;
                        case TdsConst.PacoteAtencao:
                            {
                                var w = new EscritorTds();
                                w.Done(TdsConst.TokenDone, TdsConst.DoneAtencao, 0, 0);
                                canal.Enviar(TdsConst.PacoteResposta, w.ToArray());
                            }
                            break;
                    }
                }
            }
            catch (IOException) { }
            catch (Exception e) { Console.Error.WriteLine("sessão: " + e); }
            finally
            {
                try { if (transacaoSqlite) Atual.Comando("ROLLBACK"); } catch { }
                foreach (var ex in executores.Values) ex.Conexao.Dispose();
                cliente.Close();
            }
        }

        void Resetar(bool desfazer)
        {
            if (desfazer && transacaoSqlite) { try { Atual.Comando("ROLLBACK"); } catch (ErroSql) { } }
            if (desfazer) { transacaoTds = false; transacaoSqlite = false; }
            bancoAtual = bancoLogin;
        }

        // ------------------------------------------------------------------ login

        void PreLogin()
        {
            // VERSION 15.0.2000, ENCRYPTION = ENCRYPT_NOT_SUP, INSTOPT ok, MARS desligado.
            var w = new EscritorTds();
            byte[][] dados = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
            byte[] tokens = { 0, 1, 2, 4 };
            int pos = tokens.Length * 5 + 1;
            for (int i = 0; i < tokens.Length; i++)
            {
                w.Byte(tokens[i]); w.Byte((byte)(pos >> 8)); w.Byte((byte)pos); w.Byte(0); w.Byte((byte)dados[i].Length);
                pos += dados[i].Length;
            }
            w.Byte(0xFF);
            foreach (var d in dados) w.Bytes(d);
            canal.Enviar(TdsConst.PacoteResposta, w.ToArray());
        }

        void Login(byte[] m)
        {
            int tamanhoPacote = BitConverter.ToInt32(m, 8);
            string Campo(int pos) => Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, pos), BitConverter.ToUInt16(m, pos + 2) * 2);
            string banco = Campo(68);
            if (banco.Length > 0) bancoLogin = banco;
            bancoAtual = bancoLogin;
            var w = new EscritorTds();
            try
            {
                var _ = Atual;
            }
            catch (ErroSql e)
            {
                w.Erro(4060, 11, $"Cannot open database \"{bancoLogin}\" requested by the login. The login failed. ({e.Message})");
                w.Done(TdsConst.TokenDone, TdsConst.DoneErro, 0, 0);
                canal.Enviar(TdsConst.PacoteResposta, w.ToArray());
                return;
            }
            w.EnvChange(1, EscritorTds.BVar(bancoLogin), EscritorTds.BVar("master"));
            w.EnvChange(7, EscritorTds.BVarBytes(TdsConst.Collation), new byte[] { 0 });
            w.EnvChange(4, EscritorTds.BVar((tamanhoPacote > 0 ? tamanhoPacote : 4096).ToString()), EscritorTds.BVar("4096"));
            w.LoginAck();
            w.Done(TdsConst.TokenDone, 0, 0, 0);
            canal.Enviar(TdsConst.PacoteResposta, w.ToArray());
        }

        // ------------------------------------------------------------------ transações

        void Transacao(byte[] m)
        {
            var r = new LeitorTds(m);
            r.PularCabecalhos();
            ushort pedido = r.UShort();
            var w = new EscritorTds();
            try
            {
                switch (pedido)
                {
                    case 5: // TM_BEGIN_XACT
                        Comecar(w);
                        break;
                    case 7: // TM_COMMIT_XACT
                    case 8: // TM_ROLLBACK_XACT
                        {
                            r.BVarchar();
                            byte flags = r.Fim ? (byte)0 : r.Byte();
                            if (transacaoSqlite) Atual.Comando(pedido == 7 ? "COMMIT" : "ROLLBACK");
                            transacaoSqlite = false; transacaoTds = false;
                            w.EnvChange(pedido == 7 ? (byte)9 : (byte)10, new byte[] { 0 }, EscritorTds.BVarBytes(BitConverter.GetBytes(descritor)));
                            if ((flags & 1) != 0) Comecar(w);
                        }
                        break;
                }
                w.Done(TdsConst.TokenDone, 0, 0, 0);
            }
            catch (ErroSql e)
            {
                w.Erro(e.Numero, e.Classe, e.Message);
                w.Done(TdsConst.TokenDone, TdsConst.DoneErro, 0, 0);
            }
            canal.Enviar(TdsConst.PacoteResposta, w.ToArray());
        }

        void Comecar(EscritorTds w)
        {
            transacaoTds = true; transacaoSqlite = false;
            descritor = System.Threading.Interlocked.Increment(ref ultimaTransacao);
            w.EnvChange(8, EscritorTds.BVarBytes(BitConverter.GetBytes(descritor)), new byte[] { 0 });
        }

        // ------------------------------------------------------------------ lotes e RPC

        void Rpc(byte[] m)
        {
            var r = new LeitorTds(m);
            r.PularCabecalhos();
            ushort tamanho = r.UShort();
            string nome = tamanho == 0xFFFF ? (r.UShort() == 10 ? "sp_executesql" : "?") : r.Unicode(tamanho);
            r.UShort(); // opções
            var parametros = new List<KeyValuePair<string, object>>();
            while (!r.Fim && r.Dados[r.Pos] != 0x80 && r.Dados[r.Pos] != 0xFF)
            {
                string p = r.BVarchar();
                r.Byte(); // status
                parametros.Add(new KeyValuePair<string, object>(p, Parametros.Ler(r)));
            }
            if (!nome.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                var w = new EscritorTds();
                w.Erro(2812, 16, $"Could not find stored procedure '{nome}'.");
                w.Done(TdsConst.TokenDoneProc, TdsConst.DoneErro, 0, 0);
                canal.Enviar(TdsConst.PacoteResposta, w.ToArray());
                return;
            }
            var valores = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (var kv in parametros.Skip(2)) valores[kv.Key] = kv.Value;
            Lote((string)parametros[0].Value, valores, true);
        }

        void Lote(string sql, Dictionary<string, object> parametros, bool rpc)
        {
            var w = new EscritorTds();
            byte done = rpc ? TdsConst.TokenDoneInProc : TdsConst.TokenDone;
            bool erro = false;
            try
            {
                var instrucoes = Tradutor.TraduzirLote(sql);
                for (int i = 0; i < instrucoes.Count; i++)
                {
                    ushort mais = i < instrucoes.Count - 1 || rpc ? TdsConst.DoneMais : (ushort)0;
                    var res = Executar(instrucoes[i], parametros);
                    if (transacaoSqlite) escreveuNaTransacao = true;
                    if (res == null) { w.Done(done, mais, 0, 0); continue; }
                    if (res.Nomes != null)
                    {
                        w.ColMetadata(res.Nomes, res.Tipos);
                        foreach (var l in res.Linhas) w.Linha(res.Tipos, l);
                        w.Done(done, (ushort)(mais | TdsConst.DoneContagem), TdsConst.CmdSelect, res.Linhas.Count);
                    }
                    else w.Done(done, (ushort)(mais | TdsConst.DoneContagem), res.Cmd, res.Afetadas);
                }
                if (instrucoes.Count == 0 && !rpc) w.Done(done, 0, 0, 0);
            }
            catch (ErroSql e)
            {
                erro = true;
                if (Log) Console.Error.WriteLine($"erro {e.Numero}: {e.Message}");
                if (transacaoSqlite && Atual.SemTransacao) transacaoSqlite = false;
                // A instrução que falhou era a primeira escrita da transação: nada a guardar, e o
                // banco não fica travado para as outras conexões enquanto o cliente não desfaz.
                if (transacaoSqlite && !escreveuNaTransacao) { try { Atual.Comando("ROLLBACK"); } catch (ErroSql) { } transacaoSqlite = false; }
                w.Erro(e.Numero, e.Classe, e.Message);
                w.Done(done, (ushort)(TdsConst.DoneErro | (rpc ? TdsConst.DoneMais : 0)), 0, 0);
            }
            if (rpc)
            {
                w.Byte(TdsConst.TokenReturnStatus); w.Int(erro ? -6 : 0);
                w.Done(TdsConst.TokenDoneProc, erro ? TdsConst.DoneErro : (ushort)0, 0, 0);
            }
            canal.Enviar(TdsConst.PacoteResposta, w.ToArray());
        }

        Resultado Executar(Instrucao inst, Dictionary<string, object> parametros)
        {
            if (Log) Console.Error.WriteLine($"[{bancoAtual}] {inst.Tipo}: {string.Join(" ; ", inst.Sql)}");
            switch (inst.Tipo)
            {
                case Instrucao.Tipos.Nada: return null;
                case Instrucao.Tipos.Tentativa:
                    try
                    {
                        foreach (var i in inst.Tentar) Executar(i, parametros);
                    }
                    catch (ErroSql e)
                    {
                        // o RAISERROR do CATCH devolve a mensagem do erro capturado (ERROR_MESSAGE())
                        foreach (var i in inst.Capturar)
                            if (i.Tipo == Instrucao.Tipos.Erro) throw new ErroSql(50000, e.Message);
                            else Executar(i, parametros);
                    }
                    return null;
                case Instrucao.Tipos.Use:
                    {
                        string banco = Valor(inst.Banco, parametros);
                        if (!Bancos.Existe(banco) && !banco.Equals("master", StringComparison.OrdinalIgnoreCase))
                            throw new ErroSql(911, $"Database '{banco}' does not exist. Make sure that the name is entered correctly.");
                        bancoAtual = banco;
                        var _ = Atual;
                        return null;
                    }
                case Instrucao.Tipos.Backup:
                    Bancos.Backup(Valor(inst.Banco, parametros), Valor(inst.Arquivo, parametros));
                    return null;
                case Instrucao.Tipos.Restore:
                    Bancos.Restaurar(Valor(inst.Banco, parametros), Valor(inst.Arquivo, parametros));
                    return null;
                case Instrucao.Tipos.CheckIdent:
                    {
                        var nome = Atual.Executar("select name from sqlite_master where type = 'table' and name = @t collate nocase",
                            new Dictionary<string, object> { ["@t"] = inst.Tabela }, TdsConst.CmdSelect);
                        if (nome.Linhas.Count == 0) throw new ErroSql(2501, $"Cannot find a table or object with the name \"{inst.Tabela}\". Check the system catalog.");
                        var p = new Dictionary<string, object> { ["@t"] = nome.Linhas[0][0], ["@n"] = inst.Valor };
                        if (Atual.Executar("update sqlite_sequence set seq = @n where name = @t", p, 0).Afetadas == 0)
                            Atual.Executar("insert into sqlite_sequence (name, seq) values (@t, @n)", p, 0);
                        return null;
                    }
            }
            Resultado ultimo = null;
            foreach (var sql in inst.Sql) ultimo = Atual.Executar(sql, parametros, inst.Cmd);
            return ultimo;
        }

        static string Valor(Token t, Dictionary<string, object> parametros)
        {
            if (t.T == TipoToken.Parametro)
            {
                if (!parametros.TryGetValue(t.V, out object v)) throw new ErroSql(137, $"Must declare the scalar variable \"{t.V}\".", 15);
                return Convert.ToString(v, CultureInfo.InvariantCulture);
            }
            return Tradutor.Nome(t);
        }
    }

    /// <summary>Valores dos parâmetros de RPC (TYPE_INFO + dado), já no formato em que o SQLite os guarda.</summary>
    static class Parametros
    {
        public const string FormatoDataHora = "yyyy-MM-dd HH:mm:ss.fff";

        public static object Ler(LeitorTds r)
        {
            byte tipo = r.Byte();
            switch (tipo)
            {
                case 0x26: // INTN
                    {
                        r.Byte(); int n = r.Byte();
                        if (n == 0) return null;
                        return n == 1 ? r.Byte() : n == 2 ? (long)(short)r.UShort() : n == 4 ? r.Int() : r.Long();
                    }
                case 0x68: { r.Byte(); int n = r.Byte(); return n == 0 ? null : (object)(r.Byte() != 0); }
                case 0x6A: case 0x6C: // DECIMALN / NUMERICN
                    {
                        r.Byte(); r.Byte(); int escala = r.Byte();
                        int n = r.Byte();
                        if (n == 0) return null;
                        bool positivo = r.Byte() == 1;
                        var mag = r.Bytes(n - 1);
                        var inteiro = new BigInteger(mag.Concat(new byte[] { 0 }).ToArray());
                        decimal d = (decimal)inteiro;
                        for (int i = 0; i < escala; i++) d /= 10;
                        return positivo ? d : -d;
                    }
                case 0x6D: { r.Byte(); int n = r.Byte(); return n == 0 ? null : n == 4 ? (double)BitConverter.ToSingle(r.Bytes(4), 0) : BitConverter.ToDouble(r.Bytes(8), 0); }
                case 0x6E: // MONEYN
                    {
                        r.Byte(); int n = r.Byte();
                        if (n == 0) return null;
                        if (n == 4) return r.Int() / 10000m;
                        long alto = r.Int(); uint baixo = r.UInt();
                        return ((alto << 32) | baixo) / 10000m;
                    }
                case 0x6F: // DATETIMN
                    {
                        r.Byte(); int n = r.Byte();
                        if (n == 0) return null;
                        DateTime d;
                        if (n == 4) { int dias = r.UShort(); int minutos = r.UShort(); d = new DateTime(1900, 1, 1).AddDays(dias).AddMinutes(minutos); }
                        else { int dias = r.Int(); uint tiques = r.UInt(); d = new DateTime(1900, 1, 1).AddDays(dias).AddMilliseconds(Math.Round(tiques / 0.3)); }
                        return d.ToString(FormatoDataHora, CultureInfo.InvariantCulture);
                    }
                case 0x28: // DATEN
                    {
                        int n = r.Byte();
                        if (n == 0) return null;
                        return DateTime.MinValue.AddDays(Dias(r)).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    }
                case 0x29: case 0x2A: case 0x2B: // TIMEN, DATETIME2N, DATETIMEOFFSETN
                    {
                        int escala = r.Byte();
                        int n = r.Byte();
                        if (n == 0) return null;
                        int bytesHora = n - (tipo == 0x29 ? 0 : tipo == 0x2A ? 3 : 5);
                        long hora = 0;
                        var b = r.Bytes(bytesHora);
                        for (int i = b.Length - 1; i >= 0; i--) hora = (hora << 8) | b[i];
                        for (int i = escala; i < 7; i++) hora *= 10;
                        if (tipo == 0x29) return new DateTime(hora).ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture);
                        var d = DateTime.MinValue.AddDays(Dias(r)).AddTicks(hora);
                        if (tipo == 0x2B) d = d.AddMinutes((short)r.UShort()).ToLocalTime();
                        return d.ToString(FormatoDataHora, CultureInfo.InvariantCulture);
                    }
                case 0x24: { r.Byte(); int n = r.Byte(); return n == 0 ? null : new Guid(r.Bytes(16)).ToString().ToUpperInvariant(); }
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: // (N)VARCHAR, (N)CHAR
                    {
                        ushort max = r.UShort(); r.Bytes(5);
                        byte[] b = max == 0xFFFF ? r.Plp() : Curto(r);
                        if (b == null) return null;
                        return tipo == 0xE7 || tipo == 0xEF ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
                    }
                case 0xA5: case 0xAD: // VARBINARY, BINARY
                    {
                        ushort max = r.UShort();
                        return max == 0xFFFF ? r.Plp() : Curto(r);
                    }
                case 0x23: case 0x63: case 0x22: // TEXT, NTEXT, IMAGE
                    {
                        r.Int();
                        if (tipo != 0x22) r.Bytes(5);
                        int n = r.Int();
                        if (n == -1) return null;
                        var b = r.Bytes(n);
                        return tipo == 0x63 ? Encoding.Unicode.GetString(b) : tipo == 0x23 ? Encoding.Latin1.GetString(b) : (object)b;
                    }
                case 0xF1: // XML
                    {
                        if (r.Byte() != 0) { r.BVarchar(); r.BVarchar(); r.Unicode(r.UShort()); }
                        var b = r.Plp();
                        return b == null ? null : Encoding.Unicode.GetString(b);
                    }
            }
            throw new ErroSql(8009, $"The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Type 0x{tipo:X2} is unknown.");
        }

        static byte[] Curto(LeitorTds r)
        {
            ushort n = r.UShort();
            return n == 0xFFFF ? null : r.Bytes(n);
        }

        static int Dias(LeitorTds r) { var b = r.Bytes(3); return b[0] | (b[1] << 8) | (b[2] << 16); }
    }
}
