// Dublê do Unimake.DFe (o pacote não é servido): assinatura XML-DSig dos documentos fiscais com o certificado A1 —
// referência ao Id do elemento, transformações enveloped + C14N, RSA-SHA1 e SHA1, certificado no KeyInfo — e a
// conferência que a SEFAZ de mentira faz ao receber.
using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace Unimake.Business.DFe.Servicos
{
    internal static class Assinatura
    {
        /// <summary>Assina o elemento (que tem atributo Id) e põe a Signature como último filho do pai dele.</summary>
        internal static XmlElement Assinar(XmlElement alvo, X509Certificate2 certificado)
        {
            if (certificado == null)
                throw new Exception("Certificado digital não informado na configuração.");
            if (!certificado.HasPrivateKey)
                throw new Exception("O certificado digital informado não tem a chave privada.");
            var doc = alvo.OwnerDocument;
            var assinador = new SignedXml(doc) { SigningKey = certificado.GetRSAPrivateKey() };
            assinador.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigC14NTransformUrl;
            assinador.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA1Url;
            var referencia = new Reference("#" + alvo.GetAttribute("Id")) { DigestMethod = SignedXml.XmlDsigSHA1Url };
            referencia.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            referencia.AddTransform(new XmlDsigC14NTransform());
            assinador.AddReference(referencia);
            assinador.KeyInfo = new KeyInfo();
            assinador.KeyInfo.AddClause(new KeyInfoX509Data(certificado));
            assinador.ComputeSignature();
            return (XmlElement)alvo.ParentNode.AppendChild(doc.ImportNode(assinador.GetXml(), true));
        }

        /// <summary>
        /// Confere a Signature filha de <paramref name="pai"/>: ela deve referir o Id de <paramref name="alvo"/> e bater com
        /// o conteúdo e com o certificado que traz. Devolve o DigestValue (vazio quando não confere).
        /// </summary>
        internal static string Conferir(XmlElement pai, XmlElement alvo)
        {
            XmlElement assinatura = null;
            foreach (XmlNode filho in pai.ChildNodes)
                if (filho is XmlElement e && e.LocalName == "Signature" && e.NamespaceURI == SignedXml.XmlDsigNamespaceUrl)
                    assinatura = e;
            if (assinatura == null || alvo == null)
                return "";
            var conferente = new SignedXml(pai.OwnerDocument);
            conferente.LoadXml(assinatura);
            if (conferente.SignedInfo.References.Count != 1 || ((Reference)conferente.SignedInfo.References[0]).Uri != "#" + alvo.GetAttribute("Id"))
                return "";
            try
            {
                if (!conferente.CheckSignature())
                    return "";
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                return "";
            }
            return Convert.ToBase64String(((Reference)conferente.SignedInfo.References[0]).DigestValue);
        }
    }
}
