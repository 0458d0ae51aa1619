/*
 * Login reply shape: only token is used here, as the bearer header for later calls, while Usuario
 * carries the user's id, name and permission flags.
 */
namespace DorsaTra.WeldeVan.Services.Response
{
    public class Login
    {
        public bool autenticado { get; set; }
        public Usuario usuario { get; set; }
        public string token { get; set; }
    }   

    public class Usuario
    {
        public long id { get; set; }
        public string nome { get; set; }
        public bool permiteCancelarConta { get; set; }
        public bool permiteCancelarItemNaConta { get; set; }
        public bool permiteReabrirConta { get; set; }
        public bool permiteTransferirConta { get; set; }
        public bool permiteFecharConta { get; set; }
    }
}
