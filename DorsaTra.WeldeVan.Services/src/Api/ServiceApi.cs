/*
 * Logs in once, inside the constructor, and then hands out one RestClient that sends the returned
 * token as a bearer Authorization header on each later request. The constructor blocks on the
 * async login post, so building a ServiceApi waits for the network.
 */
using DorsaTra.WeldeVan.Services.Response;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Serializers;
using System;

namespace DorsaTra.WeldeVan.Services.Api
{
    public class ServiceApi
    {

        private readonly RestClient _restClient;
        private readonly Login user;

        public ServiceApi(long idUsuario, string senha, string endPointCaixa)
        {
            // Because the client does not throw on errors, the status check below decides failure,
            // and each call may wait up to 60000 ms.
            var options = new RestClientOptions(endPointCaixa) { ThrowOnAnyError = false, MaxTimeout = 60000 };

            _restClient = new RestClient(options);
            var login = new { idUsuario, senha };

            var request = new RestRequest("usuarios/login", Method.Get)
                             .AddJsonBody(login, ContentType.Json);


            RestResponse<Login> response = _restClient.ExecutePostAsync<Login>(request).Result;
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                // A non-OK reply is read as an Error JSON body, and its mensagem becomes the
                // exception text.
                var erro = JsonConvert.DeserializeObject<Error>(response.Content);
                throw new Exception(erro.mensagem);
            }

            user = response.Data;
            _restClient.AddDefaultHeader("Authorization", $"Bearer {user.token}");
        }

        public RestClient GetServiceApi()
        {
            return _restClient;
        }
    }
}
