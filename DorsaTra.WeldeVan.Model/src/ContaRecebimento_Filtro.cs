/*
 * Criteria for ContaRecebimento queries; zero, DateTime.MinValue and null values switch their
 * conditions off.
 */
namespace DorsaTra.WeldeVan.Model
{
    public class ContaRecebimento_Filtro : ContaRecebimento
    {
        public long ContaIdTurno;

        public System.DateTime DataInicial;
        public System.DateTime DataFinal;
        public bool? ListarCanceladas;
    }
}
