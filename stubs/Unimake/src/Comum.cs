// Dublê do Unimake.DFe (o pacote não é servido): peças comuns às classes XML e aos serviços — namespaces do leiaute,
// formatação dos valores no formato do leiaute, serialização (XMLBase.GerarXML, XMLUtility) e a chave de acesso.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Unimake.Business.DFe.Servicos;
using Unimake.Business.DFe.Utility;
using Unimake.Business.DFe.Xml.NFe;

namespace Unimake.Business.DFe
{
    internal static class Ns
    {
        internal const string NFe = "http://www.portalfiscal.inf.br/nfe";
        internal const string NFSe = "http://www.sped.fazenda.gov.br/nfse";
        internal const string DSig = "http://www.w3.org/2000/09/xmldsig#";
    }

    /// <summary>
    /// Texto dos valores no formato do leiaute: ponto decimal, casas fixas (valores 2, percentuais 2 a 4, quantidades 4,
    /// unitários 10, pesos 3), códigos pelo número do enum, datas com fuso. Um opcional sem valor volta null (fica de fora).
    /// </summary>
    internal static class Fmt
    {
        static readonly CultureInfo C = CultureInfo.InvariantCulture;
        internal const string V = "0.00", P = "0.00##", Q = "0.0000", U = "0.0000000000", Peso = "0.000", Inteiro = "0";

        internal static string N(double v, string f = V) => v.ToString(f, C);
        internal static string N(double? v, string f = V) => v?.ToString(f, C);
        internal static string N(decimal v, string f) => v.ToString(f, C);
        internal static string Opc(double v, string f = V) => v == 0 ? null : v.ToString(f, C);
        internal static double D(string s) => string.IsNullOrEmpty(s) ? 0 : double.Parse(s, NumberStyles.Float, C);
        internal static double? DN(string s) => string.IsNullOrEmpty(s) ? (double?)null : D(s);
        internal static decimal M(string s) => string.IsNullOrEmpty(s) ? 0 : decimal.Parse(s, NumberStyles.Float, C);
        internal static string I(int v) => v.ToString(C);
        internal static string I(int? v) => v?.ToString(C);
        internal static string Opc(int v) => v == 0 ? null : v.ToString(C);
        internal static int I(string s) => int.Parse(s, C);
        internal static int? IN(string s) => string.IsNullOrEmpty(s) ? (int?)null : I(s);

        internal static string E<T>(T v, string f = "0") where T : struct, Enum => Convert.ToInt32(v).ToString(f, C);
        internal static string E<T>(T? v) where T : struct, Enum => v.HasValue ? E(v.Value) : null;
        internal static T En<T>(string s) where T : struct, Enum => (T)Enum.ToObject(typeof(T), int.Parse(s, C));
        internal static T? EnN<T>(string s) where T : struct, Enum => string.IsNullOrEmpty(s) ? (T?)null : En<T>(s);

        internal static string Uf(UFBrasil uf) => uf == 0 ? null : uf.ToString();
        internal static UFBrasil Uf(string s) => string.IsNullOrEmpty(s) ? 0 : (UFBrasil)Enum.Parse(typeof(UFBrasil), s);

        internal static string Dh(DateTimeOffset d) => d.ToString("yyyy-MM-ddTHH:mm:sszzz", C);
        internal static string Dh(DateTimeOffset? d) => d.HasValue ? Dh(d.Value) : null;
        internal static DateTimeOffset Dh(string s) => DateTimeOffset.Parse(s, C);
        internal static DateTimeOffset? DhN(string s) => string.IsNullOrEmpty(s) ? (DateTimeOffset?)null : Dh(s);
        internal static string Dt(DateTime d) => d.ToString("yyyy-MM-dd", C);
        internal static DateTime Dt(string s) => DateTime.ParseExact(s, "yyyy-MM-dd", C);
    }

    /// <summary>
    /// Chave de acesso da NF-e/NFC-e: cUF(2) AAMM(4) CNPJ(14) mod(2) série(3) nNF(9) tpEmis(1) cNF(8) cDV(1), o dígito pelo
    /// módulo 11 com pesos 2 a 9 da direita para a esquerda (resto 0 ou 1 dá 0).
    /// </summary>
    internal static class ChaveDeAcesso
    {
        static readonly Random Sorteio = new Random();

        /// <summary>Sorteia o cNF quando vazio (diferente do nNF), calcula cDV e grava Id = "NFe" + chave.</summary>
        internal static void Montar(InfNFe inf)
        {
            if (string.IsNullOrEmpty(inf.Ide.CNF))
            {
                string cnf;
                lock (Sorteio)
                    do cnf = Sorteio.Next(0, 100000000).ToString("00000000"); while (cnf == inf.Ide.NNF.ToString("00000000"));
                inf.Ide.CNF = cnf;
            }
            string semDigito = Compor(inf);
            inf.Ide.CDV = Digito(semDigito);
            inf.Id = "NFe" + semDigito + inf.Ide.CDV;
        }

        /// <summary>Os 43 primeiros dígitos da chave, tirados dos campos da nota.</summary>
        internal static string Compor(InfNFe inf)
        {
            Ide ide = inf.Ide;
            return Fmt.E(ide.CUF, "00") + ide.DhEmi.ToString("yyMM") + Digitos(inf.Emit?.CNPJ).PadLeft(14, '0') + Fmt.E(ide.Mod, "00")
                + ide.Serie.ToString("000") + ide.NNF.ToString("000000000") + Fmt.E(ide.TpEmis) + Digitos(ide.CNF).PadLeft(8, '0');
        }

        internal static int Digito(string numero)
        {
            int soma = 0, peso = 2;
            for (int i = numero.Length - 1; i >= 0; i--)
            {
                soma += (numero[i] - '0') * peso;
                peso = peso == 9 ? 2 : peso + 1;
            }
            int resto = soma % 11;
            return resto < 2 ? 0 : 11 - resto;
        }

        internal static string Digitos(string s)
        {
            var sb = new StringBuilder();
            foreach (char c in s ?? "")
                if (char.IsDigit(c)) sb.Append(c);
            return sb.ToString();
        }
    }
}

namespace Unimake.Business.DFe.Xml
{
    /// <summary>Base das classes que são a raiz de um XML: GerarXML() devolve o objeto serializado.</summary>
    public abstract class XMLBase
    {
        public virtual XmlDocument GerarXML() => XMLUtility.Serializar(this);
    }
}

namespace Unimake.Business.DFe.Utility
{
    public static class XMLUtility
    {
        static readonly Dictionary<Type, XmlSerializer> Serializadores = new Dictionary<Type, XmlSerializer>();

        static XmlSerializer Serializador(Type tipo)
        {
            lock (Serializadores)
            {
                if (!Serializadores.TryGetValue(tipo, out XmlSerializer s))
                    Serializadores[tipo] = s = new XmlSerializer(tipo);
                return s;
            }
        }

        public static T Deserializar<T>(XmlDocument doc) where T : new() => Deserializar<T>(doc.OuterXml);

        internal static T Deserializar<T>(string xml) where T : new()
        {
            using (var leitor = new StringReader(xml))
                return (T)Serializador(typeof(T)).Deserialize(leitor);
        }

        /// <summary>
        /// Serializa sem espaços entre as tags e só com o namespace do leiaute (sem xsi/xsd), para que a canonicalização
        /// da assinatura dê o mesmo resultado ao reler e regravar o documento.
        /// </summary>
        internal static XmlDocument Serializar(object objeto)
        {
            var raiz = (XmlRootAttribute)Attribute.GetCustomAttribute(objeto.GetType(), typeof(XmlRootAttribute));
            var namespaces = new XmlSerializerNamespaces();
            namespaces.Add("", raiz.Namespace);
            var texto = new StringBuilder();
            using (var escritor = XmlWriter.Create(texto, new XmlWriterSettings { OmitXmlDeclaration = true }))
                Serializador(objeto.GetType()).Serialize(escritor, objeto, namespaces);
            var doc = new XmlDocument();
            doc.LoadXml(texto.ToString());
            doc.InsertBefore(doc.CreateXmlDeclaration("1.0", "utf-8", null), doc.DocumentElement);
            return doc;
        }
    }
}
