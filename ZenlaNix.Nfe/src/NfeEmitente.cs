/*
 * Plain data holder for the issuer of a fiscal document. It carries identification, tax regime,
 * contact data, one address and the issuer-wide PIS, COFINS and tax rates, and it sets a few
 * defaults on construction.
 */
namespace ZenlaNix.Nfe
{
    public class NfeEmitente
    {
        #region Properties

        public string Identificacao { get; set; }

        public string Nome { get; set; }

        public string Fantasia { get; set; }

        public string Cnae { get; set; }

        public Ambiente.TipoDocumentoEmpresaNfe TipoDocumento { get; set; }

        public string Cnpj { get; set; }

        public Ambiente.TipoContribuinteNfe TipoContribuinte { get; set; }

        public string InsEstadual { get; set; }

        public string InsMunicipal { get; set; }

        public string CSCNFCe { get; set; }

        public int CSCToken { get; set; }

        public string Telefone { get; set; }

        public Ambiente.RegimeTributarioNfe RegimeTributario { get; set; }

        public Ambiente.RegimeTributarioNfSe RegimeTributarioNFSe { get; set; }

        public NfeEndereco Endereco { get; set; }

        public decimal AliquotaTributos { get; set; }

        public decimal AliquotaPis { get; set; }

        public decimal AliquotaCofins { get; set; }

        #endregion Properties

        /// <summary>
        /// Creates the address so nested fields can be set directly, as CriaXMl does with
        /// Emitente.Endereco. It also sets the two enum defaults below; every other member keeps
        /// its type default, so strings start as null and decimals and CSCToken start at 0.
        /// </summary>
        public NfeEmitente()
        {
            Endereco = new NfeEndereco();

            TipoDocumento = Ambiente.TipoDocumentoEmpresaNfe.Cpf;
            TipoContribuinte = Ambiente.TipoContribuinteNfe.NaoContribuinte;
        }
    }
}
