/*
 * Plain data holder for the recipient of a fiscal document: its identification, tax status,
 * contact fields and two addresses. It holds no logic of its own.
 */
namespace ZenlaNix.Nfe
{
    public class NfeDestinatario
    {
        #region Propriedades

        public Ambiente.TipoDocumentoEmpresaNfe TipoDocumento { get; set; }
        public string Documento { get; set; }
        public string Nome { get; set; }
        public Ambiente.TipoContribuinteNfe TipoContribuinte { get; set; }
        public string InsEstadual { get; set; }
        public string InsSuframa { get; set; }
        public string Email { get; set; }
        public string Telefone { get; set; }

        public NfeEndereco Endereco { get; set; }

        public NfeEndereco EnderecoEntrega { get; set; }

        #endregion Propriedades

        /// <summary>
        /// Creates both address objects up front, so callers can set fields such as Endereco.Bairro
        /// right away without building the address first.
        /// </summary>
        public NfeDestinatario()
        {
            Endereco = new NfeEndereco();
            EnderecoEntrega = new NfeEndereco();
        }
    }
}
