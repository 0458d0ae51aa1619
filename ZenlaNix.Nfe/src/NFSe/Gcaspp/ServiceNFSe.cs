/*
 * Reads an NFSe return file as text and turns it into a CompNfse object graph. ConverteFilenameXml
 * only loads the file, and ConverterXml does the parsing, so the two entry points give the same
 * result for the same content.
 */
using ZenlaNix.Nfe.NFSe.Gcaspp.Models;
using System;
using System.IO;
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.NFSe.Gcaspp
{
    public class ServiceNFSe
    {
        public CompNfse ConverteFilenameXml(string filenameXml) {
            try
            {
                // ler arquivo
                using (var reader = new StreamReader(filenameXml))
                {
                    var xmlString = reader.ReadToEnd();
                    reader.Dispose();

                    // converter xml
                    var nfse = ConverterXml(xmlString);

                    return nfse;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public CompNfse ConverterXml(string xml) {
            CompNfse objetoLido;
            // Deserialize throws InvalidOperationException when the text is not well-formed XML or
            // its root does not match CompNfse, and this method does not catch it.
            XmlSerializer deserializer = new XmlSerializer(typeof(CompNfse));
            using (StringReader reader = new StringReader(xml))
            {
                objetoLido = (CompNfse)deserializer.Deserialize(reader);
            }

            return objetoLido;
        }

    }
}
