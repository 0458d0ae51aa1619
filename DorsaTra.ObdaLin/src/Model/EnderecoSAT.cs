/*
 * A postal address with street, number, complement, district, city, state and the numeric IBGE
 * city code.
 */
namespace DorsaTra.ObdaLin.Model
{
    public class EnderecoSAT
    {
        #region Endereço

        public string Logradouro { get; set; }

        public string Numero { get; set; }

        public string Complemento { get; set; }

        public string Bairro { get; set; }

        public string Cidade { get; set; }

        public string Uf { get; set; }

        public long CodigoCidadeIbge { get; set; }

        #endregion
    }    
}
