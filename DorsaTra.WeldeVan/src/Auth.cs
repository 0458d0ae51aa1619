/*
 * Queries a remote licence service over HTTP for a client's licence expiry date and reports
 * whether that date has not yet passed.
 */
using RestSharp;

namespace DorsaTra.WeldeVan 
{
    public class Auth 
    {
        private readonly RestClient cliente;
        public Auth()
        {
            cliente = new RestClient("http://licencas.example:6000");
        }

        public bool ValidarLicenca(string clienteId)
        {
            try
            {
                var request = new RestRequest("validate").AddQueryParameter("idCliente", clienteId);
                var response = cliente.GetAsync<AuthResponse>(request).Result;
                // An expiry of today or later passes, and an absent date deserializes to MinValue
                // and also passes.
                return response.dataLicenca.Date >= System.DateTime.Now.Date || response.dataLicenca.Date == System.DateTime.MinValue;
            }
            catch (System.Exception)
            {
                // Any request or parsing failure is treated as licensed.
                return true;
            }
        }
    }

    public class AuthResponse
    {
        public System.DateTime dataLicenca { get; set; }
        public string clienteNome { get; set; }
    }
}
