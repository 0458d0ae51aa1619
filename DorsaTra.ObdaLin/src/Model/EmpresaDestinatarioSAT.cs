/*
 * Describes a sale's recipient by name, document type and number, state registration, tax regime
 * and addresses.
 */
namespace DorsaTra.ObdaLin.Model
{
    public class EmpresaDestinatarioSAT
    {
        #region Destinatário

        public string Nome { get; set; }

        public string TipoDocumento { get; set; }

        public string Cnpj { get; set; }

        public string InsEstadual { get; set; }

        public long TipoTributacao { get; set; }

        /// <summary>
        /// Both addresses stay null until assigned, because nothing here creates them.
        /// </summary>
        public EnderecoSAT Endereco { get; set; }

        public EnderecoSAT EnderecoEntrega { get; set; }

        #endregion
    }    
}
