/*
 * JSON error body read when login returns a non-OK status.
 */
namespace DorsaTra.WeldeVan.Services.Response
{
    public class Error
    {
        public bool autenticado { get; set; }
        public string mensagem { get; set; }
    }
}
