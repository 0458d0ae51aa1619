// Dublê do Unimake.DFe (o pacote não é servido): os serviços da NFS-e Nacional que o código usa. Recebem o XML pronto;
// a emissão acrescenta o Id da DPS (quando falta) e assina infDPS, o cancelamento assina infPedReg, e Executar() entrega
// o pedido à SEFAZ de mentira (Sefaz), como nos serviços da NF-e.
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using Unimake.Business.DFe.Utility;
using Unimake.Business.DFe.Xml.NFSe.NACIONAL;

namespace Unimake.Business.DFe.Servicos.NFSe
{
    /// <summary>Envio de DPS: a resposta é a NFS-e gerada, ou o erro (raiz temp).</summary>
    public class GerarNfse : ServicoBase
    {
        public GerarNfse(XmlDocument conteudoXML, Configuracao configuracao) : base(configuracao)
        {
            ConteudoXMLAssinado = (XmlDocument)conteudoXML.Clone();
            XmlElement infDPS = Filho(ConteudoXMLAssinado.DocumentElement, "infDPS");
            if (infDPS.GetAttribute("Id") == "")
                infDPS.SetAttribute("Id", Sefaz.IdDPS(XMLUtility.Deserializar<DPS>(ConteudoXMLAssinado).InfDPS));
            Assinatura.Assinar(infDPS, configuracao.CertificadoDigital);
        }
    }

    /// <summary>Pedido de registro do evento de cancelamento: a resposta é o evento registrado, ou o erro (raiz temp).</summary>
    public class CancelarNfse : ServicoBase
    {
        public CancelarNfse(XmlDocument conteudoXML, Configuracao configuracao) : base(configuracao)
        {
            ConteudoXMLAssinado = (XmlDocument)conteudoXML.Clone();
            Assinatura.Assinar(Filho(ConteudoXMLAssinado.DocumentElement, "infPedReg"), configuracao.CertificadoDigital);
        }
    }

    /// <summary>Pedido do DANFSe: a resposta é um JSON com o PDF em base64.</summary>
    public class ConsultarNfsePDF : ServicoBase
    {
        public ConsultarNfsePDF(XmlDocument conteudoXML, Configuracao configuracao) : base(configuracao)
        {
            ConteudoXMLAssinado = (XmlDocument)conteudoXML.Clone();
        }

        /// <summary>Grava em pasta/arquivo o PDF do campo <paramref name="tag"/> da resposta; sem o campo, a resposta vai na exceção.</summary>
        public void ExtrairPDF(string pasta, string arquivo, string tag)
        {
            Match campo = Regex.Match(RetornoWSString ?? "", "\"" + Regex.Escape(tag) + "\"\\s*:\\s*\"([^\"]*)\"");
            if (!campo.Success)
                throw new Exception("A resposta não traz o PDF (" + tag + "): " + RetornoWSString);
            File.WriteAllBytes(Path.Combine(pasta, arquivo), Convert.FromBase64String(campo.Groups[1].Value));
        }
    }
}
