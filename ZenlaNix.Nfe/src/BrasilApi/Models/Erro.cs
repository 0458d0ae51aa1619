/*
 * Holds the error fields read from a failed CNPJ lookup reply.
 */
#pragma warning disable CS8618


using Newtonsoft.Json;

namespace ZenlaNix.Nfe.BrasilApi.Models
{
    public class Erro
    {
        public string message { get; set; }
        public string type { get; set; }
        public string name { get; set; }
    }
}
