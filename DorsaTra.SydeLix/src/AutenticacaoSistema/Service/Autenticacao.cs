/*
 * Logs a user in, alone or for one contract, by posting the credentials as JSON to a remote
 * service and reading the reply into the matching response type. Both methods share one RestClient
 * bound to a fixed base address, with each resource name appended to it.
 */
using DorsaTra.SydeLix.AutenticacaoSistema.Response;
using RestSharp;

namespace DorsaTra.SydeLix.AutenticacaoSistema.Service
{
    public class Autenticacao
    {
        private readonly RestClient _client;

        public Autenticacao()
        {
            _client = new RestClient("https://auth-service.example");
        }
        
        public AutenticacaoUsuarioResponse AutenticarUsuario(string email, string senha)
        {
            // The anonymous object is serialized with these property names as JSON keys, for
            // example {"email":...,"senha":...}.
            var data = new { email, senha };

            var request = new RestRequest("authenticateUsuario")
                .AddJsonBody(data);

            // Posts the body and deserializes the reply into the response type.
            var response = _client.Post<AutenticacaoUsuarioResponse>(request);

            return response;
        }

        public AutenticacaoContratoResponse AutenticarContrato(string email, string senha, string contratoId)
        {
            // Email, senha and contratoId are placed in the request body.
            var data = new { email, senha, contratoId };

            var request = new RestRequest("authenticateContrato")
                .AddJsonBody(data);

            var response = _client.Post<AutenticacaoContratoResponse>(request);

            return response;
        }
    }
}
