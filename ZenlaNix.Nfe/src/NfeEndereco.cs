/*
 * Plain data holder for a postal address with optional company identification. Addresses are used
 * both by issuer and recipient and by registry lookup results.
 */
namespace ZenlaNix.Nfe
{
    public class NfeEndereco
    {
        public Ambiente.TipoDocumentoEmpresaNfe TipoDocumento { get; set; }
        public string Cnpj { get; set; }
        public string InsEstadual { get; set; }
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string Uf { get; set; }
        public string Cep { get; set; }
        public string Pais { get; set; }
        /// <summary>
        /// The IBGE codes are numeric, so an address that was never filled holds 0 here, not null.
        /// </summary>
        public long CodigoCidadeIbge { get; set; }
        public long CodigoUfIbge { get; set; }
        public long CodigoPaisIbge { get; set; }

        public NfeEndereco()
        {
        }
    }
}
