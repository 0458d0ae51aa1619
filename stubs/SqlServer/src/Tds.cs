// Dublê do SQL Server (stubs/SqlServer): leitura e escrita do protocolo TDS 7.4 como o
// System.Data.SqlClient do Mono o fala — pacotes, tokens de resposta e tipos de coluna.
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using System.Text;

namespace DorsaTra.Stubs.SqlServer
{
    /// <summary>Tipos de pacote e de token usados na conversa.</summary>
    static class TdsConst
    {
        public const byte PacoteSqlBatch = 0x01, PacoteResposta = 0x04, PacoteRpc = 0x03, PacoteAtencao = 0x06,
            PacoteTransacao = 0x0E, PacoteLogin7 = 0x10, PacotePreLogin = 0x12;
        public const byte StatusFim = 0x01, StatusResetConexao = 0x08, StatusResetSemTransacao = 0x10;
        public const byte TokenColMetadata = 0x81, TokenRow = 0xD1, TokenDone = 0xFD, TokenDoneProc = 0xFE,
            TokenDoneInProc = 0xFF, TokenError = 0xAA, TokenEnvChange = 0xE3, TokenLoginAck = 0xAD, TokenReturnStatus = 0x79;
        public const ushort DoneMais = 0x01, DoneErro = 0x02, DoneContagem = 0x10, DoneAtencao = 0x20;
        public const ushort CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5;
        // Collation SQL_Latin1_General_CP1_CI_AS (LCID 0x0409, sem diferença de maiúsculas, sort id 52).
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    }

    /// <summary>Lê e grava mensagens TDS (uma ou mais partes de pacote) num stream.</summary>
    class CanalTds
    {
        readonly Stream stream;
        public int TamanhoPacote = 4096;
        byte numeroPacote;

        public CanalTds(Stream s) { stream = s; }

        /// <summary>Lê uma mensagem inteira; devolve null quando o cliente fecha a conexão.</summary>
        public byte[] LerMensagem(out byte tipo, out byte statusPrimeiro)
        {
            tipo = 0; statusPrimeiro = 0;
            var corpo = new MemoryStream();
            bool primeiro = true;
            while (true)
            {
                var cab = new byte[8];
                if (!LerExato(cab, 8)) return null;
                int tamanho = (cab[2] << 8) | cab[3];
                var dados = new byte[tamanho - 8];
                if (!LerExato(dados, dados.Length)) return null;
                if (primeiro) { tipo = cab[0]; statusPrimeiro = cab[1]; primeiro = false; }
                corpo.Write(dados, 0, dados.Length);
                if ((cab[1] & TdsConst.StatusFim) != 0) return corpo.ToArray();
            }
        }

        bool LerExato(byte[] b, int n)
        {
            int lidos = 0;
            while (lidos < n)
            {
                int r = stream.Read(b, lidos, n - lidos);
                if (r <= 0) return false;
                lidos += r;
            }
            return true;
        }

        /// <summary>Envia a resposta, partida em pacotes do tamanho combinado.</summary>
        public void Enviar(byte tipo, byte[] corpo)
        {
            int maximo = TamanhoPacote - 8, pos = 0;
            do
            {
                int n = Math.Min(maximo, corpo.Length - pos);
                bool fim = pos + n >= corpo.Length;
                var pacote = new byte[n + 8];
                pacote[0] = tipo;
                pacote[1] = fim ? TdsConst.StatusFim : (byte)0;
                pacote[2] = (byte)((n + 8) >> 8); pacote[3] = (byte)(n + 8);
                pacote[4] = 0; pacote[5] = 0x33; // SPID
                pacote[6] = ++numeroPacote; pacote[7] = 0;
                Buffer.BlockCopy(corpo, pos, pacote, 8, n);
                stream.Write(pacote, 0, pacote.Length);
                pos += n;
            } while (pos < corpo.Length);
            stream.Flush();
        }
    }

    /// <summary>Leitor little-endian sobre o corpo de uma mensagem do cliente.</summary>
    class LeitorTds
    {
        public readonly byte[] Dados;
        public int Pos;
        public LeitorTds(byte[] dados, int pos = 0) { Dados = dados; Pos = pos; }
        public bool Fim => Pos >= Dados.Length;
        public byte Byte() => Dados[Pos++];
        public ushort UShort() { var v = BitConverter.ToUInt16(Dados, Pos); Pos += 2; return v; }
        public int Int() { var v = BitConverter.ToInt32(Dados, Pos); Pos += 4; return v; }
        public uint UInt() { var v = BitConverter.ToUInt32(Dados, Pos); Pos += 4; return v; }
        public long Long() { var v = BitConverter.ToInt64(Dados, Pos); Pos += 8; return v; }
        public ulong ULong() { var v = BitConverter.ToUInt64(Dados, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { var b = new byte[n]; Buffer.BlockCopy(Dados, Pos, b, 0, n); Pos += n; return b; }
        public string Unicode(int caracteres) { var s = Encoding.Unicode.GetString(Dados, Pos, caracteres * 2); Pos += caracteres * 2; return s; }
        public string BVarchar() => Unicode(Byte());

        /// <summary>Pula o ALL_HEADERS que abre SQLBatch, RPC e pedidos de transação.</summary>
        public void PularCabecalhos()
        {
            int total = BitConverter.ToInt32(Dados, Pos);
            if (total >= 4 && total <= Dados.Length - Pos) Pos += total;
        }

        /// <summary>Lê um valor em formato PLP (nvarchar(max), varbinary(max)); null para NULL.</summary>
        public byte[] Plp()
        {
            ulong total = ULong();
            if (total == 0xFFFFFFFFFFFFFFFF) return null;
            var ms = new MemoryStream();
            while (true)
            {
                int n = (int)UInt();
                if (n == 0) break;
                ms.Write(Dados, Pos, n); Pos += n;
            }
            return ms.ToArray();
        }
    }

    /// <summary>Tipo de uma coluna no resultado, como vai no COLMETADATA.</summary>
    class TipoColuna
    {
        public enum Classe { Inteiro, Bit, Decimal, Float, DataHora, Data, Texto, Binario }
        public Classe C;
        public int Tamanho;        // bytes do inteiro; caracteres do texto/binário (-1 = max)
        public byte Precisao, Escala;

        public static TipoColuna Int(int bytes) => new TipoColuna { C = Classe.Inteiro, Tamanho = bytes };
        public static TipoColuna Dec(int p, int s) => new TipoColuna { C = Classe.Decimal, Precisao = (byte)p, Escala = (byte)s };
        public static TipoColuna Txt(int n) => new TipoColuna { C = Classe.Texto, Tamanho = n <= 0 || n > 4000 ? -1 : n };
        public static TipoColuna Bin(int n) => new TipoColuna { C = Classe.Binario, Tamanho = n <= 0 || n > 8000 ? -1 : n };
        public static TipoColuna De(Classe c) => new TipoColuna { C = c };

        int BytesDecimal => Precisao <= 9 ? 5 : Precisao <= 19 ? 9 : Precisao <= 28 ? 13 : 17;

        public void EscreverTipo(EscritorTds w)
        {
            switch (C)
            {
                case Classe.Inteiro: w.Byte(0x26); w.Byte((byte)Tamanho); break;
                case Classe.Bit: w.Byte(0x68); w.Byte(1); break;
                case Classe.Decimal: w.Byte(0x6A); w.Byte((byte)BytesDecimal); w.Byte(Precisao); w.Byte(Escala); break;
                case Classe.Float: w.Byte(0x6D); w.Byte(8); break;
                case Classe.DataHora: w.Byte(0x6F); w.Byte(8); break;
                case Classe.Data: w.Byte(0x28); break;
                case Classe.Texto: w.Byte(0xE7); w.UShort(Tamanho < 0 ? (ushort)0xFFFF : (ushort)(Tamanho * 2)); w.Bytes(TdsConst.Collation); break;
                case Classe.Binario: w.Byte(0xA5); w.UShort(Tamanho < 0 ? (ushort)0xFFFF : (ushort)Tamanho); break;
            }
        }

        /// <summary>Escreve o valor (já convertido para o tipo .NET da classe) numa linha ROW.</summary>
        public void EscreverValor(EscritorTds w, object v)
        {
            bool nulo = v == null;
            switch (C)
            {
                case Classe.Inteiro:
                    if (nulo) { w.Byte(0); break; }
                    w.Byte((byte)Tamanho);
                    long l = (long)v;
                    if (Tamanho == 8) w.Long(l); else if (Tamanho == 4) w.Int((int)l); else if (Tamanho == 2) w.UShort((ushort)(short)l); else w.Byte((byte)l);
                    break;
                case Classe.Bit:
                    if (nulo) { w.Byte(0); break; }
                    w.Byte(1); w.Byte((bool)v ? (byte)1 : (byte)0); break;
                case Classe.Float:
                    if (nulo) { w.Byte(0); break; }
                    w.Byte(8); w.Bytes(BitConverter.GetBytes((double)v)); break;
                case Classe.Decimal:
                    if (nulo) { w.Byte(0); break; }
                    {
                        decimal d = Math.Round((decimal)v, Escala, MidpointRounding.AwayFromZero);
                        var mantissa = new BigInteger(Math.Abs(d) * Potencia10(Escala));
                        var bytes = mantissa.ToByteArray();
                        int n = BytesDecimal - 1;
                        w.Byte((byte)BytesDecimal);
                        w.Byte(d < 0 ? (byte)0 : (byte)1);
                        for (int i = 0; i < n; i++) w.Byte(i < bytes.Length ? bytes[i] : (byte)0);
                    }
                    break;
                case Classe.DataHora:
                    if (nulo) { w.Byte(0); break; }
                    {
                        var dt = (DateTime)v;
                        int dias = (int)(dt.Date - new DateTime(1900, 1, 1)).TotalDays;
                        long tiques = (long)Math.Round(dt.TimeOfDay.Ticks / 10000.0 * 0.3);
                        if (tiques >= 25920000) { dias++; tiques = 0; }
                        w.Byte(8); w.Int(dias); w.Int((int)tiques);
                    }
                    break;
                case Classe.Data:
                    if (nulo) { w.Byte(0); break; }
                    {
                        int dias = (int)(((DateTime)v).Date - DateTime.MinValue).TotalDays;
                        w.Byte(3); w.Byte((byte)dias); w.Byte((byte)(dias >> 8)); w.Byte((byte)(dias >> 16));
                    }
                    break;
                case Classe.Texto:
                case Classe.Binario:
                    {
                        byte[] b = nulo ? null : C == Classe.Texto ? Encoding.Unicode.GetBytes((string)v) : (byte[])v;
                        if (Tamanho >= 0)
                        {
                            if (b == null) w.UShort(0xFFFF); else { w.UShort((ushort)b.Length); w.Bytes(b); }
                        }
                        else if (b == null) w.Long(-1);
                        else
                        {
                            w.Long(b.Length);
                            if (b.Length > 0) { w.Int(b.Length); w.Bytes(b); }
                            w.Int(0);
                        }
                    }
                    break;
            }
        }

        static decimal Potencia10(int n) { decimal r = 1; for (int i = 0; i < n; i++) r *= 10; return r; }
    }

    /// <summary>Escreve o corpo de uma resposta (tokens) em little-endian.</summary>
    class EscritorTds
    {
        readonly MemoryStream ms = new MemoryStream();
        public byte[] ToArray() => ms.ToArray();
        public void Byte(byte b) => ms.WriteByte(b);
        public void Bytes(byte[] b) => ms.Write(b, 0, b.Length);
        public void UShort(ushort v) => Bytes(BitConverter.GetBytes(v));
        public void Int(int v) => Bytes(BitConverter.GetBytes(v));
        public void Long(long v) => Bytes(BitConverter.GetBytes(v));
        public void BVarchar(string s) { Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVarchar(string s) { UShort((ushort)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void EnvChange(byte tipo, byte[] novo, byte[] antigo)
        {
            Byte(TdsConst.TokenEnvChange);
            UShort((ushort)(1 + novo.Length + antigo.Length));
            Byte(tipo); Bytes(novo); Bytes(antigo);
        }

        public static byte[] BVar(string s) { var b = Encoding.Unicode.GetBytes(s); var r = new byte[b.Length + 1]; r[0] = (byte)s.Length; Buffer.BlockCopy(b, 0, r, 1, b.Length); return r; }
        public static byte[] BVarBytes(byte[] b) { var r = new byte[b.Length + 1]; r[0] = (byte)b.Length; Buffer.BlockCopy(b, 0, r, 1, b.Length); return r; }

        public void Done(byte token, ushort status, ushort cmd, long linhas)
        {
            Byte(token); UShort(status); UShort(cmd); Long(linhas);
        }

        public void Erro(int numero, byte classe, string mensagem)
        {
            var corpo = new EscritorTds();
            corpo.Int(numero); corpo.Byte(1); corpo.Byte(classe);
            corpo.UsVarchar(mensagem); corpo.BVarchar("WELDEVAN"); corpo.BVarchar(""); corpo.Int(1);
            var b = corpo.ToArray();
            Byte(TdsConst.TokenError); UShort((ushort)b.Length); Bytes(b);
        }

        public void LoginAck()
        {
            var corpo = new EscritorTds();
            corpo.Byte(1);                                   // interface T-SQL
            corpo.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); // TDS 7.4
            corpo.BVarchar("Microsoft SQL Server");
            corpo.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });   // 15.0.2000
            var b = corpo.ToArray();
            Byte(TdsConst.TokenLoginAck); UShort((ushort)b.Length); Bytes(b);
        }

        public void ColMetadata(IList<string> nomes, IList<TipoColuna> tipos)
        {
            Byte(TdsConst.TokenColMetadata);
            UShort((ushort)nomes.Count);
            for (int i = 0; i < nomes.Count; i++)
            {
                Int(0);            // UserType
                UShort(0x0001);    // anulável
                tipos[i].EscreverTipo(this);
                BVarchar(nomes[i].Length > 128 ? nomes[i].Substring(0, 128) : nomes[i]);
            }
        }

        public void Linha(IList<TipoColuna> tipos, object[] valores)
        {
            Byte(TdsConst.TokenRow);
            for (int i = 0; i < tipos.Count; i++) tipos[i].EscreverValor(this, valores[i]);
        }
    }
}
