using System.Xml.Serialization;

namespace ZenlaNix.Nfe.UniNfe
{
    /// <summary>
    /// Resposta "-num-lot.xml" do UniNFe: o número do lote em que a nota foi posta.
    /// </summary>
    [XmlRoot("DadosLoteNfe")]
    public class DadosLoteNfe
    {
        public long NumeroLoteGerado { get; set; }
    }
}
