/*
 * Shapes the two login replies: a user with its token, and a contract login that adds the chosen
 * contract, both filled from the reply JSON.
 */
using DorsaTra.SydeLix.AutenticacaoSistema.Models;

namespace DorsaTra.SydeLix.AutenticacaoSistema.Response
{
    public class AutenticacaoUsuarioResponse
    {
        public UsuarioModel usuario { get; set; }
        public string token { get; set; }
    }

    public class AutenticacaoContratoResponse
    {
        public UsuarioModel usuario { get; set; }
        public ContratoModel contrato { get; set; }
        public string token { get; set; }
    }
}
