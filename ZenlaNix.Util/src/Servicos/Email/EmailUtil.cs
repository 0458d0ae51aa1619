namespace ZenlaNix.Util.Servicos.Email
{
    /// <summary>
    /// Envio de e-mail do ZenlaNix.Nfe: o EmailUtil de DorsaTra.SydeLix (destinatários, anexos, provedores).
    /// </summary>
    public class EmailUtil : DorsaTra.SydeLix.Email.EmailUtil
    {
    }
}
