/*
 * Looks up company registration data for a CNPJ over HTTP and maps the JSON reply to an Empresa
 * object. Both methods send the same GET request, with the CNPJ appended as the last path segment.
 * ConsultaEmpresa runs the work on a thread-pool task and waits on the RestSharp call inside it;
 * ConsultaEmpresaSinc runs it on the caller's thread. Any status other than 200 OK turns the body
 * into an Erro and raises an Exception with its message; otherwise Json.NET deserializes the body.
 */
#pragma warning disable CS1591
using Newtonsoft.Json;
using ZenlaNix.Nfe.BrasilApi.Models;
using System.Net;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System;
using ZenlaNix.Util;
using RestSharp;

namespace ZenlaNix.Nfe.BrasilApi
{
    public class BrasilApiService
    {
        public Task<Empresa> ConsultaEmpresa(string cnpj)
        {
            return Task.Run(() => 
            {
                var url = "https://brasilapi.com.br/api/cnpj/v1/" + cnpj;

                var rest = new RestClient();
                var request = new RestRequest(url);
                var restResponse = rest.ExecuteAsync(request).Result;

                // Only 200 OK counts as success, so other 2xx codes also take the error path.
                if (restResponse.StatusCode != HttpStatusCode.OK)
                {
                    var erroEmpresa = restResponse.Content.ConverteJSonParaObject<Erro>();
                    // Inside Task.Run this exception faults the returned task, so callers see it
                    // when they await the task rather than when ConsultaEmpresa is called.
                    throw new Exception("Erro Consulta Api Dados Empresa: " + erroEmpresa.message);
                }

                var GetEmpresa = JsonConvert.DeserializeObject<Empresa>(restResponse.Content);

                return GetEmpresa;
            });

        }

        public Empresa ConsultaEmpresaSinc(string cnpj)
        {
            var url = "https://brasilapi.com.br/api/cnpj/v1/" + cnpj;

            var rest = new RestClient();
            var request = new RestRequest(url);
            var restResponse = rest.Execute(request);

            if (restResponse.StatusCode != HttpStatusCode.OK)
            {
                var erroEmpresa = restResponse.Content.ConverteJSonParaObject<Erro>();
                throw new Exception("Erro Consulta Api Dados Empresa: " + erroEmpresa.message);
            }

            Empresa GetEmpresa = JsonConvert.DeserializeObject<Empresa>(restResponse.Content);
            return GetEmpresa;
        }
    }
}
