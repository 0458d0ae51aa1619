// Dublê do Unimake.DFe (o pacote não é servido): o que todo serviço tem — o XML do pedido (assinado quando o leiaute
// pede assinatura, já pronto depois do construtor), Executar(), que entrega o pedido à SEFAZ de mentira deste projeto
// (Sefaz, em processo) no lugar do web service, e a resposta em texto e em XmlDocument.
using System;
using System.Xml;

namespace Unimake.Business.DFe.Servicos
{
    public abstract class ServicoBase
    {
        protected ServicoBase(Configuracao configuracao)
        {
            Configuracoes = configuracao ?? throw new ArgumentNullException(nameof(configuracao));
        }

        protected Configuracao Configuracoes { get; }

        /// <summary>O XML que vai à SEFAZ (assinado, nos serviços que assinam).</summary>
        public XmlDocument ConteudoXMLAssinado { get; protected set; }

        public string RetornoWSString { get; private set; }

        /// <summary>A resposta em XML; null quando a resposta não é XML (o PDF da NFS-e vem em JSON).</summary>
        public XmlDocument RetornoWSXML { get; private set; }

        public virtual void Executar()
        {
            // O web service real exige o certificado do cliente na conexão; aqui também.
            if (Configuracoes.CertificadoDigital == null)
                throw new Exception("Certificado digital não informado na configuração.");
            RetornoWSString = Sefaz.Atender(ConteudoXMLAssinado.OuterXml);
            RetornoWSXML = null;
            if (RetornoWSString.StartsWith("<"))
            {
                RetornoWSXML = new XmlDocument();
                RetornoWSXML.LoadXml(RetornoWSString);
            }
        }

        /// <summary>Assina cada elemento filho de nome <paramref name="filho"/> dos elementos <paramref name="pai"/> do pedido.</summary>
        protected void Assinar(string pai, string filho, string ns)
        {
            foreach (XmlElement elemento in ConteudoXMLAssinado.GetElementsByTagName(pai, ns))
                Assinatura.Assinar(Filho(elemento, filho), Configuracoes.CertificadoDigital);
        }

        internal static XmlElement Filho(XmlElement elemento, string nome)
        {
            foreach (XmlNode no in elemento.ChildNodes)
                if (no is XmlElement e && e.LocalName == nome)
                    return e;
            return null;
        }
    }
}
