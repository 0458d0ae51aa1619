using System.Text;
using System.Runtime.InteropServices;
using DorsaTra.TorlaLor;
using System.IO;

namespace DorsaTra.SydeLix
{
    /// <summary>
    /// Classe para Arquivos Ini para Leitura e Escrita dos "SETTINGS"
    /// </summary>
    public class ArquivosIni
    {
        #region DllImport & Declaração
        /// <summary>
        /// Método para Escrever Chave
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Método para Ler Chave
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="def"></param>
        /// <param name="retVal"></param>
        /// <param name="size"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        #endregion

        #region Métodos estaticos (Write) 

        /// <summary>
        /// Método para Gravar Chave no arquivo Ini
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        /// <param name="configuracaoUsuario"></param>
        public static void IniWriteValue(string Section, string Key, string Value, bool configuracaoUsuario)
        {
            string fileName = string.Empty;

            if (configuracaoUsuario)
                fileName = AmbienteUtilitarios.GetPastaUsuario() + @"\DorsaTra.ini";
            else
                fileName = AmbienteUtilitarios.GetPastaSistema() + @"\DorsaTra.ini";

            ArquivosIni.IniWriteValue(Section, Key, Value, fileName);
        }

        /// <summary>
        /// Método para Gravar Chave no arquivo Ini
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        /// <param name="fileName"></param>
        public static void IniWriteValue(string Section, string Key, string Value, string fileName)
        {
            fileName = fileName.Replace('\\', Path.DirectorySeparatorChar); // Mono (MONO_IOMAP): File.Exists e FileStream no mesmo caminho
            try { WritePrivateProfileString(Section, Key, Value, fileName); }
            catch (System.DllNotFoundException) { GravarIniGerenciado(Section, Key, Value, fileName); } // sem kernel32 (Mono)
        }

        #endregion

        #region Métodos estaticos (Read)
        /// <summary>
        /// Método para Ler uma Chave de um arquivo INI
        /// Obs.: Como parametro para onde esta o arquivo de configuração 
        /// configuraçãoUsuario true = trabalha como c:\DorsaTra\DorsaTra.Ini
        /// configuraçãoUsuario false = trabalha como Diretorio Atual \DorsaTra.Ini
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="configuracaoUsuario"></param>
        /// <returns></returns>
        public static string IniReadValue(string Section, string Key, bool configuracaoUsuario)
        {
            try
            {
                string fileName = string.Empty;

                if (configuracaoUsuario)
                    fileName = AmbienteUtilitarios.GetPastaUsuario() + @"\DorsaTra.ini";
                else
                    fileName = AmbienteUtilitarios.GetPastaSistema() + @"\DorsaTra.ini";
                fileName = fileName.Replace('\\', Path.DirectorySeparatorChar); // Mono (MONO_IOMAP): File.Exists e FileStream no mesmo caminho

                if (!File.Exists(fileName))
                    throw new TorlaLorError("ARQUIVO DE CONFIGURAÇÃO DO SISTEMA NÃO EXISTE, EXECUTE O CONFIGURADOR");

                return ArquivosIni.IniReadValue(Section, Key, fileName);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Método para Ler uma Chave de um arquivo INI
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string IniReadValue(string Section, string Key, string fileName)
        {
            try
            {
                if (!File.Exists(fileName))
                    throw new TorlaLorError("ARQUIVO DE CONFIGURAÇÃO DO SISTEMA NÃO EXISTE, EXECUTE O CONFIGURADOR");

                StringBuilder temp = new StringBuilder(255);

                try { int i = GetPrivateProfileString(Section, Key, "", temp, 255, fileName); }
                catch (System.DllNotFoundException) { return LerIniGerenciado(Section, Key, fileName); } // sem kernel32 (Mono)

                return temp.ToString();
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Leitura e escrita sem kernel32 (Mono)
        // Mesmo comportamento de Get/WritePrivateProfileString: seção e chave sem diferenciar maiúsculas,
        // valor sem espaços nas pontas; a escrita cria o arquivo, a seção e a chave quando faltam.
        private static string LerIniGerenciado(string section, string key, string fileName)
        {
            string secaoAtual = null;
            foreach (string linha in File.ReadAllLines(fileName))
            {
                string texto = linha.Trim();
                if (texto.StartsWith("[") && texto.EndsWith("]"))
                    secaoAtual = texto.Substring(1, texto.Length - 2).Trim();
                else if (string.Equals(secaoAtual, section, System.StringComparison.OrdinalIgnoreCase) && texto.Contains("=")
                         && string.Equals(texto.Substring(0, texto.IndexOf('=')).Trim(), key, System.StringComparison.OrdinalIgnoreCase))
                    return texto.Substring(texto.IndexOf('=') + 1).Trim();
            }
            return string.Empty;
        }

        private static void GravarIniGerenciado(string section, string key, string value, string fileName)
        {
            if (!string.IsNullOrEmpty(Path.GetDirectoryName(fileName)))
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            var linhas = new System.Collections.Generic.List<string>(File.Exists(fileName) ? File.ReadAllLines(fileName) : new string[0]);
            int fimSecao = -1;
            string secaoAtual = null;
            for (int i = 0; i < linhas.Count; i++)
            {
                string texto = linhas[i].Trim();
                if (texto.StartsWith("[") && texto.EndsWith("]"))
                    secaoAtual = texto.Substring(1, texto.Length - 2).Trim();
                else if (!string.Equals(secaoAtual, section, System.StringComparison.OrdinalIgnoreCase))
                    continue;
                else if (texto.Contains("=") && string.Equals(texto.Substring(0, texto.IndexOf('=')).Trim(), key, System.StringComparison.OrdinalIgnoreCase))
                {
                    linhas[i] = key + "=" + value;
                    File.WriteAllLines(fileName, linhas);
                    return;
                }
                if (string.Equals(secaoAtual, section, System.StringComparison.OrdinalIgnoreCase) && texto.Length > 0)
                    fimSecao = i;
            }
            if (fimSecao < 0)
            {
                linhas.Add("[" + section + "]");
                fimSecao = linhas.Count - 1;
            }
            linhas.Insert(fimSecao + 1, key + "=" + value);
            File.WriteAllLines(fileName, linhas);
        }
        #endregion
    }
}
