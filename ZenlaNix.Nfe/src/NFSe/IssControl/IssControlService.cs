/*
 * Loads a services-provided NFSe query response from an XML file. It reads the whole file as text
 * to reject the ConsultarNfseRpsResposta layout with a ZenlaNixException, then reopens the file
 * and deserializes it.
 */
using ZenlaNix.Nfe.NFSe.IssControl.Models;
using ZenlaNix.Util;
using System;
using System.IO;
using System.Xml.Serialization;

namespace ZenlaNix.Nfe.NFSe.IssControl
{
    public class IssControlService
    {
        public ConsultarNfseServicoPrestadoResposta ConverterXml(string fileNameXml)
        {
            StreamReader str = new StreamReader(fileNameXml);
            string text = str.ReadToEnd();
            str.Close();
            str.Dispose();
            // A plain substring match, so that name anywhere in the file, even inside a value,
            // triggers the exception.
            if (text.Contains("ConsultarNfseRpsResposta"))
            {
                throw new ZenlaNixException("Formato do XML da prefeitura de Ribeirão Preto esta desatualizado");
            }
            XmlSerializer serializer = new XmlSerializer(typeof(ConsultarNfseServicoPrestadoResposta));
            using (FileStream fs = new FileStream(fileNameXml, FileMode.Open))
            {
                ConsultarNfseServicoPrestadoResposta result = (ConsultarNfseServicoPrestadoResposta)serializer.Deserialize(fs);
                return result;
            }
        }
    }
}
