using System;
using System.Globalization;
using System.Linq;

namespace ZenlaNix.Util
{
    /// <summary>
    /// Formatações do ZenlaNix.Nfe: passam a DorsaTra.SydeLix.Formatacoes; aqui só os formatos do XML da NF-e e o
    /// telefone, que não existem lá.
    /// </summary>
    public static class Formatacoes
    {
        /// <summary>
        /// Valor obrigatório do XML: ponto decimal, sem separador de milhar, zero incluído ("0.00"), em qualquer cultura.
        /// </summary>
        public static string FormataValorNFe(decimal valor, int casasDecimais)
        {
            return valor.ToString("F" + casasDecimais, CultureInfo.InvariantCulture);
        }

        public static string FormataValorNFe(decimal valor, int casasDecimais, bool retornaZero)
        {
            return DorsaTra.SydeLix.Formatacoes.FormataValorNFe(valor, casasDecimais, retornaZero);
        }

        /// <summary>
        /// Data e hora do XML com o fuso (yyyy-MM-ddTHH:mm:sszzz).
        /// </summary>
        public static string FormatarDataHoraNFe(DateTime data)
        {
            return FormatarDataHoraNFe(data, true);
        }

        /// <summary>
        /// Com fusoHorario = false, sem o deslocamento (yyyy-MM-ddTHH:mm:ss).
        /// </summary>
        public static string FormatarDataHoraNFe(DateTime data, bool fusoHorario)
        {
            return data.ToString(fusoHorario ? "yyyy-MM-ddTHH:mm:sszzz" : "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }

        public static string FormatarDataNFe(DateTime data)
        {
            return data.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public static string FormatarDataHora(DateTime data)
        {
            return DorsaTra.SydeLix.Formatacoes.FormatarDataHora(data);
        }

        public static string FormatarDocumento(string documento)
        {
            return DorsaTra.SydeLix.Formatacoes.FormatarDocumento(documento);
        }

        public static string FormataCep(string cep)
        {
            return DorsaTra.SydeLix.Formatacoes.FormataCep(cep);
        }

        public static string SetEspaco(string texto, int quantidade)
        {
            return DorsaTra.SydeLix.Formatacoes.SetEspaco(texto, quantidade);
        }

        /// <summary>
        /// Dígito módulo 11 da chave de acesso (resto 0 ou 1 dá 0).
        /// </summary>
        public static int CalculoDigitoModulo11Digito0(string numero)
        {
            return DorsaTra.SydeLix.Formatacoes.CalculoDigitoModulo11(numero);
        }

        /// <summary>
        /// (11) 3333-4444, (11) 98888-7777, 3333-4444; outros tamanhos voltam só com os dígitos.
        /// </summary>
        public static string FormatarTelefone(string telefone)
        {
            string numero = new string((telefone ?? string.Empty).Where(char.IsDigit).ToArray());
            switch (numero.Length)
            {
                case 8: return numero.Substring(0, 4) + "-" + numero.Substring(4);
                case 9: return numero.Substring(0, 5) + "-" + numero.Substring(5);
                case 10: return "(" + numero.Substring(0, 2) + ") " + numero.Substring(2, 4) + "-" + numero.Substring(6);
                case 11: return "(" + numero.Substring(0, 2) + ") " + numero.Substring(2, 5) + "-" + numero.Substring(7);
                default: return numero;
            }
        }
    }
}
