// Dublê do DanfeSharp (DanfeService de 001): lê o XML da NF-e autorizada (nfeProc ou NFe) e escreve um DANFE em PDF de
// texto com os campos principais da nota (chave, número, série, emissão, emitente, destinatário, total, protocolo).
// Um XML sem infNFe é recusado com exceção, como o gerador real recusa o que não é NF-e.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using DanfeSharp.Modelo;
using WeldeVan.Dubles;

namespace DanfeSharp.Modelo
{
    public class DanfeViewModel
    {
        internal string ChaveAcesso { get; set; }
        public int NfNumero { get; set; }
        internal int NfSerie { get; set; }
        internal string DataHoraEmissao { get; set; }
        internal string EmitenteRazaoSocial { get; set; }
        internal string EmitenteNomeFantasia { get; set; }
        internal string EmitenteDocumento { get; set; }
        internal string DestinatarioRazaoSocial { get; set; }
        internal string DestinatarioDocumento { get; set; }
        internal decimal ValorTotalNota { get; set; }
        internal string ProtocoloAutorizacao { get; set; }
        public bool PreferirEmitenteNomeFantasia { get; set; } = true;
    }

    public static class DanfeViewModelCreator
    {
        public static DanfeViewModel CriarDeArquivoXml(string caminho)
        {
            var xml = new XmlDocument();
            xml.Load(caminho);
            XmlElement infNFe = Primeiro(xml.DocumentElement, "infNFe") as XmlElement;
            if (infNFe == null)
                throw new InvalidOperationException("O XML não é de uma NF-e: " + caminho);

            XmlNode emit = Primeiro(infNFe, "emit"), dest = Primeiro(infNFe, "dest");
            return new DanfeViewModel
            {
                ChaveAcesso = infNFe.GetAttribute("Id").Replace("NFe", ""),
                NfNumero = int.Parse(Texto(infNFe, "nNF"), CultureInfo.InvariantCulture),
                NfSerie = int.Parse(Texto(infNFe, "serie"), CultureInfo.InvariantCulture),
                DataHoraEmissao = Texto(infNFe, "dhEmi"),
                EmitenteRazaoSocial = Texto(emit, "xNome"),
                EmitenteNomeFantasia = Texto(emit, "xFant"),
                EmitenteDocumento = Texto(emit, "CNPJ") + Texto(emit, "CPF"),
                DestinatarioRazaoSocial = Texto(dest, "xNome"),
                DestinatarioDocumento = Texto(dest, "CNPJ") + Texto(dest, "CPF") + Texto(dest, "idEstrangeiro"),
                ValorTotalNota = decimal.Parse(Texto(infNFe, "vNF"), CultureInfo.InvariantCulture),
                ProtocoloAutorizacao = Texto(xml.DocumentElement, "nProt"),
            };
        }

        private static XmlNode Primeiro(XmlNode no, string nome)
        {
            if (no == null)
                return null;
            XmlNodeList lista = ((no as XmlElement) ?? no.OwnerDocument.DocumentElement).GetElementsByTagName(nome, "*");
            return lista.Count > 0 ? lista[0] : null;
        }

        private static string Texto(XmlNode no, string nome)
        {
            return Primeiro(no, nome)?.InnerText ?? string.Empty;
        }
    }
}

namespace DanfeSharp
{
    public class Danfe : IDisposable
    {
        private readonly DanfeViewModel _modelo;
        private string _logotipo;
        private List<string> _linhas;

        public Danfe(DanfeViewModel modelo)
        {
            _modelo = modelo ?? throw new ArgumentNullException(nameof(modelo));
        }

        public void AdicionarLogoImagem(string caminho)
        {
            if (!File.Exists(caminho))
                throw new FileNotFoundException("Logotipo não encontrado", caminho);
            _logotipo = Path.GetFileName(caminho);
        }

        public void Gerar()
        {
            string emitente = _modelo.PreferirEmitenteNomeFantasia && !string.IsNullOrEmpty(_modelo.EmitenteNomeFantasia)
                ? _modelo.EmitenteNomeFantasia : _modelo.EmitenteRazaoSocial;
            _linhas = new List<string>
            {
                "DANFE - Documento Auxiliar da Nota Fiscal Eletronica",
                "Chave de acesso: " + _modelo.ChaveAcesso,
                "Numero: " + _modelo.NfNumero + "  Serie: " + _modelo.NfSerie,
                "Emissao: " + _modelo.DataHoraEmissao,
                "Emitente: " + emitente + " - " + _modelo.EmitenteDocumento,
                "Destinatario: " + _modelo.DestinatarioRazaoSocial + " - " + _modelo.DestinatarioDocumento,
                "Valor total da nota: " + _modelo.ValorTotalNota.ToString("n2", CultureInfo.GetCultureInfo("pt-BR")),
                "Protocolo de autorizacao: " + _modelo.ProtocoloAutorizacao,
            };
            if (_logotipo != null)
                _linhas.Insert(0, "Logotipo: " + _logotipo);
        }

        public void Salvar(string caminho)
        {
            if (_linhas == null)
                throw new InvalidOperationException("Chame Gerar() antes de Salvar().");
            PdfTexto.Gravar(caminho, _linhas);
        }

        public void Dispose()
        {
        }
    }
}
