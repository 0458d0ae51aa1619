/*
 * Builds and parses the NF-e access key. GeraChaveDeAcesso joins fixed-width digit fields and
 * appends a check digit, and LerChaveDeAcesso reads the same offsets back into an
 * NfeDocumentoFiscal.
 */
using ZenlaNix.Util;
using System;

namespace ZenlaNix.Nfe.Utilitarios
{
    public class ChaveDeAcesso
    {
        public static string GeraChaveDeAcesso(
                           long codigoUfIbge,
                           DateTime dataEmissao,
                           string cnpj,
                           long modeloNf,
                           long serieNf,
                           long notaFiscal,
                           long codigoIdentificacao,
                           out long digitoVerificadorChaveAcesso, Ambiente.AmbienteEnvio ambiente)
        {
            try
            {

                // The emitente's UF code (IBGE), two digits.
                string cUF = codigoUfIbge.GetSomenteNumero(2);

                // Only the last two digits of the four-digit year are kept, so the key can express
                // only years of the form 2000+yy.
                string ano = dataEmissao.Year.GetSomenteNumero(4).Substring(2,2);
                string mes = dataEmissao.Month.GetSomenteNumero(2);
                string CNPJ = cnpj.GetSomenteNumero(14);
                string mod = modeloNf.GetSomenteNumero(2);
                string serie = serieNf.GetSomenteNumero(3);
                string numNF = notaFiscal.GetSomenteNumero(9);
                // Field positions: cUF 0-1, year 2-3, month 4-5, CNPJ 6-19, model 20-21, series
                // 22-24, number 25-33, environment 34, code 35-42 and check digit 43. This holds
                // when each helper returns exactly the width requested, which gives a 44-character
                // key.
                string tpAmb = ambiente.GetSomenteNumero();
                string codRandom = codigoIdentificacao.GetSomenteNumero(8);

                // Formatacoes computes the check digit over the 43 preceding characters. The same
                // one-digit string goes into the key and, as a number, into the out parameter.
                string dig = Formatacoes.CalculoDigitoModulo11Digito0(cUF + ano + mes + CNPJ + mod + serie + numNF + tpAmb + codRandom).GetSomenteNumero(1);
                digitoVerificadorChaveAcesso= dig.GetDBInt64();

                return cUF + ano + mes + CNPJ + mod + serie + numNF + tpAmb + codRandom + dig;

            }
            catch (Exception)
            {

                throw;
            }
        }

        public static NfeDocumentoFiscal LerChaveDeAcesso( string chaveAcesso)
        {
            try
            {

                NfeDocumentoFiscal cNf = new NfeDocumentoFiscal();

                // The key holds only year and month, so the day is set to 1, and two-digit year yy
                // becomes 2000+yy.
                cNf.DataEmissao = new DateTime(chaveAcesso.Substring(2, 2).GetDBInt32() + 2000, chaveAcesso.Substring(4, 2).GetDBInt32(), 1);
                // The CNPJ is copied as the raw 14 characters and the series stays text; the other
                // fields are parsed to numbers. A key shorter than 44 characters makes Substring
                // throw, and the catch rethrows that exception unchanged.
                cNf.Emitente.Cnpj = chaveAcesso.Substring(6, 14);
                cNf.Modelo = chaveAcesso.Substring(20, 2).GetDBInt32();
                cNf.Serie = chaveAcesso.Substring(22, 3);
                cNf.NotaFiscal = chaveAcesso.Substring(25, 9).GetDBInt64();
                cNf.TipoEmissao = chaveAcesso.Substring(34, 1).GetDBInt32();
                cNf.CodigoNotaFiscal = chaveAcesso.Substring(35, 8).GetDBInt64();
                cNf.DigitoChaveAcesso=chaveAcesso.Substring(43, 1).GetDBInt32();


                return cNf;
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
