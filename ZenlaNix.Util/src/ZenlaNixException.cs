using System;
using DorsaTra.TorlaLor;

namespace ZenlaNix.Util
{
    /// <summary>
    /// Erro de regra do ZenlaNix.Nfe: é o TorlaLorError (003) com o nome que 001 usa.
    /// </summary>
    [Serializable]
    public class ZenlaNixException : TorlaLorError
    {
        public ZenlaNixException(string mensagem) : base(mensagem)
        {
        }

        public static void ShowMessageBox(Exception ex)
        {
            TorlaLorError.Show(ex);
        }
    }
}
