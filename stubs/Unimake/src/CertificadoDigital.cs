// Dublê do Unimake.DFe (o pacote não é servido): carga do certificado A1 (.pfx) de arquivo ou de base64, nas duas
// classes que o código usa (Unimake.Business.Security e Unimake.Security.Platform).
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace Unimake.Business.Security
{
    public class CertificadoDigital
    {
        public X509Certificate2 CarregarCertificadoDigitalA1(string arquivo, string senha) => Abrir(File.ReadAllBytes(arquivo), senha);

        public X509Certificate2 FromBase64(string base64, string senha) => Abrir(Convert.FromBase64String(base64), senha);

        internal static X509Certificate2 Abrir(byte[] pfx, string senha) => new X509Certificate2(pfx, senha, X509KeyStorageFlags.Exportable);
    }
}

namespace Unimake.Security.Platform
{
    public class CertificadoDigital
    {
        /// <summary>O conteúdo do arquivo .pfx em base64 (a senha só é pedida ao abrir).</summary>
        public string ToBase64(string arquivo) => Convert.ToBase64String(File.ReadAllBytes(arquivo));

        public X509Certificate2 FromBase64(string base64, string senha) => Business.Security.CertificadoDigital.Abrir(Convert.FromBase64String(base64), senha);
    }
}
