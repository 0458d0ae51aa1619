/*
 * Carries a user's id, name, email, administrator flag and record timestamps for both login
 * replies.
 */
using System;

namespace DorsaTra.SydeLix.AutenticacaoSistema.Models
{
    public class UsuarioModel
    {
        public string id { get; set; }
        public string nome { get; set; }
        public string email { get; set; }
        public bool administrador { get; set; }
        public DateTime insertedAt { get; set; }
        public DateTime updateAt { get; set; }
    }
}
