using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace DorsaTra.SydeLix
{
    public class UtilitariosXml
    {
         

        public string validacaoMensagem;
        
        List<NodesXml> lstNodes;
        List<string> pathNodes;
        public void LeArquivoXml(string fileXml)
        {
            lstNodes = new List<NodesXml>();
            pathNodes = new List<string>();


            XmlReader xReader = null;

            try
            {
                xReader = XmlReader.Create(fileXml);
                XmlDocument doc = new XmlDocument();
                lstNodes = new List<NodesXml>();

                xReader.Read();
                while (!xReader.EOF)
                {
                    if (xReader.NodeType == XmlNodeType.EndElement || xReader.NodeType == XmlNodeType.EndEntity
                        || xReader.NodeType == XmlNodeType.Whitespace)
                    {
                        xReader.Read();
                        continue;
                    }

                    XmlNode node = doc.ReadNode(xReader);
                    LeNode(node);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (xReader != null)
                    xReader.Close();
            }
        }

        void LeNode(XmlNode node)
        {
            try
            {
                if (node.NodeType == XmlNodeType.Element)
                    pathNodes.Add(node.Name);

                if (node.Attributes != null && node.Attributes.Count > 0)
                {
                    foreach (XmlAttribute attribute in node.Attributes)
                    {
                        NodesXml n = new NodesXml();
                        if (node.ParentNode != null)
                            n.ElementoPai = node.ParentNode.Name;
                        else
                            n.ElementoPai = string.Empty;

                        n.Elemento = node.Name;
                        n.AtributoNome = attribute.Name;
                        n.Valor = attribute.Value;
                        n.Atributo = true;
                        n.Path = GetPathString();

                        lstNodes.Add(n);
                    }
                }

                if (node.NodeType == XmlNodeType.Text)
                {
                    NodesXml nNode = new NodesXml();
                    if (node.ParentNode.ParentNode != null)
                        nNode.ElementoPai = node.ParentNode.ParentNode.Name;
                    else
                        nNode.ElementoPai = string.Empty;
                    nNode.Elemento = node.ParentNode.Name;
                    nNode.Valor = node.Value;
                    nNode.Atributo = false;
                    nNode.Path = GetPathString();
                    lstNodes.Add(nNode);
                }

                if (node.HasChildNodes)
                {
                    foreach (XmlNode subnode in node.ChildNodes)
                        LeNode(subnode);
                }

                if (node.NodeType == XmlNodeType.Element)
                    pathNodes.RemoveAt(pathNodes.Count - 1);
            }
            catch (Exception)
            {
                throw;
            }
        }

        string GetPathString()
        {
            string retorno = string.Empty;

            foreach (string item in pathNodes)
            {
                retorno = retorno + item + @"/";
            }

            return retorno;
        }

        public string GetElementoXml(string nomeElementoPai, string nomeElemento)
        {
            NodesXml node = lstNodes.Find(f => f.ElementoPai.ToLower() == nomeElementoPai.ToLower()
                                            && f.Elemento.ToLower() == nomeElemento.ToLower());
            if (node == null)
                return string.Empty;

            return node.Valor;
        }

        public string GetPathNodesAtributo(string path, string atributoNome)
        {
            if (path.Substring(path.Length - 1, 1) != "/")
                path = path + "/";

            NodesXml node = lstNodes.Find(f => f.Path.ToLower() == path.ToLower()
                                            && f.AtributoNome != null && f.AtributoNome.ToLower() == atributoNome.ToLower());
            if (node == null)
                return string.Empty;

            return node.Valor;
        }

        public string GetPathNodes(string path)
        {
            if (path.Substring(path.Length - 1, 1) != "/")
                path = path + "/";

            NodesXml node = lstNodes.Find(f => f.Path.ToLower() == path.ToLower());
            if (node == null)
                return string.Empty;

            return node.Valor;
        }

        public string GetPathNodes(string path, string elemento)
        {
            if (path.Substring(path.Length - 1, 1) != "/")
                path = path + "/";

            NodesXml node = lstNodes.Find(f => f.Path.ToLower().Contains(path.ToLower())
                                            && f.Path.ToLower().Contains(elemento.ToLower()));
            if (node == null)
                return string.Empty;

            return node.Valor;
        }

        public int GetQtdePathNodes(string path)
        {
            if (path.Substring(path.Length - 1, 1) != "/")
                path = path + "/";

            IEnumerable<NodesXml> node = lstNodes.Where(f => f.Path.ToLower() == path.ToLower());
            if (node == null)
                return 0;

            return node.ToList().Count();
        }

        public List<string> GetPathNodesLista(string path)
        {
            List<string> retorno = new List<string>();

            if (path.Substring(path.Length - 1, 1) != "/")
                path = path + "/";

            IEnumerable<NodesXml> node = lstNodes.Where(f => f.Path.ToLower() == path.ToLower());
            if (node != null && node.Count() > 0)
            {
                foreach (NodesXml item in node)
                {
                    retorno.Add(item.Valor);
                }
            }

            return retorno;
        }

        public string GetPathNodesLista(string path, string elemento, int indice)
        {
            if (path.Substring(path.Length - 1, 1) != "/")
                path = path + "/";

            IEnumerable<NodesXml> node = lstNodes.Where(f => f.Path.ToLower() == path.ToLower()
                                            && f.Path.ToLower().Contains(elemento.ToLower()));
            if (node != null && node.Count() > 0)
            {
                List<NodesXml> retorno = node.ToList();
                return retorno[indice].Valor;
            }
            else
                return string.Empty;
        }

        public bool ExistPathNode(string path)
        {
            if (path.Substring(path.Length - 1, 1) != "/")
                path = path + "/";

            return lstNodes.Exists(f => f.Path.ToLower() == path.ToLower());
        }

        #region Métodos Estaticos
        //LEITURA
        /// <summary>
        /// Le o xml e joga para um objeto XmlDocument
        /// </summary>
        /// <param name="fullFileNameXml">Path do arquivo com o nome e extenção</param>
        /// <returns>Xml Carregado no Objeto XmlDocument</returns>
        public static XmlDocument LeXml(string fullFileNameXml)
        {
            try
            {
                bool esperando = true;

                while (esperando)
                {
                    esperando = ArquivosUtil.ChecarSeEstaEmUso(fullFileNameXml);
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(fullFileNameXml);

                return xmlDoc;

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Le o xml Guardado em string e joga para um objeto XmlDocument
        /// </summary>
        /// <param name="conteudoXml">String com o conteudo Xml</param>
        /// <returns>Xml Carregado no Objeto XmlDocument</returns>
        public static XmlDocument LeStringXml(string conteudoXml)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(conteudoXml);

                return xmlDoc;
            }
            catch (Exception)
            {
                throw;
            }
        }
        //RECUPERA VALORES
        /// <summary>
        /// Recupera Conteudo do Node do tipo string
        /// </summary>
        /// <param name="node">Node XmlElement com o conteudo</param>
        /// <returns>String com o valor do conteudo</returns>
        public static string GetDadosNode_String(XmlElement node)
        {
            if (node == null)
                return string.Empty;
            else
                return ConversaoObjetos.GetDBString(node.InnerText);
        }

        /// <summary>
        /// Recupera Conteudo do Node do tipo Long
        /// </summary>
        /// <param name="node">Node XmlElement com o conteudo</param>
        /// <returns>Long com o valor do conteudo</returns>
        public static Int64 GetDadosNode_Int64(XmlElement node)
        {
            if (node == null)
                return 0;
            else
                return ConversaoObjetos.GetDBInt64(node.InnerText);
        }

        /// <summary>
        /// Recupera Conteudo do Node do tipo Inteiro 32 bits
        /// </summary>
        /// <param name="node">Node XmlElement com o conteudo</param>
        /// <returns>Int com o valor do conteudo</returns>
        public static Int32 GetDadosNode_Int32(XmlElement node)
        {
            if (node == null)
                return 0;
            else
                return ConversaoObjetos.GetDBInt32(node.InnerText);
        }

        /// <summary>
        /// Recupera Conteudo do Node do tipo DateTime
        /// </summary>
        /// <param name="node">Node XmlElement com o conteudo</param>
        /// <returns>DateTime com o valor do conteudo</returns>
        public static DateTime GetDadosNode_DateTime(XmlElement node)
        {
            if (node == null)
                return DateTime.MinValue;
            else
                return ConversaoObjetos.GetDBDateTime(node.InnerText);
        }

        /// <summary>
        /// Recupera Conteudo do Node do tipo Decimal
        /// </summary>
        /// <param name="node">Node XmlElement com o conteudo</param>
        /// <returns>Decimal com o valor do conteudo</returns>
        public static Decimal GetDadosNode_Decimal(XmlNode node)
        {
            if (node == null)
                return 0;
            else
                return ConversaoObjetos.GetDBDecimal(node.InnerText);
        }

        /// <summary>
        /// Recupera Conteudo do Atributo do tipo string. 
        /// Ex: <Sistema tipo="Cliente">Gerenciador</Sistema>
        /// </summary>
        /// <param name="node">Node XmlElement do conteudo no caso Sistema</param>
        /// <param name="atributeName">Nome do atributo EX:tipo</param>
        /// <returns>String com o valor do conteudo</returns>
        public static string GetDadosNodeAtribute_String(XmlNode node, string atributeName)
        {
            if (node == null || node.Attributes == null || node.Attributes[atributeName] == null)
                return string.Empty;
            else
                return ConversaoObjetos.GetDBString(node.Attributes[atributeName].InnerText);
        }

        /// <summary>
        /// Recupera Conteudo do Atributo do tipo Long. 
        /// Ex: <Sistema codigoInterno="123">Gerenciador</Sistema>
        /// </summary>
        /// <param name="node">Node XmlElement do conteudo no caso Sistema</param>
        /// <param name="atributeName">Nome do atributo EX:codigoInterno</param>
        /// <returns>Long com o valor do conteudo</returns>
        public static Int64 GetDadosNodeAtribute_Int64(XmlNode node, string atributeName)
        {
            if (node == null || node.Attributes == null || node.Attributes[atributeName] == null)
                return 0;
            else
                return ConversaoObjetos.GetDBInt64(node.Attributes[atributeName].InnerText);
        }

        /// <summary>
        /// Recupera Conteudo do Atributo do tipo Int32. 
        /// Ex: <Sistema versao="100">Gerenciador</Sistema>
        /// </summary>
        /// <param name="node">Node XmlElement do conteudo no caso Sistema</param>
        /// <param name="atributeName">Nome do atributo EX:versao</param>
        /// <returns>Int32 com o valor do conteudo</returns>
        public static Int32 GetDadosNodeAtribute_Int32(XmlNode node, string atributeName)
        {
            if (node == null || node.Attributes == null || node.Attributes[atributeName] == null)
                return 0;
            else
                return ConversaoObjetos.GetDBInt32(node.Attributes[atributeName].InnerText);
        }

        /// <summary>
        /// Recupera Conteudo do Atributo do tipo Datetime. 
        /// Ex: <Sistema data="12/12/2017 15:23:33.487">Gerenciador</Sistema>
        /// </summary>
        /// <param name="node">Node XmlElement do conteudo no caso Sistema</param>
        /// <param name="atributeName">Nome do atributo EX:data</param>
        /// <returns>DateTime com o valor do conteudo</returns>
        public static DateTime GetDadosNodeAtribute_DateTime(XmlNode node, string atributeName)
        {
            if (node == null || node.Attributes == null || node.Attributes[atributeName] == null)
                return DateTime.MinValue;
            else
                return ConversaoObjetos.GetDBDateTime(node.Attributes[atributeName].InnerText);
        }

        /// <summary>
        /// Recupera Conteudo do Atributo do tipo Decimal
        /// Ex: <Sistema valor="12000">Gerenciador</Sistema>
        /// </summary>
        /// <param name="node">Node XmlElement do conteudo no caso Sistema</param>
        /// <param name="atributeName">Nome do atributo EX:valor</param>
        /// <returns>Decimal com o valor do conteudo</returns>
        public static Decimal GetDadosNodeAtribute_Decimal(XmlNode node, string atributeName)
        {
            if (node == null || node.Attributes == null || node.Attributes[atributeName] == null)
                return 0;
            else
                return ConversaoObjetos.GetDBDecimal(node.Attributes[atributeName].InnerText);
        }
        #endregion
    }

    public class NodesXml
    {
        public string ElementoPai { get; set; }

        public string Elemento { get; set; }

        public string AtributoNome { get; set; }

        public bool Atributo { get; set; }

        public string Valor { get; set; }

        public string Path { get; set; }
    }
}
