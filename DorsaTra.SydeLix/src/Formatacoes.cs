using System;
using System.Collections.Generic;
using System.Globalization;
using System.ComponentModel;
using System.Threading;
using System.Data;
using System.Reflection;

namespace DorsaTra.SydeLix
{
    /// <summary>
    /// Contem todas as mascaras de formatacao e conversão de string para formatos especificos
    /// </summary>
    public static class Formatacoes
    {
        /// <summary>
        /// Formatação de data utilizando a extensão no formato DateTime
        /// </summary>
        /// <param name="dteData">Data para formatar</param>
        /// <returns>Data formatada(dd/mm/yyyy), caso invalida retorna string.Empty</returns>
        public static string FormatarData(this DateTime dteData)
        {
            // An unset DateTime equals DateTime.MinValue, so a default date prints as an empty
            // string instead of "01/01/0001".
            if (dteData > DateTime.MinValue)
                return dteData.ToString("dd/MM/yyyy");

            return string.Empty;
        }

    

        /// <summary>
        /// Formatação de data utilizando a extensão no formato string
        /// </summary>
        /// <param name="strData">Data para formatar</param>
        /// <returns>Data formatada(dd/mm/yyyy), caso invalida retorna string.Empty</returns>
        public static string FormatarData(this string strData)
        {
            ConversaoObjetos.GetDBDateTime(strData);
            // Anything that ConversaoObjetos.GetDBDateTime turns into DateTime.MinValue or earlier
            // yields an empty string.
            if (ConversaoObjetos.GetDBDateTime(strData) > DateTime.MinValue)
                return ConversaoObjetos.GetDBDateTime(strData).ToString("dd/MM/yyyy");

            return string.Empty;
        }


        /// <summary>
        /// Formatação de data para data por extenso
        /// </summary>
        /// <returns>Data formatada(dd de mes de yyyy)</returns>
        public static string FormatarDataExtenso(this DateTime dteData)
        {
            // Five M's give the full month name, as MMMM does. The name comes from the current
            // thread culture, and the day keeps its leading zero (e.g. "05").
            return dteData.ToString("dd") + " de " + dteData.ToString("MMMMM") + " de " + dteData.ToString("yyyy");
        }


        /// <summary>
        /// Formatação de data utilizando a extensão no formato DateTime com Hora
        /// </summary>
        /// <param name="dteData">Data para formatar</param>
        /// <returns>Data formatada(dd/mm/yyyy HH:mm)</returns>
        public static string FormatarDataHora(this DateTime dteData)
        {
            return dteData.ToString("dd/MM/yyyy HH:mm");
        }


        /// <summary>
        /// Formatação de data utilizando a extensão no formato DateTime com hora, podendo informar se a conversao irá conter segundos
        /// </summary>
        /// <param name="dteData">Data para formatar</param>
        /// <param name="blnSegundos">Flag para adicionar segundos característica no retorno</param>
        /// <returns>Data formatada(dd/mm/yyyy HH:mm)</returns>
        public static string FormatarDataHora(this DateTime dteData, bool blnSegundos)
        {
            if (blnSegundos)
            {
                return dteData.ToString("dd/MM/yyyy HH:mm:ss");
            }
            else
                return dteData.ToString("dd/MM/yyyy HH:mm");
        }



        /// <summary>
        /// Formatação de valor utilizando a extensão no formato double
        /// </summary>
        /// <param name="dblValor">Valor para formatar</param>
        /// <returns>Valor formatado(999,999,99)</returns>
        public static string FormatarDinheiro(this Double dblValor)
        {
            // The group and decimal separators come from the current culture. The pattern always
            // gives two decimals and at least one integer digit. Under pt-BR, 1234567.5 gives
            // "1.234.567,50".
            return dblValor.ToString("#,###,###,##0.00");
        }

        /// <summary>
        /// Formatação de valor utilizando a extensão no formato double
        /// </summary>
        /// <param name="dblValor">Valor para formatar</param>
        /// <returns>Valor formatado(999,999,99)</returns>
        public static string FormatarDinheiro(this Object dblValor)
        {
            return ConversaoObjetos.GetDBDecimal(dblValor).ToString("#,###,###,##0.00");
        }

        /// <summary>
        /// Formatação de valor utilizando a extensão no formato decimal
        /// </summary>
        /// <param name="dblValor">Valor para formatar</param>
        /// <returns>Valor formatado(0.00)</returns>
        public static string FormatarDinheiro(this decimal dblValor)
        {
            return dblValor.ToString("#,###,###,##0.00");
        }

        /// <summary>
        /// Expects a culture that groups with "." and separates decimals with ",". The group dots
        /// are removed and the comma becomes a dot, so 1234.5 with 2 places gives "1.234,50" and
        /// then "1234.50". Zero gives an empty string unless retornaZero is set, in which case it
        /// gives "0.00".
        /// </summary>
        public static string FormataValorNFe(this decimal valor, int casasDecimas, bool retornaZero)
        {
            try
            {
                string valorConvertido = valor.ToString().Replace(".", "");
                if (valor == 0)
                {
                    if (retornaZero)
                        return valor.ToString("n" + casasDecimas.ToString()).Replace(".", "").Replace(",", ".");

                    return string.Empty;
                }

                return valor.ToString("n" + casasDecimas.ToString()).Replace(".", "").Replace(",", ".");
            }
            catch (Exception)
            {
                
                throw;
            }
        }

        #region Datas



        /// <summary>
        /// Verifica se a data passada por parametro é a primeira dia do mes.
        /// </summary>
        /// <param name="dteData">Data que será verificada</param>
        /// <returns>Caso for a primeira data do mês retorna true, caso for diferente do primeiro dia do mês false</returns>
        public static bool IsPrimeiroDiaMes(this DateTime dteData)
        {
            int intMes = dteData.Month;
            // True when the day before falls in another month. DateTime.MinValue makes AddDays(-1)
            // throw ArgumentOutOfRangeException.
            if (dteData.AddDays(-1).Month == intMes)
                return false;

            return true;
        }


        /// <summary>
        /// Verifica se a data passada por parametro é a ultima dia do mes.
        /// </summary>
        /// <param name="dteData">Data que será verificada</param>
        /// <returns>Caso for a ultima data do mês retorna true, caso for diferente do ultimo dia do mês false</returns>
        public static bool IsUltimoDiaMes(this DateTime dteData)
        {
            int intMes = dteData.Month;
            // True when the next day falls in another month. DateTime.MaxValue makes AddDays(1)
            // throw ArgumentOutOfRangeException.
            if (dteData.AddDays(1).Month == intMes)
                return false;

            return true;
        }

        /// <summary>
        /// Retorna a ultima data do mes da data passada como base
        /// </summary>
        /// <param name="dteData">Data base</param>
        public static DateTime GetUltimaDataDoMes(this DateTime dteData)
        {
            // The time of day is dropped (midnight). February of a leap year gives day 29.
            DateTime diaAnterior = new DateTime(dteData.Year, dteData.Month, System.DateTime.DaysInMonth(dteData.Year, dteData.Month));

            return diaAnterior;
        }

        /// <summary>
        /// Retorna a primeira data do mes da data passada como base
        /// </summary>
        /// <param name="dteData">Data base</param>
        public static DateTime GetPrimeraDataDoMes(this DateTime dteData)
        {
            // The time of day is dropped (midnight).
            DateTime clsData = new DateTime(dteData.Year, dteData.Month, 1);

            return clsData;
        }

        /// <summary>
        /// Retorna a quantidade de dias em que o mes de uma determinada data
        /// </summary>
        /// <param name="mes">Mes para verificação</param>
        /// <param name="ano">Ano para verificação</param>
        public static int GetQuantidadeDiasMes(int mes, int ano)
        {
            // mes must be 1 to 12 or GetDaysInMonth throws. Note that the call takes (ano, mes),
            // the reverse of this method's parameter order.
            GregorianCalendar gc = new GregorianCalendar();
            int dias = gc.GetDaysInMonth(ano, mes);
            return dias;
        }


        /// <summary>
        /// Quantidade de dias de um determinado mês
        /// </summary>
        public static int DiasNoMes(this DateTime datareferencia)
        {
            return DateTime.DaysInMonth(datareferencia.Year, datareferencia.Month);

        }

        #endregion

        #region String


        /// <summary>
        /// Formata uma string com n mascaras diferentes. A string a ser formatada pode conter 
        /// uma parte da mascara ou a mascara inteira, pois possui adequações para formatar 
        /// sem erros.
        /// </summary>
        /// <param name="strValor">Valor a ser formatado</param>
        /// <param name="strFormato">Mascara a ser procurada para validar formatação, exemplo, 000.000.000-00, 00.000-000, 0000-000</param>
        public static string FormatarGenerico(this string strValor, string strFormato)
        {
            // A null or empty input is returned as it is, not as string.Empty.
            if (string.IsNullOrEmpty(strValor))
            {
                return strValor;
            }

            string strNovoValor = "";
            // Keeps only the characters 0 to 9, so "123.456.789-09" becomes "12345678909".
            for (int i = 0; i < strValor.Length; i++)
            {
                for (int j = 0; j <= 9; j++)
                {
                    if (strValor.Substring(i, 1).Equals(j.ToString()))
                    {
                        strNovoValor += strValor.Substring(i, 1);
                    }
                }
            }

            return AplicarMascara(strNovoValor, strFormato);
        }

        /// <summary>
        /// Preenche as posicoes '0' ou '#' da mascara com os digitos, mantendo os demais caracteres.
        /// </summary>
        private static string AplicarMascara(string strDigitos, string strFormato)
        {
            string strRetorno = "";
            int intPos = 0;
            foreach (char chr in strFormato)
            {
                if (intPos >= strDigitos.Length)
                    break;
                if (chr == '0' || chr == '#')
                    strRetorno += strDigitos[intPos++];
                else
                    strRetorno += chr;
            }
            return strRetorno + strDigitos.Substring(intPos);
        }


        /// <summary>
        /// Formata uma string setando os nomes com tamanho maiusculo e remove os espacos duplos, caso a string enviada for invalida.
        /// retorna uma string em branco caso a string de retorno for vazia, nula ou branco
        /// </summary>
        /// <param name="strNome">Nome que será formatado.</param>
        /// <returns>Nome formatado de acordo com os padroes normais de um nome proprio.</returns>
        public static string FormataNomes(this string strNome)
        {
            if (!string.IsNullOrEmpty(strNome))
            {
                //Remove espacoes duplos
                strNome = ConversaoObjetos.RemoveEspacosDuplos(strNome.ToLower().Replace("'", "' "));
                //Formata a string com o toditle case - Deixando todas as letras com maisculo
                CultureInfo myCI = Thread.CurrentThread.CurrentCulture;
                TextInfo myTI = myCI.TextInfo;
                strNome = myTI.ToTitleCase(strNome);
                //Verifica achar as preposicoes e artigos definidos e indefinidos para deixar com minusculo
                List<string> lstDigitos = new List<string>()
                {
                    "De",
                    "Da",
                    "Do",
                    "Dos",
                    "Das",
                    "E"
                };

                for (int i = 0; i < lstDigitos.Count; i++)
                {
                    // A connector is lowered only when it has a space on both sides. "maria da
                    // silva" gives "Maria da Silva", while a connector at the start or end stays
                    // capitalized.
                    strNome = strNome.Replace(" " + lstDigitos[i] + " ", " " + lstDigitos[i].ToLower() + " ");
                }

                strNome = strNome.Replace("' ", "'");
            }

            return strNome;
        }



        /// <summary>
        /// Retorna o primeiro nome de uma string passada
        /// </summary>
        /// <param name="strNome">Nome para retornar o primeiro</param>
        public static string PrimeiroNome(this string strNome)
        {
            if (!string.IsNullOrEmpty(strNome))
            {
                // Splits on single spaces, so a leading space makes the first name the empty
                // string.
                var strNomes = strNome.Split(' ');
                if(strNomes != null && strNomes.Length > 0)
                    strNome = strNomes[0];

            }

            return strNome;
        }


        /// <summary>
        /// Formata um valor de CPF ou CNPJ renderizando como cnpj ou cpf caso tenha mais de 11 casas
        /// </summary>
        /// <param name="strCpfCnpj">CPF ou CNPJ que será formatado</param>
        /// <returns>Retorna o cpf ou cnpj formatado caso encontre algum numero enviado, caso não encontre retorna vazio a string</returns>
        public static string FormatarCpfCnpj(string strCpfCnpj)
        {
            if (string.IsNullOrWhiteSpace(strCpfCnpj))
                return string.Empty;


            // Expects digits only. The length counts every character, so punctuation counts toward
            // the 11-character CPF limit.
            if (strCpfCnpj.Length <= 11)
            {
                MaskedTextProvider clsMask = new MaskedTextProvider(@"000\.000\.000-00");
                // Pads with zeros on the left to fill the mask: "1234567890" becomes "01234567890"
                // and then "012.345.678-90".
                strCpfCnpj = ZerosEsquerda(strCpfCnpj, 11);
                clsMask.Set(strCpfCnpj);
                return clsMask.ToString();
            }
            else
            {
                MaskedTextProvider clsMask = new MaskedTextProvider(@"00\.000\.000/0000-00");
                strCpfCnpj = ZerosEsquerda(strCpfCnpj, 14);
                clsMask.Set(strCpfCnpj);
                return clsMask.ToString();
            }
        }

        /// <summary>
        /// Formata um valor de CPF ou CNPJ renderizando como cnpj ou cpf caso tenha mais de 11 casas
        /// </summary>
        /// <param name="strCpfCnpj">CPF ou CNPJ que será formatado</param>
        /// <returns>Retorna o cpf ou cnpj formatado caso encontre algum numero enviado, caso não encontre retorna vazio a string</returns>
        public static string FormatarDocumento(this string strCpfCnpj)
        {
            if (string.IsNullOrWhiteSpace(strCpfCnpj))
                return string.Empty;


            // Same rules as FormatarCpfCnpj: up to 11 characters uses the CPF mask, longer uses
            // the CNPJ mask.
            if (strCpfCnpj.Length <= 11)
            {
                MaskedTextProvider clsMask = new MaskedTextProvider(@"000\.000\.000-00");
                strCpfCnpj = ZerosEsquerda(strCpfCnpj, 11);
                clsMask.Set(strCpfCnpj);
                return clsMask.ToString();
            }
            else
            {
                MaskedTextProvider clsMask = new MaskedTextProvider(@"00\.000\.000/0000-00");
                strCpfCnpj = ZerosEsquerda(strCpfCnpj, 14);
                clsMask.Set(strCpfCnpj);
                return clsMask.ToString();
            }
        }

        public static string MaxLength(this string objTexto, int maxLength)
        {
            // A null objTexto throws NullReferenceException, and a negative maxLength makes
            // Substring throw.
            if (objTexto.Length > maxLength)
                return objTexto.Substring(0, maxLength);

            return objTexto;
        }

        /// <summary>
        /// Each named property is rewritten in place with FormataNomes, and the same list is
        /// returned. Names that are not properties of an item are skipped. The property must accept
        /// a string, and a null value makes ToString throw.
        /// </summary>
        public static List<T> FormataNomeCamposLista<T>(this List<T> clsListaClasse,string[] objListaCampos)
        {
            string strValor;
            foreach (var strCampo in objListaCampos)
            {
                clsListaClasse.ForEach(clsItem =>
                {
                   var clsPropriedadeT = clsItem.GetType().GetProperty(strCampo);
                   if (clsPropriedadeT != null)
                   {
                        strValor = clsPropriedadeT.GetValue(clsItem, null).ToString();
                        clsPropriedadeT.SetValue(clsItem, FormataNomes(strValor), null);
                   }
                });
            }
            return clsListaClasse;
        }

        public static string ZerosEsquerda(string strString, int intTamanho)
        {
            string strValorRetorno = "";

            // Pads only. A string already at or over intTamanho comes back unchanged, and ("42",
            // 5) gives "00042".
            for (int i = 1; i <= intTamanho - strString.Length; i++)
            {
                strValorRetorno += "0";
            }

            return strValorRetorno + strString;
        }

        


        #endregion


        /// <summary>
        /// Formata datatable de acordo com o campo enviado
        /// </summary>
        public static DataTable OrdenarDataTable(DataTable dt, string strOrdenacao)
        {
            // Uses DataView sort syntax, e.g. "Nome ASC". ToTable copies the rows into a new
            // table, while the sort stays set on the original table's DefaultView.
            dt.DefaultView.Sort = strOrdenacao;
            dt = dt.DefaultView.ToTable();
            return dt;
        }

        /// <summary>
        /// Verfica se a data atual esta entre outras datas
        /// </summary>
        public static bool IsBetween(this DateTime startDate,DateTime endDate,DateTime dataComparada)
        {
            // Both ends are inclusive. The receiver is the start of the range, not the date being
            // tested. If startDate is after endDate, the result is always false.
            if (dataComparada >= startDate && dataComparada <= endDate)
                return true;

            return false;
        }

        /// <summary>
        /// Faz o calculo de modulo 11
        /// </summary>
        public static int CalculoDigitoModulo11(string strNumero)
        {
            try
            {
                // Weights 2 to 9 are applied from the rightmost digit and restart at 2 after 9. A
                // non-digit character makes Convert.ToInt32 throw FormatException. An empty string
                // gives 0.
                int[] numDig = { 2, 3, 4, 5, 6, 7, 8, 9 };
                string digs = strNumero;
                int index = 0, aux = 0, res;
                int result;
                for (int i = digs.Length - 1; i >= 0; i--)
                {
                    result = Convert.ToInt32(digs[i].ToString()) * numDig[index];
                    aux = aux + result;
                    index = index + 1;
                    if (index == 8)
                        index = 0;
                }
                // "123" gives 3*2 + 2*3 + 1*4 = 16, then 160 % 11 = 6. A remainder of 10 becomes
                // 0.
                res = (aux * 10) % 11;
                if (res >= 10)
                    res = 0;

                return res;
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Calcula digito de modulo de 10
        /// </summary>
        public static int CalculoDigitoModulo10(string strNumero)
        {
            try
            {
                // Weights alternate 2, 1 starting from the rightmost digit. A product over 9 is
                // reduced by 9, which equals the sum of its digits.
                int peso = strNumero.Length % 2 == 0 ? 1 : 2;
                int soma = 0;
                int nprod = 0;
                foreach (char dig in strNumero.ToCharArray())
                {
                    nprod = ((Convert.ToInt32(dig.ToString())) * peso);
                    soma += nprod > 9 ? (nprod - 9) : nprod;
                    peso = peso == 2 ? 1 : 2;
                }
                // "261" gives 2*2 + 6*1 + 1*2 = 12, then 10 - 2 = 8. When the sum is a multiple of
                // 10, the digit is 0.
                int retorno = 10 - ((soma) % 10);
                if (retorno == 10)
                    retorno = 0;

                return retorno;
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Formata valor para ser gravado em arquivos eletronicos
        /// </summary>
        public static string FormataValor(this decimal Valor)
        {
            string strValorConvertido = string.Empty;

            strValorConvertido = FormatarDinheiro(Valor);
            // Removes both separators to leave the amount in cents as plain digits: 1234.5 gives
            // "1.234,50" and then "123450".
            strValorConvertido = strValorConvertido.Replace(".", "").Replace(",", "");

            return strValorConvertido;
        }

        /// <summary>
        /// Insere a virgula nos valores dos cnabes
        /// </summary>
        public static string InserirVirgula(this string Valor)
        {
            // Puts a comma before the last two characters, so "123450" gives "1234,50". Input
            // shorter than 2 characters makes Substring throw.
            string strValor = string.Format("{0}{1}{2}", Valor.Substring(0, Valor.Length - 2), ",", Valor.Substring(Valor.Length - 2, 2));
            return strValor;
        }

        #region "Cnab400"



        /// <summary>
        /// Gera o espacos no cnab
        /// </summary>
        public static string SetEspaco(int qtdeCaracteres)
        {
            // Returns qtdeCaracteres spaces.
            return SetEspaco(string.Empty, qtdeCaracteres);
        }

        /// <summary>
        /// Monta espacos para string
        /// </summary>
        public static string SetEspaco(this string nome, int qtdeCaracteres)
        {
            string strRetorno = string.Empty;

            // Non-blank text is uppercased with the current culture and padded or cut to exactly
            // qtdeCaracteres, so ("Ana", 5) gives "ANA  ". Blank or null text is padded with
            // spaces but neither cut nor uppercased.
            if (!string.IsNullOrWhiteSpace(nome))
            {
                //verifica se é maior que a string passada se sim, significa que tem que remover os caracteres que passam da string
                if (nome.Length < qtdeCaracteres)
                    return nome.PadRight(qtdeCaracteres, ' ').ToUpper();
                else
                    return nome.Substring(0, qtdeCaracteres).ToUpper();
            }
            else
                return (nome ?? string.Empty).PadRight(qtdeCaracteres, ' ');
        }

        /// <summary>
        /// Monta os números com o tamanho passado como parametro
        /// </summary>
        public static string SetNumero(int qtdeCaracteres)
        {
            long llgValor = 0;
            return SetNumero(llgValor, qtdeCaracteres);
        }

        /// <summary>
        /// Monta os números com o tamanho passado como parametro
        /// </summary>
        public static string SetNumero(this long numero, int qtdeCaracteres)
        {
            string strValor = numero.ToString();
            if (!string.IsNullOrWhiteSpace(strValor))
            {
                //verifica se é maior que a string passada se sim, significa que tem que remover os caracteres que passam da string
                if (strValor.Length < qtdeCaracteres)
                    return strValor.PadLeft(qtdeCaracteres, '0');
                else
                    return strValor.Substring(0, qtdeCaracteres);
            }
            else
                return strValor.PadLeft(qtdeCaracteres, '0');
        }

        /// <summary>
        /// Monta os valores com o tamanho passado como parametro
        /// </summary>
        public static string SetValor(int qtdeCaracteres)
        {
            decimal dctValor = 0;
            return SetValor(dctValor, qtdeCaracteres);
        }
        /// <summary>
        /// Monta os valores com o tamanho passado como parametro
        /// </summary>
        public static string SetValor(this decimal valor, int qtdeCaracteres)
        {
            try
            {
                string strValorConvertido = string.Empty;

                // Amount in cents, padded left with zeros: (12.3m, 8) gives "1230" and then
                // "00001230". An amount that does not fit throws instead of being cut.
                strValorConvertido = FormatarDinheiro(valor);
                strValorConvertido = strValorConvertido.Replace(".", "").Replace(",", "");

                if (strValorConvertido.Length > qtdeCaracteres)
                    throw new Exception("Qtde de digitos do valor maior que o parametro solicitado");

                return strValorConvertido.PadLeft(qtdeCaracteres, '0');
            }
            catch (Exception)
            {

                throw;
            }
        }



        #endregion
        public static string FormataCep(this long cep)
        {
            string retorno = "00000-000";
            string cepConvertido = ConversaoObjetos.GetSomenteNumero(cep.ToString(), 8);
            // Needs GetSomenteNumero to return at least 8 characters, otherwise Substring throws.
            // "12345678" gives "12345-678".
            retorno = cepConvertido.Substring(0, 5) + "-" + cepConvertido.Substring(5, 3);
            return retorno;
        }

        public static string FormataCep(string cep)
        {
            string retorno = "00000-000";
            string cepConvertido = ConversaoObjetos.GetSomenteNumero(cep, 8);
            // Same layout and length requirement as the long overload.
            retorno = cepConvertido.Substring(0, 5) + "-" + cepConvertido.Substring(5, 3);
            return retorno;
        }
    }
}
