using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace ZenlaNix.Util.Templates
{
    /// <summary>
    /// Modelos de mensagem (HTML) guardados no assembly (Templates/&lt;nome&gt;.html), com as variáveis
    /// ("[notafiscal_numero]"...) trocadas pelos valores dados em AddVariavel.
    /// </summary>
    public class Template
    {
        private readonly Dictionary<string, string> _variaveis = new Dictionary<string, string>();

        public void AddVariavel(string variavel, object valor)
        {
            _variaveis[variavel] = UtilitariosConversao.GetDBString(valor);
        }

        public string GetTemplate(string nome)
        {
            Stream recurso = Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenlaNix.Util.Templates." + nome + ".html");
            if (recurso == null)
                throw new ZenlaNixException("Modelo de mensagem não encontrado: " + nome);

            string texto;
            using (StreamReader leitor = new StreamReader(recurso))
                texto = leitor.ReadToEnd();

            foreach (KeyValuePair<string, string> variavel in _variaveis)
                texto = texto.Replace(variavel.Key, System.Net.WebUtility.HtmlEncode(variavel.Value));
            return texto;
        }
    }
}
