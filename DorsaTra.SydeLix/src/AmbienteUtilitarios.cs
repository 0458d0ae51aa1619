using System;
using System.IO;
using System.Configuration;

namespace DorsaTra.SydeLix
{
    /// <summary>
    /// Classe AmbienteUtilitarios, responsável pela definição do Ambiente
    /// </summary>
    public class AmbienteUtilitarios
    {
        #region Método Estáticos "Síncronos" (Static method)
        /// <summary>
        /// Método para ober a pasta do sistema
        /// </summary>
        /// <returns></returns>
        public static string GetPastaSistema()
        {
            try
            {
                // The first call caches the working directory, and later calls return that cached
                // value. A later change of the current directory does not move the system folder.
                if (String.IsNullOrEmpty(pastaConfiguracaoSistema))
                {
                    pastaConfiguracaoSistema = Directory.GetCurrentDirectory();
                }

                return pastaConfiguracaoSistema;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Método para obter a pasta do usuario (C:\DORSATRA)
        /// </summary>
        /// <returns></returns>
        public static string GetPastaUsuario()
        {
            try
            {
                // The user folder is created on demand. If creation fails, the exception goes to
                // the caller.
                if (!Directory.Exists(pastaConfiguracaoUsuario))
                    Directory.CreateDirectory(pastaConfiguracaoUsuario);

                return pastaConfiguracaoUsuario;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Propriedades estáticas
        /// <summary>
        /// Propriedade estática que controla a string connection da Aplicação
        /// </summary>
        public static ConnectionStringSettings connectionString = null;

        /// <summary>
        /// Propriedade estática com o nome da empresa do Cliente
        /// </summary>
        public static string nomeEmpresa = string.Empty;

        /// <summary>
        /// Propriedade estática com o logotipo da empresa do cliente. Exemplo C:\DorsaTra\logo.bmp
        /// </summary>
        public static string logotipoEmpresa = string.Empty;

        #endregion

        #region Variáveis Globais
        /// <summary>
        /// Empty means the system folder is not resolved yet. GetPastaSistema fills it on first
        /// use.
        /// </summary>
        private static string pastaConfiguracaoSistema = string.Empty;
        private static string pastaConfiguracaoUsuario = @"c:\DorsaTra";
        #endregion
    }
}
