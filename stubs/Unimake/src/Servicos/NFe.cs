// Dublê do Unimake.DFe (o pacote não é servido): os serviços da NF-e (modelo 55; a NFC-e herda deles). Cada um monta o
// XML do pedido no construtor (assinando nota, evento e inutilização com o certificado da configuração), e Executar()
// o entrega à SEFAZ de mentira (Sefaz) e lê a resposta em Result. Os resultados de distribuição juntam o documento
// assinado ao protocolo da resposta e GravarXmlDistribuicao os grava na pasta pedida.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Unimake.Business.DFe.Utility;
using Unimake.Business.DFe.Xml.NFe;
using XmlNFe = Unimake.Business.DFe.Xml.NFe.NFe;

namespace Unimake.Business.DFe.Servicos.NFe
{
    /// <summary>O que todo serviço da NF-e faz depois de Executar(): lê a resposta da SEFAZ em Result.</summary>
    public abstract class ServicoNFe<TResult> : ServicoBase where TResult : new()
    {
        protected ServicoNFe(Configuracao configuracao) : base(configuracao) { }

        public TResult Result { get; private set; }

        public override void Executar()
        {
            base.Executar();
            Result = XMLUtility.Deserializar<TResult>(RetornoWSXML);
        }
    }

    /// <summary>Autorização de NF-e/NFC-e (lote síncrono). Notas sem Id ganham aqui cNF, cDV e a chave; NFC-e ganha o QR Code.</summary>
    public class Autorizacao : ServicoNFe<RetEnviNFe>
    {
        readonly EnviNFe enviNFe;

        public Autorizacao(EnviNFe enviNFe, Configuracao configuracao) : base(configuracao)
        {
            this.enviNFe = enviNFe;
            foreach (XmlNFe nfe in enviNFe.NFe)
            {
                InfNFe inf = nfe.InfNFe[0];
                if (string.IsNullOrEmpty(inf.Id))
                    ChaveDeAcesso.Montar(inf);
                if (inf.Ide.Mod == ModeloDFe.NFCe)
                    nfe.InfNFeSupl = QrCodeNFCe(inf, configuracao);
                nfe.Signature = null;
            }
            ConteudoXMLAssinado = XMLUtility.Serializar(enviNFe);
            Assinar("NFe", "infNFe", Ns.NFe);
            // O objeto guarda a assinatura, para que nfeProc saia com a nota exatamente como foi assinada.
            XmlNodeList notas = ConteudoXMLAssinado.GetElementsByTagName("NFe", Ns.NFe);
            for (int i = 0; i < notas.Count; i++)
                enviNFe.NFe[i].Signature = Filho((XmlElement)notas[i], "Signature");
        }

        /// <summary>Resposta da consulta a recibo (envio assíncrono); este dublê responde o lote na hora e não a usa.</summary>
        public RetConsReciNFe RetConsReciNFe { get; set; }

        /// <summary>Consultas de situação cujos protocolos também valem para montar o nfeProc (nota já autorizada antes).</summary>
        public List<RetConsSitNFe> RetConsSitNFes { get; } = new List<RetConsSitNFe>();

        /// <summary>A primeira nota do lote com o seu protocolo; null enquanto não há protocolo de uso para ela.</summary>
        public NfeProc NfeProcResult => Processo(enviNFe.NFe[0]);

        /// <summary>Grava chave-procNFe.xml de cada nota que tem protocolo de uso (autorizada ou denegada).</summary>
        public void GravarXmlDistribuicao(string pasta)
        {
            foreach (XmlNFe nfe in enviNFe.NFe)
            {
                NfeProc proc = Processo(nfe);
                if (proc != null)
                    File.WriteAllText(Path.Combine(pasta, proc.NomeArquivoDistribuicao), proc.GerarXML().OuterXml);
            }
        }

        NfeProc Processo(XmlNFe nfe)
        {
            string chave = nfe.InfNFe[0].Chave;
            var protocolos = new List<ProtNFe> { Result?.ProtNFe };
            protocolos.AddRange(RetConsReciNFe?.ProtNFe ?? new List<ProtNFe>());
            protocolos.AddRange(RetConsSitNFes.Select(r => r.ProtNFe));
            ProtNFe prot = protocolos.FirstOrDefault(p => p?.InfProt?.ChNFe == chave && ComProtocoloDeUso(p.InfProt.CStat));
            return prot == null ? null : new NfeProc { Versao = enviNFe.Versao, NFe = nfe, ProtNFe = prot };
        }

        // 100 e 150 autorizam o uso; 110, 205 e 301 a 303 denegam, mas também dão protocolo e arquivo.
        static bool ComProtocoloDeUso(int cStat) => cStat == 100 || cStat == 150 || cStat == 110 || cStat == 205 || (cStat >= 301 && cStat <= 303);

        /// <summary>
        /// QR Code da NFC-e emitida em linha (versão 2): url?p=chave|2|tpAmb|idCSC|hash, o hash sendo o SHA-1 em hexadecimal
        /// de "chave|2|tpAmb|idCSC" seguido do CSC. Este dublê usa os endereços de consulta de SP para toda UF.
        /// </summary>
        static InfNFeSupl QrCodeNFCe(InfNFe inf, Configuracao configuracao)
        {
            if (string.IsNullOrEmpty(configuracao.CSC))
                throw new Exception("NFC-e sem CSC: informe Configuracao.CSC e Configuracao.CSCIDToken.");
            string parametros = inf.Chave + "|2|" + Fmt.E(inf.Ide.TpAmb) + "|" + configuracao.CSCIDToken;
            string hash;
            using (var sha1 = SHA1.Create())
                hash = string.Concat(sha1.ComputeHash(Encoding.UTF8.GetBytes(parametros + configuracao.CSC)).Select(b => b.ToString("X2")));
            string site = inf.Ide.TpAmb == TipoAmbiente.Producao ? "https://www.nfce.fazenda.sp.gov.br/" : "https://www.homologacao.nfce.fazenda.sp.gov.br/";
            return new InfNFeSupl { QrCode = site + "qrcode?p=" + parametros + "|" + hash, UrlChave = site + "consulta" };
        }
    }

    /// <summary>Registro de eventos da NF-e (cancelamento, carta de correção, manifestação). O Id de cada evento é montado aqui.</summary>
    public class RecepcaoEvento : ServicoNFe<RetEnvEvento>
    {
        readonly EnvEvento envEvento;

        public RecepcaoEvento(EnvEvento envEvento, Configuracao configuracao) : base(configuracao)
        {
            this.envEvento = envEvento;
            foreach (Evento evento in envEvento.Evento)
            {
                InfEvento inf = evento.InfEvento;
                if (string.IsNullOrEmpty(inf.Id))
                    inf.Id = "ID" + Fmt.E(inf.TpEvento) + inf.ChNFe + inf.NSeqEvento.ToString("00");
                evento.Signature = null;
            }
            ConteudoXMLAssinado = XMLUtility.Serializar(envEvento);
            Assinar("evento", "infEvento", Ns.NFe);
            XmlNodeList eventos = ConteudoXMLAssinado.GetElementsByTagName("evento", Ns.NFe);
            for (int i = 0; i < eventos.Count; i++)
                envEvento.Evento[i].Signature = Filho((XmlElement)eventos[i], "Signature");
        }

        /// <summary>Cada evento registrado (135, 136 ou 155) junto com a sua resposta, na ordem do lote.</summary>
        public List<ProcEventoNFe> ProcEventoNFeResult
        {
            get
            {
                var lista = new List<ProcEventoNFe>();
                foreach (Evento evento in envEvento.Evento)
                {
                    RetEvento ret = Result?.RetEvento.FirstOrDefault(r => r.InfEvento.ChNFe == evento.InfEvento.ChNFe
                        && r.InfEvento.TpEvento == evento.InfEvento.TpEvento && r.InfEvento.NSeqEvento == evento.InfEvento.NSeqEvento);
                    int cStat = ret?.InfEvento.CStat ?? 0;
                    if (cStat == 135 || cStat == 136 || cStat == 155)
                        lista.Add(new ProcEventoNFe { Versao = evento.Versao, Evento = evento, RetEvento = ret });
                }
                return lista;
            }
        }

        public void GravarXmlDistribuicao(string pasta)
        {
            foreach (ProcEventoNFe proc in ProcEventoNFeResult)
                File.WriteAllText(Path.Combine(pasta, proc.NomeArquivoDistribuicao), proc.GerarXML().OuterXml);
        }
    }

    /// <summary>Inutilização de uma faixa de números; o Id (ID + cUF, ano, CNPJ, modelo, série, faixa) é montado aqui.</summary>
    public class Inutilizacao : ServicoNFe<RetInutNFe>
    {
        readonly InutNFe inutNFe;

        public Inutilizacao(InutNFe inutNFe, Configuracao configuracao) : base(configuracao)
        {
            this.inutNFe = inutNFe;
            InutNFeInfInut inf = inutNFe.InfInut;
            if (string.IsNullOrEmpty(inf.Id))
                inf.Id = "ID" + Fmt.E(inf.CUF, "00") + inf.Ano + ChaveDeAcesso.Digitos(inf.CNPJ).PadLeft(14, '0') + Fmt.E(inf.Mod, "00")
                    + inf.Serie.ToString("000") + inf.NNFIni.ToString("000000000") + inf.NNFFin.ToString("000000000");
            inutNFe.Signature = null;
            ConteudoXMLAssinado = XMLUtility.Serializar(inutNFe);
            Assinatura.Assinar(Filho(ConteudoXMLAssinado.DocumentElement, "infInut"), configuracao.CertificadoDigital);
            inutNFe.Signature = Filho(ConteudoXMLAssinado.DocumentElement, "Signature");
        }

        /// <summary>O pedido assinado com a resposta; o arquivo só é gravado quando a inutilização foi homologada (102).</summary>
        public ProcInutNFe ProcInutNFeResult => new ProcInutNFe { Versao = inutNFe.Versao, InutNFe = inutNFe, RetInutNFe = Result };

        public void GravarXmlDistribuicao(string pasta)
        {
            if (Result?.InfInut.CStat == 102)
                File.WriteAllText(Path.Combine(pasta, ProcInutNFeResult.NomeArquivoDistribuicao), ProcInutNFeResult.GerarXML().OuterXml);
        }
    }

    public class StatusServico : ServicoNFe<RetConsStatServ>
    {
        public StatusServico(ConsStatServ consStatServ, Configuracao configuracao) : base(configuracao)
        {
            ConteudoXMLAssinado = XMLUtility.Serializar(consStatServ);
        }
    }

    /// <summary>Situação de uma NF-e pela chave: protocolo de uso e eventos registrados.</summary>
    public class ConsultaProtocolo : ServicoNFe<RetConsSitNFe>
    {
        public ConsultaProtocolo(ConsSitNFe consSitNFe, Configuracao configuracao) : base(configuracao)
        {
            ConteudoXMLAssinado = XMLUtility.Serializar(consSitNFe);
        }
    }

    public class ConsultaCadastro : ServicoNFe<RetConsCad>
    {
        public ConsultaCadastro(ConsCad consCad, Configuracao configuracao) : base(configuracao)
        {
            ConteudoXMLAssinado = XMLUtility.Serializar(consCad);
        }
    }

    /// <summary>Distribuição de DF-e do Ambiente Nacional: os documentos que envolvem o CNPJ, por NSU ou por chave.</summary>
    public class DistribuicaoDFe : ServicoNFe<RetDistDFeInt>
    {
        public DistribuicaoDFe(DistDFeInt distDFeInt, Configuracao configuracao) : base(configuracao)
        {
            ConteudoXMLAssinado = XMLUtility.Serializar(distDFeInt);
        }

        /// <summary>
        /// Descompacta e grava cada documento recebido: chave-procNFe.xml ou chave_tpEvento_seq-procEventoNFe.xml, ou NSU.xml
        /// quando <paramref name="nomePeloNsu"/>. Resumos (resNFe/resEvento) só com <paramref name="gravarResumos"/>; esta
        /// SEFAZ de mentira manda sempre o documento completo.
        /// </summary>
        public void GravarXMLDocZIP(string pasta, bool gravarResumos, bool nomePeloNsu)
        {
            foreach (DocZip doc in Result.LoteDistDFeInt?.DocZip ?? new List<DocZip>())
            {
                string xml = Descompactar(doc.Valor);
                string nome;
                if (nomePeloNsu)
                    nome = doc.NSU + ".xml";
                else if (doc.Schema.StartsWith("procNFe"))
                    nome = XMLUtility.Deserializar<NfeProc>(xml).NomeArquivoDistribuicao;
                else if (doc.Schema.StartsWith("procEventoNFe"))
                    nome = XMLUtility.Deserializar<ProcEventoNFe>(xml).NomeArquivoDistribuicao;
                else if (gravarResumos)
                    nome = doc.NSU + "-" + doc.Schema.Split('_')[0] + ".xml";
                else
                    continue;
                File.WriteAllText(Path.Combine(pasta, nome), xml);
            }
        }

        internal static string Descompactar(string base64)
        {
            using (var gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(base64)), CompressionMode.Decompress))
            using (var leitor = new StreamReader(gzip, Encoding.UTF8))
                return leitor.ReadToEnd();
        }
    }
}
