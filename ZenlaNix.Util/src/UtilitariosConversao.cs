using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using DorsaTra.SydeLix;
using Newtonsoft.Json;

namespace ZenlaNix.Util
{
    /// <summary>
    /// Conversões usadas pelo ZenlaNix.Nfe. O trabalho é o de DorsaTra.SydeLix.ConversaoObjetos; aqui ficam os nomes
    /// que 001 usa e o que só ele precisa (enums como número, double para o Unimake, textos para o XML).
    /// </summary>
    public static class UtilitariosConversao
    {
        #region Banco de dados / editores

        public static string GetDBString(this object valor)
        {
            return ConversaoObjetos.GetDBString(valor);
        }

        /// <summary>
        /// Com retornaNulo = true, o valor vazio volta null (o campo opcional some do XML).
        /// </summary>
        public static string GetDBString(this object valor, bool retornaNulo)
        {
            string texto = ConversaoObjetos.GetDBString(valor);
            return retornaNulo && string.IsNullOrWhiteSpace(texto) ? null : texto;
        }

        public static int GetDBInt32(this object valor)
        {
            return ConversaoObjetos.GetDBInt32(valor);
        }

        public static long GetDBInt64(this object valor)
        {
            return ConversaoObjetos.GetDBInt64(valor);
        }

        public static decimal GetDBDecimal(this object valor)
        {
            return ConversaoObjetos.GetDBDecimal(valor);
        }

        /// <summary>
        /// Valores das classes XML do Unimake são double.
        /// </summary>
        public static double GetDBDouble(object valor)
        {
            if (valor is double numero)
                return numero;

            return (double)ConversaoObjetos.GetDBDecimal(valor);
        }

        public static bool GetDBBool(object valor)
        {
            return ConversaoObjetos.GetDBBool(valor);
        }

        public static DateTime GetDBDateTime(this object valor)
        {
            return ConversaoObjetos.GetDBDateTime(valor);
        }

        /// <summary>
        /// null, DBNull, "" e texto só com espaços.
        /// </summary>
        public static bool IsNullOrEmpty(object valor)
        {
            return string.IsNullOrWhiteSpace(ConversaoObjetos.GetDBString(valor));
        }

        public static decimal ArredondarValor(decimal valor)
        {
            return ConversaoObjetos.Arredondar(valor);
        }

        public static List<T> ConverterParaLista<T>(DataTable dataTable) where T : new()
        {
            return ConversaoObjetos.ConverterParaLista<T>(dataTable);
        }

        public static T ConverteJSonParaObject<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        #endregion

        #region Números

        /// <summary>
        /// Só os dígitos; enums entram pelo seu número (AmbienteEnvio.Normal dá "1", não "").
        /// </summary>
        public static string GetSomenteNumero(this object valor)
        {
            if (valor is Enum)
                valor = Convert.ToInt64(valor);

            return ConversaoObjetos.GetSomenteNumero(valor);
        }

        /// <summary>
        /// Só os dígitos, completados com zeros à esquerda (nunca cortados).
        /// </summary>
        public static string GetSomenteNumero(this object valor, int tamanho)
        {
            return GetSomenteNumero(valor).PadLeft(tamanho, '0');
        }

        #endregion

        #region Textos

        public static string RemoveCaracteresNFe(string texto)
        {
            return ConversaoObjetos.RemoveCaracteresNFe(texto);
        }

        /// <summary>
        /// Tira os acentos ("São João" dá "Sao Joao"); o resto do texto fica.
        /// </summary>
        public static string SanitizarAcentos(string texto)
        {
            if (texto == null)
                return null;

            StringBuilder retorno = new StringBuilder();
            foreach (char c in texto.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    retorno.Append(c);
            }
            return retorno.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// Texto livre para um campo do XML: quebras de linha, tabulações e espaços repetidos viram um espaço,
        /// caracteres de controle saem, sem espaço nas pontas. Texto vazio volta null (o campo some do XML).
        /// </summary>
        public static string SanitizarTexto(string texto)
        {
            if (texto == null)
                return null;

            StringBuilder retorno = new StringBuilder();
            foreach (char c in texto)
            {
                if (char.IsWhiteSpace(c))
                {
                    if (retorno.Length > 0 && retorno[retorno.Length - 1] != ' ')
                        retorno.Append(' ');
                }
                else if (!char.IsControl(c))
                    retorno.Append(c);
            }
            string limpo = retorno.ToString().Trim();
            return limpo.Length == 0 ? null : limpo;
        }

        /// <summary>
        /// Percorre o objeto (propriedades públicas e listas) e limpa cada texto: sem acentos, sem caracteres de
        /// controle (a quebra de linha "\n" fica) e sem espaços nas pontas.
        /// </summary>
        public static void SanitizarStringsRecursivo(object objeto)
        {
            SanitizarStringsRecursivo(objeto, new HashSet<object>());
        }

        private static void SanitizarStringsRecursivo(object objeto, HashSet<object> visitados)
        {
            if (objeto == null || objeto is string || objeto.GetType().IsValueType || !visitados.Add(objeto))
                return;

            if (objeto is IEnumerable lista)
            {
                foreach (object item in lista)
                    SanitizarStringsRecursivo(item, visitados);
                return;
            }

            foreach (PropertyInfo propriedade in objeto.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!propriedade.CanRead || propriedade.GetIndexParameters().Length > 0)
                    continue;

                object valor = propriedade.GetValue(objeto, null);
                if (valor is string texto)
                {
                    if (propriedade.CanWrite)
                        propriedade.SetValue(objeto, new string(SanitizarAcentos(texto).Where(c => c == '\n' || !char.IsControl(c)).ToArray()).Trim(), null);
                }
                else
                    SanitizarStringsRecursivo(valor, visitados);
            }
        }

        #endregion
    }
}
