/*
 * Holds one contract's data, as filled from the contract login reply: its owning user id, a PIX
 * key, bank code, client credentials, certificate, webhook, a token with its expiry, and
 * timestamps.
 */
using System;

namespace DorsaTra.SydeLix.AutenticacaoSistema.Models
{
    public class ContratoModel
    {
        public string id { get; set; }
        public string nome { get; set; }
        public string usuarioId { get; set; }
        public string chavePix { get; set; }
        public string codigoBanco { get; set; }
        /// <summary>
        /// Nullable, so a reply with no expiry leaves this null.
        /// </summary>
        public DateTime? dataExpiracaoToken { get; set; }
        public string certificado { get; set; }
        public string clientId { get; set; }
        public string clientSecret { get; set; }
        public string webhookBaixa { get; set; }
        public string token { get; set; }
        public DateTime insertedAt { get; set; }
        public DateTime updateAt { get; set; }
    }
}
