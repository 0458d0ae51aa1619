// Dublê do UniDANFE (c:\unimake\uninfe\unidanfe.exe), que o programa chama com Process.Start para mostrar ou imprimir
// o CF-e SAT / NFC-e / NF-e de um XML (UtilitariosSAT de 004 e 001). Argumentos como o código os passa:
//   a="<xml>" (ou o XML como primeiro argumento) L="<logotipo>" i="<impressora>" v=0|1 (visualizar) m=0|1 (imprimir)
//   p=<cópias> c="<formato>"
// Lê o XML e acrescenta o tipo, a chave, o número, a data, o emitente e o total ao arquivo da impressora i (ou
// "UniDANFE" sem impressora) na saída de impressoras (stubs/Impressoras): uma vez ao visualizar, p vezes ao imprimir.
//
// Onde o Mono acha este programa: Process.Start("c:\unimake\uninfe\unidanfe.exe") tira a letra da unidade e troca \ por /,
// executando /unimake/uninfe/unidanfe.exe (caminho absoluto, com ou sem MONO_IOMAP); sendo um .exe gerenciado, o Mono o
// roda com o próprio mono. Já o File.Exists("c:\unimake\uninfe\unidanfe.exe") que o código faz antes não passa pelo
// MONO_IOMAP: procura, na pasta de trabalho, um arquivo chamado literalmente "c:\unimake\uninfe\unidanfe.exe".
// scripts/iniciar.sh põe os dois (ligações para bin/Debug/unidanfe.exe).
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace WeldeVan.Dubles
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string arquivo = null, impressora = null, visualizar = "", imprimir = "", copias = "1";
            foreach (string arg in args)
            {
                int igual = arg.IndexOf('=');
                string chave = igual > 0 ? arg.Substring(0, igual) : "";
                string valor = igual > 0 ? arg.Substring(igual + 1) : arg;
                switch (chave)
                {
                    case "": if (arquivo == null) arquivo = valor; break;
                    case "a": arquivo = valor; break;
                    case "i": impressora = valor; break;
                    case "v": visualizar = valor; break;
                    case "m": imprimir = valor; break;
                    case "p": copias = valor; break;
                }
            }

            if (string.IsNullOrEmpty(arquivo))
            {
                Console.Error.WriteLine("unidanfe: informe o XML (a=\"arquivo\")");
                return 1;
            }

            string texto;
            try
            {
                texto = Documento(arquivo);
            }
            catch (Exception ex) when (ex is IOException || ex is XmlException || ex is UnauthorizedAccessException)
            {
                Console.Error.WriteLine("unidanfe: " + arquivo + ": " + ex.Message);
                return 2;
            }
            if (texto == null)
            {
                Console.Error.WriteLine("unidanfe: " + arquivo + ": não é CF-e, NFC-e nem NF-e");
                return 3;
            }

            int vezes = 1;
            if (imprimir == "1" && visualizar != "1")
            {
                texto = "UniDANFE (impressão)\n" + texto;
                if (!int.TryParse(copias, out vezes) || vezes < 1) vezes = 1;
            }
            else
                texto = "UniDANFE (visualização)\n" + texto;

            string destino = string.IsNullOrEmpty(impressora) ? "UniDANFE" : impressora;
            for (int i = 0; i < vezes; i++)
                SaidaImpressora.Acrescentar(destino, texto + "\n");
            return 0;
        }

        private static string Documento(string arquivo)
        {
            var doc = new XmlDocument();
            using (var leitura = new FileStream(arquivo, FileMode.Open, FileAccess.Read))
                doc.Load(leitura);

            var cfe = (XmlElement)doc.SelectSingleNode("/*[local-name()='CFe' or local-name()='CFeCanc']/*[local-name()='infCFe']");
            var nfe = (XmlElement)doc.SelectSingleNode("//*[local-name()='infNFe']");
            var texto = new StringBuilder();
            if (cfe != null)
            {
                bool cancelamento = doc.DocumentElement.LocalName == "CFeCanc";
                texto.Append("Documento: CF-e SAT").Append(cancelamento ? " (cancelamento)" : "").Append('\n');
                texto.Append("Chave: ").Append(Chave(cfe.GetAttribute("Id"))).Append('\n');
                if (cancelamento)
                    texto.Append("Cupom cancelado: ").Append(Chave(cfe.GetAttribute("chCanc"))).Append('\n');
                texto.Append("Número: ").Append(Valor(cfe, "ide/nCFe")).Append('\n');
                texto.Append("Emissão: ").Append(Data(Valor(cfe, "ide/dEmi") + Valor(cfe, "ide/hEmi"))).Append('\n');
                texto.Append("Emitente: ").Append(Emitente(cfe)).Append('\n');
                texto.Append("Total: ").Append(Dinheiro(Valor(cfe, "total/vCFe"))).Append('\n');
            }
            else if (nfe != null)
            {
                texto.Append("Documento: ").Append(Valor(nfe, "ide/mod") == "65" ? "NFC-e" : "NF-e").Append('\n');
                texto.Append("Chave: ").Append(Chave(nfe.GetAttribute("Id"))).Append('\n');
                texto.Append("Número: ").Append(Valor(nfe, "ide/nNF")).Append(" série ").Append(Valor(nfe, "ide/serie")).Append('\n');
                DateTimeOffset emissao;
                string dhEmi = Valor(nfe, "ide/dhEmi");
                texto.Append("Emissão: ").Append(DateTimeOffset.TryParse(dhEmi, CultureInfo.InvariantCulture, DateTimeStyles.None, out emissao)
                    ? emissao.DateTime.ToString("dd/MM/yyyy HH:mm:ss") : dhEmi).Append('\n');
                texto.Append("Emitente: ").Append(Emitente(nfe)).Append('\n');
                texto.Append("Total: ").Append(Dinheiro(Valor(nfe, "total/ICMSTot/vNF"))).Append('\n');
            }
            else
                return null;
            return texto.ToString();
        }

        // Caminho relativo de elementos, sem depender do namespace (a NF-e usa o do portal fiscal, o CF-e nenhum).
        private static string Valor(XmlElement pai, string caminho)
        {
            XmlNode no = pai;
            foreach (string nome in caminho.Split('/'))
                no = no?.SelectSingleNode("*[local-name()='" + nome + "']");
            return no?.InnerText.Trim() ?? "";
        }

        private static string Chave(string id) => id.Length > 44 ? id.Substring(id.Length - 44) : id;

        private static string Emitente(XmlElement inf)
        {
            string documento = Valor(inf, "emit/CNPJ");
            if (documento.Length == 0) documento = Valor(inf, "emit/CPF");
            return (documento + " " + Valor(inf, "emit/xNome")).Trim();
        }

        private static string Data(string aaaammddhhmmss)
        {
            DateTime data;
            return DateTime.TryParseExact(aaaammddhhmmss, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out data)
                ? data.ToString("dd/MM/yyyy HH:mm:ss") : aaaammddhhmmss;
        }

        private static string Dinheiro(string valor)
        {
            decimal numero;
            return decimal.TryParse(valor, NumberStyles.Number, CultureInfo.InvariantCulture, out numero) ? numero.ToString("n2") : valor;
        }
    }
}
