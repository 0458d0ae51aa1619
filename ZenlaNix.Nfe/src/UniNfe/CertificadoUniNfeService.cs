/*
 * Loads an A1 digital certificate from a file by way of a Base64 string, using the
 * CertificadoDigital helper for both conversions.
 */
using System.Security.Cryptography.X509Certificates;
using Unimake.Security.Platform;

namespace ZenlaNix.Nfe.UniNfe
{
    public class CertificadoUniNfeService
    {

       public   X509Certificate2 GetCertificadoByFile(string filename, string senha)
        {
            // The file is first turned into Base64 and then rebuilt into an X509Certificate2 with
            // the password, the same two steps the static methods expose separately.
            string cert = ConvertCertificadoToBase64(filename, senha);
            return GetCertificadoBase64(cert, senha);
        }

        #region METODOS COMPARTILHADOS PUBLICOS

        public static string ConvertCertificadoToBase64(string fileNameCertificado, string senhaCertificado)
        {

            CertificadoDigital certificado = new CertificadoDigital();
            return certificado.ToBase64(fileNameCertificado);
        }
        public static X509Certificate2 GetCertificadoBase64(string certificadoBase64, string senhaCertificado)
        {
            // Each call builds its own CertificadoDigital; no instance is shared between calls.
            CertificadoDigital certificado = new CertificadoDigital();

            return certificado.FromBase64(certificadoBase64, senhaCertificado);
        }


        #endregion
    }
}
