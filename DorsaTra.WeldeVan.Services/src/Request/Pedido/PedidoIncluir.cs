/*
 * Order body posted as JSON when an order is registered, with its lines as PedidoItemIncluir
 * entries; idCliente is nullable, so an order can omit the client.
 */
using DorsaTra.WeldeVan.Services.Pedido.Resquest;

namespace DorsaTra.WeldeVan.Services.Request.Pedido
{
    public class PedidoIncluir
    {
        public long idTipoConta { get; set; }
        public string codigo { get; set; }
        public long quantidadePessoas { get; set; }
        public long? idCliente { get; set; }
        public System.Collections.Generic.List<PedidoItemIncluir> itens { get; set; }
    }
}
