using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace DorsaTra.SydeLix
{
    /// <summary>
    /// Conversões de valores vindos do banco de dados, dos editores e dos arquivos (SAT/XML/INI).
    /// Valores nulos, DBNull e vazios viram o valor padrão do tipo (0, "", false, DateTime.MinValue).
    /// </summary>
    public static class ConversaoObjetos
    {
        #region Conversões do banco de dados / editores

        /// <summary>
        /// Retorna o valor como string; null e DBNull retornam "".
        /// </summary>
        public static string GetDBString(this object valor)
        {
            if (valor == null || valor == DBNull.Value)
                return string.Empty;

            return Convert.ToString(valor);
        }

        /// <summary>
        /// Retorna a string com exatamente o tamanho informado: cortada quando maior,
        /// completada com zeros à esquerda quando menor (documentos: CNPJ 14). Vazio continua vazio.
        /// </summary>
        public static string GetDBString(object valor, int tamanho)
        {
            string texto = GetDBString(valor);
            if (texto.Length == 0)
                return texto;

            return texto.Length > tamanho ? texto.Substring(0, tamanho) : texto.PadLeft(tamanho, '0');
        }

        public static string GetString(object valor)
        {
            return GetDBString(valor);
        }

        public static int GetDBInt32(this object valor)
        {
            return (int)GetDBInt64(valor);
        }

        /// <summary>
        /// Retorna o valor como inteiro, ou o padrão quando o valor for 0 (ex.: divisor).
        /// </summary>
        public static int GetDBInt32(object valor, int padrao)
        {
            int retorno = GetDBInt32(valor);
            return retorno == 0 ? padrao : retorno;
        }

        public static int GetInt32(string valor)
        {
            return GetDBInt32(valor);
        }

        /// <summary>
        /// Retorna o valor como long; null, DBNull, "" e textos não numéricos retornam 0.
        /// Enums retornam o seu valor numérico.
        /// </summary>
        public static long GetDBInt64(this object valor)
        {
            if (valor == null || valor == DBNull.Value)
                return 0;

            if (valor is Enum)
                return Convert.ToInt64(valor);

            if (valor is string texto)
            {
                texto = texto.Trim();
                if (long.TryParse(texto, NumberStyles.Integer, CultureInfo.InvariantCulture, out long numero))
                    return numero;

                return (long)GetDBDecimal(texto);
            }

            try
            {
                return Convert.ToInt64(valor, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Retorna o valor como decimal. Textos são lidos sem depender da cultura:
        /// "12.50" (SAT/XML) e "12,50" dão 12,5; com os dois separadores, o último é o decimal ("1.234,50").
        /// </summary>
        public static decimal GetDBDecimal(this object valor)
        {
            if (valor == null || valor == DBNull.Value)
                return 0;

            if (valor is string texto)
            {
                texto = texto.Trim();
                if (texto.Length == 0)
                    return 0;

                int ponto = texto.LastIndexOf('.');
                int virgula = texto.LastIndexOf(',');
                if (ponto >= 0 && virgula >= 0)
                    texto = ponto > virgula ? texto.Replace(",", "") : texto.Replace(".", "").Replace(',', '.');
                else if (virgula >= 0)
                    texto = texto.Replace(',', '.');

                decimal numero;
                if (decimal.TryParse(texto, NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out numero))
                    return numero;

                return 0;
            }

            try
            {
                return Convert.ToDecimal(valor, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static decimal GetDecimal(object valor)
        {
            return GetDBDecimal(valor);
        }

        public static double GetDouble(decimal valor)
        {
            return (double)valor;
        }

        /// <summary>
        /// Retorna o valor como data. Aceita o formato compacto do SAT (yyyyMMddHHmmss e yyyyMMdd),
        /// datas da cultura atual (dd/MM/yyyy) e ISO (XML). Inválido ou nulo retorna DateTime.MinValue.
        /// </summary>
        public static DateTime GetDBDateTime(this object valor)
        {
            if (valor == null || valor == DBNull.Value)
                return DateTime.MinValue;

            if (valor is DateTime data)
                return data;

            if (valor is DateTimeOffset dataOffset)
                return dataOffset.DateTime;

            string texto = Convert.ToString(valor, CultureInfo.InvariantCulture).Trim();
            if (texto.Length == 0)
                return DateTime.MinValue;

            if (DateTime.TryParseExact(texto, new[] { "yyyyMMddHHmmss", "yyyyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out data))
                return data;

            if (DateTime.TryParse(texto, CultureInfo.CurrentCulture, DateTimeStyles.None, out data))
                return data;

            if (DateTime.TryParse(texto, CultureInfo.InvariantCulture, DateTimeStyles.None, out data))
                return data;

            return DateTime.MinValue;
        }

        /// <summary>
        /// Retorna o valor como bool: true, 1 (ou outro número diferente de zero), "S", "Sim" e "True" são verdadeiros.
        /// </summary>
        public static bool GetDBBool(object valor)
        {
            if (valor == null || valor == DBNull.Value)
                return false;

            if (valor is bool logico)
                return logico;

            if (valor is string texto)
            {
                texto = texto.Trim().ToLowerInvariant();
                return texto == "1" || texto == "true" || texto == "s" || texto == "sim";
            }

            return GetDBDecimal(valor) != 0;
        }

        /// <summary>
        /// Prepara o valor para um SqlParameter: null e DateTime.MinValue viram DBNull.
        /// </summary>
        public static object SetDBValor(object valor)
        {
            if (valor == null)
                return DBNull.Value;

            if (valor is DateTime data && data == DateTime.MinValue)
                return DBNull.Value;

            return valor;
        }

        #endregion

        #region Textos

        /// <summary>
        /// Retorna somente os dígitos do valor.
        /// </summary>
        public static string GetSomenteNumero(this object valor)
        {
            return new string(GetDBString(valor).Where(char.IsDigit).ToArray());
        }

        /// <summary>
        /// Retorna somente os dígitos do valor, completados com zeros à esquerda até o tamanho.
        /// </summary>
        public static string GetSomenteNumero(this object valor, int tamanho)
        {
            return GetSomenteNumero(valor).PadLeft(tamanho, '0');
        }

        /// <summary>
        /// Troca as letras pelo número da sua posição no alfabeto (A=1 ... J=10 -> 0, K=11 -> 1...),
        /// mantém os dígitos e descarta o resto.
        /// </summary>
        public static string ConverteLetraEmNumero(string texto)
        {
            StringBuilder retorno = new StringBuilder();
            foreach (char c in GetDBString(texto).ToUpperInvariant())
            {
                if (c >= '0' && c <= '9')
                    retorno.Append(c);
                else if (c >= 'A' && c <= 'Z')
                    retorno.Append((c - 'A' + 1) % 10);
            }
            return retorno.ToString();
        }

        /// <summary>
        /// Completa com espaços à esquerda até o tamanho (corta quando maior).
        /// </summary>
        public static string AlinharDireta(this string texto, int tamanho)
        {
            if (tamanho <= 0)
                return string.Empty;

            texto = texto ?? string.Empty;
            return texto.Length > tamanho ? texto.Substring(0, tamanho) : texto.PadLeft(tamanho);
        }

        /// <summary>
        /// Completa com espaços à direita até o tamanho (corta quando maior).
        /// </summary>
        public static string AlinharEsquerda(this string texto, int tamanho)
        {
            if (tamanho <= 0)
                return string.Empty;

            texto = texto ?? string.Empty;
            return texto.Length > tamanho ? texto.Substring(0, tamanho) : texto.PadRight(tamanho);
        }

        /// <summary>
        /// Centraliza o texto no tamanho (corta quando maior).
        /// </summary>
        public static string AlinharCentro(this string texto, int tamanho)
        {
            if (tamanho <= 0)
                return string.Empty;

            texto = texto ?? string.Empty;
            if (texto.Length >= tamanho)
                return texto.Substring(0, tamanho);

            return texto.PadLeft(texto.Length + (tamanho - texto.Length) / 2).PadRight(tamanho);
        }

        /// <summary>
        /// Remove todos os espaços.
        /// </summary>
        public static string RemoveEspacos(this string texto)
        {
            return (texto ?? string.Empty).Replace(" ", string.Empty);
        }

        /// <summary>
        /// Troca as sequências de espaços por um só.
        /// </summary>
        public static string RemoveEspacosDuplos(string texto)
        {
            texto = texto ?? string.Empty;
            while (texto.Contains("  "))
                texto = texto.Replace("  ", " ");

            return texto;
        }

        /// <summary>
        /// Prepara um texto para o XML fiscal: sem acentos, sem caracteres especiais
        /// e sem espaços duplos.
        /// </summary>
        public static string RemoveCaracteresNFe(this string texto)
        {
            StringBuilder retorno = new StringBuilder();
            foreach (char c in (texto ?? string.Empty).Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark)
                    continue;

                if (c < 128 && (char.IsLetterOrDigit(c) || " .,-/()@:;+*%$#!?=_".IndexOf(c) >= 0))
                    retorno.Append(c);
                else if (char.IsWhiteSpace(c))
                    retorno.Append(' ');
            }
            return RemoveEspacosDuplos(retorno.ToString()).Trim();
        }

        public static bool IsNullOrEmpty(this string texto)
        {
            return string.IsNullOrEmpty(texto);
        }

        /// <summary>
        /// Com trim = true, textos só com espaços também são vazios.
        /// </summary>
        public static bool IsNullOrEmpty(this string texto, bool trim)
        {
            return trim ? string.IsNullOrWhiteSpace(texto) : string.IsNullOrEmpty(texto);
        }

        #endregion

        #region Números

        /// <summary>
        /// Arredonda para 2 casas (valores monetários), 0,5 para cima.
        /// </summary>
        public static decimal Arredondar(this decimal valor)
        {
            return Math.Round(valor, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Dígito verificador módulo 11 da chave de acesso (resto 0 ou 1 dá 0).
        /// </summary>
        public static int DigitoModulo11(string numero)
        {
            return Formatacoes.CalculoDigitoModulo11(numero);
        }

        #endregion

        #region Criptografia

        // Chave fixa (AES-256) e vetor de inicialização usados por Criptografar/Descriptografar.
        private static readonly byte[] chave = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("DorsaTra.SydeLix.ConversaoObjetos"));
        private static readonly byte[] vetor = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("DorsaTra.SydeLix"));

        /// <summary>
        /// Criptografa o texto (Rijndael, chave fixa) e retorna em Base64, para gravar no INI e no banco.
        /// </summary>
        public static string Criptografar(this string texto)
        {
            if (string.IsNullOrEmpty(texto))
                return string.Empty;

            return Convert.ToBase64String(Criptografia.EncryptStringToBytes(texto, chave, vetor));
        }

        /// <summary>
        /// Inverso de Criptografar. "" retorna "".
        /// </summary>
        public static string Descriptografar(string texto)
        {
            if (string.IsNullOrEmpty(texto))
                return string.Empty;

            return Criptografia.DecryptStringFromBytes(Convert.FromBase64String(texto), chave, vetor);
        }

        #endregion

        #region Listas

        /// <summary>
        /// Cria um T por linha, preenchendo as propriedades públicas graváveis cujo nome é o de uma coluna
        /// (sem diferenciar maiúsculas). Colunas sem propriedade e valores DBNull são ignorados.
        /// </summary>
        public static List<T> ConverterParaLista<T>(this DataTable dataTable) where T : new()
        {
            List<T> lista = new List<T>();
            if (dataTable == null)
                return lista;

            PropertyInfo[] propriedades = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            var colunas = new List<KeyValuePair<DataColumn, PropertyInfo>>();
            foreach (DataColumn coluna in dataTable.Columns)
            {
                PropertyInfo propriedade = propriedades.FirstOrDefault(p => p.CanWrite && p.GetIndexParameters().Length == 0
                    && string.Equals(p.Name, coluna.ColumnName, StringComparison.OrdinalIgnoreCase));
                if (propriedade != null)
                    colunas.Add(new KeyValuePair<DataColumn, PropertyInfo>(coluna, propriedade));
            }

            foreach (DataRow linha in dataTable.Rows)
            {
                if (linha.RowState == DataRowState.Deleted)
                    continue;

                T item = new T();
                foreach (var coluna in colunas)
                {
                    object valor = linha[coluna.Key];
                    if (valor == DBNull.Value)
                        continue;

                    coluna.Value.SetValue(item, ConverterValor(valor, coluna.Value.PropertyType), null);
                }
                lista.Add(item);
            }

            return lista;
        }

        private static object ConverterValor(object valor, Type tipo)
        {
            Type tipoBase = Nullable.GetUnderlyingType(tipo) ?? tipo;

            if (tipoBase.IsInstanceOfType(valor))
                return valor;
            if (tipoBase == typeof(string))
                return GetDBString(valor);
            if (tipoBase == typeof(bool))
                return GetDBBool(valor);
            if (tipoBase == typeof(DateTime))
                return GetDBDateTime(valor);
            if (tipoBase == typeof(decimal))
                return GetDBDecimal(valor);
            if (tipoBase.IsEnum)
                return Enum.ToObject(tipoBase, GetDBInt64(valor));
            if (tipoBase == typeof(double) || tipoBase == typeof(float))
                return Convert.ChangeType(GetDBDecimal(valor), tipoBase, CultureInfo.InvariantCulture);

            return Convert.ChangeType(GetDBInt64(valor), tipoBase, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
