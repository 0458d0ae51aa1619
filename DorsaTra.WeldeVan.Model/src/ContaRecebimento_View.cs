/*
 * Adds the payment method and method item names that ContaRecebimento's queries return as aliased
 * columns.
 */
namespace DorsaTra.WeldeVan.Model
{
    public class ContaRecebimento_View : ContaRecebimento
    {
        public string FormaPagamento_Nome {  get; set; }
        public string FormaPagamentoItem_Nome {  get; set; }
    }
}
