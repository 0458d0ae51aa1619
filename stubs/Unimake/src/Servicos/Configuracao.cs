// Dublê do Unimake.DFe (o pacote não é servido): a configuração que o código passa aos serviços. Os serviços usam o
// certificado (assinatura e identificação do cliente) e, na NFC-e, o CSC e seu identificador (QR Code); o ambiente e o
// tipo de emissão vão no próprio XML, e os demais campos só são guardados.
using System.Security.Cryptography.X509Certificates;

namespace Unimake.Business.DFe.Servicos
{
    public class Configuracao
    {
        public TipoDFe TipoDFe { get; set; }
        public TipoEmissao TipoEmissao { get; set; }
        public TipoAmbiente TipoAmbiente { get; set; }
        public X509Certificate2 CertificadoDigital { get; set; }
        /// <summary>Código de Segurança do Contribuinte (NFC-e), entra no hash do QR Code.</summary>
        public string CSC { get; set; }
        public int CSCIDToken { get; set; }
        public Servico Servico { get; set; }
        public string SchemaVersao { get; set; }
        public int CodigoMunicipio { get; set; }
        public PadraoNFSe PadraoNFSe { get; set; }
    }
}
