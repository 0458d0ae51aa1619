/*
 * Copies a fiscal document's XML into a backup tree arranged by issuer CNPJ, document type and
 * year-month, all read from the access key. Every exception, including those thrown by the checks
 * inside the method, is caught and dropped. The caller therefore gets no sign of whether the copy
 * happened.
 */
using ZenlaNix.Util;
using System;
using System.IO;

namespace ZenlaNix.Nfe.Utilitarios
{
    public class UtilitariosXml
    {
        public static void CopiarXmlPastaBackup(String chaveAcesso, String filenameOrigem, String pastaXml)
        {
            try
            {
                if (!File.Exists(filenameOrigem))
                    throw new System.Exception("Arquivo xml de origem não localizado para armazenamento na pasta de XML.");

                String pastaTipoDocumento = "";
                // Key digits 20-21 give the model: 65 maps to nfce, 55 to nfe and 59 to sat. Any
                // other model leaves the folder empty, which throws below and ends the copy.
                int tipoDocumento = UtilitariosConversao.GetDBInt32(UtilitariosConversao.GetSomenteNumero(chaveAcesso).Substring(20, 2));

                Int32 anoEmissao = UtilitariosConversao.GetDBInt32(UtilitariosConversao.GetSomenteNumero(chaveAcesso).Substring(2, 2))+2000;
                String pastaAno = UtilitariosConversao.GetDBString(anoEmissao);
                // Year and month are joined with no separator, so year yy and month 07 give the
                // folder 20yy07.
                String pastaMes = UtilitariosConversao.GetSomenteNumero(UtilitariosConversao.GetSomenteNumero(chaveAcesso).Substring(4, 2), 2);

                if (tipoDocumento == 65)
                    pastaTipoDocumento = "nfce";

                if (tipoDocumento == 55)
                    pastaTipoDocumento = "nfe";

                if (tipoDocumento == 59)
                    pastaTipoDocumento = "sat";

                if (UtilitariosConversao.IsNullOrEmpty(pastaTipoDocumento))
                    throw new System.Exception("Tipo de documento fiscal não identificado na chave de acesso.");


                // The CNPJ is taken from the raw key, not its digits-only form, so punctuation in
                // the key would shift it.
                String cnpjEmitente = chaveAcesso.Substring(6, 14);


                String nomeArquivo = Path.GetFileName(filenameOrigem);
                String pastaArmazenamento = pastaXml + "\\" + cnpjEmitente + "\\" + pastaTipoDocumento + "\\" + pastaAno + pastaMes;
                // CreateDirectory also builds any missing parent folders.
                if (!Directory.Exists(pastaArmazenamento))
                    Directory.CreateDirectory(pastaArmazenamento);

                String fileNameDestino = pastaArmazenamento + "\\" + nomeArquivo;
                // A file of the same name already in the destination is overwritten.
                File.Copy(filenameOrigem, fileNameDestino, true);

            }
            catch (System.Exception)
            {
                
            }
        }
    }
}
