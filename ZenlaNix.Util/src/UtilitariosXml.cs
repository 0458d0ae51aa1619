using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace ZenlaNix.Util
{
    public static class UtilitariosXml
    {
        /// <summary>
        /// Lê o arquivo XML para a classe T. Se a raiz do arquivo não é a de T (o mesmo retorno é lido como erro e
        /// como sucesso), volta um T vazio em vez de lançar exceção.
        /// </summary>
        public static T ConverterArquivoXmlEmClasse<T>(string fileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (XmlReader leitor = XmlReader.Create(fileName))
            {
                if (!serializer.CanDeserialize(leitor))
                    return Activator.CreateInstance<T>();

                return (T)serializer.Deserialize(leitor);
            }
        }

        /// <summary>
        /// O texto do [XmlEnum] do valor (TMod.Item55 dá "55"); sem o atributo, o nome do valor.
        /// </summary>
        public static string GetValorEnumAtribute(Enum valor)
        {
            FieldInfo campo = valor.GetType().GetField(valor.ToString());
            XmlEnumAttribute atributo = campo == null ? null : (XmlEnumAttribute)Attribute.GetCustomAttribute(campo, typeof(XmlEnumAttribute));
            return atributo != null ? atributo.Name : valor.ToString();
        }
    }
}
