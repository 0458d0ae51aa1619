/*
 * Extension helpers that decide whether a value counts as empty and whether text is a valid CPF,
 * CNPJ, e-mail, date or digit string. The object overload of ValorVazio dispatches on the runtime
 * type to the typed overloads. CPF and CNPJ checks strip punctuation and reject wrong lengths and
 * single-digit repeats. They then recompute both mod-11 check digits and compare them with the
 * last two characters. The other checks are single regular expressions.
 */
using System;
using System.Text.RegularExpressions;

namespace DorsaTra.SydeLix
{
    public static class ValidacoesUtil
    {
        //VALIDAÇÕES DE SE CAMPOS ESTÃO VAZIOS OU NÃO
        public static bool ValorVazio(this bool blnValor)
        {
            // False is the empty value here, so true.ValorVazio() returns false.
            if (!blnValor)
                return true;
            else
                return false;
        }
        public static bool ValorVazio(this DateTime dteDateTime)
        {
            // A default DateTime (year 1, midnight) counts as empty; any other date does not.
            if (dteDateTime.Equals(new DateTime()) || dteDateTime.Equals(new System.Data.SqlTypes.SqlDateTime()))
                return true;
            else
                return false;
        }
        public static bool ValorVazio(this decimal decValor)
        {
            if (decValor == 0)
                return true;
            else
                return false;
        }
        public static bool ValorVazio(this double dblValor)
        {
            if (dblValor == 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// This overload has no "this", so it is called as ValidacoesUtil.ValorVazio(guid); the
        /// object overload reaches it for boxed Guids.
        /// </summary>
        public static bool ValorVazio(Guid guidValor)
        {
            if (guidValor == System.Guid.Empty)
                return true;
            else
                return false;
        }
        public static bool ValorVazio(this short shtValor)
        {
            if (shtValor == 0)
                return true;
            else
                return false;
        }
        public static bool ValorVazio(this int intValor)
        {
            if (intValor == 0)
                return true;
            else
                return false;
        }
        public static bool ValorVazio(this long lngValor)
        {
            if (lngValor == 0)
                return true;
            else
                return false;
        }
        public static bool ValorVazio(this object objValor)
        {
            // Dispatches on the runtime type name. A null objValor counts as empty, and any type not
            // listed below reports empty.
            if (objValor == null)
                return true;
            // The switch matches the short type name; a boxed int? that has a value arrives as
            // "Int32".
            switch (objValor.GetType().Name.ToString())
            {
                case ("String"):
                    // ToString() returns string, so overload resolution picks the string overload
                    // and this method does not recurse.
                    return ValorVazio(objValor.ToString());
                case ("DateTime"):
                    return ValorVazio((System.DateTime)objValor);
                case ("Decimal"):
                    return ValorVazio((decimal)objValor);
                case ("Int32"):
                    return ValorVazio((int)objValor);
                case ("Int16"):
                    return ValorVazio((short)objValor);
                case ("Int64"):
                    return ValorVazio((long)objValor);
                case ("Single"):
                    return ValorVazio((float)objValor);
                case ("Double"):
                    return ValorVazio((double)objValor);
                case ("Guid"):
                    return ValorVazio((Guid)objValor);
                default:
                    return true;
            }
        }
        public static bool ValorVazio(this float fltValor)
        {
            if (fltValor == 0)
                return true;
            else
                return false;
        }

        public static bool ValorVazio(this string strValor)
        {
            // Nothing is trimmed, so "   " returns false.
            if (strValor == null || strValor == "")
                return true;
            else
                return false;
        }


        //VALIDACOES PARA CPF E CNPJ
        public static bool ValidarCPF(this string strCPF)
        {

            int soma, resto;
            string digito;
            string cpfN;
            int[] multiplicador1 = new int[9] { 10, 9, 8, 7, 6, 5, 4, 3, 2 };
            int[] multiplicador2 = new int[10] { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 };

            // A null argument throws here. After dots and dashes are removed, any character that
            // is not a digit returns false.
            strCPF = strCPF.Trim();
            strCPF = strCPF.Replace(".", "").Replace("-", "");
            if (strCPF.Length != 11 || !Regex.IsMatch(strCPF, "^[0-9]+$"))
                return false;
            // igual turns false once the input equals one digit repeated; that stops the loop and
            // causes rejection. Without this, "00000000000" would pass, since every sum is 0 and
            // both digits become 0.
            bool igual = true;

            for (int i = 0; i < 10 & igual; i++)
            {
                string caracter = "@@@@@@@@@@@";
                caracter = caracter.Replace("@", i.ToString());

                if (strCPF.Equals(caracter))
                    igual = false;
                else
                    continue;
            }

            if (!igual)
                return false;

            cpfN = strCPF.Substring(0, 9);
            soma = 0;

            // For "11144477735" the weighted sum is 10+9+8+28+24+20+28+21+14 = 162; 162 % 11 = 8,
            // so the first digit is 11 - 8 = 3.
            for (int i = 0; i < 9; i++)
                soma += int.Parse(cpfN[i].ToString()) * multiplicador1[i];

            resto = soma % 11;
            // Remainders 0 and 1 give digit 0, and 2 to 10 give 9 down to 1, so the result is
            // always one digit.
            if (resto < 2)
                resto = 0;
            else
                resto = 11 - resto;

            digito = resto.ToString();
            cpfN = cpfN + digito;
            soma = 0;

            // The digits "1114447773" weighted 11 down to 2 sum to 204; 204 % 11 = 6 gives 5, so
            // digito becomes "35".
            for (int i = 0; i < 10; i++)
                soma += int.Parse(cpfN[i].ToString()) * multiplicador2[i];

            resto = soma % 11;

            if (resto < 2)
                resto = 0;
            else
                resto = 11 - resto;

            digito = digito + resto;

            // strCPF has exactly 11 characters here, so EndsWith compares just the last two with
            // the computed pair.
            return strCPF.EndsWith(digito);
        }

        public static bool ValidarCNPJ(this string strCNPJ)
        {

            int soma, resto;
            string digito;
            string cnpjN;
            int[] multiplicador1 = new int[12] { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
            int[] multiplicador2 = new int[13] { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };

            strCNPJ = strCNPJ.Trim();
            // A null argument throws at Trim. "/" is also stripped, so "11.222.333/0001-81"
            // becomes "11222333000181".
            strCNPJ = strCNPJ.Replace(".", "").Replace("-", "").Replace("/", "");

            if (strCNPJ.Length != 14 || !Regex.IsMatch(strCNPJ, "^[0-9]+$"))
                return false;

            bool igual = true;

            for (int i = 0; i < 10 & igual; i++)
            {
                string caracter = "@@@@@@@@@@@@@@";
                caracter = caracter.Replace("@", i.ToString());

                if (strCNPJ.Equals(caracter))
                    igual = false;
                else
                    continue;
            }

            if (!igual)
                return false;

            cnpjN = strCNPJ.Substring(0, 12);
            soma = 0;

            // For that example the twelve digits weighted 5,4,3,2,9..2 sum to 102; 102 % 11 = 3
            // gives 8.
            for (int i = 0; i < 12; i++)
                soma += int.Parse(cnpjN[i].ToString()) * multiplicador1[i];

            resto = (soma % 11);
            if (resto < 2)
                resto = 0;
            else
                resto = 11 - resto;

            digito = resto.ToString();
            cnpjN = cnpjN + digito;
            soma = 0;
            // With the 8 appended, the weights 6,5,4,3,2,9..2 give 120; 120 % 11 = 10 gives 1, so
            // the expected pair is "81".
            for (int i = 0; i < 13; i++)
                soma += int.Parse(cnpjN[i].ToString()) * multiplicador2[i];

            resto = (soma % 11);
            if (resto < 2)
                resto = 0;
            else
                resto = 11 - resto;

            digito = digito + resto;

            return strCNPJ.EndsWith(digito);
        }


        //VALIDACOES PARA EMAIL, DATA E SE É NUMERO
        public static bool ValidarEmail(this string strEmail)
        {
            Regex reg = new Regex(@"^[A-Za-z0-9](([_.-]?[a-zA-Z0-9]+)*)@([A-Za-z0-9]+)(([.-]?[a-zA-Z0-9]+)*)([.][A-Za-z]{2,4})$");
            System.Text.RegularExpressions.Match math = reg.Match(strEmail);
            if (math.Success)
                return true;
            return false;
        }
        public static bool ValidaData(this string strData)
        {
            // This expects dd/MM/yyyy with zero padding. Days 01–29 are allowed in any month, 30
            // in all but 02, and 31 only in 01, 03, 05, 07, 08, 10 and 12. Leap years are not
            // checked, so "29/02/2023" passes.
            string expression = @"^((0[1-9]|[12]\d)\/(0[1-9]|1[0-2])|30\/(0[13-9]|1[0-2])|31\/(0[13578]|1[02]))\/\d{4}$";
            return Regex.IsMatch(strData, expression);
        }
        public static bool IsNumeric(string numero)
        {
            // Needs at least one digit, so "", "-1" and "1.5" return false.
            Regex reg = new Regex(@"^\d+$");
            return reg.IsMatch(numero);
        }
    }
}
