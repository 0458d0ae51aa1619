/*
 * Calls order endpoints through the client that ServiceApi set up with a bearer token at login, so
 * a ServiceApi must be built first. ImprimirPedido posts to the order's print path and throws when
 * the reply is unsuccessful, while RegistrarPedido posts a PedidoIncluir as JSON and ignores the
 * reply.
 */
using DorsaTra.WeldeVan.Services.Request.Pedido;
using RestSharp;
using System;

namespace DorsaTra.WeldeVan.Services.Api
{
    public class Pedido
    {
        private readonly RestClient _client;
        public Pedido(ServiceApi serviceApi) {
            _client = serviceApi.GetServiceApi();
        }

        public void ImprimirPedido(long idPedido)
        {
            var request = new RestRequest($"pedidos/{idPedido}/imprimir", Method.Get);
            var response = _client.Post(request);

            if (!response.IsSuccessful)
                throw new Exception("Pedido não cadastrado");
        }

        public void RegistrarPedido(PedidoIncluir pedido)
        {
            var request = new RestRequest("pedidos", Method.Get);
            request.AddJsonBody(pedido);

            _client.Post(request);
        }
    }
}
