/*
 * One order line, serialized as part of the JSON body when an order is registered.
 */
namespace DorsaTra.WeldeVan.Services.Pedido.Resquest
{
    public class PedidoItemIncluir
    {
        public int idProduto { get; set; }
        public decimal quantidade { get; set; }    
        public bool meiaPorcao { get; set; }
        public string nome { get; set; }   
        public string observacao { get; set;}
    }  
}
