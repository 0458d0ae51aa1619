/*
 * Plain data holder for the result of a taxpayer registry lookup. It holds response code and
 * reason, validity flag, identification, activity, situation, address and activity dates.
 */
using System;

namespace ZenlaNix.Nfe
{
    public class NfeRetornoCadastro
    {
        public DateTime Data { get; set; }
        public int Codigo { get; set; }
        public string Motivo { get; set; }
        public bool ConsultaValida { get; set; }
        public string InsEstadual { get; set; }
        public string Cnpj { get; set; }
        public string Uf { get; set; }
        public string Nome { get; set; }
        public int Cnae { get; set; }
        public int Situacao { get; set; }
        /// <summary>
        /// The constructor does not create this address, so unlike NfeDestinatario it stays null
        /// until the code filling the result assigns one.
        /// </summary>
        public NfeEndereco Endereco { get; set; }
        public DateTime DataInicioAtividade { get; set; }
        public DateTime DataUltimaSituacao { get; set; }

        public NfeRetornoCadastro()
        {
        }
    }

}
