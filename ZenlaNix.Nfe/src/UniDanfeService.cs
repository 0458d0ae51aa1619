/*
 * Builds command lines for the external unidanfe.exe program and starts it to view, print, export
 * to PDF or e-mail a document from its XML file. It also works out where a document's XML is
 * stored. Each public action first checks that the XML exists. It then quotes each path or text
 * value after stripping double quotes from it with SemAspas, and passes the string to
 * ExecutarUniDanfe, which finds the executable either locally or on a server share. The
 * MontaNomeArquivoXml overloads build the storage path from the year and month digits of the
 * access key and from the company CNPJ.
 */
using ZenlaNix.Nfe;
using ZenlaNix.Util;
using System;
using System.Diagnostics;
using System.IO;

namespace ZenlaNix.Nfe
{
    public class UniDanfeService
    {
        public static void ExecutarUniDanfe(string variaveis)
        {
            // The server name comes from the ini key ServidorNome. When it is blank, the host name
            // servidor is used; otherwise two backslashes are prefixed to form a UNC root, so ABC
            // becomes \\ABC.
            string servidor = UtilitariosArquivosIni.IniReadValue("ServidorNome", true);
            if (string.IsNullOrEmpty(servidor))
                servidor = @"\\servidor";
            else
                servidor = @"\\" + servidor;


            // The local install is tried first, then the same relative path on the server share.
            // Process.Start returns without waiting for unidanfe to finish, so callers never see
            // its outcome.
            if (File.Exists(@"c:\unimake\uninfe\unidanfe.exe"))
                Process.Start(@"c:\unimake\uninfe\unidanfe.exe", variaveis);
            else if (File.Exists( servidor+ @"\unimake\uninfe\unidanfe.exe"))
                Process.Start(servidor + @"\unimake\uninfe\unidanfe.exe", variaveis);
            else
                throw new ZenlaNixException("SOFTWARE UNIDANFE NÃO LOCALIZADO");


            

            return;
        }

        private static string SemAspas(string valor)
        {
            // Null or empty is returned as is; concatenated below it adds nothing, so an empty
            // quoted pair is sent.
            if (string.IsNullOrEmpty(valor))
                return valor;
            // Removing every double quote keeps a value from closing its surrounding quotes early
            // and splitting the argument list.
            return valor.Replace("\"", "");
        }

        public static void Visualizar(String logotipo, string fullFileNameXml)
        {
            if (!File.Exists(fullFileNameXml))
                throw new ZenlaNixException("ARQUIVO XML NÃO LOCALIZADO\r\n" + fullFileNameXml);

            string impressora = UtilitariosImpressora.GetImpressoraPadrao();
            // This string differs from the other actions only in its flags: here it is v=1 m=0,
            // with no printer and no copy count.
            String parametrosUniDanfe = "\"" + SemAspas(fullFileNameXml) + "\" L=\"" + SemAspas(logotipo) + "\" v=1 m=0";

            ExecutarUniDanfe(parametrosUniDanfe);


        }
        public static void Imprimir(String logotipo, string fullFileNameXml, string impressora, int qtdeCopias)
        {
            // A blank printer makes the user pick one. If that also comes back blank, the method
            // returns quietly before the XML file is even checked.
            if (string.IsNullOrEmpty(impressora))
            {
                impressora = UtilitariosImpressora.SelecionarImpressora();
                if (string.IsNullOrEmpty(impressora))
                    return;
            }


            if (!File.Exists(fullFileNameXml))
                throw new ZenlaNixException("ARQUIVO XML NÃO LOCALIZADO\r\n" + fullFileNameXml);

            // For example, printer P and 2 copies give ... i="P" p=2, followed by a trailing
            // space.
            String parametrosUniDanfe =string.Format( "\"{0}\" L=\"{1}\" v=0 m=1 i=\"{2}\" p={3} ",SemAspas(fullFileNameXml), SemAspas(logotipo), SemAspas(impressora),qtdeCopias);

            ExecutarUniDanfe(parametrosUniDanfe);


        }
        public static void ExportarPdf(String logotipo, string fullFileNameXml, String fullFileNameDestino)
        {

            if (!File.Exists(fullFileNameXml))
                throw new ZenlaNixException("ARQUIVO XML NÃO LOCALIZADO\r\n" + fullFileNameXml);

            string impressora = UtilitariosImpressora.GetImpressoraPadrao();
            // np carries the destination PDF path, quoted like the other paths.
            String parametrosUniDanfe = "\"" + SemAspas(fullFileNameXml) + "\" L=\"" + SemAspas(logotipo) + "\" v=0 m=0 np=\""+SemAspas(fullFileNameDestino)+"\"";
            ExecutarUniDanfe(parametrosUniDanfe);

        }
        public static void EnviarEmail(String logotipo, string fullFileNameXml, String emailDestinarario, String emailsCopia, String emailsCopiaOculta, String perfilEmilUnidanfe)
        {

            if (!File.Exists(fullFileNameXml))
                throw new ZenlaNixException("ARQUIVO XML NÃO LOCALIZADO\r\n" + fullFileNameXml);

            string impressora = UtilitariosImpressora.GetImpressoraPadrao();
            // The r= profile argument is added only when a profile name is given; otherwise an
            // empty string follows iex=123.
            String paramTemp =string.IsNullOrEmpty(perfilEmilUnidanfe)?"": "r=\"" + SemAspas(perfilEmilUnidanfe) + "\"";
            String parametrosUniDanfe = "\"" + SemAspas(fullFileNameXml) + "\" L=\"" + SemAspas(logotipo) + "\" v=0 m=0  ee=1 iex=123 " + paramTemp;
            // The main recipient is always sent, even when empty. The copy and blind-copy lists
            // below are added only when they are non-empty.
            parametrosUniDanfe = parametrosUniDanfe + " e=\"" + SemAspas(emailDestinarario) + "\"";

            if (!string.IsNullOrEmpty(emailsCopia))
                parametrosUniDanfe = parametrosUniDanfe + " ec=\"" + SemAspas(emailsCopia) + "\"";

            if (!string.IsNullOrEmpty(emailsCopiaOculta))
                parametrosUniDanfe = parametrosUniDanfe + " eo=\"" + SemAspas(emailsCopiaOculta) + "\"";

            ExecutarUniDanfe(parametrosUniDanfe);

        }

        public static string MontaNomeArquivoXml(NfeConfiguracaoManager objConfiguracao, NfeEmpresaManager objEmpresa, NfeDocumentoFiscalManager objDocumento)
        {
            // Key characters 2-3 hold a two-digit year yy, which becomes "20yy", and characters
            // 4-5 hold the month.
            string ano = "20" + objDocumento.ChaveAcesso.Substring(2, 2);
            string mes = objDocumento.ChaveAcesso.Substring(4, 2);
            string pastaArmazenamentoXml;
            // TipoDocumento is compared in lower case, and any value other than nfe is filed under
            // CTe.
            if (objDocumento.TipoDocumento.ToLower() == "nfe")
            {
                pastaArmazenamentoXml = objConfiguracao.PastaDados + @"\" + objEmpresa.Cnpj.GetSomenteNumero(14) + @"\NFe\Recebidos\" + ano + @"\" + mes + @"\" + objDocumento.ChaveAcesso + ".xml";
            }
            else
            {

                // This compares against the digits-only, 14-wide form of the Cnpj, so punctuation
                // in the stored Cnpj does not affect the match.
                if (objDocumento.DocumentoTomadorCte == objEmpresa.Cnpj.GetSomenteNumero(14))
                    pastaArmazenamentoXml = objConfiguracao.PastaDados + @"\" + objEmpresa.Cnpj.GetSomenteNumero(14) + @"\CTe\Tomador\" + ano + @"\" + mes + @"\" + objDocumento.ChaveAcesso + ".xml";
                else
                    pastaArmazenamentoXml = objConfiguracao.PastaDados + @"\" + objEmpresa.Cnpj.GetSomenteNumero(14) + @"\CTe\NaoTomador\" + ano + @"\" + mes + @"\" + objDocumento.ChaveAcesso + ".xml";

            }
            return pastaArmazenamentoXml;
        }

        public static String MontaNomeArquivoXml(String chaveAcesso)
        {
            NfeDocumentoFiscalManager objDocumento = new NfeDocumentoFiscalManager().ConsultarPorChaveAcesso(chaveAcesso);
            // A document that is missing, or that has Id 0, is treated as not found.
            if (objDocumento == null || objDocumento.Id == 0)
                throw new ZenlaNixException("DOCUMENTO NÃO LOCALIZADO PELA CHAVE DE ACESSO");

            NfeConfiguracaoManager objConfiguracao = new NfeConfiguracaoManager().Consultar();
            // The company is loaded by the document's IdEmpresa, so the CNPJ folder belongs to the
            // company that owns the document.
            NfeEmpresaManager objEmpresa = new NfeEmpresaManager().Consultar(objDocumento.IdEmpresa);

            return MontaNomeArquivoXml(objConfiguracao, objEmpresa,objDocumento);
        }

    }
}
