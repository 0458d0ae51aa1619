/*
 * Reads a fixed-width text file line by line and turns it into a list of service invoice records.
 * A line starting with "1" is a header whose year, month and CCM code are kept in locals and
 * applied to every later line starting with "2". Each "2" line becomes one NotaFiscalServico, and
 * all other lines are ignored. A header must therefore come before the detail lines it governs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ZenlaNix.Util;

namespace ZenlaNix.Nfe
{
    public class NotaFiscalServico
    {
        public Int32 CodigoCcm { get; set; }
        public Int64 NotaFiscal { get; set; }
        public String Serie { get; set; }
        public String Identificacao { get; set; }
        public Int32 CodigoServico { get; set; }
        public DateTime DataEmissao { get; set; }
        public String CnpjPrestador { get; set; }
        public String CnpjTomador { get; set; }
        public Decimal ValorTotal { get; set; }
        public String Protocolo { get; set; }
        public String Situacao { get; set; }
    }

    public class RotinasSigIss
    {
        public List<NotaFiscalServico> RetornoTxt(String fileNameTxt)
        {
            List<NotaFiscalServico> rt = new List<NotaFiscalServico>();
            try
            {
                using (StreamReader stream = new StreamReader(fileNameTxt))
                {

                    // Header values carry over between iterations until the next "1" line replaces
                    // them; dia is overwritten by each detail line.
                    Int32 dia = 0, mes = 0, ano = 0, CodigoCcm = 0;
                    String linha = stream.ReadLine();

                    while (linha != null)
                    {
                        if (linha.StartsWith("1", StringComparison.Ordinal))
                        {
                            // Offsets are zero-based: year at 21-24, month at 25-26 and CCM code
                            // at 13-20, so a header shorter than 27 characters makes Substring
                            // throw.
                            ano = linha.Substring(21, 4).GetDBInt32();
                            mes = linha.Substring(25, 2).GetDBInt32();
                            CodigoCcm = linha.Substring(13, 8).GetDBInt32();
                        }
                        if (linha.StartsWith("2", StringComparison.Ordinal))
                        {
                            NotaFiscalServico nota = new NotaFiscalServico();

                            nota.CodigoCcm = CodigoCcm;
                            nota.NotaFiscal = linha.Substring(1, 12).GetDBInt64();
                            nota.Identificacao = linha.Substring(13, 12).GetDBString();
                            nota.CodigoServico = linha.Substring(26, 7).GetDBInt32();
                            nota.Situacao = linha.Substring(38, 1).GetDBString();
                            dia = linha.Substring(39, 2).GetDBInt32();
                            // The amount has two implied decimals, so a field of 000000000012345
                            // becomes 123.45.
                            nota.ValorTotal = linha.Substring(41, 15).GetDBDecimal() / 100;
                            // Detail lines must be at least 100 characters long, since this field
                            // ends at offset 99.
                            nota.CnpjTomador = linha.Substring(86, 14).GetDBString();

                            // A detail line read before any header leaves year and month at zero,
                            // and the DateTime constructor throws for any invalid year, month and
                            // day.
                            nota.DataEmissao = new DateTime(ano, mes, dia);

                            rt.Add(nota);
                        }
                        linha = stream.ReadLine();
                    }
                }


            }
            catch (Exception)
            {
                throw;
            }
            return rt;
        }
    }
}
