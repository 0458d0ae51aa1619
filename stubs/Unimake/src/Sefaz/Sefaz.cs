// Dublê da SEFAZ (inalcançável): uma SEFAZ de mentira, em processo, a quem os serviços entregam o XML do pedido no lugar
// do web service. Responde a partir do pedido e do que guardou (Armazem): autoriza a NF-e/NFC-e assinada cuja chave e
// dígito batem com os campos (100) e rejeita a que não bate; registra cancelamento, carta de correção e manifestação
// (135) só para chave que autorizou; inutiliza faixas (102); responde status (107), situação (protocolo e eventos),
// cadastro (do contribuinte visto nas notas que guarda) e distribuição de DF-e (os documentos do CNPJ, por NSU).
// A parte da NFS-e Nacional está em SefazNFSe.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Unimake.Business.DFe.Utility;
using Unimake.Business.DFe.Xml;
using Unimake.Business.DFe.Xml.NFe;
using XmlNFe = Unimake.Business.DFe.Xml.NFe.NFe;

namespace Unimake.Business.DFe.Servicos
{
    internal static partial class Sefaz
    {
        const string VerAplic = "SEFAZ-DUBLE-1.0";

        /// <summary>Atende um pedido (o XML que iria ao web service) e devolve a resposta, conforme a raiz do pedido.</summary>
        internal static string Atender(string pedido)
        {
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(pedido);
            using (Armazem.Travar())
            {
                switch (doc.DocumentElement.LocalName)
                {
                    case "enviNFe": return Autorizar(doc);
                    case "envEvento": return RegistrarEventos(doc);
                    case "inutNFe": return Inutilizar(doc);
                    case "consStatServ": return Status(doc);
                    case "consSitNFe": return Situacao(doc);
                    case "ConsCad": return Cadastro(doc);
                    case "distDFeInt": return Distribuicao(doc);
                    case "DPS": return GerarNFSe(doc);
                    case "pedRegEvento": return CancelarNFSe(doc);
                    case "ConsultarNfsePDFEnvio": return PdfNFSe(doc);
                }
            }
            throw new Exception("Serviço não atendido: " + doc.DocumentElement.LocalName);
        }

        static string Responder(XMLBase resposta) => resposta.GerarXML().OuterXml;

        /// <summary>Põe cStat e xMotivo na resposta (qualquer das classes de resposta) e a devolve.</summary>
        static T Marcar<T>(T resposta, int cStat, string motivo) where T : class
        {
            dynamic r = resposta;
            r.CStat = cStat;
            r.XMotivo = motivo;
            return resposta;
        }

        static string Autorizar(XmlDocument doc)
        {
            var lote = XMLUtility.Deserializar<EnviNFe>(doc);
            Ide ide = lote.NFe[0].InfNFe[0].Ide;
            var agora = DateTimeOffset.Now;
            var ret = new RetEnviNFe { Versao = "4.00", TpAmb = ide.TpAmb, VerAplic = VerAplic, CUF = ide.CUF, DhRecbto = agora };
            // Todo lote é respondido na hora (como no envio síncrono), e a resposta síncrona leva um só protocolo.
            if (lote.NFe.Count > 1)
                return Responder(Marcar(ret, 452, "Rejeição: Solicitada resposta síncrona para Lote com mais de uma NF-e (indSinc=1)"));
            ret.CStat = 104;
            ret.XMotivo = "Lote processado";
            var elemento = (XmlElement)doc.GetElementsByTagName("NFe", Ns.NFe)[0];
            ret.ProtNFe = new ProtNFe { Versao = "4.00", InfProt = Protocolar(lote.NFe[0], elemento, agora) };
            return Responder(ret);
        }

        static InfProt Protocolar(XmlNFe nfe, XmlElement elemento, DateTimeOffset agora)
        {
            InfNFe inf = nfe.InfNFe[0];
            string chave = inf.Id != null && inf.Id.StartsWith("NFe") ? inf.Id.Substring(3) : "";
            var prot = new InfProt { TpAmb = inf.Ide.TpAmb, VerAplic = VerAplic, ChNFe = chave, DhRecbto = agora };
            string digest = Assinatura.Conferir(elemento, ServicoBase.Filho(elemento, "infNFe"));
            if (digest == "")
                return Marcar(prot, 297, "Rejeição: Assinatura difere do calculado");
            if (!Regex.IsMatch(chave, @"^\d{44}$") || chave.Substring(0, 43) != ChaveDeAcesso.Compor(inf))
                return Marcar(prot, 502, "Rejeição: Erro na Chave de Acesso - Campo Id não corresponde à concatenação dos campos correspondentes");
            int digito = chave[43] - '0';
            if (digito != ChaveDeAcesso.Digito(chave.Substring(0, 43)) || digito != inf.Ide.CDV)
                return Marcar(prot, 253, "Rejeição: Digito Verificador da chave de acesso composta inválida");
            NfeProc anterior = Nota(chave);
            if (anterior != null)
                return Marcar(prot, 204, "Rejeição: Duplicidade de NF-e [nProt:" + anterior.ProtNFe.InfProt.NProt + "]");
            if (Inutilizado(chave))
                return Marcar(prot, 206, "Rejeição: NF-e já está inutilizada na Base de dados da SEFAZ");
            prot.NProt = Armazem.Protocolo(inf.Ide.CUF);
            prot.DigVal = digest;
            prot.CStat = 100;
            prot.XMotivo = "Autorizado o uso da NF-e";
            var proc = new NfeProc { Versao = "4.00", NFe = nfe, ProtNFe = new ProtNFe { Versao = "4.00", InfProt = prot } };
            Armazem.Gravar("nfe", proc.NomeArquivoDistribuicao, proc.GerarXML().OuterXml);
            Armazem.Distribuir("nfe", proc.NomeArquivoDistribuicao, Interessados(inf));
            return prot;
        }

        /// <summary>Quem recebe a nota e os eventos dela na distribuição: o destinatário e os autorizados a baixar o XML.</summary>
        static IEnumerable<string> Interessados(InfNFe inf)
        {
            yield return ChaveDeAcesso.Digitos(inf.Dest?.CNPJ ?? inf.Dest?.CPF);
            foreach (AutXML aut in inf.AutXML ?? new List<AutXML>())
                yield return ChaveDeAcesso.Digitos(aut.CNPJ ?? aut.CPF);
        }

        static NfeProc Nota(string chave)
        {
            string xml = Regex.IsMatch(chave ?? "", @"^\d{44}$") ? Armazem.Ler("nfe", chave + "-procNFe.xml") : null;
            return xml == null ? null : XMLUtility.Deserializar<NfeProc>(xml);
        }

        static bool Cancelada(string chave) => Armazem.Listar("eventos", chave + "_110111_*").Any();

        /// <summary>O número da chave (CNPJ, modelo, série, nNF) cai numa faixa já inutilizada?</summary>
        static bool Inutilizado(string chave)
        {
            int serie = int.Parse(chave.Substring(22, 3)), numero = int.Parse(chave.Substring(25, 9));
            return Armazem.Listar("inut", "*-procInutNFe.xml").Any(id => id.Substring(4, 16) == chave.Substring(6, 16)
                && int.Parse(id.Substring(20, 3)) == serie && int.Parse(id.Substring(23, 9)) <= numero && numero <= int.Parse(id.Substring(32, 9)));
        }

        static string RegistrarEventos(XmlDocument doc)
        {
            var lote = XMLUtility.Deserializar<EnvEvento>(doc);
            XmlNodeList elementos = doc.GetElementsByTagName("evento", Ns.NFe);
            InfEvento primeiro = lote.Evento[0].InfEvento;
            var agora = DateTimeOffset.Now;
            var ret = new RetEnvEvento
            {
                Versao = "1.00", IdLote = lote.IdLote, TpAmb = primeiro.TpAmb, VerAplic = VerAplic, COrgao = primeiro.COrgao,
                CStat = 128, XMotivo = "Lote de Evento Processado"
            };
            for (int i = 0; i < lote.Evento.Count; i++)
                ret.RetEvento.Add(new RetEvento { Versao = "1.00", InfEvento = Registrar(lote.Evento[i], (XmlElement)elementos[i], agora) });
            return Responder(ret);
        }

        static RetEventoInfEvento Registrar(Evento evento, XmlElement elemento, DateTimeOffset agora)
        {
            InfEvento inf = evento.InfEvento;
            var ret = new RetEventoInfEvento
            {
                TpAmb = inf.TpAmb, VerAplic = VerAplic, COrgao = inf.COrgao, ChNFe = inf.ChNFe, TpEvento = inf.TpEvento,
                XEvento = inf.DetEvento?.DescEvento, NSeqEvento = inf.NSeqEvento, DhRegEvento = agora
            };
            if (Assinatura.Conferir(elemento, ServicoBase.Filho(elemento, "infEvento")) == "")
                return Marcar(ret, 297, "Rejeição: Assinatura difere do calculado");
            NfeProc nota = Nota(inf.ChNFe);
            if (nota == null)
                return Marcar(ret, 217, "Rejeição: NF-e não consta na base de dados da SEFAZ");
            string arquivo = new ProcEventoNFe { Evento = evento }.NomeArquivoDistribuicao;
            if (Armazem.Existe("eventos", arquivo))
                return Marcar(ret, 573, "Rejeição: Duplicidade de Evento");
            if (Cancelada(inf.ChNFe))
                return Marcar(ret, 218, "Rejeição: NF-e já está cancelada na base de dados da SEFAZ");
            // Cancelamento e carta de correção são do emitente; a manifestação é do destinatário (não conferido aqui).
            string emitente = ChaveDeAcesso.Digitos(nota.NFe.InfNFe[0].Emit.CNPJ);
            bool manifestacao = inf.TpEvento != TipoEventoNFe.Cancelamento && inf.TpEvento != TipoEventoNFe.CartaCorrecao;
            if (!manifestacao && ChaveDeAcesso.Digitos(inf.CNPJ) != emitente)
                return Marcar(ret, 574, "Rejeição: O autor do evento diverge do emissor da NF-e");
            if (inf.TpEvento == TipoEventoNFe.Cancelamento && inf.DetEvento?.NProt != nota.ProtNFe.InfProt.NProt)
                return Marcar(ret, 222, "Rejeição: Protocolo de Autorização de Uso difere do cadastrado");
            ret.CStat = 135;
            ret.XMotivo = "Evento registrado e vinculado a NF-e";
            ret.NProt = Armazem.Protocolo(inf.COrgao);
            var proc = new ProcEventoNFe { Versao = evento.Versao, Evento = evento, RetEvento = new RetEvento { Versao = "1.00", InfEvento = ret } };
            Armazem.Gravar("eventos", arquivo, proc.GerarXML().OuterXml);
            Armazem.Distribuir("eventos", arquivo, manifestacao ? new[] { emitente } : Interessados(nota.NFe.InfNFe[0]));
            return ret;
        }

        static string Inutilizar(XmlDocument doc)
        {
            var pedido = XMLUtility.Deserializar<InutNFe>(doc);
            InutNFeInfInut inf = pedido.InfInut;
            string cnpj = ChaveDeAcesso.Digitos(inf.CNPJ).PadLeft(14, '0');
            var ret = new RetInutNFeInfInut
            {
                TpAmb = inf.TpAmb, VerAplic = VerAplic, CUF = inf.CUF, Ano = inf.Ano, CNPJ = inf.CNPJ, Mod = inf.Mod, Serie = inf.Serie,
                NNFIni = inf.NNFIni, NNFFin = inf.NNFFin, DhRecbto = DateTimeOffset.Now
            };
            var resposta = new RetInutNFe { Versao = "4.00", InfInut = ret };
            string id = "ID" + Fmt.E(inf.CUF, "00") + inf.Ano + cnpj + Fmt.E(inf.Mod, "00") + inf.Serie.ToString("000")
                + inf.NNFIni.ToString("000000000") + inf.NNFFin.ToString("000000000");
            string serieCnpj = cnpj + Fmt.E(inf.Mod, "00");
            if (Assinatura.Conferir(doc.DocumentElement, ServicoBase.Filho(doc.DocumentElement, "infInut")) == "")
                Marcar(ret, 297, "Rejeição: Assinatura difere do calculado");
            else if (inf.Id != id)
                Marcar(ret, 502, "Rejeição: Erro no Id do pedido de inutilização - não corresponde à concatenação dos campos");
            else if (Armazem.Listar("nfe", "*-procNFe.xml").Any(c => c.Substring(6, 16) == serieCnpj && int.Parse(c.Substring(22, 3)) == inf.Serie
                     && int.Parse(c.Substring(25, 9)) >= inf.NNFIni && int.Parse(c.Substring(25, 9)) <= inf.NNFFin))
                Marcar(ret, 241, "Rejeição: Um número da faixa já foi utilizado");
            else if (Armazem.Listar("inut", "*-procInutNFe.xml").Any(c => c.Substring(4, 16) == serieCnpj && int.Parse(c.Substring(20, 3)) == inf.Serie
                     && int.Parse(c.Substring(23, 9)) <= inf.NNFFin && inf.NNFIni <= int.Parse(c.Substring(32, 9))))
                Marcar(ret, 563, "Rejeição: Já existe pedido de Inutilização com a mesma faixa de inutilização");
            else
            {
                ret.CStat = 102;
                ret.XMotivo = "Inutilização de número homologado";
                ret.NProt = Armazem.Protocolo(inf.CUF);
                var proc = new ProcInutNFe { Versao = pedido.Versao, InutNFe = pedido, RetInutNFe = resposta };
                Armazem.Gravar("inut", proc.NomeArquivoDistribuicao, proc.GerarXML().OuterXml);
            }
            return Responder(resposta);
        }

        static string Status(XmlDocument doc)
        {
            var pedido = XMLUtility.Deserializar<ConsStatServ>(doc);
            return Responder(new RetConsStatServ
            {
                Versao = "4.00", TpAmb = pedido.TpAmb, VerAplic = VerAplic, CStat = 107, XMotivo = "Serviço em Operação", CUF = pedido.CUF,
                DhRecbto = DateTimeOffset.Now, TMed = 1
            });
        }

        static string Situacao(XmlDocument doc)
        {
            var pedido = XMLUtility.Deserializar<ConsSitNFe>(doc);
            var ret = new RetConsSitNFe { Versao = "4.00", TpAmb = pedido.TpAmb, VerAplic = VerAplic, DhRecbto = DateTimeOffset.Now, ChNFe = pedido.ChNFe };
            NfeProc nota = Nota(pedido.ChNFe);
            if (nota == null)
                return Responder(Marcar(ret, 217, "Rejeição: NF-e não consta na base de dados da SEFAZ"));
            ret.CUF = nota.NFe.InfNFe[0].Ide.CUF;
            ret.ProtNFe = nota.ProtNFe;
            ret.ProcEventoNFe = Armazem.Listar("eventos", pedido.ChNFe + "_*")
                .Select(a => XMLUtility.Deserializar<ProcEventoNFe>(Armazem.Ler("eventos", a)))
                .OrderBy(p => p.RetEvento.InfEvento.DhRegEvento).ToList();
            if (Cancelada(pedido.ChNFe))
                return Responder(Marcar(ret, 101, "Cancelamento de NF-e homologado"));
            return Responder(Marcar(ret, 100, "Autorizado o uso da NF-e"));
        }

        /// <summary>Cadastro: o contribuinte é conhecido se emitiu uma nota guardada aqui (ou a recebeu como contribuinte do ICMS).</summary>
        static string Cadastro(XmlDocument doc)
        {
            var pedido = XMLUtility.Deserializar<ConsCad>(doc);
            string cnpj = ChaveDeAcesso.Digitos(pedido.InfCons.CNPJ);
            var ret = new RetConsCad
            {
                Versao = "2.00",
                InfCons = new InfConsRetorno { VerAplic = VerAplic, UF = pedido.InfCons.UF, CNPJ = cnpj, DhCons = DateTimeOffset.Now, CUF = pedido.InfCons.UF }
            };
            InfCad cad = null;
            foreach (string arquivo in Armazem.Listar("nfe", "*-procNFe.xml").Reverse())
            {
                InfNFe inf = XMLUtility.Deserializar<NfeProc>(Armazem.Ler("nfe", arquivo)).NFe.InfNFe[0];
                if (ChaveDeAcesso.Digitos(inf.Emit.CNPJ) == cnpj)
                {
                    EnderEmit e = inf.Emit.EnderEmit;
                    cad = new InfCad
                    {
                        IE = inf.Emit.IE, CNPJ = cnpj, UF = e.UF, CSit = 1, XNome = inf.Emit.XNome, XFant = inf.Emit.XFant,
                        XRegApur = inf.Emit.CRT == CRT.RegimeNormal ? "NORMAL - REGIME PERIÓDICO DE APURAÇÃO" : "SIMPLES NACIONAL",
                        Ender = new Ender { XLgr = e.XLgr, Nro = e.Nro, XCpl = e.XCpl, XBairro = e.XBairro, CMun = e.CMun, XMun = e.XMun, CEP = e.CEP }
                    };
                    break;
                }
                if (cad == null && ChaveDeAcesso.Digitos(inf.Dest?.CNPJ) == cnpj && inf.Dest.IndIEDest == IndicadorIEDestinatario.ContribuinteICMS)
                {
                    EnderDest e = inf.Dest.EnderDest;
                    cad = new InfCad
                    {
                        IE = inf.Dest.IE, CNPJ = cnpj, UF = e.UF, CSit = 1, XNome = inf.Dest.XNome,
                        Ender = new Ender { XLgr = e.XLgr, Nro = e.Nro, XCpl = e.XCpl, XBairro = e.XBairro, CMun = e.CMun, XMun = e.XMun, CEP = e.CEP }
                    };
                }
            }
            if (cad == null)
                Marcar(ret.InfCons, 259, "Rejeição: CNPJ da consulta não cadastrado como contribuinte na UF");
            else
            {
                Marcar(ret.InfCons, 111, "Consulta cadastro com uma ocorrência");
                ret.InfCons.InfCad.Add(cad);
            }
            return Responder(ret);
        }

        /// <summary>Distribuição de DF-e: até 50 documentos do CNPJ depois do último NSU pedido, ou o da chave pedida.</summary>
        static string Distribuicao(XmlDocument doc)
        {
            var pedido = XMLUtility.Deserializar<DistDFeInt>(doc);
            List<Tuple<string, string>> docs = Armazem.DistribuidosPara(ChaveDeAcesso.Digitos(pedido.CNPJ));
            string maximo = docs.Count == 0 ? new string('0', 15) : docs.Last().Item1;
            List<Tuple<string, string>> escolhidos = pedido.ConsChNFe != null
                ? docs.Where(d => d.Item2 == "nfe/" + pedido.ConsChNFe.ChNFe + "-procNFe.xml").ToList()
                : docs.Where(d => long.Parse(d.Item1) > long.Parse(pedido.DistNSU?.UltNSU ?? "0")).Take(50).ToList();
            var ret = new RetDistDFeInt { Versao = "1.01", TpAmb = pedido.TpAmb, VerAplic = VerAplic, DhResp = DateTimeOffset.Now, MaxNSU = maximo, UltNSU = maximo };
            if (escolhidos.Count == 0)
                return Responder(Marcar(ret, 137, "Nenhum documento localizado"));
            Marcar(ret, 138, "Documento localizado");
            if (pedido.ConsChNFe == null)
                ret.UltNSU = escolhidos.Last().Item1;
            ret.LoteDistDFeInt = new LoteDistDFeInt();
            foreach (var d in escolhidos)
            {
                string[] caminho = d.Item2.Split('/');
                ret.LoteDistDFeInt.DocZip.Add(new DocZip
                {
                    NSU = d.Item1,
                    Schema = caminho[0] == "nfe" ? "procNFe_v4.00.xsd" : "procEventoNFe_v1.00.xsd",
                    Valor = Compactar(Armazem.Ler(caminho[0], caminho[1]))
                });
            }
            return Responder(ret);
        }

        static string Compactar(string xml)
        {
            var saida = new MemoryStream();
            using (var gzip = new GZipStream(saida, CompressionMode.Compress))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(xml);
                gzip.Write(bytes, 0, bytes.Length);
            }
            return Convert.ToBase64String(saida.ToArray());
        }
    }
}
