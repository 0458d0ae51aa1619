using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Xml;
using WeldeVan.Dubles;

namespace ZenlaNix.Util.ConversorDanfe
{
    /// <summary>
    /// Conversor de DANFE de reserva (usado quando o DanfeSharp falha). O FSist converte XML em DANFE pela internet;
    /// sem rede, a conversão é feita aqui: um PDF de texto com os campos principais de cada nota.
    /// </summary>
    public static class FSist
    {
        /// <summary>
        /// Converte os XMLs num PDF em pastaDestino, com o nome do primeiro XML, e devolve o arquivo.
        /// </summary>
        public static Task<string> ExportarPdf(string[] fileNamesXml, string pastaDestino)
        {
            return Task.Run(() =>
            {
                List<string> linhas = new List<string>();
                foreach (string fileNameXml in fileNamesXml)
                {
                    XmlDocument xml = new XmlDocument();
                    xml.Load(fileNameXml);
                    XmlElement infNFe = xml.GetElementsByTagName("infNFe", "*").Count > 0 ? (XmlElement)xml.GetElementsByTagName("infNFe", "*")[0] : null;
                    if (infNFe == null)
                        throw new ZenlaNixException("Arquivo não é uma NFe: " + fileNameXml);

                    linhas.Add("DANFE - Documento Auxiliar da Nota Fiscal Eletronica");
                    linhas.Add("Chave de acesso: " + infNFe.GetAttribute("Id").Replace("NFe", ""));
                    linhas.Add("Numero: " + Texto(infNFe, "ide", "nNF") + "  Serie: " + Texto(infNFe, "ide", "serie") + "  Emissao: " + Texto(infNFe, "ide", "dhEmi"));
                    linhas.Add("Emitente: " + Texto(infNFe, "emit", "xNome") + " - " + Texto(infNFe, "emit", "CNPJ") + Texto(infNFe, "emit", "CPF"));
                    linhas.Add("Destinatario: " + Texto(infNFe, "dest", "xNome") + " - " + Texto(infNFe, "dest", "CNPJ") + Texto(infNFe, "dest", "CPF"));
                    linhas.Add("Valor total da nota: " + Texto(infNFe, "ICMSTot", "vNF"));
                    linhas.Add("Protocolo de autorizacao: " + Texto(xml.DocumentElement, "infProt", "nProt"));
                    linhas.Add(string.Empty);
                }

                Directory.CreateDirectory(pastaDestino);
                string fileNamePdf = Path.Combine(pastaDestino, Path.GetFileNameWithoutExtension(fileNamesXml[0]) + ".pdf");
                PdfTexto.Gravar(fileNamePdf, linhas);
                return fileNamePdf;
            });
        }

        private static string Texto(XmlElement raiz, string grupo, string campo)
        {
            XmlNodeList grupos = raiz.GetElementsByTagName(grupo, "*");
            if (grupos.Count == 0)
                return string.Empty;

            XmlNodeList campos = ((XmlElement)grupos[0]).GetElementsByTagName(campo, "*");
            return campos.Count > 0 ? campos[0].InnerText : string.Empty;
        }
    }
}
