// Dublê da SEFAZ (inalcançável), parte da NFS-e Nacional: converte a DPS assinada em NFS-e (número sequencial por
// prestador, chave de 50 dígitos), registra o cancelamento (e101101) só de NFS-e que emitiu e do próprio prestador, e
// devolve o DANFSe em PDF (JSON com Base64Pdf). Os erros vêm no formato que NFSNeService lê (raiz temp); os códigos de
// erro são deste dublê.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using Unimake.Business.DFe.Utility;
using Unimake.Business.DFe.Xml.NFSe.NACIONAL;
using WeldeVan.Dubles;

namespace Unimake.Business.DFe.Servicos
{
    internal static partial class Sefaz
    {
        static readonly Random Sorteio = new Random();

        /// <summary>Id da DPS: "DPS" + município emissor(7) + tipo de inscrição(1, 2 = CNPJ) + CNPJ(14) + série(5) + número(15).</summary>
        internal static string IdDPS(InfDPS inf) => "DPS" + inf.CLocEmi.ToString("0000000") + "2" + ChaveDeAcesso.Digitos(inf.Prest.CNPJ).PadLeft(14, '0')
            + ChaveDeAcesso.Digitos(inf.Serie).PadLeft(5, '0') + ChaveDeAcesso.Digitos(inf.NDPS).PadLeft(15, '0');

        static string GerarNFSe(XmlDocument doc)
        {
            XmlElement raiz = doc.DocumentElement, infDPS = ServicoBase.Filho(raiz, "infDPS");
            InfDPS inf = XMLUtility.Deserializar<DPS>(doc).InfDPS;
            string tpAmb = Fmt.E(inf.TpAmb);
            if (Assinatura.Conferir(raiz, infDPS) == "")
                return ErroNFSe(tpAmb, "erros", inf.Id, "E9001", "Assinatura da DPS inválida.", null);
            if (inf.Id != IdDPS(inf))
                return ErroNFSe(tpAmb, "erros", inf.Id, "E9002", "Id da DPS não corresponde ao município, prestador, série e número informados.", null);
            if (Armazem.Existe("nfse", inf.Id + ".txt"))
                return ErroNFSe(tpAmb, "erros", inf.Id, "E9003", "DPS já convertida na NFS-e " + Armazem.Ler("nfse", inf.Id + ".txt") + ".", null);

            string cnpj = ChaveDeAcesso.Digitos(inf.Prest.CNPJ).PadLeft(14, '0');
            long numero = Armazem.Proximo("nfse-" + cnpj);
            var agora = DateTimeOffset.Now;
            string codigo;
            lock (Sorteio)
                codigo = Sorteio.Next(0, 1000000000).ToString("000000000");
            // Chave: município(7) + ambiente gerador(1, 2 = Sefin Nacional) + tipo de inscrição(1) + CNPJ(14) + nNFSe(13) + AAMM + código(9) + DV.
            string semDigito = inf.CLocEmi.ToString("0000000") + "2" + "2" + cnpj + numero.ToString("0000000000000") + inf.DhEmi.ToString("yyMM") + codigo;
            string chave = semDigito + ChaveDeAcesso.Digito(semDigito);

            var nfse = new XmlDocument();
            XmlElement infNFSe = Elemento(nfse, Elemento(nfse, nfse, "NFSe", null, "versao", "1.01"), "infNFSe", null, "Id", "NFS" + chave);
            Elemento(nfse, infNFSe, "nNFSe", numero.ToString());
            Elemento(nfse, infNFSe, "cLocIncid", (inf.Serv?.LocPrest?.CLocPrestacao ?? inf.CLocEmi).ToString());
            Elemento(nfse, infNFSe, "verAplic", VerAplic);
            Elemento(nfse, infNFSe, "ambGer", "2");
            Elemento(nfse, infNFSe, "tpEmis", "1");
            Elemento(nfse, infNFSe, "procEmi", "1");
            Elemento(nfse, infNFSe, "cStat", "100");
            Elemento(nfse, infNFSe, "dhProc", Fmt.Dh(agora));
            Elemento(nfse, infNFSe, "nDFSe", Armazem.Proximo("nsu-nfse").ToString());
            XmlElement emit = Elemento(nfse, infNFSe, "emit", null);
            Elemento(nfse, emit, "CNPJ", cnpj);
            Elemento(nfse, emit, "IM", inf.Prest.IM);
            Elemento(nfse, Elemento(nfse, infNFSe, "valores", null), "vLiq", Fmt.N(inf.Valores?.VServPrest?.VServ ?? 0));
            infNFSe.AppendChild(nfse.ImportNode(raiz, true));
            Armazem.Gravar("nfse", chave + "-nfse.xml", nfse.OuterXml);
            Armazem.Gravar("nfse", inf.Id + ".txt", chave);
            return nfse.OuterXml;
        }

        static string CancelarNFSe(XmlDocument doc)
        {
            XmlElement raiz = doc.DocumentElement, infPedReg = ServicoBase.Filho(raiz, "infPedReg");
            InfPedReg inf = XMLUtility.Deserializar<PedRegEvento>(doc).InfPedReg;
            string tpAmb = Fmt.E(inf.TpAmb);
            if (Assinatura.Conferir(raiz, infPedReg) == "")
                return ErroNFSe(tpAmb, "erro", null, "E9001", "Assinatura do pedido de evento inválida.", inf.Id);
            string nfse = Armazem.Ler("nfse", ChaveDeAcesso.Digitos(inf.ChNFSe) + "-nfse.xml");
            if (nfse == null)
                return ErroNFSe(tpAmb, "erro", null, "E9004", "NFS-e não encontrada.", inf.ChNFSe);
            if (Armazem.Existe("nfse", inf.ChNFSe + "-101101.xml"))
                return ErroNFSe(tpAmb, "erro", null, "E9005", "NFS-e já cancelada.", inf.ChNFSe);
            var nota = new XmlDocument();
            nota.LoadXml(nfse);
            if (ChaveDeAcesso.Digitos(inf.CNPJAutor) != nota.GetElementsByTagName("CNPJ", Ns.NFSe)[0].InnerText)
                return ErroNFSe(tpAmb, "erro", null, "E9006", "O autor do evento não é o prestador da NFS-e.", inf.CNPJAutor);

            var evento = new XmlDocument();
            XmlElement infEvento = Elemento(evento, Elemento(evento, evento, "evento", null, "versao", "1.01"), "infEvento", null, "Id", "EVT" + inf.ChNFSe + "101101001");
            Elemento(evento, infEvento, "verAplic", VerAplic);
            Elemento(evento, infEvento, "ambGer", "2");
            Elemento(evento, infEvento, "nSeqEvento", "1");
            Elemento(evento, infEvento, "dhProc", Fmt.Dh(DateTimeOffset.Now));
            Elemento(evento, infEvento, "nDFe", Armazem.Proximo("nsu-nfse").ToString());
            infEvento.AppendChild(evento.ImportNode(raiz, true));
            Armazem.Gravar("nfse", inf.ChNFSe + "-101101.xml", evento.OuterXml);
            return evento.OuterXml;
        }

        /// <summary>O DANFSe da NFS-e pedida (Id = "NFS" + chave), em PDF, como JSON {"Base64Pdf": "..."}.</summary>
        static string PdfNFSe(XmlDocument doc)
        {
            string chave = XMLUtility.Deserializar<ConsultarNfsePDFEnvio>(doc).InfNFSe?.Id?.Substring(3);
            string xml = chave == null ? null : Armazem.Ler("nfse", ChaveDeAcesso.Digitos(chave) + "-nfse.xml");
            if (xml == null)
                return "{\"erros\":[{\"Codigo\":\"E9004\",\"Descricao\":\"NFS-e não encontrada.\"}]}";
            var nota = new XmlDocument();
            nota.LoadXml(xml);
            var ns = new XmlNamespaceManager(nota.NameTable);
            ns.AddNamespace("n", Ns.NFSe);
            string Valor(string caminho) => nota.SelectSingleNode(caminho, ns)?.InnerText ?? "";
            var linhas = new List<string>
            {
                "DANFSe - Documento Auxiliar da NFS-e",
                "Chave de acesso: " + chave,
                "Numero da NFS-e: " + Valor("//n:infNFSe/n:nNFSe") + "    Processada em: " + Valor("//n:infNFSe/n:dhProc"),
                "DPS: serie " + Valor("//n:infDPS/n:serie") + " numero " + Valor("//n:infDPS/n:nDPS") + "    Competencia: " + Valor("//n:infDPS/n:dCompet"),
                "Prestador: CNPJ " + Valor("//n:infDPS/n:prest/n:CNPJ") + "    IM " + Valor("//n:infDPS/n:prest/n:IM"),
                "Tomador: " + Valor("//n:infDPS/n:toma/n:xNome") + "    " + Valor("//n:infDPS/n:toma/n:CNPJ") + Valor("//n:infDPS/n:toma/n:CPF"),
                "Servico: " + Valor("//n:infDPS/n:serv/n:cServ/n:cTribNac") + " - " + Valor("//n:infDPS/n:serv/n:cServ/n:xDescServ"),
                "Valor do servico: R$ " + Fmt.D(Valor("//n:infDPS/n:valores/n:vServPrest/n:vServ")).ToString("N2", new CultureInfo("pt-BR")),
            };
            if (Armazem.Existe("nfse", chave + "-101101.xml"))
                linhas.Add("SITUACAO: CANCELADA");
            return "{\"Base64Pdf\":\"" + Convert.ToBase64String(PdfTexto.Bytes(PdfTexto.Quebrar(linhas, 90))) + "\"}";
        }

        /// <summary>Resposta de erro no formato lido por NFSNeService: temp com ambiente, aplicativo, hora e o erro.</summary>
        static string ErroNFSe(string tpAmb, string grupo, string idDPS, string codigo, string descricao, string complemento)
        {
            var doc = new XmlDocument();
            XmlElement temp = Elemento(doc, doc, "temp", null, "");
            Elemento(doc, temp, "tipoAmbiente", tpAmb, "");
            Elemento(doc, temp, "versaoAplicativo", VerAplic, "");
            Elemento(doc, temp, "dataHoraProcessamento", Fmt.Dh(DateTimeOffset.Now), "");
            if (idDPS != null)
                Elemento(doc, temp, "idDPS", idDPS, "");
            // Na emissão o grupo é "erros" (Codigo, Descricao); no evento, "erro" (codigo, descricao, complemento).
            XmlElement erro = Elemento(doc, temp, grupo, null, "");
            bool emissao = grupo == "erros";
            Elemento(doc, erro, emissao ? "Codigo" : "codigo", codigo, "");
            Elemento(doc, erro, emissao ? "Descricao" : "descricao", descricao, "");
            if (!emissao)
                Elemento(doc, erro, "complemento", complemento, "");
            return doc.OuterXml;
        }

        static XmlElement Elemento(XmlDocument doc, XmlNode pai, string nome, string texto, string ns = Ns.NFSe)
        {
            XmlElement e = doc.CreateElement(nome, ns);
            if (texto != null)
                e.InnerText = texto;
            pai.AppendChild(e);
            return e;
        }

        static XmlElement Elemento(XmlDocument doc, XmlNode pai, string nome, string texto, string atributo, string valor)
        {
            XmlElement e = Elemento(doc, pai, nome, texto);
            e.SetAttribute(atributo, valor);
            return e;
        }
    }
}
